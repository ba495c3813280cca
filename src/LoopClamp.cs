using UnityEngine;
using System.Collections;

/// <summary>
/// A slide and fade between two places: Kaynnista moves the object from its start (its place when
/// it woke) by siirto and fades it from alfa1 to alfa2 in aika seconds; Takaisin moves it back.
/// With palaaItse it stays at the end for viive seconds (plus what PidennaAikaa adds) and comes back
/// by itself; with tuhoaLopussa it destroys itself when the animation ends.
/// </summary>
[System.Serializable]
public class LoopClamp : MonoBehaviour {
	
	public Vector3 siirto;
	
	public float aika = 0.25f;
	
	public float alfa1 = 1f;
	
	public float alfa2 = 1f;
	
	public bool palaaItse;
	
	public float viive;
	
	public bool tuhoaLopussa;
	
	public bool kaynnistaHeti;
	
	public plTilat plTila;
	
	private Vector3 alkupaikka;
	private float kohta;
	private float odotus;
	private float aikaLisays;
	private bool odottaa;
	private plTilat edellinenSuunta = plTilat.liikkuu1;
	
	public virtual void Awake() {
		alkupaikka = transform.localPosition;
	}
	
	public virtual void Start() {
		if (kaynnistaHeti)
			Kaynnista();
	}
	
	public virtual void Update() {
		if (odottaa) {
			odotus -= Time.deltaTime;
			if (odotus <= 0) {
				odottaa = false;
				Takaisin();
			}
			return;
		}
		if (plTila == plTilat.paikallaan)
			return;
		float askel = aika > 0 ? Time.deltaTime / aika : 1f;
		if (plTila == plTilat.liikkuu1) {
			kohta = Mathf.Min(1f, kohta + askel);
			Aseta();
			if (kohta >= 1f) {
				plTila = plTilat.paikallaan;
				if (palaaItse) {
					odottaa = true;
					odotus = viive + aikaLisays;
				}
				else if (tuhoaLopussa)
					Destroy(gameObject);
			}
		}
		else {
			kohta = Mathf.Max(0f, kohta - askel);
			Aseta();
			if (kohta <= 0f) {
				plTila = plTilat.paikallaan;
				aikaLisays = 0;
				if (tuhoaLopussa)
					Destroy(gameObject);
			}
		}
	}
	
	private void Aseta() {
		transform.localPosition = alkupaikka + siirto * kohta;
		if (alfa1 != alfa2)
			AsetaVariA(alfa1 + (alfa2 - alfa1) * kohta);
	}
	
	public virtual void Kaynnista() {
		odottaa = false;
		plTila = plTilat.liikkuu1;
		edellinenSuunta = plTila;
	}
	
	public virtual void Takaisin() {
		odottaa = false;
		plTila = plTilat.liikkuu2;
		edellinenSuunta = plTila;
	}
	
	/// <summary>Goes on in the direction it was going; from the end, back.</summary>
	public virtual void Jatka() {
		if (kohta >= 1f || edellinenSuunta == plTilat.liikkuu2)
			Takaisin();
		else
			Kaynnista();
	}
	
	public virtual void Pysayta() {
		odottaa = false;
		plTila = plTilat.paikallaan;
	}
	
	public virtual void AsetaAlkuun() {
		Pysayta();
		kohta = 0;
		aikaLisays = 0;
		transform.localPosition = alkupaikka;
		if (alfa1 != alfa2)
			AsetaVariA(alfa1);
	}
	
	/// <summary>Sets the alpha of the object's pictures and texts.</summary>
	public virtual void AsetaVariA(float alfa) {
		foreach (SpriteRenderer sr in GetComponentsInChildren<SpriteRenderer>(true)) {
			Color c = sr.color;
			c.a = alfa;
			sr.color = c;
		}
		foreach (TextMesh tm in GetComponentsInChildren<TextMesh>(true)) {
			Color c = tm.color;
			c.a = alfa;
			tm.color = c;
		}
	}
	
	/// <summary>Takes the object's present place as its start, at depth z.</summary>
	public virtual void AsetaKohdatZ(float z) {
		alkupaikka = transform.localPosition;
		alkupaikka.z = z;
		transform.localPosition = alkupaikka + siirto * kohta;
	}
	
	public virtual void PidennaAikaa(float lisa) {
		aikaLisays += lisa;
		if (odottaa)
			odotus += lisa;
	}
	
	public virtual float HaeAikaLisays() {
		return aikaLisays;
	}
	
	public virtual float HaePaikkaY() {
		return transform.localPosition.y;
	}
	
}
