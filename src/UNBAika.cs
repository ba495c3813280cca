using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The game's clock and the time away. The clock starts from the device's time and runs with the
/// game. On start, and on resume from a pause, it tells PeliController the seconds since the time
/// was last kept (AsetaAikaEro) and whether a new day has begun: the same day goes on (PaivaJatkuu),
/// the next day raises the streak of days in a row and a longer gap sets it to 0 (UusiPaiva). The
/// time is kept under "UNBAika" when the game pauses or quits. Game time runs from the program's
/// start and stops while the game is paused, so the clock is set by the device when the scene starts
/// and catches up with the device on resume.
/// </summary>
[System.Serializable]
public class UNBAika : MonoBehaviour {
	
	private DateTime alku;
	private PeliController pc;
	
	public virtual void Awake() {
		alku = DateTime.Now.AddSeconds(-Time.time);
		pc = (PeliController)GetComponent(typeof(PeliController));
	}
	
	/// <summary>Now, by the game's clock.</summary>
	public virtual DateTime HaeAika() {
		return alku.AddSeconds(Time.time);
	}
	
	/// <summary>Waits one frame so that every script has started.</summary>
	public virtual IEnumerator Start() {
		yield return null;
		LaskePoissaolo(false);
	}
	
	public virtual void LaskePoissaolo(bool jatketaan) {
		DateTime nyt = HaeAika();
		int ero = 0;
		if (PlayerPrefs.HasKey("UNBAika"))
			ero = (int)Mathf.Max(0, (float)(nyt - new DateTime(pc.Hae64Tietoa("UNBAika"))).TotalSeconds);
		if (jatketaan)
			pc.AsetaJatketaankoPelia();
		pc.AsetaAikaEro(ero);
		
		if (!PlayerPrefs.HasKey("edellinenPaiva")) {
			AsetaPaiva(nyt, 0);
			pc.UusiPaiva(0);
			return;
		}
		DateTime edellinen = new DateTime(PlayerPrefs.GetInt("edellinenVuosi"), 1, 1).AddDays(PlayerPrefs.GetInt("edellinenPaiva") - 1);
		int paivia = (int)(nyt.Date - edellinen.Date).TotalDays;
		if (paivia <= 0) {
			pc.PaivaJatkuu(jatketaan);
			return;
		}
		int putki = paivia == 1 ? PlayerPrefs.GetInt("paivatPutkeen") + 1 : 0;
		AsetaPaiva(nyt, putki);
		pc.UusiPaiva(putki);
	}
	
	private void AsetaPaiva(DateTime paiva, int putki) {
		PlayerPrefs.SetInt("edellinenPaiva", paiva.DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", paiva.Year);
		PlayerPrefs.SetInt("paivatPutkeen", putki);
	}
	
	public virtual void TallennaAika() {
		pc.Tallenna64Tietoa("UNBAika", HaeAika().Ticks);
		PlayerPrefs.Save();
	}
	
	public virtual void OnApplicationPause(bool pause) {
		if (pause)
			TallennaAika();
		else {
			DateTime laite = DateTime.Now.AddSeconds(-Time.time);
			if (laite > alku)
				alku = laite;
			LaskePoissaolo(true);
		}
	}
	
	public virtual void OnApplicationQuit() {
		TallennaAika();
	}
	
}
