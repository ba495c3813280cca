using UnityEngine;
using System.Collections;

/// <summary>
/// The clothes by type: paita, housut, kengat, hattu, lasit, parta (the six that can be unlocked,
/// kept under the keys type+index, e.g. "paita95") and hiukset; the name, picture and price of each
/// item; the outfits of the professions; and the clothes store.
/// </summary>
[System.Serializable]
public class PelaajaController : MonoBehaviour {
	
	public Vaatetyyppi[] tyypit;
	
	public Ammattiasu[] ammattiAsut;
	
	/// <summary>The types whose items are unlocked; hair is always free.</summary>
	public int avattaviaTyyppeja = 6;
	
	public virtual int HaeTyyppiNro(string tyyppi) {
		for (int t = 0; t < tyypit.Length; t++)
			if (tyypit[t].nimi == tyyppi)
				return t;
		return -1;
	}
	
	public virtual string HaeTyypinNimi(int tyyppiNro) {
		return tyypit[tyyppiNro].nimi;
	}
	
	public virtual int HaeVaatteidenMaara(int tyyppiNro) {
		return tyypit[tyyppiNro].kappaleet.Length;
	}
	
	public virtual Vaatekappale HaeVaate(string tyyppi, int nro) {
		return tyypit[HaeTyyppiNro(tyyppi)].kappaleet[nro];
	}
	
	public virtual string HaeVaatteenNimi(string tyyppi, int nro) {
		return HaeVaate(tyyppi, nro).nimi;
	}
	
	public virtual Sprite HaeVaatteenSprite(string tyyppi, int nro) {
		return HaeVaate(tyyppi, nro).sprite;
	}
	
	/// <summary>The picture of item nro of the type; -1 (none) has no picture.</summary>
	public virtual Sprite HaeVaatteenSprite(int tyyppiNro, int nro) {
		if (nro < 0 || nro >= tyypit[tyyppiNro].kappaleet.Length)
			return null;
		return tyypit[tyyppiNro].kappaleet[nro].sprite;
	}
	
	/// <summary>An item is unlocked when its key is set, or when it costs nothing and is no special.</summary>
	public virtual bool OnkoVaatettaAvattu(string tyyppi, int nro) {
		if (PlayerPrefs.GetInt(tyyppi + nro, 0) == 1)
			return true;
		int t = HaeTyyppiNro(tyyppi);
		if (t >= avattaviaTyyppeja)
			return true;
		Vaatekappale v = tyypit[t].kappaleet[nro];
		return v.hinta == 0 && !v.erikois;
	}
	
	public virtual void AvaaVaate(string tyyppi, int nro) {
		PlayerPrefs.SetInt(tyyppi + nro, 1);
	}
	
	/// <summary>1 for each unlocked item, by type and number.</summary>
	public virtual int[,] HaeAvatutVaatteet() {
		int enimmillaan = 0;
		for (int t = 0; t < avattaviaTyyppeja; t++)
			enimmillaan = Mathf.Max(enimmillaan, tyypit[t].kappaleet.Length);
		int[,] avatut = new int[avattaviaTyyppeja, enimmillaan];
		for (int t = 0; t < avattaviaTyyppeja; t++)
			for (int i = 0; i < tyypit[t].kappaleet.Length; i++)
				if (PlayerPrefs.GetInt(tyypit[t].nimi + i, 0) == 1)
					avatut[t, i] = 1;
		return avatut;
	}
	
	/// <summary>The clothes code of the profession of that name; plain clothes for another name.</summary>
	public virtual string HaeAmmatinAsu(string ammattiNimi) {
		foreach (Ammattiasu a in ammattiAsut)
			if (a.ammatti == ammattiNimi)
				return a.koodi;
		return "0,0,0,-1,-1,-1,0";
	}
	
	// ---- The clothes store ----
	
	private PeliController pc;
	private Ihminen malli;
	private Ihminen kerjalainen;
	private TextMesh nimiTeksti;
	private TextMesh hintaTeksti;
	private GameObject ostaNappi;
	private int nTyyppi;
	private int nVaate;
	
	/// <summary>The store's model, texts and buy button, and the beggar, found while all are active.</summary>
	public virtual void Awake() {
		pc = (PeliController)GetComponent(typeof(PeliController));
		malli = (Ihminen)GameObject.Find("VaateMalli").GetComponent(typeof(Ihminen));
		kerjalainen = (Ihminen)GameObject.Find("Kerjalainen").GetComponent(typeof(Ihminen));
		nimiTeksti = (TextMesh)GameObject.Find("VaateNimi").GetComponent(typeof(TextMesh));
		hintaTeksti = (TextMesh)GameObject.Find("VaateHinta").GetComponent(typeof(TextMesh));
		ostaNappi = GameObject.Find("OstaVaateNappi");
	}
	
	/// <summary>The store opens on the beggar's shirt.</summary>
	public virtual void AloitaVaatevaihto() {
		NaytaVaate(0, kerjalainen.vaatteet[0]);
	}
	
	/// <summary>Shows the next item of a type (nappi = type number + 1) or the previous one (nappi =
	/// -(type number + 1)); a hat, glasses and a beard can also be none (-1).</summary>
	public virtual void VaihdaNVaate(int nappi) {
		int t = Mathf.Abs(nappi) - 1;
		int alin = t >= 3 && t <= 5 ? -1 : 0;
		int maara = HaeVaatteidenMaara(t) - alin;
		int nro = t == nTyyppi ? nVaate : kerjalainen.vaatteet[t];
		NaytaVaate(t, (nro - alin + (nappi > 0 ? 1 : -1) + maara) % maara + alin);
	}
	
	/// <summary>The model tries the item on with the beggar's other clothes; an unlocked item the
	/// beggar wears at once, a locked one has its price or is not for sale.</summary>
	private void NaytaVaate(int t, int nro) {
		nTyyppi = t;
		nVaate = nro;
		int[] koodi = kerjalainen.HaeVaateKoodiInt();
		koodi[t] = nro;
		malli.VaihdaVaatteetKoodilla(koodi);
		bool avattu = nro < 0 || OnkoVaatettaAvattu(tyypit[t].nimi, nro);
		if (avattu)
			kerjalainen.VaihdaVaatteetKoodilla(koodi);
		bool myytava = !avattu && !tyypit[t].kappaleet[nro].erikois;
		nimiTeksti.text = nro < 0 ? "None" : HaeNVaateNimi();
		hintaTeksti.text = avattu ? "Owned" : myytava ? pc.MuotoileRaha(HaeNVaateHinta()) + " coins" : "Not for sale";
		ostaNappi.SetActive(myytava);
	}
	
	public virtual string HaeNVaateNimi() {
		return tyypit[nTyyppi].kappaleet[nVaate].nimi;
	}
	
	public virtual int HaeNVaateHinta() {
		return tyypit[nTyyppi].kappaleet[nVaate].hinta;
	}
	
	/// <summary>The item shown is bought: unlocked and worn. Buying is the tutorial's step 13.</summary>
	public virtual void OstaVaate() {
		AvaaVaate(tyypit[nTyyppi].nimi, nVaate);
		NaytaVaate(nTyyppi, nVaate);
		if (pc.tutorial == 13)
			pc.SeuraavaVaihde();
	}
	
}
