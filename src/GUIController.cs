/*
 * Runs the menu and in-level interface of a maze game: it turns UI panels on and off, keeps player
 * choices in PlayerPrefs, and loads scenes by build index through the LoadALevel coroutine. A
 * level button records its level in a private flag and calls Load_ID_Level. That method loads only
 * when a control-scheme key is stored; otherwise it opens the controls panel, and Choose_Level
 * later loads the level whose flag is set. Methods ending in _CallBack take one string: some store
 * it in a static field, some hide a gift object, and some load a level only on "0". Start sets
 * currentLevelID, which the next-level, same-level and controls-setup code depend on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GUIController : MonoBehaviour
{
    /// <summary>
    /// Static, so the value survives scene loads while the instance fields do not. The code
    /// compares it with "0" (level buttons load at once) and with "2" (gift objects and the extra
    /// pause call).
    /// </summary>
    public static string Hei = "0";

    /// <summary>
    /// Static like Hei. The code only tests whether it equals "1". That test decides whether gift
    /// objects appear, whether level buttons load when Hei is not "0", and whether Start shows
    /// Video_Btn.
    /// </summary>
    public static string YunYingShang = "2";

    public RawImage a;

    /// <summary>
    /// Filled by QieGe and read by TuPian at position neituiIndex. It stays null until the first
    /// NeiTui_CallBack.
    /// </summary>
    string[] neituiUrls;

    public GameObject Neitui_obj;

    /// <summary>
    /// Static, so it keeps counting across scene loads. NeiTui_CallBack advances it, and TuPian
    /// resets it to 0 once it reaches the list length.
    /// </summary>
    public static int neituiIndex;

    /// <summary>
    /// Each gift group here and further down (Exit_Choose, Arrow_Right, Arrow_Left, HS,
    /// Open_Controls, Level, Pause) is an object plus an action button and a close button. The
    /// object is shown only when Hei is "2" and YunYingShang is "1". The buttons' listeners are
    /// rebound each time the owning screen opens.
    /// </summary>
    public GameObject Exit_ChooseObj;

    public Button Exit_Btn;

    public Button Exit_close;

    public GameObject Arrow_RightObj;

    public Button Arrow_Right_Btn;

    public Button Arrow_Right_close;

    public GameObject Arrow_LeftObj;

    public Button Arrow_Left_Btn;

    public Button Arrow_Left_close;

    public GameObject HS_Obj;

    public Button HS_Btn;

    public Button HS_Close;

    public GameObject Open_ControlsObj;

    public Button Open_ControlsBtn;

    public Button Open_ControlsClose;

    //--------------------------------------------------------------

    public GameObject Panel_Start, Panel_ChooseLevel1, Panel_ChooseLevel2, Panel_Rate, Panel_HS, Panel_Random, Panel_BMR, Panel_BCR, Panel_3DM3, Panel_Birthday, Panel_Mazecraft, Panel_Controls, Panel_Controls_Menu, Panel_Exit, Panel_Credits, Panel_CreditsImage, Panel_Pause;
    /// <summary>
    /// OnScreen_GUI is hidden while paused. Button_Mute and Button_UnMute reflect the sound state:
    /// Button_Mute is the visible one while sound is muted.
    /// </summary>
    public GameObject OnScreen_GUI, Button_Mute, Button_UnMute;
    public GameObject LoadingScreen;

    /// <summary>
    /// LevelUnlockLogic only ever darkens the button_level_* images. Chceck_Controls_Setup
    /// recolours ControlsJoystick and ControlsSwipe to mark the saved scheme.
    /// </summary>
    public Image ControlsJoystick, ControlsSwipe, button_level_2s01, button_level_3s01, button_level_4s01, button_level_5s01, button_level_2s02, button_level_3s02, button_level_4s02, button_level_5s02;
    /// <summary>
    /// HS_Results writes one stored result line into each of these labels.
    /// </summary>
    public Text l01s01, l02s01, l03s01, l04s01, l05s01, lminecraft_s01, lbirthday_s01, l01s02, l02s02, l03s02, l04s02, l05s02;

    private AsyncOperation async;
    /// <summary>
    /// These flags hold the pending level choice. A level button sets one, and if Load_ID_Level has
    /// to detour to the controls panel, Choose_Level later loads the first flag it finds true in
    /// its fixed order.
    /// </summary>
    private bool level1, level2, level3, level4, level5, levelmazecraft, levelbirthday, levelrandom;
    private bool level1_2, level2_2, level3_2, level4_2, level5_2;
    /// <summary>
    /// Build index of the active scene, set in Start. Index 0 is the scene Menu_Button returns to,
    /// and index 13 gets special handling in Controls_Setup.
    /// </summary>
    private int currentLevelID;

    /// <summary>
    /// Both control schemes exist in a level scene at the same time. Controls_Setup enables one set
    /// and disables the other.
    /// </summary>
    public GameObject UltimateJoystick_Obj, Jump_Joy, Jump_Swipe;
    public UltimateController _UltimateController;
    public SwipeManager _SwipeManager;
    public animationsMaze _animationsMaze;
    public SmoothFollowWithCameraBumper _SmoothFollowWithCameraBumper;
    public SmoothFollowM3 _SmoothFollowM3;

    /// <summary>
    /// Every Awake reassigns this, so it points at the controller of the most recently loaded
    /// scene.
    /// </summary>
    public static GUIController Instance;

    void Awake()
    {
        // Set in Awake rather than Start so other scripts can already reach Instance from their
        // own Start.
        Instance = this;
        AdUtility.Call("Hei_OnClick");
    }

    /// <summary>
    /// Hei
    /// </summary>
    public void Hei_CallBack(string num)
    {
        // Stores the code exactly as received, with no check. Any value other than "0" takes the
        // gated path in the level buttons.
        Hei = num;
    }

    public void YunYS_CallBack(string num)
    {
        // Stored as received. The rest of the class only checks whether it equals "1".
        YunYingShang = num;
    }

    public void QieGe(string str)
    {
        // Splits on the pipe character, so "u0|u1" becomes a two-element array. Each call replaces
        // the previous array rather than extending it.
        neituiUrls = str.Split('|');
    }

    IEnumerator TuPian()
    {
        // This runs synchronously inside StartCoroutine. So this call and the request below both
        // use neituiIndex before NeiTui_CallBack increments it.
        AdUtility.Call("NeiTexture_OnClick", "" + neituiIndex);
        WWW www = new WWW(neituiUrls[neituiIndex]);
        // Execution resumes on a later frame once the download finishes. By then NeiTui_CallBack
        // has already added 1 to neituiIndex.
        yield return www;
        a.texture = www.texture;
        www.Dispose();
        // Trace with two URLs. The first call fetches index 0 and leaves the counter at 1, which
        // is not 2. The second call fetches index 1, the counter becomes 2, and this check resets
        // it to 0 so the next call starts from the first URL again.
        if (neituiIndex == neituiUrls.Length)
        {
            neituiIndex = 0;
        }
    }

    public void RawImage_OnClick()
    {
        print("1111");
        AdUtility.Call("NeiDian_OnClick");
    }

    /// <summary>
    /// 内推
    /// </summary>
    public void NeiTui_CallBack(string str)
    {
        // Re-splits the list on every call, then fetches one image and moves the counter on.
        // TuPian shows how the counter wraps.
        QieGe(str);
        StartCoroutine(TuPian());
        // Must come after StartCoroutine, because TuPian reads neituiIndex synchronously up to its
        // first yield. Moving this line above the coroutine start would fetch the following URL
        // instead.
        neituiIndex = neituiIndex + 1;
    }

    void Start()
    {
        // Video_Btn is shown in any scene other than "menu" unless YunYingShang is "1".
        // GameObject.Find only finds active objects; transform.Find then reaches the button even
        // while it is inactive.
        if (YunYingShang != "1")
        {
            if (SceneManager.GetActiveScene().name != "menu")
            {
                GameObject.Find("Canvas").transform.Find("Video_Btn").gameObject.SetActive(true);
            }
        }

        // Time.timeScale is global and survives scene loads. Pause_Button sets it to 0, so a scene
        // reached from a paused state would otherwise stay frozen.
        Time.timeScale = 1;
        Application.targetFrameRate = 60;  //设置手机帧率为60FPS
        // Must be set before Mute_Sound_Lvls and Controls_Setup below, because both branch on it.
        currentLevelID = SceneManager.GetActiveScene().buildIndex;

        AdmobVNTIS_Interstitial._loadInterstitialAd();
        // Only whether the Mute key exists matters here; its stored value is never read.
        if (PlayerPrefs.HasKey("Mute"))
        {
            Mute_Sound_Lvls();
        }
        Controls_Setup();

        if (SceneManager.GetActiveScene().name == "menu")
        {
            // Both branches hide Neitui_obj, so in the menu scene it starts hidden whatever Hei
            // holds.
            if (Hei == "0")
            {
                Neitui_obj.SetActive(false);
            }
            else
            {
                Neitui_obj.SetActive(false);
            }
        }

        //内推url
        AdUtility.Call("NeiTui_OnClick");

    }

    public void Mute_Sound_Lvls()
    {
        // Volume is zeroed in every scene. The mute buttons are swapped only in build index 0.
        AudioListener.volume = 0;
        if (currentLevelID == 0)
        {
            Button_Mute.SetActive(true);
            Button_UnMute.SetActive(false);
        }
    }

    //Onscreen controls - support joystick and touch
    public void Controls_Setup()
    {
        // Does nothing in build index 0. In a level, the Controls_Joystick key selects the
        // joystick set; if that key is absent the swipe set is used, even when Controls_Swipe is
        // absent too.
        if (currentLevelID != 0)
        {
            if (PlayerPrefs.HasKey("Controls_Joystick"))
            {
                UltimateJoystick_Obj.SetActive(true);
                _SwipeManager.enabled = false;
                _UltimateController.enabled = true;
                _animationsMaze.enabled = true;
                Jump_Joy.SetActive(true);
                Jump_Swipe.SetActive(false);
                // Joystick mode uses the SmoothFollowM3 camera in every level, scene 13 included.
                _SmoothFollowWithCameraBumper.enabled = false;
                _SmoothFollowM3.enabled = true;
            }
            else
            {
                UltimateJoystick_Obj.SetActive(false);
                _SwipeManager.enabled = true;
                _UltimateController.enabled = false;
                _animationsMaze.enabled = false;
                Jump_Joy.SetActive(false);
                Jump_Swipe.SetActive(true);
                if (currentLevelID != 13) //zerro the maze is third person
                {
                    _SmoothFollowWithCameraBumper.enabled = true;
                    _SmoothFollowM3.enabled = false;
                }
            }
        }

        // Runs after the scheme choice so that in scene 13 both jump buttons end up hidden,
        // whichever one the branch above turned on.
        if (currentLevelID == 13)
        {
            Jump_Joy.SetActive(false);
            Jump_Swipe.SetActive(false);
        }
    }

    public void Open_ExitPanel()
    {
        // The exit panel takes the start panel's place, then the matching returnButton.Instance
        // method is called. Exit_ExitPanel undoes each of these steps.
        Panel_Exit.SetActive(true);
        Panel_Start.SetActive(false);
        returnButton.Instance.ImInExit();
    }

    public void Exit_ExitPanel()
    {
        Panel_Exit.SetActive(false);
        Panel_Start.SetActive(true);
        returnButton.Instance.ImInMainMenu();
    }

    public void Exit_Game()
    {
        // Application.Quit has no effect when running inside the Unity editor.
        Application.Quit();
    }

    public void Open_Credits()
    {
        // Credits uses two panels that are always shown and hidden together.
        Panel_Credits.SetActive(true);
        Panel_CreditsImage.SetActive(true);
        Panel_Start.SetActive(false);

        // LogScreen is skipped when no GoogleAnalytics instance exists. Every analytics call in
        // this class is guarded the same way.
        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("Credits Maze");
    }

    public void Exit_Credits()
    {
        Panel_Credits.SetActive(false);
        Panel_CreditsImage.SetActive(false);
        Panel_Start.SetActive(true);
        returnButton.Instance.ImInMainMenu();
    }

    //------------------Clikc->Pause ---------------

    public void Menu_Button()
    {
        // timeScale goes back to 1 before loading because LoadALevel waits with WaitForSeconds.
        // That wait counts scaled time and would never finish while paused at 0.
        Time.timeScale = 1;
        bannerHandler.Instance.Hide_Admob_Banner();
        StartCoroutine(LoadALevel(0));
        AdUtility.Call("ShowAD_OnClink");
    }

    public void Pause_Button()
    {
        // Pausing swaps the on-screen controls for the pause panel, hides the banner and freezes
        // scaled time. UnPause_Button reverses each of these steps.
        Panel_Pause.SetActive(true);
        OnScreen_GUI.SetActive(false);
        bannerHandler.Instance.Hide_Admob_Banner();
        // Any coroutine waiting on WaitForSeconds stalls from here until timeScale is raised
        // again.
        Time.timeScale = 0;
        if (Hei == "2" && YunYingShang == "1")
        {
            PauseGift_Obj.SetActive(true);
        }
        else
        {          
            PauseGift_Obj.SetActive(false);
        }

        // Runtime listeners are cleared first because this method runs on every pause. Without the
        // clear, each pause would add another delegate, and one click would fire AdUtility.Call
        // several times. RemoveAllListeners leaves listeners assigned in the Inspector in place.
        pause_giftBtn.onClick.RemoveAllListeners();
        pause_giftBtn.onClick.AddListener(delegate ()
        {
            print("pause Game");
            AdUtility.Call("Gift_Pause_OnClick");
        });

        // The close button hides only the gift object; the pause panel and the frozen time scale
        // stay as they are.
        pause_close.onClick.RemoveAllListeners();
        pause_close.onClick.AddListener(delegate ()
        {
            PauseGift_Obj.SetActive(false);
            AdUtility.Call("ShowAD_OnClink");
        });

        // Independent of the gift check above: this runs for every Hei other than "2", whatever
        // YunYingShang holds.
        if (Hei != "2")
        {
            AdUtility.Call("ShowAD_PauseBai_OnClink");
        }
    }

    public void GiftPause_CallBack(string name)
    {
        // Both outcomes hide the pause gift object, so any reply string has the same effect.
        if (name == "0")
        {
            PauseGift_Obj.SetActive(false);
        }
        else
        {
            PauseGift_Obj.SetActive(false);
        }
    }

    public void UnPause_Button()
    {
        // Restoring timeScale lets scaled-time coroutines and physics steps run again.
        Time.timeScale = 1;
        OnScreen_GUI.SetActive(true);
        Panel_Pause.SetActive(false);
        bannerHandler.Instance.Show_Admob_Banner();
        AdUtility.Call("ShowAD_OnClink");
    }

    public void Mute_Sound()
    {
        Button_Mute.SetActive(true);
        Button_UnMute.SetActive(false);
        // Start only checks HasKey("Mute"), so the stored text itself has no effect.
        PlayerPrefs.SetString("Mute", "Muting");
        AudioListener.volume = 0;
    }

    public void UnMute_Sound()
    {
        Button_Mute.SetActive(false);
        Button_UnMute.SetActive(true);
        // Deleting the key stops Start from muting again on later scene loads.
        PlayerPrefs.DeleteKey("Mute");
        AudioListener.volume = 1;
    }

    //------------CLicked Buttons -> Levels------------

    public GameObject LevelGift_Obj;
    /// <summary>
    /// The Level and Pause gift groups follow the same show rule as the groups at the top of the
    /// class.
    /// </summary>
    public Button Level_giftBtn;
    public Button Level_close;

    public GameObject PauseGift_Obj;
    public Button pause_giftBtn;
    public Button pause_close;

    public void Open_ChooseLevel1()
    {
        // All pending choices are cleared whenever level select opens, so a flag left over from an
        // earlier detour cannot make Choose_Level pick an old level.
        level1 = level2 = level3 = level4 = level5 = levelmazecraft = levelbirthday = levelrandom = false;
        level1_2 = level2_2 = level3_2 = level4_2 = level5_2 = false;
        // Greys locked buttons before the panel becomes visible.
        LevelUnlockLogic();
        Panel_Start.SetActive(false);
        Panel_ChooseLevel1.SetActive(true);
        Panel_ChooseLevel2.SetActive(false);
        returnButton.Instance.ImInChooseLevel();

        if (Hei == "2" && YunYingShang == "1")
        {
            LevelGift_Obj.SetActive(true);
        }
        else
        {
            LevelGift_Obj.SetActive(false);
        }

        // Cleared first because this runs each time level select opens; the same reasoning applies
        // as in Pause_Button.
        Level_giftBtn.onClick.RemoveAllListeners();
        Level_giftBtn.onClick.AddListener(delegate () { AdUtility.Call("Gift_Level_OnClick"); });

        Level_close.onClick.RemoveAllListeners();
        Level_close.onClick.AddListener(delegate () {
            LevelGift_Obj.SetActive(false);
            AdUtility.Call("ShowAD_OnClink");
        });
    }

    public void GiftLevel_CallBack(string name)
    {
        if (name == "0")
        {
            LevelGift_Obj.SetActive(false);
        }
        else
        {
            LevelGift_Obj.SetActive(false);
        }
    }

    public void Exit_ChooseLevels()
    {
        Panel_Start.SetActive(true);
        Panel_ChooseLevel1.SetActive(false);
        Panel_ChooseLevel2.SetActive(false);
        returnButton.Instance.ImInMainMenu();

        // Leaving level select may show the Exit_Choose gift object, under the same Hei and
        // YunYingShang rule as the other gifts.
        if (Hei == "2" && YunYingShang == "1")
        {
            Exit_ChooseObj.SetActive(true);
        }
        else
        {
            Exit_ChooseObj.SetActive(false);
        }

        Exit_Btn.onClick.RemoveAllListeners();
        Exit_Btn.onClick.AddListener(delegate ()
        {
            AdUtility.Call("ExitChooseLevels_OnClick");
        });

        Exit_close.onClick.RemoveAllListeners();
        Exit_close.onClick.AddListener(delegate ()
        {
            Exit_ChooseObj.SetActive(false);
            AdUtility.Call("ShowAD_OnClink");
        });
    }

    public void ExitChooseLevels_CallBack(string num)
    {
        if (num == "0")
        {
            Exit_ChooseObj.SetActive(false);
        }
        else
        {
            Exit_ChooseObj.SetActive(false);
        }
    }

    public void Arrow_Right()
    {
        // Pending level flags are not cleared here, so any flag set on page one stays set while
        // page two is shown.
        LevelUnlockLogic();
        Panel_Start.SetActive(false);
        Panel_ChooseLevel1.SetActive(false);
        Panel_ChooseLevel2.SetActive(true);

        if (Hei == "2" && YunYingShang == "1")
        {
            Arrow_RightObj.SetActive(true);
        }
        else
        {
            Arrow_RightObj.SetActive(false);
        }

        Arrow_Right_Btn.onClick.RemoveAllListeners();
        Arrow_Right_Btn.onClick.AddListener(delegate ()
        {
            Debug.Log("youyoubInabain");
            AdUtility.Call("Arrow_Right_OnClick");
        });

        Arrow_Right_close.onClick.RemoveAllListeners();
        Arrow_Right_close.onClick.AddListener(delegate ()
        {
            Arrow_RightObj.SetActive(false);
            AdUtility.Call("ShowAD_OnClink");
        });
    }

    public void Arrow_Right_CallBack(string num)
    {
        if (num == "0")
        {
            Arrow_RightObj.SetActive(false);
        }
        else
        {
            Arrow_RightObj.SetActive(false);
        }
    }

    public void Arrow_Left()
    {
        // Returns to page one without calling LevelUnlockLogic and without clearing the pending
        // flags.
        Panel_Start.SetActive(false);
        Panel_ChooseLevel1.SetActive(true);
        Panel_ChooseLevel2.SetActive(false);

        if (Hei == "2" && YunYingShang == "1")
        {
            Arrow_LeftObj.SetActive(true);

        }
        else
        {
            Arrow_LeftObj.SetActive(false);
        }

        Arrow_Left_Btn.onClick.RemoveAllListeners();
        Arrow_Left_Btn.onClick.AddListener(delegate ()
        {
            AdUtility.Call("Arrow_Left_OnClick");
        });

        Arrow_Left_close.onClick.RemoveAllListeners();
        Arrow_Left_close.onClick.AddListener(delegate ()
        {
            Arrow_LeftObj.SetActive(false);
            AdUtility.Call("ShowAD_OnClink");
        });
    }

    public void Arrow_Left_CallBack(string num)
    {
        if (num == "0")
        {
            Arrow_LeftObj.SetActive(false);
        }
        else
        {
            Arrow_LeftObj.SetActive(false);
        }
    }

    public void Open_Rate_URL()
    {
        Application.OpenURL("market://details?id=com.lorrorix.Maze");
        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("User rated Maze");
    }

    public void Open_Rate()
    {
        Panel_Start.SetActive(false);
        Panel_Rate.SetActive(true);
        returnButton.Instance.ImInRate();

        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("Rate Maze");

        AdUtility.Call("ShowAD_OnClink");
    }

    public void Exit_Rate()
    {
        Panel_Start.SetActive(true);
        Panel_Rate.SetActive(false);
        returnButton.Instance.ImInMainMenu();
        AdUtility.Call("ShowAD_OnClink");
    }

    public void Open_HS()
    {
        Panel_Start.SetActive(false);
        Panel_HS.SetActive(true);
        // Labels are refreshed from PlayerPrefs on every open, so results saved during a level
        // appear without any extra step.
        HS_Results();
        returnButton.Instance.ImInHS();
        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("High Scores Local Maze");

        if (Hei == "2" && YunYingShang == "1")
        {
            HS_Obj.SetActive(true);
        }
        else
        {
            HS_Obj.SetActive(false);
        }

        HS_Btn.onClick.RemoveAllListeners();
        HS_Btn.onClick.AddListener(delegate ()
        {
            print("HS_Obj_--------");
            AdUtility.Call("HS_OnClink");
        });

        HS_Close.onClick.RemoveAllListeners();
        HS_Close.onClick.AddListener(delegate ()
        {
            HS_Obj.SetActive(false);
            AdUtility.Call("ShowAD_OnClink");
        });
    }

    public void HS_CallBack(string num)
    {
        if (num == "0")
        {
            HS_Obj.SetActive(false);
        }
        else
        {
            HS_Obj.SetActive(false);
        }
    }

    public void Exit_HS()
    {
        Panel_Start.SetActive(true);
        Panel_HS.SetActive(false);
        returnButton.Instance.ImInMainMenu();
        AdUtility.Call("ShowAD_OnClink");
    }

    public void Open_Random()
    {
        // The flag is set before loading so that, if Load_ID_Level detours to the controls panel,
        // Choose_Level later loads scene 13.
        levelrandom = true;
        Load_ID_Level(13);
    }

    public void Exit_Random()
    {
        Panel_ChooseLevel2.SetActive(true);
        Panel_Random.SetActive(false);
        returnButton.Instance.ImInChooseLevel();
        AdUtility.Call("ShowAD_OnClink");
    }

    public void Open_BMR()
    {
        // The BMR and BCR panels cover page two, while the 3DM3 and Mazecraft panels cover page
        // one. Each Exit_* method restores the same page it hid.
        Panel_ChooseLevel2.SetActive(false);
        Panel_BMR.SetActive(true);
        returnButton.Instance.ImInBMR();

        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("BMR icon Maze");
    }

    public void Exit_BMR()
    {
        Panel_ChooseLevel2.SetActive(true);
        Panel_BMR.SetActive(false);
        returnButton.Instance.ImInChooseLevel();
    }

    public void Open_BMR_URL()
    {
        Application.OpenURL("market://details?id=com.lorrorix.BlockyMotoRacing");

        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("BMR URL Maze");
    }

    public void Open_BCR()
    {
        Panel_ChooseLevel2.SetActive(false);
        Panel_BCR.SetActive(true);
        returnButton.Instance.ImInBCR();

        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("BCR icon Maze");
    }

    public void Exit_BCR()
    {
        Panel_ChooseLevel2.SetActive(true);
        Panel_BCR.SetActive(false);
        returnButton.Instance.ImInChooseLevel();
    }

    public void Open_BCR_URL()
    {
        Application.OpenURL("market://details?id=com.lorrorix.BlockyCarRacer");

        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("BCR URL Maze");
    }

    public void Open_3DM3()
    {
        Panel_ChooseLevel1.SetActive(false);
        Panel_3DM3.SetActive(true);
        returnButton.Instance.ImInM3();

        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("Maze3 AD Maze");
    }

    public void Exit_3DM3()
    {
        Panel_ChooseLevel1.SetActive(true);
        Panel_3DM3.SetActive(false);
        returnButton.Instance.ImInChooseLevel();
    }

    public void Open_3DM3_URL()
    {
        Application.OpenURL("market://details?id=com.lorrorix.Maze3");

        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("Maze3 GP store Maze");
    }

    public void Open_Birthday()
    {
        // The flag lets Choose_Level resume with scene 6 if the controls panel opens instead.
        levelbirthday = true;
        Load_ID_Level(6);
    }

    public void Exit_Birthday()
    {
        Panel_ChooseLevel1.SetActive(true);
        Panel_Birthday.SetActive(false);
        returnButton.Instance.ImInChooseLevel();
        AdUtility.Call("ShowAD_OnClink");
    }

    public void Open_FB_URL()
    {
        // Scene 6 is requested right after this call, without waiting for JieSuo_Birth_CallBack.
        AdUtility.Call("GiftBirth_JieSuo_OnClick");
        levelbirthday = true;
        Load_ID_Level(6);
    }

    public void JieSuo_Birth_CallBack(string name)
    {
        // Only the reply "0" loads the level; any other reply does nothing.
        if (name == "0")
        {
            levelbirthday = true;
            Load_ID_Level(6);
        }
    }

    public void Open_Mazecraft()
    {
        Panel_ChooseLevel1.SetActive(false);
        Panel_Mazecraft.SetActive(true);
        returnButton.Instance.ImInMazecraft();

        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("Minecraft Icon Maze");
    }

    public void Exit_Mazecraft()
    {
        Panel_ChooseLevel1.SetActive(true);
        Panel_Mazecraft.SetActive(false);
        returnButton.Instance.ImInChooseLevel();
        AdUtility.Call("ShowAD_OnClink");
    }

    public void Open_Mazecraft_VideoAd()
    {
        // Unlike Open_FB_URL, no level is loaded here. Scene 7 loads only when
        // JieSuo_Mazecraft_CallBack receives "0".
        AdUtility.Call("GiftMazecraft_JieSuo_OnClick");
    }

    public void JieSuo_Mazecraft_CallBack(string name)
    {
        if (name == "0")
        {
            levelmazecraft = true;
            // Goes through Load_ID_Level. With no control scheme saved, the controls panel opens,
            // and levelmazecraft later routes Choose_Level to Load_Level_After_VideoAd(7).
            Load_ID_Level(7);
        }
    }

    public void Controls_Joystick()
    {
        // The two control keys are kept mutually exclusive: setting one deletes the other. Other
        // methods only check whether a key exists, so the stored text does not matter.
        PlayerPrefs.SetString("Controls_Joystick", "cojo");
        PlayerPrefs.DeleteKey("Controls_Swipe");

        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("Controls Joystick Maze");
    }

    public void Controls_Swipe()
    {
        PlayerPrefs.SetString("Controls_Swipe", "cosw");
        PlayerPrefs.DeleteKey("Controls_Joystick");

        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("Controls Swipe Maze");
    }

    public void Open_Controls()
    {
        // Only activates this panel and hides nothing else; the loaders below hide the other
        // panels themselves.
        Panel_Controls.SetActive(true);
    }

    public void Exit_Controls()
    {
        Panel_Controls.SetActive(false);
        AdUtility.Call("ShowAD_OnClink");
    }


    public void Open_Controls_Menu()
    {
        Panel_Start.SetActive(false);
        Panel_Controls_Menu.SetActive(true);
        returnButton.Instance.ImInControls();

        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("Controls menu Maze");

        if (Hei == "2" && YunYingShang == "1")
        {
            Open_ControlsObj.SetActive(true);
        }
        else
        {
            Open_ControlsObj.SetActive(false);
        }

        // Rebound on every open, for the same reason as in Pause_Button.
        Open_ControlsBtn.onClick.RemoveAllListeners();
        Open_ControlsBtn.onClick.AddListener(delegate ()
        {
            print("Open_ControlsBtn======");
            AdUtility.Call("Open_Controls_OnClink");
        });

        Open_ControlsClose.onClick.RemoveAllListeners();
        Open_ControlsClose.onClick.AddListener(delegate ()
        {
            Open_ControlsObj.SetActive(false);
            AdUtility.Call("ShowAD_OnClink");
        });
    }

    public void Open_Controls_CallBack(string num)
    {
        if (num == "0")
        {
            Open_ControlsObj.SetActive(false);
        }
        else
        {
            Open_ControlsObj.SetActive(false);
        }
    }

    public void Exit_Controls_Menu()
    {
        Panel_Start.SetActive(true);
        Panel_Controls_Menu.SetActive(false);
        returnButton.Instance.ImInMainMenu();
        AdUtility.Call("ShowAD_OnClink");
    }

    public void Chceck_Controls_Setup()   // paint the button's proper setup
    {
        if (PlayerPrefs.HasKey("Controls_Joystick"))
        {
            // The saved scheme's button gets the first colour and the other button the second.
            // With neither key stored, both images keep their current colours.
            ControlsJoystick.color = new Color(0.16f, 1, 0.79f, 1);
            ControlsSwipe.color = new Color(0.6f, 0.16f, 1, 1);
        }
        else if (PlayerPrefs.HasKey("Controls_Swipe"))
        {
            ControlsSwipe.color = new Color(0.16f, 1, 0.79f, 1);
            ControlsJoystick.color = new Color(0.6f, 0.16f, 1, 1);
        }
    }

    void HS_Results()
    {
        // Each line reads a stored result string. A key that was never written gives PlayerPrefs'
        // default value instead of throwing.
        string l1s1 = PlayerPrefs.GetString("0HScoreStringHedge");
        string l2s1 = PlayerPrefs.GetString("0HScoreString");
        string l3s1 = PlayerPrefs.GetString("0HScoreStringRainy");
        string l4s1 = PlayerPrefs.GetString("0HScoreStringCircle");
        string l5s1 = PlayerPrefs.GetString("0HScoreStringVolcano");
        string l6 = PlayerPrefs.GetString("0HScoreStringBirthday");
        string l7 = PlayerPrefs.GetString("0HScoreStringMinecraft");
        string l8 = PlayerPrefs.GetString("0HScoreString0V2");
        string l9 = PlayerPrefs.GetString("0HScoreString1V2");
        string l10 = PlayerPrefs.GetString("0HScoreString2V2");
        string l11 = PlayerPrefs.GetString("0HScoreString3V2");
        string l12 = PlayerPrefs.GetString("0HScoreString4V2");

        l01s01.text = "关卡 1 ... " + l1s1;
        l02s01.text = "关卡 2 ... " + l2s1;
        l03s01.text = "关卡 3 ... " + l3s1;
        l04s01.text = "关卡 4 ... " + l4s1;
        l05s01.text = "关卡 5 ... " + l5s1;
        lminecraft_s01.text = "生日关卡... " + l6;
        lbirthday_s01.text = "终极逃生 ... " + l7;
        l01s02.text = "1. 蓝色通道 ... " + l8;
        l02s02.text = "2. 金色大道 ... " + l9;
        l03s02.text = "3. 玻璃隧道 ... " + l10;
        l04s02.text = "4. 科学之路 ... " + l11;
        l05s02.text = "5. 科莫斯逃亡 ... " + l12;
    }

    public void Load_Level_After_VideoAd(int levelID)
    {
        // Either control key counts as a saved scheme. Only then is the level loaded, and here
        // without an interstitial.
        if (PlayerPrefs.HasKey("Controls_Joystick") || PlayerPrefs.HasKey("Controls_Swipe"))
        {
            StartCoroutine(LoadALevel(levelID));
        }
        else
        {
            // levelmazecraft is set whatever levelID was passed. A later Choose_Level therefore
            // comes back through this method with scene 7, unless a flag earlier in its order is
            // also set.
            levelmazecraft = true;
            Open_Controls();
            Panel_Random.SetActive(false);
            Panel_ChooseLevel1.SetActive(false);
            Panel_ChooseLevel2.SetActive(false);
            Panel_Mazecraft.SetActive(false);
        }
    }

    public void Load_Level_Fail_VideoAd(int levelID)
    {
        if (PlayerPrefs.HasKey("Controls_Joystick") || PlayerPrefs.HasKey("Controls_Swipe"))
        {
            // Same as Load_Level_After_VideoAd, except that an interstitial is shown before the
            // load starts.
            AdmobVNTIS_Interstitial._showInterstitial();
            StartCoroutine(LoadALevel(levelID));
        }
        else
        {
            levelmazecraft = true;
            Open_Controls();
            Panel_Random.SetActive(false);
            Panel_ChooseLevel1.SetActive(false);
            Panel_ChooseLevel2.SetActive(false);
            Panel_Mazecraft.SetActive(false);
        }
    }

    public void Load_ID_NextLevel()
    {
        AdmobVNTIS_Interstitial._showInterstitial();

        // Relies on levels being consecutive build indices; for example, from scene 4 this loads
        // scene 5.
        StartCoroutine(LoadALevel(currentLevelID + 1));

    }

    public void ShowVideoAD_CallBack(string num)
    {
        if (num == "0")
        {
            AdmobVNTIS_Interstitial._showInterstitial();
            // Only the reply "0" advances. The target is computed from currentLevelID when the
            // reply arrives; for example, scene 8 loads scene 9.
            StartCoroutine(LoadALevel(currentLevelID + 1));           
        }
    }

    public void Load_ID_SameLevel()
    {
        AdmobVNTIS_Interstitial._showInterstitial();
        
        // Reloads the active scene by its own build index, which resets all scene state; static
        // fields such as Hei and neituiIndex keep their values.
        StartCoroutine(LoadALevel(currentLevelID));
        AdUtility.Call("ShowAD_OnClink");
    }

    public void Load_ID_Level(int levelID)
    {

        // Either key means a scheme was chosen. Without one, loading is deferred, and the pending
        // flag set by the caller tells Choose_Level what to load after the controls panel.
        if (PlayerPrefs.HasKey("Controls_Joystick") || PlayerPrefs.HasKey("Controls_Swipe"))
        {
            AdmobVNTIS_Interstitial._showInterstitial();
            StartCoroutine(LoadALevel(levelID));
        }
        else
        {
            // Open_Controls only activates its panel, so the choose and random panels are hidden
            // here to leave it alone on screen.
            Open_Controls();
            Panel_Random.SetActive(false);
            Panel_ChooseLevel1.SetActive(false);
            Panel_ChooseLevel2.SetActive(false);
        }
    }

    public IEnumerator LoadALevel(int index)
    {
        // Waits half a second of scaled time before the load begins. While Time.timeScale is 0,
        // this wait never ends.
        yield return new WaitForSeconds(.5f);
        // LoadSceneAsync in its default single mode replaces the current scene once loading
        // completes. The loading screen covers the wait.
        async = SceneManager.LoadSceneAsync(index);
        // Shown only after the delay, at the moment loading actually begins.
        LoadingScreen.SetActive(true);
    }

    //------------------level buttons--------------------

    public void Choose_Level()
    {
        // Order decides ties: flags are tested from level1 through levelrandom, and only the first
        // true one loads. For example, with level3 and level1_2 both set, scene 3 loads.
        if (level1 == true)
        {
            Load_ID_Level(1);  //load scene from scene index in menu scenes
        }
        else if (level2 == true)
        {
            Load_ID_Level(2);
        }
        else if (level3 == true)
        {
            Load_ID_Level(3);
        }
        else if (level4 == true)
        {
            Load_ID_Level(4);
        }
        else if (level5 == true)
        {
            Load_ID_Level(5);
        }
        else if (levelmazecraft == true)
        {
            // Mazecraft alone goes through Load_Level_After_VideoAd, which loads scene 7 without
            // an interstitial.
            Load_Level_After_VideoAd(7);
        }
        else if (levelbirthday == true)
        {
            Load_ID_Level(6);
        }
        else if (level1_2 == true)
        {
            Load_ID_Level(8);
        }
        else if (level2_2 == true)
        {
            Load_ID_Level(9);
        }
        else if (level3_2 == true)
        {
            Load_ID_Level(10);
        }
        else if (level4_2 == true)
        {
            Load_ID_Level(11);
        }
        else if (level5_2 == true)
        {
            Load_ID_Level(12);
        }
        else if (levelrandom == true)
        {
            Load_ID_Level(13);
        }
    }

    public void LevelUnlockLogic()
    {
        // Each check greys the next level's button when the previous level's key is missing. For
        // example, without "0HScoreHedge" the level 2 button on page one turns grey, matching the
        // check in Level2_button.
        if (!PlayerPrefs.HasKey("0HScoreHedge"))
        {
            button_level_2s01.color = new Color(0.44f, 0.44f, 0.44f, 1);
        }

        if (!PlayerPrefs.HasKey("0HScore"))
        {
            button_level_3s01.color = new Color(0.44f, 0.44f, 0.44f, 1);
        }

        if (!PlayerPrefs.HasKey("0HScoreRainy"))
        {
            button_level_4s01.color = new Color(0.44f, 0.44f, 0.44f, 1);
        }

        if (!PlayerPrefs.HasKey("0HScoreCircle"))
        {
            button_level_5s01.color = new Color(0.44f, 0.44f, 0.44f, 1);
        }

        // Page two follows the same chain using the V2 keys. Neither page has a level 1 image
        // here, so the first level on each page is never darkened.
        if (!PlayerPrefs.HasKey("0HScore0V2"))
        {
            button_level_2s02.color = new Color(0.44f, 0.44f, 0.44f, 1);
        }

        if (!PlayerPrefs.HasKey("0HScore1V2"))
        {
            button_level_3s02.color = new Color(0.44f, 0.44f, 0.44f, 1);
        }

        if (!PlayerPrefs.HasKey("0HScore2V2"))
        {
            button_level_4s02.color = new Color(0.44f, 0.44f, 0.44f, 1);
        }

        if (!PlayerPrefs.HasKey("0HScore3V2"))
        {
            button_level_5s02.color = new Color(0.44f, 0.44f, 0.44f, 1);
        }
    }

    public void Level1_button()
    {
        // The flag is set before the gate below, so it is set even when the gate blocks the load.
        level1 = true;
        // This gate is shared by the level buttons. If Hei is "0" the level loads at once; for any
        // other Hei it loads only when YunYingShang is "1", and otherwise the tap does nothing
        // more.
        if (Hei != "0")
        {
            if (YunYingShang == "1")
            {
                Load_ID_Level(1);
            }
        }
        else
        {
            Load_ID_Level(1);
        }
    }

    public void Level2_button()
    {
        // Level 2 needs the key for level 1. Without it the tap does nothing and the flag stays
        // unset.
        if (PlayerPrefs.HasKey("0HScoreHedge"))
        {
            level2 = true;

            if (Hei != "0")
            {
                if (YunYingShang == "1")
                {
                    Load_ID_Level(2);
                }
            }
            else
            {
                Load_ID_Level(2);
            }
        }
    }

    public void Level3_button()
    {
        if (PlayerPrefs.HasKey("0HScore"))
        {
            level3 = true;

            if (Hei != "0")
            {
                if (YunYingShang == "1")
                {
                    Load_ID_Level(3);
                }
            }
            else
            {
                Load_ID_Level(3);
            }
        }
    }

    public void Level4_button()
    {
        if (PlayerPrefs.HasKey("0HScoreRainy"))
        {
            level4 = true;

            if (Hei != "0")
            {
                if (YunYingShang == "1")
                {
                    Load_ID_Level(4);
                }
            }
            else
            {
                Load_ID_Level(4);
            }
        }
    }

    public void Level5_button()
    {
        if (PlayerPrefs.HasKey("0HScoreCircle"))
        {
            level5 = true;

            if (Hei != "0")
            {
                if (YunYingShang == "1")
                {
                    Load_ID_Level(5);
                }
            }
            else
            {
                Load_ID_Level(5);
            }
        }
    }

    public void Level6_button()
    {
        levelbirthday = true;
        if (Hei != "0")
        {
            if (YunYingShang == "1")
            {
                Load_ID_Level(6);
            }
        }
        else
        {
            Load_ID_Level(6);
        }
    }

    public void Level7_button()
    {
        // Sets no pending flag and skips the Hei and YunYingShang gate; scene 7 goes straight to
        // Load_ID_Level.
        Load_ID_Level(7);
    }

    public void Level1_2_button()
    {
        level1_2 = true;

        if (Hei != "0")
        {
            if (YunYingShang == "1")
            {
                Load_ID_Level(8);
            }
        }
        else
        {
            Load_ID_Level(8);
        }
    }

    public void Level2_2_button()
    {
        // Page-two levels are gated on the V2 key of the previous level; for example, level 2
        // needs "0HScore0V2".
        if (PlayerPrefs.HasKey("0HScore0V2"))
        {
            level2_2 = true;

            if (Hei != "0")
            {
                if (YunYingShang == "1")
                {
                    Load_ID_Level(9);
                }
            }
            else
            {
                Load_ID_Level(9);
            }
        }
    }

    public void Level3_2_button()
    {
        if (PlayerPrefs.HasKey("0HScore1V2"))
        {
            level3_2 = true;
            if (Hei != "0")
            {
                if (YunYingShang == "1")
                {
                    Load_ID_Level(10);
                }
            }
            else
            {
                Load_ID_Level(10);
            }
        }
    }

    public void Level4_2_button()
    {
        if (PlayerPrefs.HasKey("0HScore2V2"))
        {
            level4_2 = true;
            if (Hei != "0")
            {
                if (YunYingShang == "1")
                {
                    Load_ID_Level(11);
                }
            }
            else
            {
                Load_ID_Level(11);
            }
        }
    }

    public void Level5_2_button()
    {
        if (PlayerPrefs.HasKey("0HScore3V2"))
        {
            level5_2 = true;
            if (Hei != "0")
            {
                if (YunYingShang == "1")
                {
                    Load_ID_Level(12);
                }
            }
            else
            {
                Load_ID_Level(12);
            }
        }
    }

    public void Level_random_button()
    {
        levelrandom = true;

        // Loading begins after LoadALevel's half-second wait, whatever AdUtility replies.
        Load_ID_Level(13);
        AdUtility.Call("GiftRandom_JieSuo_OnClick");
    }

    public void JieSuo_Random_CallBack(string name)
    {
        if (name == "0")
        {
            // On "0", the same Hei and YunYingShang gate as the level buttons decides whether
            // scene 13 loads.
            levelrandom = true;
            if (Hei != "0")
            {
                if (YunYingShang == "1")
                {
                    Load_ID_Level(13);
                }
            }
            else
            {
                Load_ID_Level(13);
            }
        }
    }





    //---------------获取组件-----------------
    GameObject InitGameObject(string parrentName, string insidePath)
    {
        // Finds parrentName with GameObject.Find, which only returns active objects. It then
        // resolves insidePath, which may be a slash-separated path, with Transform.Find, which
        // also reaches inactive children. A missing child logs a warning and yields null.
        GameObject returnValue;

        GameObject parrent = GameObject.Find(parrentName);
        Transform trans = parrent.transform.Find(insidePath);
        if (trans)
        {
            returnValue = trans.gameObject;
        }
        else
        {
            returnValue = null;
            Debug.LogWarning(string.Format("找不到目标：{0}/{1}", parrentName, insidePath));
        }
        return returnValue;
    }

    GameObject InitGameObject(GameObject parrent, string insidePath)
    {
        // A null parent returns null without logging. A missing child is logged as an error here,
        // unlike the string overload, which logs a warning.
        if (parrent == null){

            return null;
        }
        GameObject returnValue;
        Transform trans = parrent.transform.Find(insidePath);
        if (trans)
        {
            returnValue = trans.gameObject;
        }
        else
        {
            returnValue = null;
            Debug.LogError(string.Format("找不到目标：{0}/{1}", parrent.name, insidePath));
        }
        return returnValue;
    }

    void InitAllComponent()
    {
        // Fills the public references by name under Canvas, overwriting anything set in the
        // Inspector. Components are read from objects found on earlier lines, so the order of
        // these lines matters. A failed lookup leaves its field null and logs a message.
        Neitui_obj = InitGameObject("Canvas", "Start_Panel/Neitui");
        a = InitComponent<RawImage>(Neitui_obj);//内推图片 

        Exit_ChooseObj = InitGameObject("Canvas", "ExitChooseGift");
        // Without a child name, the Button is read from the gift object itself; the close button
        // is a named child.
        Exit_Btn = InitComponent<Button>(Exit_ChooseObj);//内推图片按钮
        Exit_close = InitComponent<Button>(Exit_ChooseObj, "Exit_ChooseObj");//内推关闭按钮     

        Arrow_RightObj = InitGameObject("Canvas", "RightGift");
        Arrow_Right_Btn = InitComponent<Button>(Arrow_RightObj);
        Arrow_Right_close = InitComponent<Button>(Arrow_RightObj, "Right_clsoe");

        Arrow_LeftObj = InitGameObject("Canvas", "LeftGift");
        Arrow_Left_Btn = InitComponent<Button>(Arrow_LeftObj);
        Arrow_Left_close = InitComponent<Button>(Arrow_LeftObj, "Left_clsoe");

        HS_Obj = InitGameObject("Canvas", "HSGift");
        HS_Btn = InitComponent<Button>(HS_Obj);
        HS_Close = InitComponent<Button>(HS_Obj, "Hsgift_clsoe");

        Open_ControlsObj = InitGameObject("Canvas", "Open_ControlsGift");
        Open_ControlsBtn = InitComponent<Button>(HS_Obj);
        Open_ControlsClose = InitComponent<Button>(Open_ControlsObj, "clsoe");

        Panel_Start = InitGameObject("Canvas", "Start_Panel");
        Panel_ChooseLevel1 = InitGameObject("Canvas", "ChooseLevel_1");
        Panel_ChooseLevel2 = InitGameObject("Canvas", "ChooseLevel_2");
        Panel_Rate = InitGameObject("Canvas", "Rate_Panel");
        Panel_HS = InitGameObject("Canvas", "HS_Panel");
        Panel_Random = InitGameObject("Canvas", "Panel_RandomMazes");
        Panel_BMR = InitGameObject("Canvas", "BMR_GP");
        Panel_BCR = InitGameObject("Canvas", "BCR_GP");
        Panel_3DM3 = InitGameObject("Canvas", "M3_GP");
        Panel_Birthday = InitGameObject("Canvas", "Birthday_Panel");
        Panel_Mazecraft = InitGameObject("Canvas", "Mazecraft_Panel");
        Panel_Controls = InitGameObject("Canvas", "Controls_Panel");
        Panel_Controls_Menu = InitGameObject("Canvas", "ControlsMenu_Panel");
        Panel_Exit = InitGameObject("Canvas", "Quit_Panel");
        Panel_Credits = InitGameObject("Canvas", "CreditsM3");
        Panel_CreditsImage = InitGameObject("Canvas", "ImageCredits");
        Button_Mute = InitGameObject("Canvas", "Start_Panel/Button_mute");
        Button_UnMute = InitGameObject("Canvas", "Start_Panel/Button_unmute");

        ControlsJoystick = InitComponent<Image>(Panel_Controls_Menu, "Button_Joystick");
        ControlsSwipe = InitComponent<Image>(Panel_Controls_Menu, "Button_Swipe");

        button_level_2s01 = InitComponent<Image>(Panel_ChooseLevel1, "LVL_2");
        button_level_3s01 = InitComponent<Image>(Panel_ChooseLevel1, "LVL_3");
        button_level_4s01 = InitComponent<Image>(Panel_ChooseLevel1, "LVL_4");
        button_level_5s01 = InitComponent<Image>(Panel_ChooseLevel1, "LVL_5");

        button_level_2s02 = InitComponent<Image>(Panel_ChooseLevel2, "LVL_2");
        button_level_3s02 = InitComponent<Image>(Panel_ChooseLevel2, "LVL_3");
        button_level_4s02 = InitComponent<Image>(Panel_ChooseLevel2, "LVL_4");
        button_level_5s02 = InitComponent<Image>(Panel_ChooseLevel2, "LVL_5");

        l01s01 = InitComponent<Text>(Panel_HS, "Text_L1");
        l02s01 = InitComponent<Text>(Panel_HS, "Text_L2");
        l03s01 = InitComponent<Text>(Panel_HS, "Text_L3");
        l04s01 = InitComponent<Text>(Panel_HS, "Text_L4");
        l05s01 = InitComponent<Text>(Panel_HS, "Text_L5");
        lminecraft_s01 = InitComponent<Text>(Panel_Controls_Menu, "Text_mazecraft");
        lbirthday_s01 = InitComponent<Text>(Panel_Controls_Menu, "Text_birthday");

        l01s02 = InitComponent<Text>(Panel_Controls_Menu, "Text_blue");
        l02s02 = InitComponent<Text>(Panel_Controls_Menu, "Text_gold");
        l03s02 = InitComponent<Text>(Panel_Controls_Menu, "Text_glass");
        l04s02 = InitComponent<Text>(Panel_Controls_Menu, "Text_science");
        l05s02 = InitComponent<Text>(Panel_Controls_Menu, "Text_cosmo");

        LevelGift_Obj = InitGameObject("Canvas", "PlayGame_Gift");
        Level_giftBtn = InitComponent<Button>(LevelGift_Obj);
        Level_close = InitComponent<Button>(LevelGift_Obj, "playgame_close");

    }

    T InitComponent<T>(GameObject target) where T : Component
    {
        // Unity's overloaded bool also treats a destroyed object as false. The warning names this
        // controller's GameObject, not the missing target.
        if (!target)
        {
            Debug.LogWarning(string.Format("{0}为空", this.gameObject));
            return null;
        }

        return target.GetComponent<T>();

    }

    T InitComponent<T>(GameObject target, string childName) where T : Component
    {
        T component = null;

        if (target == null)
        {
            Debug.LogWarning(string.Format("{0}为空", this.gameObject));
            return null;

        }

        // Transform.Find searches only below target and accepts a slash path. GetComponent returns
        // null when the child has no T.
        Transform child = target.transform.Find(childName);

        if (child)
        {
            component = child.GetComponent<T>();

        }
        else
        {
            Debug.LogWarning(string.Format("{0}没有名字为{1}的子物体.", target.name, childName));
        }

        // A null result means either the child or the component was missing, but only a missing
        // child is logged.
        return component;


    }
}
