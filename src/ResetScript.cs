/*
 * Wipes all saved PlayerPrefs at startup, saves the empty store, then quits half a second later.
 */
using UnityEngine;

[System.Serializable]
public class ResetScript : MonoBehaviour {
    
    // Use this for initialization
    public void Start() {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();

        Invoke("SammutaPeli", 0.5f);
    }
    public void SammutaPeli() {
        Application.Quit();
    }
}
