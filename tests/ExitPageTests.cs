/*
 * Drives the exit page through Program.Load and checks what each action leaves behind: the popups'
 * active states, their texts, the time scale, the quit event and messages sent to other screens.
 * Load empties the object list, but Time.timeScale, ExitPageImage.MoreBtn and the static events
 * are not reset by it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so every test of the page stays in this one class and runs in turn.
public class ExitPageTests
{
    public class Receiver : MonoBehaviour
    {
        public int backs;

        /// <summary>
        /// This method is private and takes no parameters, so it is reached only through
        /// SendMessage, which the stub finds by reflection, non-public methods included.
        /// </summary>
        void CheckBack()
        {
            backs++;
        }
    }

    [Fact]
    public void BackShowsExitPopupThatNoHidesAndYesQuits()
    {
        ExitPageImage page = Program.Load("MainMenu", "Menu");
        page.Show();
        Assert.True(page.exitPop.activeSelf);
        Assert.Equal("Yes", page.Yes.text);
        Assert.Equal("No", page.No.text);

        page.ExitNo();
        Assert.False(page.gameObject.activeSelf);
        Assert.False(page.exitPop.activeSelf);

        bool quit = false;
        Action onQuit = () => quit = true;
        // The handler is removed right after the call so it does not linger in the static event
        // for later tests.
        Application.quitting += onQuit;
        page.ExitYes();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void BackClosesMoreGamesPopup()
    {
        ExitPageImage page = Program.Load("MainMenu", "Menu");
        page.showMoreGames();
        Assert.True(page.moregamesPop.activeSelf);
        Assert.Equal("More Games", page.MoreGames.text);

        page.Show();
        Assert.False(page.moregamesPop.activeSelf);
        Assert.False(page.exitPop.activeSelf);
    }

    [Fact]
    public void BackCallsListenerInstead()
    {
        ExitPageImage page = Program.Load("MainMenu", "Menu");
        int calls = 0;
        ExitPageImage.BackPressed listener = () => calls++;
        ExitPageImage.BackPressedEvent += listener;
        page.Show();
        ExitPageImage.BackPressedEvent -= listener;
        Assert.Equal(1, calls);
        Assert.False(page.exitPop.activeSelf);
    }

    /// <summary>
    /// Each row gives the level, the name of the object expected to receive CheckBack, the time
    /// scale expected afterwards and the objects left open. In the first row Menu and StorePage are
    /// also open, yet Canvas_Menu is still expected to get the message.
    /// </summary>
    [Theory]
    [InlineData("MainMenu", "Canvas_Menu", 1f, "Menu", "StorePage")]
    [InlineData("MainMenu", "Canvas_Menu", 1f)]
    [InlineData("LevelEditor", "LEDITOR_CONTROLLER", 0f)]
    [InlineData("LEVEL_USERS", "ULEVELS_CONTROLLER", 0f)]
    public void BackHandsOverToOpenScreen(string level, string screen, float timeScale, params string[] open)
    {
        ExitPageImage page = Program.Load(level, open);
        // Created after Load, because LoadLevel's clearing would otherwise drop it from the scene
        // list.
        Receiver receiver = new GameObject(screen).AddComponent<Receiver>();
        page.Show();
        Assert.Equal(1, receiver.backs);
        Assert.Equal(timeScale, Time.timeScale);
        Assert.False(page.exitPop.activeSelf);
    }

    [Fact]
    public void BackInMenuHidesMoreButton()
    {
        ExitPageImage page = Program.Load("MENU");
        GameObject button = new GameObject("MoreBtn");
        ExitPageImage.MoreBtn = button;
        page.Show();
        Assert.False(button.activeSelf);
        Assert.Null(ExitPageImage.MoreBtn);
    }

    [Fact]
    public void HideInGameClosesInGamePopupAndRunsTime()
    {
        ExitPageImage page = Program.Load("Game_1");
        page.ingameExitPop.SetActive(true);
        // Set to zero first, so the later check for 1 shows that Hide restored it.
        Time.timeScale = 0f;
        page.Hide();
        Assert.False(page.ingameExitPop.activeSelf);
        Assert.False(page.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FeedBackOpensMailWithKindInSubject()
    {
        ExitPageImage page = Program.Load("MainMenu", "Menu");
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        page.FeedBack("Rate");
        // Restored before asserting, so a failed assertion does not leave Console writing into the
        // buffer.
        Console.SetOut(console);
        Assert.Contains("OpenURL mailto:?subject=Rate%20feedback", output.ToString());
    }
}
