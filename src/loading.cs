/*
 * Preloads GamePlay in the background with activation held, then allows activation after five
 * seconds, so the switch happens at five seconds or when loading finishes, whichever is later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loading : MonoBehaviour {

    AsyncOperation async;

    void Start()
    {
       
        StartCoroutine("load");
        Invoke("ActivateScene", 5f);
    }

    IEnumerator load()
    {
        async = SceneManager.LoadSceneAsync("GamePlay");
        async.allowSceneActivation = false;
        yield return async;
    }

    public void ActivateScene()
    {
        async.allowSceneActivation = true;
    }
}
