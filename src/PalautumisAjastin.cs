using UnityEngine;
using System.Collections;

/// <summary>The recovery timer of one tour destination. It sits on the Imperium object, counts the
/// seconds left down once a second, keeps the place's palautumisPr at the share of the full time
/// (kokonaisAika) gone, and at the end fills the place and tells Imperium (PalautuminenValmiina).</summary>
[System.Serializable]
public class PalautumisAjastin : MonoBehaviour {
	
	public int paikkaNro;
	
	public int aikaaJaljella;
	
	private int kokonaisAika;
	private Imperium imperium;
	
	public virtual void Init(int _paikkaNro, int _aikaaJaljella, int kokonaisAika) {
		paikkaNro = _paikkaNro;
		aikaaJaljella = _aikaaJaljella;
		this.kokonaisAika = kokonaisAika;
		imperium = (Imperium)GetComponent(typeof(Imperium));
	}
	
	public virtual void AloitaPalautuminen() {
		AsetaPr();
		InvokeRepeating("Tikita", 1f, 1f);
	}
	
	/// <summary>Time away: a timer that runs out ends on its next tick, as Imperium is going through
	/// its list of timers here.</summary>
	public virtual void VahennaAikaaJaljella(int ero) {
		aikaaJaljella -= ero;
		AsetaPr();
	}
	
	public virtual void LopetaAjastin() {
		CancelInvoke("Tikita");
		Destroy(this);
	}
	
	public virtual void Tikita() {
		aikaaJaljella--;
		if (aikaaJaljella > 0) {
			AsetaPr();
			return;
		}
		aikaaJaljella = 0;
		imperium.paikka[paikkaNro].palautumisPr = 1f;
		imperium.PalautuminenValmiina(paikkaNro);
	}
	
	private void AsetaPr() {
		imperium.paikka[paikkaNro].palautumisPr = 1f - Mathf.Max(aikaaJaljella, 0) * 1f / kokonaisAika;
	}
	
}
