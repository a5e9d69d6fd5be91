/*
 * Builds a scene for the exit page on top of the engine stub and drives it from text commands.
 * Load resets the scene for a level, adds one empty object per given name, wakes the game
 * singletons, and then wires and wakes the page. Main reads one command per line, calls the
 * matching page method and prints the page's state after each one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The start: plays the engine's part for the exit page. It loads a level, wires the page as its scene would,
// then presses the page's buttons from standard input and prints the screen after each one.
public static class Program
{
    public static ExitPageImage Load(string level, params string[] objects)
    {
        Application.LoadLevel(level);
        foreach (string name in objects)
        {
            new GameObject(name);
        }
        GameObject game = new GameObject("Game");
        game.AddComponent<gameConfigs>();
        game.AddComponent<languageSetup>();
        // These components are woken before the page exists, so gameConfigs.mee and
        // languageSetup.langObj are already set when the page's own Awake runs at the end of Load.
        game.SendMessage("Awake");

        ExitPageImage page = new GameObject("ExitPage").AddComponent<ExitPageImage>();
        page.exitPop = new GameObject("ExitPop");
        page.ingameExitPop = new GameObject("IngameExitPop");
        page.editorExitPop = new GameObject("EditorExitPop");
        page.moregamesPop = new GameObject("MoreGamesPop");
        page.moregamesPop.SetActive(false);
        page.Yes = new GameObject("Yes").AddComponent<Text>();
        page.No = new GameObject("No").AddComponent<Text>();
        page.MoreGames = page.moregamesPop.AddComponent<Text>();
        page.gameObject.SendMessage("Awake");
        return page;
    }

    public static void Main(string[] args)
    {
        // args[0] is the level and the remaining arguments are object names; with no arguments
        // this line throws.
        ExitPageImage page = Load(args[0], args[1..]);
        bool quit = false;
        Application.quitting += () => quit = true;
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Splitting into at most two parts keeps the rest of the line whole, so "feedback Rate
            // us" passes "Rate us". An unknown word changes nothing, and the state line is still
            // printed.
            string[] words = line.Split(' ', 2);
            switch (words[0])
            {
                case "back": page.Show(); break;
                case "hide": page.Hide(); break;
                case "yes": page.ExitYes(); break;
                case "no": page.ExitNo(); break;
                case "more": page.showMoreGames(); break;
                case "feedback":
                    if (words.Length > 1) page.FeedBack(words[1]);
                    else page.FeedBack();
                    break;
            }
            Console.WriteLine($"page={page.gameObject.activeSelf} exit={page.exitPop.activeSelf} [{page.Yes.text}|{page.No.text}] "
                + $"more={page.moregamesPop.activeSelf} [{page.MoreGames.text}] timeScale={Time.timeScale}");
        }
    }
}
