/*
 * Manages the game-over panel, the reward offer and the exits to other scenes. Awake keeps the
 * first instance in _instance and destroys later ones, and Start wires NextBtn to call
 * PlayerScript.TurnNextScene and hide the panel. Each frame it shows videoPlane only when
 * VideoAppear is 1, and the Delete key clears all PlayerPrefs.
 */
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager _instance;
    public GameObject gameOverPanle;
    public GameObject NextBtn;
    public GameObject OfferCanvas,videoPlane;



    void Awake()
    {
        // Unity's overloaded comparison treats a destroyed manager as null, so a manager in a
        // newly loaded scene replaces one destroyed along with its old scene.
        if (_instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
        }
    }
    // Use this for initialization
    void Start()
    {
        Button yourButton = NextBtn.GetComponent<Button>();
        yourButton.onClick.AddListener(delegate () {
            BtnTestClick(NextBtn.gameObject);
        });


    }
    void BtnTestClick(GameObject btn)
    {
        PlayerScript._instance.TurnNextScene();
        gameOverPanle.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (GlobalValue.VideoAppear == 1)
        {
            videoPlane.SetActive(true);
        }
        else if (GlobalValue.VideoAppear == 0)
        {
            videoPlane.SetActive(false);
        }
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            PlayerPrefs.DeleteAll();
        }
        
    }

    public void offerCanvasDisplay()
    {
        OfferCanvas.SetActive(true);
    }
    public void btnOfferCanvasNo()
    {
        // Resets Time.timeScale to 1 as the offer closes, undoing any pause set elsewhere.
        Time.timeScale = 1;
        OfferCanvas.SetActive(false);
    }

    public void WatchVideoReward()
    {
            Camera.main.GetComponent<Service>().CallVideo(2);
    }

    public void WatchVideowin()
    {
        Camera.main.GetComponent<Service>().CallVideo(6);
    }

    public void BackToLoading()
    {
        Destroy(GameObject.FindGameObjectWithTag("Smoky"));
        Destroy(this.gameObject);
        SceneManager.LoadScene("Loading");
    }

    public void BackToMenu()
    {
        FindObjectOfType<AudioManager>().ButtonTap.Play();
        // The 0.22 second delay lets the tap sound start before MainMenu1 loads.
        Invoke("turnScene1", 0.22f);
    }

    void turnScene()
    {
        SceneManager.LoadScene("Loading");
    }

    void turnScene1()
    {
        SceneManager.LoadScene("MainMenu1");
    }
}
