using UnityEngine;
using System.Collections;

/// <summary>
/// Double pay for the workers, for kesto seconds from Aloita. What is left is kept under
/// "TuplapalkkaJaljella" and counts down through time away: at the start and on resume
/// PaivitaAikaEro takes the time away off it and, while some is left, double pay goes on
/// (JatkaTuplaPalkkaa); at the end OnTuplapalkkaLoppu.
/// </summary>
[System.Serializable]
public class SarasvuoScript : MonoBehaviour {
	
	public int kesto = 7200;
	
	public int jaljella;
	
	private PeliController pc;
	
	public virtual void Awake() {
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
	}
	
	public virtual void Aloita() {
		jaljella = kesto;
		CancelInvoke("Tikita");
		InvokeRepeating("Tikita", 1, 1);
		Tallenna();
	}
	
	public virtual void PaivitaAikaEro(int ero, bool jatketaankoPelia) {
		if (!jatketaankoPelia)
			jaljella = PlayerPrefs.GetInt("TuplapalkkaJaljella", 0);
		if (jaljella <= 0)
			return;
		jaljella -= ero;
		CancelInvoke("Tikita");
		if (jaljella > 0) {
			pc.JatkaTuplaPalkkaa();
			InvokeRepeating("Tikita", 1, 1);
		}
		else
			Lopeta();
	}
	
	public virtual void Tikita() {
		jaljella--;
		if (jaljella <= 0)
			Lopeta();
	}
	
	private void Lopeta() {
		jaljella = 0;
		CancelInvoke("Tikita");
		pc.OnTuplapalkkaLoppu();
		Tallenna();
	}
	
	private void Tallenna() {
		PlayerPrefs.SetInt("TuplapalkkaJaljella", jaljella);
	}
	
	public virtual void OnApplicationPause(bool pause) {
		if (pause)
			Tallenna();
	}
	
	public virtual void OnApplicationQuit() {
		Tallenna();
	}
	
}
