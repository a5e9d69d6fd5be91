/*
 * Routes the device back action by scene name and by which named scene objects are currently
 * active. Show either closes the more-games popup, hands the press to BackPressedEvent
 * subscribers, hides a stored button, or sends "CheckBack"-style messages to scene controllers, or
 * else opens the exit popup with localized yes/no text. Hide undoes these, closing popups and
 * restoring time scale. Static fields (obj, MoreBtn, the level flags) are shared state that other
 * code sets and Show/Hide read.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitPageImage : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it points at the most recently awakened instance.
    /// </summary>
    public static ExitPageImage obj;
    public Image img;
    public Image img2;
    public Image mgImg1;
    public Image mgImg2;
    public Image leditorImage;
    public GameObject exitPop;
    public GameObject ingameExitPop;
    public GameObject editorExitPop;
    public GameObject moregamesPop;
    public static string Linktonavigate = string.Empty;
    public Text Yes, No, MoreGames;
    /// <summary>
    /// When set in a scene whose name contains "MENU", Show or Hide deactivates it and clears the
    /// reference, so the next back press falls through to the normal routing.
    /// </summary>
    public static GameObject MoreBtn;
    /// <summary>
    /// Read by Show, together with isLevelFailed, to choose the branch for "InGameNew" and "Game_"
    /// scenes.
    /// </summary>
    public static bool isLevelCompleted = false;
    public static bool isLevelFailed = false;

    public delegate void BackPressed();

    /// <summary>
    /// If any handler is subscribed, Show invokes it and returns before any scene-based routing, so
    /// subscribers replace the default back behaviour entirely.
    /// </summary>
    public static event BackPressed BackPressedEvent;

    void Awake()
    {
        obj = this;


        // All three exit popups start hidden; Show opens exitPop only on the main menu when no
        // store or bonus page is active.
        exitPop.SetActive(false);
        ingameExitPop.SetActive(false);
        editorExitPop.SetActive(false);
    }

    public void AfterClick()
    {
    }

    public void moregamesTarget()
    {
    }

    void OnMouseDown()
    {
    }

    public void Show()
    {
        Debug.Log(" back show");
        // Unpauses first; the editor branch below sets the time scale back to 0.
        Time.timeScale = 1f;
        // An open more-games popup takes priority: back only closes it and stops.
        if (moregamesPop.activeSelf)
        {
            moregamesPop.SetActive(false);
            gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
            return;
        }
        this.gameObject.SetActive(true);

        if (BackPressedEvent != null)
        {
            BackPressedEvent();
            return;
        }

        // Checks run in order and the first match wins. For scene "Game_3" with isLevelFailed
        // false, the second test fails, the "MENU" test fails, and so does "MainMenu" and every
        // editor name, so only the toggle in the final branch runs.
        if (Application.loadedLevelName.Contains("InGameNew") && !isLevelCompleted && !isLevelFailed)
        {

        }
        else if (Application.loadedLevelName.Contains("Game_") && isLevelFailed)
        {

        }
        else if (Application.loadedLevelName.Contains("MENU") && MoreBtn != null)
        {
            Debug.Log(" menu ?");
            MoreBtn.SetActive(false);
            MoreBtn = null;
        }
        else
        {
            if (Application.loadedLevelName.Contains("MainMenu"))
            {
                // Each panel is looked up by name, and only the first active one in this order
                // receives the message.
                if (GameObject.Find("ConnectingPlayers") != null && GameObject.Find("ConnectingPlayers").activeSelf)
                {
                    GameObject.Find("ConnectingPlayers").SendMessage("DisconnectAndClose");
                }
                else if (GameObject.Find("SelectMultiPlayerWorld") != null && GameObject.Find("SelectMultiPlayerWorld").activeSelf)
                {
                    GameObject.Find("SelectMultiPlayerWorld").SendMessage("OpenWoldSelection");
                }
                else if (GameObject.Find("Menu") != null && GameObject.Find("Menu").activeSelf)
                {
                    if (GameObject.Find("StorePage") != null && GameObject.Find("StorePage").activeSelf)
                    {
                        GameObject.Find("Canvas_Menu").SendMessage("CheckBack");
                    }
                    else if (GameObject.Find("DailBonus") && GameObject.Find("DailBonus").activeSelf == true)
                    {
                        GameObject.Find("Canvas_Menu").SendMessage("CheckBack");
                        gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
                    }
                    else
                    {
                        exitPop.SetActive(true);
                        Yes.text = languageSetup.langObj.getNsetText("yes");
                        No.text = languageSetup.langObj.getNsetText("no");
                    }
                }
                else
                {
                    // While the level list is open, back is ignored here.
                    if (GameObject.Find("Alllevels") != null && GameObject.Find("Alllevels").activeSelf)
                    {
                        return;
                    }
                    GameObject.Find("Canvas_Menu").SendMessage("CheckBack");
                    gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
                }
            }
            else
            {
                // "LevelEditor_tut_new" is paused but gets no controller message.
                if (Application.loadedLevelName == "LevelEditor" || Application.loadedLevelName == "LEVEL_USERS" || Application.loadedLevelName == "LevelEditor_tut_new")
                {
                    Time.timeScale = 0f;
                    if (Application.loadedLevelName == "LevelEditor")
                    {
                        GameObject.Find("LEDITOR_CONTROLLER").SendMessage("CheckBack");
                        gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
                    }
                    if (Application.loadedLevelName == "LEVEL_USERS")
                    {
                        GameObject.Find("ULEVELS_CONTROLLER").SendMessage("CheckBack");
                        gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
                    }
                }
                gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
            }
        }
    }

    public void Hide()
    {
        Debug.Log(" back hide");
        Time.timeScale = 1f;
        this.gameObject.SetActive(false);
        // The more-games popup closes in every scene, before the scene-specific steps.
        moregamesPop.SetActive(false);

        // In "Game_" scenes, Hide only closes the in-game popup.
        if (Application.loadedLevelName.Contains("Game_"))
        {
            ingameExitPop.SetActive(false);
            Time.timeScale = 1f;
        }

        else if (Application.loadedLevelName.Contains("MENU") && MoreBtn != null)
        {
            MoreBtn.SetActive(false);
            MoreBtn = null;
        }
        else
        {

            if (Application.loadedLevelName.Contains("MENU"))
            {
                if (GameObject.Find("Menu") != null && GameObject.Find("Menu").activeSelf)
                {
                    if (GameObject.Find("SelectMultiPlayerWorld") != null && GameObject.Find("SelectMultiPlayerWorld").activeSelf)
                    {
                        GameObject.Find("SelectMultiPlayerWorld").SendMessage("OpenMenu");
                    }
                    if (GameObject.Find("StorePage") != null && GameObject.Find("StorePage").activeSelf)
                    {
                        GameObject.Find("Canvas_Menu").SendMessage("CheckBack");
                    }
                    else
                    {
                        exitPop.SetActive(false);
                        gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
                    }
                }
                else
                {
                    GameObject.Find("Canvas_Menu").SendMessage("CheckBack");
                    gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
                }
            }
            else
            {
                exitPop.SetActive(false);
                gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
            }
            gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
        }
    }

    public void ExitYes()
    {
        // Ends the player application; in the Unity editor this call has no effect.
        Application.Quit();
    }

    public void ExitNo()
    {
        // Runs the full Hide routing before its own toggle of the shared flag.
        Hide();
        gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
    }

    public void showMoreGames()
    {
        this.gameObject.SetActive(true);
        // The popup opened here is what Show closes on the next back press.
        moregamesPop.SetActive(true);
        MoreGames.text = languageSetup.langObj.getNsetText("more");
    }

    public void FeedBack(string str = "Standard")
    {
        // Forwards to the shared gameConfigs.mee instance, passing "Standard" when no argument is
        // given.
        gameConfigs.mee.FeedBack(str);
    }

    public void Exitfromelevel()
    {
    }
}
