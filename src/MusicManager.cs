using UnityEngine;
using System.Collections;

/// <summary>
/// Music and sound effects. Nothing is heard here: the manager keeps whether music and sound effects
/// are on. The settings are kept in "Musiikki" and "Sfx" (1 on, 0 off), on by default.
/// </summary>
[System.Serializable]
public class MusicManager : MonoBehaviour {
	
	public bool musiikkiPaalla = true;
	
	public bool sfxPaalla = true;
	
	public virtual void Awake() {
		if (!PlayerPrefs.HasKey("Musiikki"))
			PlayerPrefs.SetInt("Musiikki", 1);
		if (!PlayerPrefs.HasKey("Sfx"))
			PlayerPrefs.SetInt("Sfx", 1);
		musiikkiPaalla = PlayerPrefs.GetInt("Musiikki") == 1;
		sfxPaalla = PlayerPrefs.GetInt("Sfx") == 1;
	}
	
	/// <summary>Sound ids: 1 purchase, 2 upset, 3 error, 4 virtual card, 5 rattle, 6 win, 7 and 8 hits,
	/// and the others of the game.</summary>
	public virtual void SoitaAani(int aaniNro) {
	}
	
	public virtual void SoitaAani(MUD aani) {
		SoitaAani(aani, 1f);
	}
	
	public virtual void SoitaAani(MUD aani, float voimakkuus) {
		SoitaAani(100 + (int)aani);
	}
	
	public virtual void AsetaMusiikki(int paalla) {
		musiikkiPaalla = paalla == 1;
		PlayerPrefs.SetInt("Musiikki", paalla);
	}
	
	public virtual void AsetaSfx(int paalla) {
		sfxPaalla = paalla == 1;
		PlayerPrefs.SetInt("Sfx", paalla);
	}
	
	public virtual bool OnkoMutella() {
		return !musiikkiPaalla;
	}
	
	/// <summary>Starts the music again from the beginning after a short wait.</summary>
	public virtual void OdotaJaAloitaMusiikkiAlusta() {
	}
	
}
