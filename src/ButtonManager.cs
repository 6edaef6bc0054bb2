/*
 * Handles level buttons for reload, home and power-ups, plus left and right camera paging on the
 * level menu. The paging buttons only set a target and clear reachedR or reachedL; Update then
 * moves the camera toward that target and sets the flag back on arrival. Update also rewrites the
 * reload and power labels from GlobalValue.VideoAppear outside the two menu scenes, and Escape
 * returns to LevelMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour
{


    public static ButtonManager _instance;
    /// <summary>
    /// Both flags true means no page move is running; each paging button requires both, so a press
    /// during a move is ignored.
    /// </summary>
    public bool reachedR = true;
    public bool reachedL = true;
    public Vector3 rightPos, leftPos;

    public GameObject PowerPlane;
    bool Power;
    public Text levelNumber;

    // Use this for initialization
    void Start()
    {
        _instance = this;
        Power = true;

        if (levelNumber != null)
        {
            // Compares the scene name against "Level 1" through "Level 56"; on a match the label
            // shows the prefix string followed by that number, otherwise the label is left
            // unchanged.
            for (int i = 1; i < 57; i++)
            {
                string str = "Level " + i;
                if (str == SceneManager.GetActiveScene().name)
                {
                    levelNumber.text = "关卡 " + i;
                }
            }
        }

    }

    void Rel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void btnRight()
    {
        // Each press targets one 5.625-unit page to the right, e.g. from x 16.875 to 22.5, and is
        // refused while LevelSelection is still panning the camera in.
        if (Camera.main.transform.position.x < 22.6f && reachedR && reachedL && !FindObjectOfType<LevelSelection>().moving)
        {
            FindObjectOfType<AudioManager>().Swipe.Play();

            rightPos = Camera.main.transform.position + new Vector3(5.625f, 0f, 0f);
            reachedR = false;
        }
    }

    public void btnLeft()
    {
        // Left paging stops at x 0: from 5.625 one press returns to 0, and further presses fail
        // the check.
        if (Camera.main.transform.position.x > 0f && reachedL && reachedR && !FindObjectOfType<LevelSelection>().moving)
        {
            FindObjectOfType<AudioManager>().Swipe.Play();

            leftPos = Camera.main.transform.position + new Vector3(-5.625f, 0f, 0f);
            reachedL = false;
        }
    }

    public void btnPower()
    {
        // With VideoAppear 1 the button goes through Service.CallVideo(1) instead of spending a
        // stored power-up; any value other than 0 or 1 does nothing.
        if (GlobalValue.VideoAppear == 1)
        {
            Camera.main.GetComponent<Service>().CallVideo(1);//开启视频播放类

        }
        else if (GlobalValue.VideoAppear == 0)
        {
            // PowerUps is a PlayerPrefs counter; it is decremented before the plane is spawned at
            // the fixed left-side point and PlayerScript.PowerUp is called.
            if (PlayerPrefs.GetInt("PowerUps") > 0)
            {
                PlayerPrefs.SetInt("PowerUps", PlayerPrefs.GetInt("PowerUps") - 1);
                FindObjectOfType<AudioManager>().PowerUp.Play();
                Instantiate(PowerPlane, new Vector3(-8.5f, 2, -0.01f), Quaternion.Euler(new Vector3(0, 0, 8)));
                FindObjectOfType<PlayerScript>().PowerUp();
            }
            else
            {
                Debug.Log("没有足够的飞机");
                Camera.main.GetComponent<Service>().CallShowToast("数量不足");
            }
        }
    }

    public void Restart()
    {
        if (GlobalValue.VideoAppear == 1)
        {
            Camera.main.GetComponent<Service>().CallVideo(4);
        }
        else if (GlobalValue.VideoAppear == 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }

    public void home()
    {
        SceneManager.LoadScene("MainMenu1");
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame in each scene other than MainMenu1 and LevelMenu, so those scenes must
        // contain objects at these Find paths.
        if (GlobalValue.VideoAppear == 1)
        {
            if (SceneManager.GetActiveScene().name != "MainMenu1")
            {
                if (SceneManager.GetActiveScene().name != "LevelMenu")
                {
                    GameObject.Find("btnReload/Text").gameObject.GetComponent<Text>().text = "视频重玩";
                    GameObject.Find("btnPower/Text").gameObject.GetComponent<Text>().text = "视频使用";
                    GameObject.Find("btnPower1/Text").gameObject.GetComponent<Text>().text = "视频使用";
                }
            }
        }
        else if (GlobalValue.VideoAppear == 0)
        {
            if (SceneManager.GetActiveScene().name != "MainMenu1")
            {
                if (SceneManager.GetActiveScene().name != "LevelMenu")
                {
                    GameObject.Find("btnReload/Text").gameObject.GetComponent<Text>().text = " ";
                    GameObject.Find("btnPower/Text").gameObject.GetComponent<Text>().text = " ";
                    GameObject.Find("btnPower1/Text").gameObject.GetComponent<Text>().text = " ";
                }
            }
        }



        // MoveTowards never overshoots, so the exact equality check eventually succeeds; a 5.625
        // page takes 12 frames, eleven of 0.5 and one of 0.125.
        if (reachedR == false)
        {
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, rightPos, 0.5f);
            if (Camera.main.transform.position == rightPos)
            {
                reachedR = true;
            }
        }
        if (reachedL == false)
        {
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, leftPos, 0.5f);
            if (Camera.main.transform.position == leftPos)
            {
                reachedL = true;
            }
        }


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Saves buildIndex minus 2 as LevelNumber before returning to the level select
            // LevelMenu, e.g. build index 5 stores 3.
            PlayerPrefs.SetInt("LevelNumber", SceneManager.GetActiveScene().buildIndex - 2);
            SceneManager.LoadScene("LevelMenu");
        }

    }
}
