using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The stacker (Virtual-Stack): a row of blocks slides from side to side and a tap stops it; only
/// the blocks above the row below stay, and the rows narrow as they rise. The game starts when
/// AsetaYmparistoLevel brings the place's level. Reaching row minorRivi offers the minor prize (in
/// virtual cards) or going on; reaching the top wins the major prize (coins, times the place's
/// level + 1). Each day has three of each, kept under Minorvoitot0..2 and Majorvoitot0..2 once
/// won; the game ends with PeliController.LopetaStacker(voitto), 0 for a loss.
/// </summary>
[System.Serializable]
public class StackerManager : MonoBehaviour {
	
	public int leveys = 7;
	
	public int korkeus = 10;
	
	public int minorRivi = 6;
	
	public int[] minorVoitot = new int[] {3, 5, 10};
	
	public int[] majorVoitot = new int[] {20000, 50000, 100000};
	
	public Sprite palaSprite;
	
	public float palaKoko = 0.6f;
	
	public GameObject valintaObj;
	
	public TextMesh minorTeksti;
	
	public TextMesh majorTeksti;
	
	private int ymparistoLevel;
	private int rivi;
	private int sarake;
	private int pituus;
	private int suunta = 1;
	private int edSarake;
	private int edPituus;
	private bool liikkuu;
	private float seuraavaAskel;
	private List<GameObject> palat = new List<GameObject>();
	private PeliController pc;
	
	public virtual void Awake() {
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
	}
	
	public virtual void AsetaYmparistoLevel(int level) {
		ymparistoLevel = level;
		int minor = VapaaVoitto("Minorvoitot");
		minorTeksti.text = "Minor prize: " + (minor >= 0 ? minorVoitot[minor] + " VC" : "-");
		majorTeksti.text = "Major prize: " + Tietoja.MuotoileRahamaara(HaeMajorVoitto()) + " coins";
		edSarake = 0;
		edPituus = leveys;
		AloitaRivi(3);
	}
	
	/// <summary>The first of the day's three prizes of that kind not yet won, or -1.</summary>
	public virtual int VapaaVoitto(string avain) {
		for (int i = 0; i < 3; i++)
			if (!PlayerPrefs.HasKey(avain + i))
				return i;
		return -1;
	}
	
	public virtual int HaeMajorVoitto() {
		return majorVoitot[VapaaVoitto("Majorvoitot")] * (ymparistoLevel + 1);
	}
	
	public virtual void AloitaRivi(int uusiPituus) {
		pituus = Mathf.Min(uusiPituus, rivi < 3 ? 3 : rivi < minorRivi ? 2 : 1);
		sarake = Random.Range(0, leveys - pituus + 1);
		suunta = Random.Range(0, 2) == 0 ? -1 : 1;
		palat.Clear();
		for (int i = 0; i < pituus; i++) {
			GameObject pala = new GameObject("StackerPala");
			pala.transform.SetParent(transform, false);
			pala.AddComponent<SpriteRenderer>().sprite = palaSprite;
			palat.Add(pala);
		}
		NaytaRivi();
		seuraavaAskel = Time.time + AskelAika();
		liikkuu = true;
	}
	
	/// <summary>The row moves a block at a time, faster higher up.</summary>
	public virtual float AskelAika() {
		return Mathf.Max(0.06f, 0.25f - rivi * 0.02f);
	}
	
	public virtual void NaytaRivi() {
		for (int i = 0; i < palat.Count; i++)
			palat[i].transform.localPosition = new Vector3((sarake + i - (leveys - 1) / 2f) * palaKoko, -3.5f + rivi * palaKoko, 0);
	}
	
	public virtual void Update() {
		if (!liikkuu)
			return;
		if (Input.GetMouseButtonDown(0)) {
			Pysayta();
			return;
		}
		if (Time.time < seuraavaAskel)
			return;
		if (sarake + suunta < 0 || sarake + suunta + pituus > leveys)
			suunta = -suunta;
		sarake += suunta;
		seuraavaAskel = Time.time + AskelAika();
		NaytaRivi();
	}
	
	/// <summary>The row stops: the blocks off the row below fall away.</summary>
	public virtual void Pysayta() {
		liikkuu = false;
		int alku = Mathf.Max(sarake, edSarake);
		int loppu = Mathf.Min(sarake + pituus, edSarake + edPituus);
		for (int i = 0; i < palat.Count; i++)
			if (sarake + i < alku || sarake + i >= loppu)
				Destroy(palat[i]);
		if (loppu <= alku) {
			StartCoroutine(Loppu(0));
			return;
		}
		edSarake = alku;
		edPituus = loppu - alku;
		rivi++;
		if (rivi == korkeus) {
			int voitto = HaeMajorVoitto();
			PlayerPrefs.SetInt("Majorvoitot" + VapaaVoitto("Majorvoitot"), voitto);
			pc.StackerMajorPrze();
			StartCoroutine(Loppu(voitto));
		}
		else if (rivi == minorRivi && VapaaVoitto("Minorvoitot") >= 0)
			valintaObj.SetActive(true);
		else
			AloitaRivi(edPituus);
	}
	
	/// <summary>The choice at the minor prize's row: take it and stop.</summary>
	public virtual void OtaMinorVoitto() {
		valintaObj.SetActive(false);
		int i = VapaaVoitto("Minorvoitot");
		PlayerPrefs.SetInt("Minorvoitot" + i, minorVoitot[i]);
		pc.StackerMinorPrize();
		StartCoroutine(Loppu(minorVoitot[i]));
	}
	
	/// <summary>The choice at the minor prize's row: go on for the major prize.</summary>
	public virtual void Jatka() {
		valintaObj.SetActive(false);
		AloitaRivi(edPituus);
	}
	
	public virtual IEnumerator Loppu(int voitto) {
		yield return new WaitForSeconds(1.5f);
		pc.LopetaStacker(voitto);
	}
	
}
