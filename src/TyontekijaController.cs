/*
 * Runs the player's company. Awake rebuilds saved rooms, floors and hired workers from
 * PlayerPrefs. A one-second Tikita then moves every worker through the room states (ready,
 * walking, working, resting, studying), and Tallenna writes everything back on pause and quit.
 * While a worker is at work, its wage per minute is added to PeliController and removed when the
 * work ends. Time spent away is replayed through KulutaAika on start and on resume, which pays the
 * wage earned meanwhile. Rooms refer to workers by their index in iOmat, so removing a worker must
 * renumber the rooms.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The company: the day's candidates for hire, own workers (iOmat, each a person with its worker data
/// in tyo), rooms (huoneet, by room number from 1; three rooms a floor) and floors (kerrokset, the floors
/// above the first), the selected worker and room (nTyoNro, nHuoneNro), the professions and their tasks,
/// work, rest, wages, exp, and the studies in the library. While a worker works, its wage runs into
/// PeliController.palkatMin; time away is counted off on the next start (SpawnaaOmat) and on resume
/// (JatkaOmienPelia), and the part of the wage earned while away is paid at once.
/// </summary>
[System.Serializable]
public class TyontekijaController : MonoBehaviour {
	
	/// <summary>
	/// AloitaKoulutus numbers these from 1.
	/// </summary>
	public Koulutustehtavat[] koulutustehtavat;
	
	/// <summary>
	/// Indexed by room number from 1; every loop skips entry 0. huonetila: 0 for sale, 1 empty, 2
	/// ready, 3 walking to work, 4 working, 5 resting, 6 studying. tyontekija holds an iOmat index
	/// or -1.
	/// </summary>
	public Huone[] huoneet;
	
	/// <summary>
	/// Floors above the first; the rooms in use number 3 * (kerrokset + 1).
	/// </summary>
	public int kerrokset;
	
	/// <summary>
	/// Selected worker's index, -1 when none.
	/// </summary>
	public int nTyoNro = -1;
	
	public int nHuoneNro;
	
	/// <summary>
	/// Set from donations; LaskePalkka multiplies every wage by it.
	/// </summary>
	public float prestigePalkkaKerroin = 1f;
	
	/// <summary>
	/// The index order is the save order and the index that rooms point to.
	/// </summary>
	public List<Ihminen> iOmat = new List<Ihminen>();
	
	[Header("Scene")]
	public Ammatti[] ammatit;
	public GameObject tyontekijaPrefab;
	public Sprite[] huoneSpritet;
	public TextMesh huoneTeksti;
	public TextMesh[] tehtavaTekstit;
	public GameObject[] omatNapit;
	public TextMesh tyontekijaTeksti;
	public TextMesh[] topTekstit;
	public TextMesh kirjastoTeksti;
	public TextMesh[] koulutusTekstit;
	public GameObject enduranceNappi;
	public TextMesh koulutusAikaTeksti;
	
	private PeliController pc;
	/// <summary>
	/// The three candidates. A profession of -1 marks a slot that has been hired, and Etuliite 1
	/// marks a woman.
	/// </summary>
	private int[] myytavaAmmatti = new int[3];
	private string[] myytavaNimi = new string[3];
	private int[] myytavaEtuliite = new int[3];
	/// <summary>
	/// Set once the candidates have been loaded or drawn in this session.
	/// </summary>
	private bool arvottu;
	/// <summary>
	/// Set once the time away has been replayed or a hire has been made.
	/// </summary>
	private bool aloitettu;
	/// <summary>
	/// The only worker allowed to study, or -1.
	/// </summary>
	private int koulutusTyontekija = -1;
	private int koulutusJaljella;
	private int koulutusExp;
	private bool palkkaBoost;
	private int palkkaBoostLevel;
	private bool expBoost;
	private int expBoostLevel;
	/// <summary>
	/// Caps the next AloitaTyot at 60 s, then is cleared.
	/// </summary>
	private bool tutorialPalkattu;
	/// <summary>
	/// Wage collected during KulutaAika and paid as one sum.
	/// </summary>
	private float maksettava;
	
	public virtual void Awake() {
		// Rooms load before workers because Spawnaa reads each room's state to show or hide its
		// worker. Rooms 1 and 2 default to empty, the rest to for sale. Keys use the worker's
		// position i, matching Tallenna. Workers already at work add their wage rate back.
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		kerrokset = PlayerPrefs.GetInt("Kerrokset", 0);
		for (int n = 1; n < huoneet.Length; n++) {
			huoneet[n].huonetila = PlayerPrefs.GetInt("Huonetila" + n, n <= 2 ? 1 : 0);
			huoneet[n].tyontekija = PlayerPrefs.GetInt("HuoneenTyontekija" + n, -1);
		}
		int maara = PlayerPrefs.GetInt("OmatTyontekijat", 0);
		for (int i = 0; i < maara; i++) {
			Tyontekija t = new Tyontekija();
			t.huone = PlayerPrefs.GetInt("Palkattu" + i);
			t.nimi = PlayerPrefs.GetString("Nimi" + i);
			t.etuliite = PlayerPrefs.GetInt("Etuliite" + i);
			t.ammattiNro = PlayerPrefs.GetInt("AmmattiNro" + i);
			t.level = PlayerPrefs.GetInt("TyontekijaLevel" + i, 1);
			t.exp = PlayerPrefs.GetInt("TyontekijaExp" + i);
			t.kerratLepoon = PlayerPrefs.GetInt("KerratLepoon" + i, 1);
			t.topWorker = PlayerPrefs.GetInt("TopWorker" + i);
			t.vKoodi = PlayerPrefs.GetString("Vaatekoodi" + i);
			t.palkkauspaiva = PlayerPrefs.GetString("Palkkauspaiva" + i);
			t.tehtava = PlayerPrefs.GetInt("Tehtava" + i, -1);
			t.tyoAika = PlayerPrefs.GetInt("TyoAika" + i);
			t.tyoJaljella = PlayerPrefs.GetInt("TyoJaljella" + i);
			t.palkka = PlayerPrefs.GetInt("TyoPalkka" + i);
			t.lepoJaljella = PlayerPrefs.GetInt("LepoJaljella" + i);
			Spawnaa(t);
			if (Toissa(t))
				AsetaPalkka(t, true);
		}
		koulutusTyontekija = PlayerPrefs.GetInt("KoulutusTyontekija", -1);
		koulutusJaljella = PlayerPrefs.GetInt("KoulutusJaljella");
		koulutusExp = PlayerPrefs.GetInt("KoulutusExp");
	}
	
	public virtual void Start() {
		// Each bought floor adds one night slice and one camera-bounds update. Tikita then runs
		// every second, starting after 1 s.
		for (int k = 1; k <= kerrokset; k++) {
			pc.LisaaYoSiivu(k);
			pc.StartCoroutine(pc.AsetaKameranRajat(1, 3.4f));
		}
		PaivitaHuoneet();
		InvokeRepeating("Tikita", 1, 1);
	}
	
	// ---- Saving ----
	
	public virtual void Tallenna() {
		// Writes the keys Awake reads, by list position. After a dismissal, entries past the new
		// count remain stored but are never read, because OmatTyontekijat limits the load. Save
		// flushes to disk.
		PlayerPrefs.SetInt("Kerrokset", kerrokset);
		PlayerPrefs.SetInt("OmatTyontekijat", iOmat.Count);
		for (int n = 1; n < huoneet.Length; n++) {
			PlayerPrefs.SetInt("Huonetila" + n, huoneet[n].huonetila);
			PlayerPrefs.SetInt("HuoneenTyontekija" + n, huoneet[n].tyontekija);
		}
		for (int i = 0; i < iOmat.Count; i++) {
			Tyontekija t = iOmat[i].tyo;
			PlayerPrefs.SetInt("Palkattu" + i, t.huone);
			PlayerPrefs.SetString("Nimi" + i, t.nimi);
			PlayerPrefs.SetInt("Etuliite" + i, t.etuliite);
			PlayerPrefs.SetInt("AmmattiNro" + i, t.ammattiNro);
			PlayerPrefs.SetInt("TyontekijaLevel" + i, t.level);
			PlayerPrefs.SetInt("TyontekijaExp" + i, t.exp);
			PlayerPrefs.SetInt("KerratLepoon" + i, t.kerratLepoon);
			PlayerPrefs.SetInt("TopWorker" + i, t.topWorker);
			PlayerPrefs.SetString("Vaatekoodi" + i, t.vKoodi);
			PlayerPrefs.SetString("Palkkauspaiva" + i, t.palkkauspaiva);
			PlayerPrefs.SetInt("Tehtava" + i, t.tehtava);
			PlayerPrefs.SetInt("TyoAika" + i, t.tyoAika);
			PlayerPrefs.SetInt("TyoJaljella" + i, t.tyoJaljella);
			PlayerPrefs.SetInt("TyoPalkka" + i, t.palkka);
			PlayerPrefs.SetInt("LepoJaljella" + i, t.lepoJaljella);
		}
		PlayerPrefs.SetInt("KoulutusTyontekija", koulutusTyontekija);
		PlayerPrefs.SetInt("KoulutusJaljella", koulutusJaljella);
		PlayerPrefs.SetInt("KoulutusExp", koulutusExp);
		PlayerPrefs.Save();
	}
	
	public virtual void OnApplicationPause(bool pause) {
		// Saves only when pausing, not when resuming.
		if (pause)
			Tallenna();
	}
	
	public virtual void OnApplicationQuit() {
		Tallenna();
	}
	
	// ---- Professions ----
	
	public virtual int ArvoKaikista() {
		// Any profession, whatever its level.
		return UnityEngine.Random.Range(0, ammatit.Length);
	}
	
	public virtual string HaeAmmattiNimi(int ammatti) {
		return ammatit[ammatti].nimi;
	}
	
	public virtual string HaeAmmatinTietynTehtavanNimi(int ammatti, int tehtava) {
		return ammatit[ammatti].tehtavat[tehtava];
	}
	
	public virtual AmmattiTehtava ArvoOmienTyotehtavista() {
		// Needs at least one own worker. The task is 0 to 2 because Random.Range's int maximum is
		// exclusive.
		Tyontekija t = iOmat[UnityEngine.Random.Range(0, iOmat.Count)].tyo;
		return new AmmattiTehtava(t.ammattiNro, UnityEngine.Random.Range(0, 3));
	}
	
	/// <summary>At the player's level a profession comes among the candidates: a notice tells of it.</summary>
	public virtual IEnumerator OmaLevelViesti(int level) {
		// Waits 1 s, then shows one notice per profession whose level equals the given level
		// exactly.
		yield return new WaitForSeconds(1);
		for (int a = 0; a < ammatit.Length; a++)
			if (ammatit[a].level == level)
				pc.StartCoroutine(pc.GeneerinenIkkuna.Viesti("New profession", ammatit[a].nimi + "\nis now available for hire!", 5f));
	}
	
	// ---- The day's candidates ----
	
	public virtual void ArvoTyoObjektit() {
		// Draws three candidates from the professions unlocked at pc.level, each a man or a woman
		// (0 or 1) with a matching name, then saves and shows them. Hired slots are replaced as
		// well.
		List<int> avatut = new List<int>();
		for (int a = 0; a < ammatit.Length; a++)
			if (ammatit[a].level <= pc.level)
				avatut.Add(a);
		for (int i = 0; i < myytavaAmmatti.Length; i++) {
			myytavaAmmatti[i] = avatut[UnityEngine.Random.Range(0, avatut.Count)];
			myytavaEtuliite[i] = UnityEngine.Random.Range(0, 2);
			myytavaNimi[i] = Tietoja.ArvoNimi(myytavaEtuliite[i] == 1);
			TallennaMyytava(i);
		}
		arvottu = true;
		PaivitaMyytavat();
	}
	
	private void TallennaMyytava(int i) {
		PlayerPrefs.SetInt("MyytavaAmmatti" + i, myytavaAmmatti[i]);
		PlayerPrefs.SetString("MyytavaNimi" + i, myytavaNimi[i]);
		PlayerPrefs.SetInt("MyytavaEtuliite" + i, myytavaEtuliite[i]);
	}
	
	/// <summary>On a start within the same day the day's candidates come back as they were and the time
	/// away is counted off.</summary>
	public virtual void TarkistaSpawnataankoArvotut() {
		// Only the first call in a session loads. If nothing was ever saved, it draws first, which
		// saves, and the same values are then read back. Every call still reaches SpawnaaOmat,
		// which replays the time away only once.
		if (!arvottu) {
			if (!PlayerPrefs.HasKey("MyytavaAmmatti0"))
				ArvoTyoObjektit();
			for (int i = 0; i < myytavaAmmatti.Length; i++) {
				myytavaAmmatti[i] = PlayerPrefs.GetInt("MyytavaAmmatti" + i);
				myytavaNimi[i] = PlayerPrefs.GetString("MyytavaNimi" + i);
				myytavaEtuliite[i] = PlayerPrefs.GetInt("MyytavaEtuliite" + i);
			}
			arvottu = true;
			PaivitaMyytavat();
		}
		SpawnaaOmat();
	}
	
	public virtual void TyontekijaRefresh() {
		ArvoTyoObjektit();
	}
	
	private void PaivitaMyytavat() {
		PelaajaController pec = (PelaajaController)pc.GetComponent(typeof(PelaajaController));
		for (int i = 0; i < myytavaAmmatti.Length; i++) {
			// Hired slots (-1) are hidden. Profession 8 is priced in VC, the others in coins.
			pc.tyonapit[i].SetActive(myytavaAmmatti[i] >= 0);
			if (myytavaAmmatti[i] < 0)
				continue;
			Ammatti a = ammatit[myytavaAmmatti[i]];
			((TextMesh)pc.tyonapit[i].GetComponentInChildren(typeof(TextMesh), true)).text = myytavaNimi[i] + "\n" + a.nimi + "\n" +
				pc.MuotoileRaha(a.hinta) + (myytavaAmmatti[i] == 8 ? " VC" : " coins");
			Ihminen hahmo = (Ihminen)pc.tyonapit[i].GetComponentInChildren(typeof(Ihminen), true);
			hahmo.nainen = myytavaEtuliite[i] == 1;
			hahmo.VaihdaVaatteetKoodilla(pec.HaeAmmatinAsu(a.nimi));
		}
	}
	
	public virtual int LaskeTyontekijanHinta(int nro) {
		return ammatit[myytavaAmmatti[nro]].hinta;
	}
	
	public virtual string HaeMyytavanNimi(int nro) {
		return myytavaNimi[nro];
	}
	
	public virtual int HaeMyytavanAmmatti(int nro) {
		return myytavaAmmatti[nro];
	}
	
	public virtual bool OnkoMyytavaNainen(int nro) {
		return myytavaEtuliite[nro] == 1;
	}
	
	// ---- Own workers ----
	
	private void Spawnaa(Tyontekija t) {
		// The worker stands just below and in front of its room's object and is visible only when
		// ready, walking or resting.
		GameObject go = Instantiate(tyontekijaPrefab);
		Ihminen ih = (Ihminen)go.GetComponent(typeof(Ihminen));
		ih.tyo = t;
		ih.nainen = t.etuliite == 1;
		ih.VaihdaVaatteetKoodilla(t.vKoodi);
		go.transform.position = huoneet[t.huone].obj.transform.position + new Vector3(0, -0.3f, -0.1f);
		int tila = huoneet[t.huone].huonetila;
		go.SetActive(tila == 2 || tila == 3 || tila == 5);
		iOmat.Add(ih);
	}
	
	public virtual void PalkkaaTyontekija(int nro, bool huoneeseen) {
		// The worker goes to the selected room if asked and that room is empty; otherwise it goes
		// to the first empty room, so one must exist. Its index is iOmat.Count before Spawnaa
		// appends it, which makes the room point at the right entry. The hire date is Today in
		// invariant culture, cut to its first ten characters, the month/day/year part. The slot
		// becomes -1 and is saved.
		PelaajaController pec = (PelaajaController)pc.GetComponent(typeof(PelaajaController));
		Tyontekija t = new Tyontekija();
		t.nimi = myytavaNimi[nro];
		t.etuliite = myytavaEtuliite[nro];
		t.ammattiNro = myytavaAmmatti[nro];
		t.vKoodi = pec.HaeAmmatinAsu(ammatit[t.ammattiNro].nimi);
		t.palkkauspaiva = DateTime.Today.ToString(CultureInfo.InvariantCulture).Substring(0, 10);
		t.huone = huoneeseen && huoneet[nHuoneNro].huonetila == 1 ? nHuoneNro : HaeVapaaIkkuna();
		huoneet[t.huone].huonetila = 2;
		huoneet[t.huone].tyontekija = iOmat.Count;
		Spawnaa(t);
		myytavaAmmatti[nro] = -1;
		TallennaMyytava(nro);
		aloitettu = true;
		Tallenna();
		PaivitaHuoneet();
		PaivitaMyytavat();
		pc.AvaaTyo(false);
	}
	
	public virtual void AsetaTutorialPalkattu() {
		tutorialPalkattu = true;
	}
	
	public virtual void ErotaTyontekija(int tyoNro) {
		// Rooms and the study index point into iOmat by position, so every index above the removed
		// one drops by one: dismissing 2 makes a room holding 4 hold 3. The dismissed worker's
		// room becomes empty.
		Tyontekija t = iOmat[tyoNro].tyo;
		if (koulutusTyontekija > tyoNro)
			koulutusTyontekija--;
		huoneet[t.huone].huonetila = 1;
		Destroy(iOmat[tyoNro].gameObject);
		iOmat.RemoveAt(tyoNro);
		for (int n = 1; n < huoneet.Length; n++)
			if (huoneet[n].tyontekija == tyoNro)
				huoneet[n].tyontekija = -1;
			else if (huoneet[n].tyontekija > tyoNro)
				huoneet[n].tyontekija--;
		nTyoNro = -1;
		Tallenna();
		PaivitaHuoneet();
	}
	
	public virtual int HaeBusinessManienMaara() {
		// Counts the workers of profession 8.
		int maara = 0;
		foreach (Ihminen ih in iOmat)
			if (ih.tyo.ammattiNro == 8)
				maara++;
		return maara;
	}
	
	/// <summary>The businessmen, the workers kept through the ultimate donation.</summary>
	public virtual BusinessMan[] HaeBusinessManit() {
		// Each copy keeps level, exp, endurance, name, gender and works done. The clothes code is
		// read from the person, not from tyo.vKoodi.
		List<BusinessMan> lista = new List<BusinessMan>();
		foreach (Ihminen ih in iOmat) {
			if (ih.tyo.ammattiNro != 8)
				continue;
			BusinessMan b = new BusinessMan();
			b.level = ih.tyo.level;
			b.exp = ih.tyo.exp;
			b.kerratLepoon = ih.tyo.kerratLepoon;
			b.nimi = ih.tyo.nimi;
			b.etuliite = ih.tyo.etuliite;
			b.topWorker = ih.tyo.topWorker;
			b.vKoodi = ih.HaeVaateKoodi();
			lista.Add(b);
		}
		return lista.ToArray();
	}
	
	public virtual int HaeTyontekijanHuone(int tyoNro) {
		return iOmat[tyoNro].tyo.huone;
	}
	
	private Tyontekija HuoneenTyontekija() {
		// The selected room must hold a worker; -1 would index outside the list.
		return iOmat[huoneet[nHuoneNro].tyontekija].tyo;
	}
	
	public virtual string HaeHuoneenTyontekijanNimi() {
		return HaeHuoneenTyontekijanNimi(nHuoneNro);
	}
	
	public virtual string HaeHuoneenTyontekijanNimi(int huoneNro) {
		return iOmat[huoneet[huoneNro].tyontekija].tyo.nimi;
	}
	
	public virtual int HaeTyontekijanJaljellaOlevaTyoaika() {
		return iOmat[nTyoNro].tyo.tyoJaljella;
	}
	
	public virtual int HaeHuoneenTyontekijanJaljellaOlevaLepoaika() {
		return HuoneenTyontekija().lepoJaljella;
	}
	
	/// <summary>A tap on a room of the building: it is selected and its view opens.</summary>
	public virtual void ValitseHuone(int huoneNro) {
		// Taps are ignored before tutorial step 9 or while any window is open. nTyoNro becomes the
		// room's worker, or -1 if the room has none.
		if (pc.tutorial < 9 || pc.ikkunatila != IkkunaTilat.eiMikaan)
			return;
		nHuoneNro = huoneNro;
		nTyoNro = huoneet[huoneNro].tyontekija;
		pc.AvaaHuoneObjektit(true);
	}
	
	/// <summary>A tap on a worker in the list of own workers.</summary>
	public virtual void ValitseTyontekija(int tyoNro) {
		nTyoNro = tyoNro;
		nHuoneNro = iOmat[tyoNro].tyo.huone;
		pc.AvaaTyoNakyma(2);
	}
	
	// ---- Rooms and floors ----
	
	public virtual int HaeHuoneenTila(int huoneNro) {
		return huoneet[huoneNro].huonetila;
	}
	
	public virtual int HaeNHuoneTila() {
		return huoneet[nHuoneNro].huonetila;
	}
	
	private int HuoneidenMaara() {
		// Three rooms a floor, first floor included: 2 extra floors give 9.
		return 3 * (kerrokset + 1);
	}
	
	public virtual bool OnkoVapaataHuonetta() {
		return HaeVapaaIkkuna() != -1;
	}
	
	/// <summary>The first empty room, -1 when there is none.</summary>
	public virtual int HaeVapaaIkkuna() {
		// Searches only the rooms of the built floors, lowest number first.
		for (int n = 1; n <= HuoneidenMaara(); n++)
			if (huoneet[n].huonetila == 1)
				return n;
		return -1;
	}
	
	public virtual float LaskeHuoneenHinta() {
		// 1000 times the cube of bought rooms minus one. OstetutHuoneet defaults to 2, which gives
		// 1000; 4 gives 27000. This method does not raise the counter.
		return 1000f * Mathf.Pow(PlayerPrefs.GetInt("OstetutHuoneet", 2) - 1, 3);
	}
	
	public virtual void OstaHuone(int huoneNro) {
		// Turns a for-sale room into an empty one; payment happens elsewhere.
		huoneet[huoneNro].huonetila = 1;
		Tallenna();
		PaivitaHuoneet();
		PaivitaHuoneNakyma();
	}
	
	public virtual int HaeKerrosHinta() {
		// VC price of 10 * (floors + 1)^2: 40 with 1 floor.
		return 10 * (kerrokset + 1) * (kerrokset + 1);
	}
	
	public virtual int HaeKerrosHintaCoins() {
		// Coin price of 20000 * (floors + 1)^4: 320000 with 1 floor.
		return 20000 * (kerrokset + 1) * (kerrokset + 1) * (kerrokset + 1) * (kerrokset + 1);
	}
	
	public virtual void OstaKerros() {
		// Each floor adds a night slice and new camera bounds, as in Start.
		kerrokset++;
		pc.LisaaYoSiivu(kerrokset);
		pc.StartCoroutine(pc.AsetaKameranRajat(1, 3.4f));
		Tallenna();
		PaivitaHuoneet();
	}
	
	/// <summary>The rooms of the building as their floors and states are.</summary>
	public virtual void PaivitaHuoneet() {
		// Room objects past the built floors are hidden. Each sprite is picked by the room's
		// state, so huoneSpritet needs one entry per state.
		for (int n = 1; n < huoneet.Length; n++) {
			huoneet[n].obj.SetActive(n <= HuoneidenMaara());
			((SpriteRenderer)huoneet[n].obj.GetComponent(typeof(SpriteRenderer))).sprite = huoneSpritet[huoneet[n].huonetila];
		}
	}
	
	/// <summary>The open room's view: the one for the room's state, with its texts.</summary>
	public virtual void PaivitaHuoneNakyma() {
		// Returns while the room view is closed, so Tikita can call this every second. The
		// sub-view matching the state is shown and the others are hidden.
		if (!pc.huoneObject.activeSelf)
			return;
		int tila = HaeNHuoneTila();
		for (int i = 0; i < pc.huoneNakymat.Length; i++)
			pc.huoneNakymat[i].SetActive(i == tila);
		if (tila == 0) {
			huoneTeksti.text = "Room for sale\n" + pc.MuotoileRaha((int)LaskeHuoneenHinta()) + " coins";
			return;
		}
		if (tila == 1) {
			huoneTeksti.text = "Empty room";
			return;
		}
		Tyontekija t = HuoneenTyontekija();
		Ammatti a = ammatit[t.ammattiNro];
		string otsikko = t.nimi + ", " + a.nimi + "\nLevel " + t.level + "\n";
		if (tila == 2) {
			huoneTeksti.text = otsikko + "Ready to work";
			for (int i = 0; i < tehtavaTekstit.Length; i++)
				tehtavaTekstit[i].text = a.tehtavat[i] + "\n" + LaskeAika(a.ajat[i]) + "\n" + pc.MuotoileRaha(LaskePalkka(t, i)) + " coins";
		}
		else if (tila == 3)
			huoneTeksti.text = otsikko + "On the way to work";
		else if (tila == 4)
			huoneTeksti.text = otsikko + a.tehtavat[t.tehtava] + "\n" + LaskeAika(t.tyoJaljella) + " left";
		else if (tila == 5)
			huoneTeksti.text = otsikko + "Resting\n" + LaskeAika(t.lepoJaljella) + " left";
		else
			huoneTeksti.text = otsikko + "Studying in the library";
	}
	
	/// <summary>The work window's view: 0 the candidates, 1 the own workers, 2 the selected worker.</summary>
	public virtual void PaivitaTyoNakyma(int nakyma) {
		if (nakyma == 0)
			PaivitaMyytavat();
		else if (nakyma == 1) {
			for (int i = 0; i < omatNapit.Length; i++) {
				omatNapit[i].SetActive(i < iOmat.Count);
				if (i < iOmat.Count)
					((TextMesh)omatNapit[i].GetComponentInChildren(typeof(TextMesh), true)).text = iOmat[i].tyo.nimi + "\n" +
						ammatit[iOmat[i].tyo.ammattiNro].nimi + "\nLevel " + iOmat[i].tyo.level;
			}
		}
		else {
			Tyontekija t = iOmat[nTyoNro].tyo;
			tyontekijaTeksti.text = t.nimi + "\n" + ammatit[t.ammattiNro].nimi + "\nLevel " + t.level + "\nEndurance " + t.kerratLepoon +
				"\nWorks done " + t.topWorker + "\nRoom " + t.huone;
		}
	}
	
	// ---- Work, rest, wages and exp ----
	
	private int LaskePalkka(Tyontekija t, int tehtava) {
		// The base wage grows 10% per level above 1 and is multiplied by the prestige factor, then
		// truncated: 1000 at level 3 with 1.15 gives 1000 * 1.2 * 1.15 = 1380.
		return (int)(ammatit[t.ammattiNro].palkat[tehtava] * (1 + 0.1f * (t.level - 1)) * prestigePalkkaKerroin);
	}
	
	/// <summary>The worker's wage a minute into PeliController's wages while it works (paalle), or out.</summary>
	private void AsetaPalkka(Tyontekija t, bool paalle) {
		// The old rate is withdrawn first, so a worker is never counted twice. The new rate
		// spreads the work's wage over its time per minute: 600 over 300 s is 120 a minute, and a
		// pay boost at level 2 multiplies it by 3, giving 360.
		pc.PoistaPalkka(t.palkkaMin);
		t.palkkaMin = 0;
		if (!paalle)
			return;
		t.palkkaMin = t.palkka * 60f / t.tyoAika * (palkkaBoost ? 2f + 0.5f * palkkaBoostLevel : 1f);
		pc.LisaaPalkka(t.palkkaMin);
	}
	
	private void PaivitaPalkat() {
		// Recomputes every working worker's rate after a boost change.
		foreach (Ihminen ih in iOmat)
			if (Toissa(ih.tyo))
				AsetaPalkka(ih.tyo, true);
	}
	
	public virtual void AloitaTyot(int tehtavaNro) {
		// The time halves when the room's speed flag is set, and the flag is used up. A tutorial
		// hire caps the time at 60 s. The wage is fixed here, so later level-ups do not change it.
		// The worker starts walking (state 3).
		Tyontekija t = HuoneenTyontekija();
		int aika = ammatit[t.ammattiNro].ajat[tehtavaNro];
		if (huoneet[t.huone].nopeusOsuus)
			aika /= 2;
		huoneet[t.huone].nopeusOsuus = false;
		if (tutorialPalkattu)
			aika = Mathf.Min(aika, 60);
		tutorialPalkattu = false;
		t.tehtava = tehtavaNro;
		t.tyoAika = aika;
		t.tyoJaljella = aika;
		t.palkka = LaskePalkka(t, tehtavaNro);
		huoneet[t.huone].huonetila = 3;
		AsetaPalkka(t, true);
		Tallenna();
		PaivitaHuoneet();
	}
	
	/// <summary>The wage still to come from the selected room's work.</summary>
	public virtual int LaskeHuoneenSaatavaPalkka() {
		return Saatava(HuoneenTyontekija());
	}
	
	private int Saatava(Tyontekija t) {
		// Rate per minute times seconds left: 120 a minute with 150 s left gives 300.
		return (int)(t.palkkaMin * t.tyoJaljella / 60f);
	}
	
	/// <summary>The work ends now and the wage still to come is paid at once.</summary>
	private void LopetaTyo(Tyontekija t) {
		// Pays before tyoJaljella is zeroed, because Saatava reads it.
		pc.LisaaSiivu(Saatava(t), Vector3.zero, 2);
		t.tyoJaljella = 0;
		TyoValmis(t);
	}
	
	public virtual void SkippaaTyot(int hinta) {
		Tyontekija t = HuoneenTyontekija();
		if (Toissa(t))
			LopetaTyo(t);
	}
	
	public virtual void SkippaaLepo() {
		Tyontekija t = HuoneenTyontekija();
		if (huoneet[t.huone].huonetila == 5)
			LepoValmis(t);
	}
	
	/// <summary>The work is done: the wage stops running, the worker gains exp and rests for the work's
	/// time divided by its endurance.</summary>
	private void TyoValmis(Tyontekija t) {
		// Exp is the profession's listed time divided by 6, not the possibly halved time. Rest is
		// the actual work time divided by endurance, in whole seconds: 300 s at endurance 2 gives
		// 150 s. The worker becomes visible again to rest. The while loop keeps advancing until
		// the tutorial leaves step 11.
		AsetaPalkka(t, false);
		LisaaExp(t, ammatit[t.ammattiNro].ajat[t.tehtava] / 6);
		t.topWorker++;
		if (pc.nTask == 4 && pc.OnkoTyoTaskSuoritettu(t.ammattiNro, t.tehtava))
			pc.TaskPiste();
		t.lepoJaljella = t.tyoAika / t.kerratLepoon;
		t.tehtava = -1;
		huoneet[t.huone].huonetila = 5;
		iOmat[huoneet[t.huone].tyontekija].gameObject.SetActive(true);
		while (pc.tutorial == 11)
			pc.SeuraavaVaihde();
		Tallenna();
		PaivitaHuoneet();
		PaivitaHuoneNakyma();
	}
	
	private void LepoValmis(Tyontekija t) {
		t.lepoJaljella = 0;
		huoneet[t.huone].huonetila = 2;
		Tallenna();
		PaivitaHuoneet();
		PaivitaHuoneNakyma();
	}
	
	private bool Toissa(Tyontekija t) {
		// Walking and working both count as at work and earn a wage.
		return huoneet[t.huone].huonetila == 3 || huoneet[t.huone].huonetila == 4;
	}
	
	/// <summary>The worker has walked to work: the work goes on out of sight.</summary>
	private void Perilla(Tyontekija t) {
		huoneet[t.huone].huonetila = 4;
		// The worker is hidden while working.
		iOmat[huoneet[t.huone].tyontekija].gameObject.SetActive(false);
		if (pc.tutorial == 11 && pc.subTutorial == 0)
			pc.SeuraavaVaihde();
		PaivitaHuoneet();
		PaivitaHuoneNakyma();
	}
	
	private void LisaaExp(Tyontekija t, int maara) {
		// Each level costs 100 * level exp, and leftovers carry over: level 2 with 180 exp gaining
		// 100 reaches 280, spends 200 on level 3 and keeps 80. A boost multiplies the gain by 2 +
		// 0.5 * boost level.
		t.exp += expBoost ? (int)(maara * (2f + 0.5f * expBoostLevel)) : maara;
		while (t.exp >= 100 * t.level) {
			t.exp -= 100 * t.level;
			t.level++;
			pc.StartCoroutine(pc.GeneerinenIkkuna.Viesti("Level up!", t.nimi + " reached\nlevel " + t.level + "!", 4f));
		}
	}
	
	/// <summary>One second of the company: work, rest and the study run on.</summary>
	public virtual void Tikita() {
		// Live play passes maksa as false because the wage already flows through PeliController's
		// per-minute wages.
		for (int i = 0; i < iOmat.Count; i++)
			Kuluta(iOmat[i].tyo, 1, false);
		KulutaKoulutus(1);
		PaivitaHuoneNakyma();
	}
	
	private void Kuluta(Tyontekija t, int sekunnit, bool maksa) {
		// Work uses up the seconds first. If the work ends within them, TyoValmis starts the rest
		// and the leftover seconds come off that rest in the same call. For example, 100 s with 30
		// s of work left ends the work and takes 70 s off the new rest. A walking worker arrives
		// (state 4) once 3 s have passed. With maksa, each worked second adds its share of the
		// per-minute rate.
		if (Toissa(t)) {
			int k = Mathf.Min(sekunnit, t.tyoJaljella);
			if (maksa)
				maksettava += t.palkkaMin * k / 60f;
			t.tyoJaljella -= k;
			sekunnit -= k;
			if (t.tyoJaljella > 0) {
				if (huoneet[t.huone].huonetila == 3 && t.tyoAika - t.tyoJaljella >= 3)
					Perilla(t);
				return;
			}
			TyoValmis(t);
		}
		if (huoneet[t.huone].huonetila == 5) {
			t.lepoJaljella -= sekunnit;
			if (t.lepoJaljella <= 0)
				LepoValmis(t);
		}
	}
	
	/// <summary>The time away runs on every work, rest and study; the wage of the work done meanwhile is paid.</summary>
	private void KulutaAika(int sekunnit) {
		// Zero or negative gaps change nothing. Only a whole sum of at least 1 is paid, with the
		// fraction dropped.
		if (sekunnit <= 0)
			return;
		maksettava = 0;
		for (int i = 0; i < iOmat.Count; i++)
			Kuluta(iOmat[i].tyo, sekunnit, true);
		KulutaKoulutus(sekunnit);
		if (maksettava >= 1)
			pc.LisaaSiivu((int)maksettava, Vector3.zero, 2);
	}
	
	/// <summary>On a start the time away is counted off once.</summary>
	public virtual void SpawnaaOmat() {
		// Only the first call replays the time away; resumes go through JatkaOmienPelia.
		if (aloitettu)
			return;
		aloitettu = true;
		KulutaAika(pc.HaeAikaEro());
	}
	
	/// <summary>On resume the time away is counted off.</summary>
	public virtual void JatkaOmienPelia() {
		if (!aloitettu)
			SpawnaaOmat();
		else
			KulutaAika(pc.HaeAikaEro());
	}
	
	// ---- Powerups and prestige ----
	
	public virtual void AloitaPalkkaBoost() {
		// Changes the rate of every worker already at work.
		palkkaBoost = true;
		PaivitaPalkat();
	}
	
	public virtual void LopetaPalkkaBoost() {
		palkkaBoost = false;
		PaivitaPalkat();
	}
	
	public virtual void AsetaPalkkaBoostLevel(int puLevel) {
		palkkaBoostLevel = puLevel;
		PaivitaPalkat();
	}
	
	public virtual void AloitaExpBoost() {
		// Applies at the moment exp is given, so work already running also benefits.
		expBoost = true;
	}
	
	public virtual void LopetaExpBoost() {
		expBoost = false;
	}
	
	public virtual void AsetaExpBoostLevel(int puLevel) {
		expBoostLevel = puLevel;
	}
	
	// ---- The library ----
	
	public virtual bool OnkoKoulutuksessa() {
		return koulutusTyontekija >= 0;
	}
	
	public virtual void AloitaKoulutus(int koulutustehtava) {
		// The study number is 1-based. The room's state becomes 6 and the worker is hidden. Only
		// one worker studies at a time, since koulutusTyontekija holds a single index.
		Tyontekija t = iOmat[nTyoNro].tyo;
		koulutusTyontekija = nTyoNro;
		koulutusJaljella = koulutustehtavat[koulutustehtava - 1].aika;
		koulutusExp = koulutustehtavat[koulutustehtava - 1].exp;
		huoneet[t.huone].huonetila = 6;
		iOmat[nTyoNro].gameObject.SetActive(false);
		Tallenna();
		PaivitaHuoneet();
		pc.AvaaKirjastoNakyma(1);
	}
	
	private void KulutaKoulutus(int sekunnit) {
		// Uses the same seconds as work, so time away also advances study.
		if (koulutusTyontekija < 0)
			return;
		koulutusJaljella -= sekunnit;
		if (koulutusJaljella <= 0)
			KoulutusValmis();
	}
	
	private void KoulutusValmis() {
		// Always returns the room to ready, whatever its state before the study.
		Ihminen ih = iOmat[koulutusTyontekija];
		koulutusTyontekija = -1;
		koulutusJaljella = 0;
		LisaaExp(ih.tyo, koulutusExp);
		huoneet[ih.tyo.huone].huonetila = 2;
		ih.gameObject.SetActive(true);
		pc.StartCoroutine(pc.GeneerinenIkkuna.Viesti("Library", ih.tyo.nimi + " has finished\nstudying!", 4f));
		Tallenna();
		PaivitaHuoneet();
	}
	
	public virtual int HaeJaljellaOlevaKoulutusAika() {
		return koulutusJaljella;
	}
	
	public virtual void SkippaaKoulutus() {
		if (koulutusTyontekija >= 0)
			KoulutusValmis();
	}
	
	/// <summary>The library's study view: who studies and for how long, while the view is shown.</summary>
	public virtual IEnumerator PaivitaKoulutuksessa() {
		// Redraws once a second while the text's object stays active; closing the view ends the
		// loop.
		pc.kirjastoNakymat[0].SetActive(false);
		pc.kirjastoNakymat[1].SetActive(true);
		while (koulutusAikaTeksti.gameObject.activeInHierarchy) {
			if (koulutusTyontekija >= 0)
				koulutusAikaTeksti.text = iOmat[koulutusTyontekija].tyo.nimi + " is studying\n" + LaskeAika(koulutusJaljella) + " left";
			else
				koulutusAikaTeksti.text = "Nobody is studying";
			yield return new WaitForSeconds(1);
		}
	}
	
	/// <summary>The library's choice for the selected worker: the studies, and the endurance from level 10.</summary>
	public virtual void PaivitaAsetetaanKoulutus() {
		// The study texts use indexes from 0, and the endurance button appears from level 10.
		Tyontekija t = iOmat[nTyoNro].tyo;
		kirjastoTeksti.text = t.nimi + ", " + ammatit[t.ammattiNro].nimi + "\nLevel " + t.level + "\nEndurance " + t.kerratLepoon;
		for (int i = 0; i < koulutusTekstit.Length; i++)
			koulutusTekstit[i].text = koulutustehtavat[i].nimi + "\n" + pc.MuotoileRaha(koulutustehtavat[i].hinta) + " coins\n" +
				LaskeAika(koulutustehtavat[i].aika) + "\n+" + koulutustehtavat[i].exp + " xp";
		((TextMesh)enduranceNappi.GetComponentInChildren(typeof(TextMesh), true)).text = "Endurance\n" + LaskeTyontekijanEndrHinta() + " VC";
		enduranceNappi.SetActive(t.level >= 10);
	}
	
	public virtual int LaskeTyontekijanEndrHinta() {
		// 10 VC per current endurance point: endurance 3 costs 30.
		return 10 * iOmat[nTyoNro].tyo.kerratLepoon;
	}
	
	public virtual void NostaEndurance() {
		iOmat[nTyoNro].tyo.kerratLepoon++;
		Tallenna();
	}
	
	// ---- Top workers, achievements, notices ----
	
	public virtual void PaivitaTopWorkers() {
		List<Tyontekija> lista = new List<Tyontekija>();
		foreach (Ihminen ih in iOmat)
			lista.Add(ih.tyo);
		// Most works done first; ties go to the higher level.
		lista.Sort((a, b) => a.topWorker != b.topWorker ? b.topWorker - a.topWorker : b.level - a.level);
		for (int i = 0; i < topTekstit.Length; i++)
			topTekstit[i].text = i < lista.Count ? (i + 1) + ". " + lista[i].nimi + ", " + ammatit[lista[i].ammattiNro].nimi +
				"\nLevel " + lista[i].level + ", " + lista[i].topWorker + " works done" : "";
	}
	
	public virtual void TarkistaAchievementit() {
		// Uses the worker count and the highest worker level.
		int maxLevel = 0;
		foreach (Ihminen ih in iOmat)
			maxLevel = Mathf.Max(maxLevel, ih.tyo.level);
		if (iOmat.Count >= 1)
			pc.AsetaAchievement(4);
		if (iOmat.Count >= 9)
			pc.AsetaAchievement(5);
		if (maxLevel >= 10)
			pc.AsetaAchievement(13);
		if (maxLevel >= 25)
			pc.AsetaAchievement(14);
	}
	
	/// <summary>The tour's bus is back.</summary>
	public virtual IEnumerator ImperiumViesti() {
		yield return new WaitForSeconds(1);
		pc.StartCoroutine(pc.GeneerinenIkkuna.Viesti("Change on tour", "The bus is back!\nCollect your prize.", 5f));
	}
	
	// ---- Training for coins ----
	
	/// <summary>The next work of every room takes half the time.</summary>
	public virtual void AsetaKaikkienHuoneennanopeusOsuus(bool paalla) {
		// Each room's flag is used up by its next AloitaTyot.
		for (int n = 1; n < huoneet.Length; n++)
			huoneet[n].nopeusOsuus = paalla;
	}
	
	/// <summary>The work that would end first ends now, its wage paid.</summary>
	public virtual void AsetaEkaTyoloppu() {
		// Picks, among workers at work, the one with the least time left; on a tie, the first in
		// list order.
		Tyontekija eka = null;
		foreach (Ihminen ih in iOmat)
			if (Toissa(ih.tyo) && (eka == null || ih.tyo.tyoJaljella < eka.tyoJaljella))
				eka = ih.tyo;
		if (eka != null)
			LopetaTyo(eka);
	}
	
	public virtual int LaskeKoulutuksenHerollaHintaRaha(int koulutustehtava) {
		// 1000 * (task + 1) * (workers + 1): task 2 with 4 workers gives 15000.
		return 1000 * (koulutustehtava + 1) * (iOmat.Count + 1);
	}
	
	// ---- Times ----
	
	/// <summary>Seconds as "1h 05m", "4m 09s" or "9s".</summary>
	public virtual string LaskeAika(int sekunnit) {
		// Negatives show as "0s". 3725 gives "1h 02m", dropping the seconds; 249 gives "4m 09s".
		if (sekunnit < 0)
			sekunnit = 0;
		if (sekunnit >= 3600)
			return sekunnit / 3600 + "h " + (sekunnit % 3600 / 60).ToString("00") + "m";
		if (sekunnit >= 60)
			return sekunnit / 60 + "m " + (sekunnit % 60).ToString("00") + "s";
		return sekunnit + "s";
	}
	
	/// <summary>Seconds as "05:03:09".</summary>
	public virtual string LaskeMuotoiltuAika3(int sekunnit) {
		// No day rollover: past 99 hours, the hour field gains digits.
		return (sekunnit / 3600).ToString("00") + ":" + (sekunnit % 3600 / 60).ToString("00") + ":" + (sekunnit % 60).ToString("00");
	}
	
}
