/*
 * Keeps one overlay alive across scene loads: the first instance marks itself DontDestroyOnLoad
 * and later copies destroy themselves in Start. Each frame it shows the title and back-to-loading
 * button on MainMenu1, only the back-to-menu button on LevelMenu, and hides both buttons
 * elsewhere. It also stays 10 units ahead of the camera on z, e.g. z 0 for a camera at -10.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestroyAfterLoad : MonoBehaviour
{

    public static DestroyAfterLoad TranInstance;
    public GameObject textTitle, backToLoading, backToMenu;

    private void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        if (TranInstance)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            TranInstance = this;
        }

    }

    // Update is called once per frame
    void Update()
    {

        if (SceneManager.GetActiveScene().name == "MainMenu1")
        {
            textTitle.SetActive(true);
            backToLoading.SetActive(true);
            backToMenu.SetActive(false);
        }
        else if (SceneManager.GetActiveScene().name == "LevelMenu")
        {
            textTitle.SetActive(false);
            backToLoading.SetActive(false);
            backToMenu.SetActive(true);
        }
        else
        {
            backToLoading.SetActive(false);
            backToMenu.SetActive(false);
        }

        this.transform.position = Camera.main.transform.position + new Vector3(0, 0, 10f);
    }
}
