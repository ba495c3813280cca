using UnityEngine;
using System.Collections;

/// <summary>
/// A person: a walker on the street, the beggar, a worker or a model. A walker walks from its start
/// by muutos1, throws what AlustaHeitto gave it on the way, and on arrival frees its lane. The
/// clothes are a code of seven numbers, one for each type of PelaajaController ("57,17,29,0,-1,1,5":
/// shirt, trousers, shoes, hat, glasses, beard, hair; -1 is none), shown by the child renderers
/// named after the types.
/// </summary>
[System.Serializable]
public class Ihminen : MonoBehaviour {
	
	public Transform myTransform;
	
	public bool nainen;
	
	public int indeksi;
	
	public int indNro;
	
	public int linja;
	
	public Vector3 muutos1;
	
	public States state;
	
	public bool varattuLiikkumaan;
	
	public Tyontekija tyo = new Tyontekija();
	
	public int[] vaatteet = new int[] {57, 17, 29, 0, -1, 1, 5};
	
	private float spriteNopeus = 0.1f;
	private Vector3 alku;
	private Vector3 loppu;
	private float kuljettu;
	private float heittoKohta = -1f;
	private int heittoMaara;
	private bool heittoVC;
	private bool heittoSakki;
	
	public virtual void Awake() {
		if (myTransform == null)
			myTransform = transform;
		VaihdaVaatteetKoodilla(vaatteet);
	}
	
	public virtual void Update() {
		if (state != States.kavely)
			return;
		float matka = Vector3.Distance(alku, loppu);
		float nopeus = 0.1f / spriteNopeus;
		kuljettu = matka > 0 ? Mathf.Min(1f, kuljettu + nopeus * Time.deltaTime / matka) : 1f;
		myTransform.localPosition = Vector3.Lerp(alku, loppu, kuljettu);
		if (heittoKohta >= 0 && kuljettu >= heittoKohta) {
			heittoKohta = -1f;
			Heita();
		}
		if (kuljettu >= 1f) {
			state = States.seisoo;
			((SpawnIhmiset)GameObject.Find("Spawner").GetComponent(typeof(SpawnIhmiset))).Perilla(linja, indNro);
		}
	}
	
	/// <summary>The walk goes from the present place by muutos1.</summary>
	public virtual void LaskeKohdat() {
		alku = myTransform.localPosition;
		loppu = alku + muutos1;
	}
	
	public virtual void Kaynnista() {
		kuljettu = 0;
	}
	
	/// <summary>The time of one step of the walking animation; the walk is as fast as the steps.</summary>
	public virtual void MuutaSpriteNopeus(float nopeus) {
		spriteNopeus = nopeus;
	}
	
	/// <summary>At heittoKohta (a share of the walk) the walker throws maara coins' worth, a money bag
	/// (sakki) or a virtual card (onkoVC).</summary>
	public virtual void AlustaHeitto(float heittoKohta, int maara, bool onkoVC, bool sakki) {
		this.heittoKohta = heittoKohta;
		heittoMaara = maara;
		heittoVC = onkoVC;
		heittoSakki = sakki;
	}
	
	private void Heita() {
		PeliController pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		GameObject heitetty = Instantiate(pc.heittoKolikko, myTransform.position + new Vector3(0, 0.6f, 0), Quaternion.identity);
		((Seteli)heitetty.GetComponent(typeof(Seteli))).Alusta(heittoMaara, heittoVC, heittoSakki, -50, 50);
	}
	
	/// <summary>Lower lanes are drawn in front: each part keeps its order above the given layer.</summary>
	public virtual void AsetaLayer(int layer) {
		SpriteRenderer[] osat = GetComponentsInChildren<SpriteRenderer>(true);
		for (int i = 0; i < osat.Length; i++)
			osat[i].sortingOrder = layer + i;
	}
	
	// ---- Clothes ----
	
	private PelaajaController Vaatekaappi() {
		return (PelaajaController)GameObject.Find("PeliController").GetComponent(typeof(PelaajaController));
	}
	
	/// <summary>Random clothes: a shirt, trousers and shoes, and now and then a hat, glasses and (for
	/// men) a beard.</summary>
	public virtual void ArvoVaatteet() {
		PelaajaController pec = Vaatekaappi();
		int[] koodi = new int[7];
		for (int t = 0; t < koodi.Length; t++)
			koodi[t] = Random.Range(0, pec.HaeVaatteidenMaara(t));
		if (Random.Range(0, 2) == 0)
			koodi[3] = -1;
		if (Random.Range(0, 3) > 0)
			koodi[4] = -1;
		if (nainen || Random.Range(0, 2) == 0)
			koodi[5] = -1;
		VaihdaVaatteetKoodilla(koodi);
	}
	
	/// <summary>Plain clothes with one accessory: a hat or glasses.</summary>
	public virtual void VaihdaRndAsuste() {
		PelaajaController pec = Vaatekaappi();
		int[] koodi = new int[] {0, 0, 0, -1, -1, -1, Random.Range(0, pec.HaeVaatteidenMaara(6))};
		if (Random.Range(0, 2) == 0)
			koodi[3] = Random.Range(0, pec.HaeVaatteidenMaara(3));
		else
			koodi[4] = Random.Range(0, pec.HaeVaatteidenMaara(4));
		VaihdaVaatteetKoodilla(koodi);
	}
	
	/// <summary>The outfit of the profession of that name.</summary>
	public virtual void VaihdaVaateKokonaisuus(string ammattiNimi) {
		VaihdaVaatteetKoodilla(Vaatekaappi().HaeAmmatinAsu(ammattiNimi));
	}
	
	public virtual void VaihdaVaatteetKoodilla(string koodi) {
		VaihdaVaatteetKoodilla(Tietoja.PuraStrTaulukko(koodi));
	}
	
	public virtual void VaihdaVaatteetKoodilla(int[] koodi) {
		PelaajaController pec = Vaatekaappi();
		for (int t = 0; t < vaatteet.Length && t < koodi.Length; t++) {
			vaatteet[t] = koodi[t];
			Transform osa = transform.Find(pec.HaeTyypinNimi(t));
			if (osa != null)
				((SpriteRenderer)osa.GetComponent(typeof(SpriteRenderer))).sprite = pec.HaeVaatteenSprite(t, koodi[t]);
		}
	}
	
	public virtual string HaeVaateKoodi() {
		return Tietoja.RakennaStrTaulukko(vaatteet);
	}
	
	public virtual int[] HaeVaateKoodiInt() {
		return (int[])vaatteet.Clone();
	}
	
	// ---- The tour ----
	
	public virtual void ArvoJaAsetaNimi() {
		tyo.nimi = Tietoja.ArvoNimi(nainen);
	}
	
	/// <summary>Shows the text in a speech bubble for the given seconds.</summary>
	public virtual IEnumerator Puhu(string teksti, float aika) {
		TextMesh tm = (TextMesh)transform.Find("Puhe").GetComponent(typeof(TextMesh));
		tm.text = teksti;
		yield return new WaitForSeconds(aika);
		if (tm.text == teksti)
			tm.text = string.Empty;
	}
	
}
