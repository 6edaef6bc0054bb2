/*
 * Bridges the game to the Android activity: each Call method takes the current activity from
 * UnityPlayer's static currentActivity field and invokes a named Java method on it, and the
 * string-taking methods receive replies and apply their effects. Payments, videos and Cm dialogs
 * are paired with their replies through the static order_num, order_num1 and order_num2 slots. A
 * Call method sets its slot before invoking Java, and the reply handler reads it and resets it to
 * 99 after a true reply. Rewards go to PlayerPrefs ("Coin", "PowerUps", and the TheRecordNumber
 * array that Awake loads into GlobalValue). Other replies only store parsed integers in
 * GlobalValue fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Service : MonoBehaviour
{

    public static Service instance;
    public static bool UnityEditor = false;
    /// <summary>
    /// Payment slot read by GetPayCallback; 99 matches no branch there, so a true reply with no
    /// payment in flight grants nothing.
    /// </summary>
    private static int order_num = 99;

    /// <summary>
    /// Video slot read by GetVideoCallback; 99 when idle.
    /// </summary>
    public static int order_num1 = 99;

    /// <summary>
    /// Cm slot read by GetCmCallback; 99 when idle.
    /// </summary>
    public static int order_num2 = 99;

    /// <summary>
    /// Scratch value holding the new coin total between reading and writing PlayerPrefs; it is not
    /// a running balance, since each grant rereads "Coin".
    /// </summary>
    private int _Coin;
    /// <summary>
    /// Set in Start and used only by video reward 5, so that reward needs a GameManager-tagged
    /// object to exist when Start runs.
    /// </summary>
    private GameManagerNew gm;


    private void Awake()
    {


        // Loads the record array before any reply can write to it; GetPayCallback and
        // GetCmCallback set entries 0 and 6 and save the whole array back.
        GlobalValue.TheRecordNumber = PlayerPrefsExtend.GetIntArray("TheRecordNumber",0,10);

        // Starts the scene at normal speed even if time was scaled before it loaded.
        UnityEngine.Time.timeScale = 1;

        // Only asks Java; the answers arrive later through GetValueOfVideoCallback and
        // GetValueOfCommentCallback.
        CallVideoAppeared();
        CallCommentAppeared();

    }

    void Start()
    {
        gm = UnityEngine.GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerNew>();
    }


    #region Pay

    //---------------------------------------------Pay--------------------------------------------
    public void CallPay1(int index)
    {
        // Every Call method repeats this pair: it fetches the running Android activity and then
        // calls one of its Java methods by name.
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        // The slot must be set before SDKPay runs, because GetPayCallback reads it to pick the
        // reward; slot 1 grants 500 coins, marks record entry 0 and hides the Buy1 button.
        order_num = 1;
        jo2.Call("SDKPay", index, order_num);
    }


    public void CallPay2(int index)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 2;
        jo2.Call("SDKPay", index, order_num);
    }

    public void CallPay3(int index)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 3;
        jo2.Call("SDKPay", index, order_num);
    }

    public void CallPay4(int index)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 4;
        jo2.Call("SDKPay", index, order_num);
    }

    public void CallPay5(int index)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 5;
        jo2.Call("SDKPay", index, order_num);
    }
    public void CallPay9(int index)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 9;
        // Slot 9 has no branch in GetPayCallback, so a true reply for it only resets the slot to
        // 99.
        jo2.Call("SDKPay", index, order_num);
    }

    public void GetPayCallback(string str)
    {
        // bool.Parse accepts "true" or "false" in any case and throws FormatException on other
        // text; a false reply leaves order_num as it was.
        if (bool.Parse(str))
        {

            if (order_num == 1)
            {
                // Example: with 200 coins saved, slot 1 stores 700.
                _Coin = PlayerPrefs.GetInt("Coin", 0) + 500;
                PlayerPrefs.SetInt("Coin", _Coin);
                GlobalValue.TheRecordNumber[0] = 1;
                PlayerPrefsExtend.SetIntArray("TheRecordNumber", GlobalValue.TheRecordNumber);
                // Requires an active object named Canvas that contains this exact path to the Buy1
                // button.
                GameObject.Find("Canvas").transform.Find("MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1/Buy1").gameObject.SetActive(false);

            }
            else if (order_num == 2)
            {
                _Coin = PlayerPrefs.GetInt("Coin", 0) + 1000;
                PlayerPrefs.SetInt("Coin", _Coin);
            }
            else if (order_num == 3)
            {
                _Coin = PlayerPrefs.GetInt("Coin", 0) + 5000;
                PlayerPrefs.SetInt("Coin", _Coin);
            }
            else if (order_num == 4)
            {
                _Coin = PlayerPrefs.GetInt("Coin", 0) + 10000;
                PlayerPrefs.SetInt("Coin", _Coin);
            }
            else if (order_num == 5)
            {
                _Coin = PlayerPrefs.GetInt("Coin", 0) + 20000;
                PlayerPrefs.SetInt("Coin", _Coin);
            }

            // Resetting the slot means a repeated true reply grants nothing more.
            order_num = 99;
        }
    }
    #endregion

    #region Ins
    //--------------------------------------插屏广告------------------------------------
    //进入游戏or菜单
    public void CallInMenu()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        // Only notifies Java; no reply handler exists for this call or CallInGame.
        jo2.Call("in_Maps_Screen");
    }

    public void CallInGame()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jo2.Call("in_Game_Screen");
    }

    #endregion

    #region Video
    //---------------------------------------------Video--------------------------------------------
    public void CallVideo(int num)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        // Video slots: 1 and 2 grant a power-up (2 also calls btnOfferCanvasNo), 3 and 4 reload
        // the current scene, 5 adds three balls and clears game over, and 6 stores one power-up.
        order_num1 = num;
        jo2.Call("show_Inter_Video_Ad", order_num1);
    }
    public void GetVideoCallback(string str)
    {
        if (bool.Parse(str))
        {
            if(order_num1 == 1)
            {
                FindObjectOfType<AudioManager>().PowerUp.Play();
                // Spawns PowerPlane at a fixed point, tilted 8 degrees around Z; needs
                // ButtonManager._instance, an AudioManager and a PlayerScript in the scene.
                Instantiate(ButtonManager._instance.PowerPlane, new Vector3(-8.5f, 2f, -0.01f), Quaternion.Euler(new Vector3(0, 0, 8)));
                FindObjectOfType<PlayerScript>().PowerUp();
            }
            else if(order_num1 == 2)
            {
                FindObjectOfType<AudioManager>().PowerUp.Play();
                Instantiate(ButtonManager._instance.PowerPlane, new Vector3(-8.5f, 2f, -0.01f), Quaternion.Euler(new Vector3(0, 0, 8)));
                FindObjectOfType<PlayerScript>().PowerUp();
                GameManager._instance.btnOfferCanvasNo();
            }
            else if (order_num1 == 3)
            {
                // Reloading by build index restarts the scene that is currently running.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
            else if (order_num1 == 4)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
            else if (order_num1 == 5)
            {
                // Example: 0 balls left becomes 3, and clearing gameOver lets play continue.
                gm.noOfBalls += 3;
                gm.gameOver = false;
                ButtonCanvas.instance.dialoge.SetActive(false);
            }
            else if (order_num1 == 6)
            {
                // GetInt with no default returns 0 for a missing key, so the first grant stores 1.
                PlayerPrefs.SetInt("PowerUps", PlayerPrefs.GetInt("PowerUps") + 1);
            }
            order_num1 = 99;
        }
    }
    #endregion

    #region Cm
    public void CallComment(int num)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        // Cm slots: 1 grants 5000 coins and 2 sets record entry 6.
        order_num2 = num;
        jo2.Call("show_Cm_Dialog", order_num2);
    }
    public void GetCmCallback(string str)
    {
        if (bool.Parse(str))
        {
            if (order_num2 == 1)
            {
                _Coin = PlayerPrefs.GetInt("Coin", 0) + 5000;
                PlayerPrefs.SetInt("Coin", _Coin);
            }
            else if (order_num2 == 2)
            {
                GlobalValue.TheRecordNumber[6] = 1;
                PlayerPrefsExtend.SetIntArray("TheRecordNumber", GlobalValue.TheRecordNumber);
            }
            order_num2 = 99;
            // Asks Java again whether the Cm button should show once a reply has been applied.
            CallCommentAppeared();
        }
    }
    #endregion
    #region VideoUI

    //UI的开关

    public void CallVideoAppeared()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jo2.Call("get_Show_Video_Button");
    }
    public void GetValueOfVideoCallback(string str)
    {
        // int.Parse throws FormatException on text that is not an integer, which leaves the
        // GlobalValue field unchanged; the same holds for the other int-parsing handlers.
        GlobalValue.VideoAppear = int.Parse(str);
    }

    //UI的开关

    public void CallCommentAppeared()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jo2.Call("get_Show_Cm_Button");
    }
    public void GetValueOfCommentCallback(string str)
    {
        GlobalValue.CommentAppear = int.Parse(str);
    }
    #endregion

    #region Cdkey

    public void CallCdkey()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jo2.Call("show_Ex_Dialog");

    }

    public void GetEx_ID(string str)
    {
        // The grant rises by 500 per flag: flag 1 adds 500, flag 3 adds 1500 and flag 10 adds
        // 5000.
        int flag_cdkey = int.Parse(str);
        if (flag_cdkey == 1)
        {
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 500;
        }
        else if (flag_cdkey == 2)
        {
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 1000;
        }
        else if (flag_cdkey == 3)
        {
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 1500;
        }
        else if (flag_cdkey == 4)
        {
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 2000;
        }
        else if (flag_cdkey == 5)
        {
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 2500;
        }
        else if (flag_cdkey == 6)
        {
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 3000;
        }
        else if (flag_cdkey == 7)
        {
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 3500;
        }
        else if (flag_cdkey == 8)
        {
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 4000;
        }
        else if (flag_cdkey == 9)
        {
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 4500;
        }
        else if (flag_cdkey == 10)
        {
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 5000;
        }
        // One write covers every branch above.
        PlayerPrefs.SetInt("Coin", _Coin);
    }
    #endregion

    #region NoTest

    public void CallGetNoTest_BL()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jo2.Call("get_NoTest_BL");
    }
    public void GetPercentCallback(string str)
    {
        GlobalValue.GetNoTest_BL = int.Parse(str);
    }
    #endregion

    #region Budan

    public void CallBudan()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jo2.Call("check_Budan_Now");
    }

    public void GetBudanCallback(string str)
    {
        // A nonzero reply names the payment slot to complete. It goes into order_num, and
        // GetPayCallback runs as if the purchase succeeded, so 3 grants 5000 coins; 0 grants
        // nothing.
        int flag = int.Parse(str);
        if (flag != 0)
        {
            order_num = flag;
            GetPayCallback("true");
        }
    }

    #endregion


    #region show_Ad_Level
    //--------------------------------------插屏广告关卡---------------------------------

    public void CallShowAdsLevel()
    {

        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jo2.Call("get_Show_Ad_Level");
    }

    public void GetShowAdsLevel(string str)
    {
        // Stores the number for other code to compare with; nothing here acts on it.
        GlobalValue.GetShowAdsLevel = int.Parse(str);
    }

    #endregion


    #region show_ads
    //--------------------------------------插屏广告------------------------------------

    public void CallShowAds()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jo2.Call("show_Inter_Ad");
    }
    #endregion


    #region checksendflag_
    //-------------------判断弹窗是否已经领取--------------------

    public void CallCheckAgain()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        // Only notifies Java; no reply handler exists for this call.
        jo2.Call("checkSendFlag_Again");
    }
    #endregion


    #region UI吐司
    public void CallShowToast(string str0)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        // The text is passed as the single string argument of the Java method.
        jo2.Call("showToast", str0);
    }

    #endregion

    #region exit


    public void GameExit()
    {

        // Scene names choose the action. Loading asks Java to exit. MainMenu1 removes the
        // Smoky-tagged object and the GameManager object and then loads Loading. MainMenu loads
        // Loading directly, and any other scene does nothing.
        if (SceneManager.GetActiveScene().name == "Loading")
        {
            AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
            jo2.Call("gameExit");
        }
        else if (SceneManager.GetActiveScene().name == "MainMenu1")
        {
            // Both objects are destroyed before the scene change; GameObject.Find needs an active
            // object named GameManager, or the .gameObject access throws.
            Destroy(GameObject.FindGameObjectWithTag("Smoky"));
            Destroy(GameObject.Find("GameManager").gameObject);
            SceneManager.LoadScene("Loading");
        }
        else if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            SceneManager.LoadScene("Loading");
        }

    }
    #endregion

    #region MoreGame
    //--------------------------------------更多游戏------------------------------------
    public void OpenMoreGame()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jo2.Call("JD_MoreGame");
    }

    #endregion

    #region GetUIType
    //--------------------------------------调用UI按钮------------------------------------

    public void CallUIType()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jo2.Call("get_UI_Type");
    }
    public void GetUIType(string str)
    {
        // Stores which UI layout Java reports, for UI code to read from GlobalValue.
        GlobalValue.UITypeAppear = int.Parse(str);
    }
    #endregion

    #region Information
    //--------------------------------------Information------------------------------------
    public void OpenInfo()
    {
        GameObject go = GameObject.Find("Canvas");
        // Transform.Find also finds an inactive child, so this can show a hidden Information
        // panel; the null check covers a missing panel, but Canvas itself must exist and be
        // active.
        Transform infoTransform = go.transform.Find("Information");
        if (infoTransform != null)
        {
            infoTransform.gameObject.SetActive(true);
        }
    }

    #endregion
}
