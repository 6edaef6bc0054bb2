using UnityEngine;

public class DntDestroyOnLoad : MonoBehaviour {

    public static DntDestroyOnLoad bgMusicInstance;

    // Use this for initialization
    void Start () {
		// The first instance persists across scenes; copies from reloaded scenes are removed
		// immediately.
		if(bgMusicInstance)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            bgMusicInstance = this;
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
