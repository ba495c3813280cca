using UnityEngine;

/// <summary>On PeliController's object: PoistaKaikkiTiedot (sent by ResetGameSuoraan) goes to the scene
/// that clears every saved value and ends the game (scene 1, ResetScript).</summary>
[System.Serializable]
public class TietojenNollaus : MonoBehaviour {
	
	public virtual void PoistaKaikkiTiedot() {
		Application.LoadLevel(1);
	}
	
}
