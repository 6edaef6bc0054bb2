/*
 * Keeps its object alive across scene loads, then destroys it after the AudioSource clip's length.
 */
using UnityEngine;

public class DestroyAfterPlay : MonoBehaviour {
    

	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(this.gameObject);
        Invoke("Des", GetComponent<AudioSource>().clip.length);
	}

    void Des()
    {
        Destroy(this.gameObject);
    }
}
