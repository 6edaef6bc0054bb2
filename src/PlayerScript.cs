using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The player's ball. Completes the level, launches the power-up projectile and loads the next
/// level.
/// </summary>
public class PlayerScript : MonoBehaviour
{
    public static PlayerScript _instance;
    public bool comp;
    public bool PowerComp;
    // The power projectile, a prefab with BallPowerScript.
    public GameObject PowerBall;

    void Awake()
    {
        // A respawned ball takes over.
        _instance = this;
    }

    public void Levelpaar()
    {
        comp = true;
        // "Level N" sits at build index N + 2, so build index - 1 is the next level's number.
        PlayerPrefs.SetInt("Level " + (SceneManager.GetActiveScene().buildIndex - 1), 1);
        GameManager._instance.gameOverPanle.SetActive(true);
    }

    public void PowerUp()
    {
        // Starts where the plane appears.
        Instantiate(PowerBall, new Vector3(-8.5f, 2f, 0f), Quaternion.identity);
    }

    public void TurnNextScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
