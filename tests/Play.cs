using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes with the command loop's own calls.
public abstract class Play
{
    protected static void Start(string scene) => Host.Start(scene);
    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Do(line);
    }
    protected static GameObject Obj(string path) => Host.Find(path);
    protected static int Heard(string line) => Engine.log.Count(l => l == line);
    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static Vector3 Cam => Camera.main.transform.position;
    protected static int Coin => PlayerPrefs.GetInt("Coin");
    protected static void VideoOn() => Do("answer get_Show_Video_Button 1", "send \"Main Camera\" CallVideoAppeared");
}
