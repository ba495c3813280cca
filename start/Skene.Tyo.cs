/*
 * Builds the company area at x -40 and the library at x -80, and fills the static
 * TyontekijaController tc. It creates the trainings and professions first, then the worker prefab,
 * rooms, work and room windows, floor purchase, top-worker list, double-pay window and the
 * library's study views. Buttons come from Nappi with a message name and often a string argument.
 * That argument is an index or number tying the button to an entry of a tc or pc array, so the
 * arrays and the button loops must keep matching counts.
 */
using UnityEngine;
using static Rakentaja;

/// <summary>The company at camera x -40 and the library at x -80: the professions, the rooms of the
/// building (three a floor), the work window (candidates, own workers, a worker), the room's views by its
/// state, the floor view, the top workers, double pay, and the studies.</summary>
public static partial class Skene {
	
	public static TyontekijaController tc;
	
	private const int tyoKerroksia = 15;
	
	private static void Tyo() {
		GameObject tyopaikka = O("Tyopaikka", null, -40, 0);
		tc = O("TyoController").AddComponent<TyontekijaController>();
		// There are three trainings, read by the same index: price 1000, 5000, 20000; aika 600,
		// 1800, 3600; exp 200, 1200, 3000.
		tc.koulutustehtavat = new Koulutustehtavat[3];
		for (int i = 0; i < 3; i++) {
			tc.koulutustehtavat[i] = new Koulutustehtavat();
			tc.koulutustehtavat[i].nimi = new string[] { "Study", "Study hard", "Book marathon" }[i];
			tc.koulutustehtavat[i].hinta = new int[] { 1000, 5000, 20000 }[i];
			tc.koulutustehtavat[i].aika = new int[] { 600, 1800, 3600 }[i];
			tc.koulutustehtavat[i].exp = new int[] { 200, 1200, 3000 }[i];
			tc.koulutustehtavat[i].sprite = S("koulutus" + i);
		}
		// Ammatit writes tc.ammatit, so it must run after tc is created.
		Ammatit();
		tc.tyontekijaPrefab = Prefab(Ihmishahmo("Tyontekija", null, 0, 0).gameObject);
		
		GameObject myytavana = O("TyopaikkaMyytavana", tyopaikka, 0, 0);
		Nappi("perustayritys", myytavana, 0, -0.221f, "OstaTyopaikka");
		OnMouse kyltti = Nappi("upgradeTyopaikkaa", tyopaikka, 0, 0.3f, "TyopaikkaExpandAnim");
		// painettuViesti carries the same AloitaLiikutaankoTarkistus message that the shop items
		// send on press.
		kyltti.painettuViesti = "AloitaLiikutaankoTarkistus";
		kyltti.gameObject.AddComponent<LoopClamp>().siirto = new Vector3(0, 0.5f, 0);
		Nappi("TopWorkersNappi", tyopaikka, 1.5f, -1, "AvaaTopWorkers");
		
		// The rooms of the building, by number from 1; huoneet[0] stands for no room.
		tc.huoneSpritet = Sarja("huone", 7);
		// 3 × 15 + 1 = 46 entries, which gives rooms 1 to 45.
		tc.huoneet = new Huone[3 * tyoKerroksia + 1];
		tc.huoneet[0] = new Huone();
		for (int n = 1; n < tc.huoneet.Length; n++) {
			tc.huoneet[n] = new Huone();
			// Room n goes to column (n - 1) % 3, at x -1.6, 0 or 1.6, and to floor (n - 1) / 3,
			// 3.4 higher per floor; room 7 lands at (-1.6, 7.2). Its number is the message
			// argument, and kohde points the button at tc's object.
			OnMouse huone = Nappi("Huone" + n, tyopaikka, -1.6f + 1.6f * ((n - 1) % 3), 0.4f + 3.4f * ((n - 1) / 3), "ValitseHuone", "" + n);
			huone.kohde = tc.gameObject;
			tc.huoneet[n].obj = huone.gameObject;
		}
		
		// The work window: 0 the day's candidates, 1 the own workers, 2 the selected worker.
		pc.tyoObject = O("TyoIkkuna", tyopaikka, 0, 0, false);
		Nappi("TyoSulje", pc.tyoObject, 2, 3, "AvaaTyo", "false");
		Nappi("TyoTabPalkkaa", pc.tyoObject, -1, 3, "AvaaTyoNakyma", "0");
		Nappi("TyoTabOmat", pc.tyoObject, 0, 3, "AvaaTyoNakyma", "1");
		pc.tyoNakymat = new GameObject[3];
		for (int i = 0; i < 3; i++)
			pc.tyoNakymat[i] = O("TyoNakyma" + i, pc.tyoObject, 0, 0, i == 0);
		pc.tyonapit = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// A row a candidate, its hire button at the right, where the tutorial's arrow points at the first.
			OnMouse myytava = Nappi("Myytava" + i, pc.tyoNakymat[0], 2.21f, -0.369f - 0.8f * i, "PalkkaaTyontekija", "" + i);
			myytava.painettuViesti = "AloitaLiikutaankoTarkistus";
			T("MyytavaTeksti" + i, myytava.gameObject, -1.8f, 0);
			Ihmishahmo("MyytavaHahmo" + i, myytava.gameObject, -3.6f, 0);
			pc.tyonapit[i] = myytava.gameObject;
		}
		Nappi("RefreshNappi", pc.tyoNakymat[0], 0, -2, "EvalRefreshTyontekijat");
		T("RefreshAikaTeksti", pc.tyoNakymat[0], 0, -2.5f);
		T("RefreshHintaTeksti", pc.tyoNakymat[0], 1, -2.5f);
		// There is one own-worker button per room, 45 in all, three to a row at x -1.2, 0, 1.2 and
		// y = 2 - 0.8·(i / 3), so button 44 ends at y -9.2. Its argument counts from 0, while room
		// numbers count from 1.
		tc.omatNapit = new GameObject[tc.huoneet.Length - 1];
		for (int i = 0; i < tc.omatNapit.Length; i++) {
			OnMouse oma = Nappi("OmaTyontekija" + i, pc.tyoNakymat[1], -1.2f + 1.2f * (i % 3), 2 - 0.8f * (i / 3), "ValitseTyontekija", "" + i);
			oma.kohde = tc.gameObject;
			T("OmaTeksti" + i, oma.gameObject);
			tc.omatNapit[i] = oma.gameObject;
		}
		tc.tyontekijaTeksti = T("TyontekijaTeksti", pc.tyoNakymat[2], 0, 1);
		Nappi("ErotaNappi", pc.tyoNakymat[2], -1, -1.5f, "EvalFireTyontekija");
		// The worker's name field and the library's trainings for coins are UI controls.
		Host.Button(pcObj, "EvalNimeaTyontekija", "EvalKoulutustehtavaRaha");
		
		// The room's views by its state (a studying worker's room shows only its text).
		pc.huoneObject = O("HuoneIkkuna", tyopaikka, 0, 0, false);
		tc.huoneTeksti = T("HuoneTeksti", pc.huoneObject, 0, 1);
		Nappi("HuoneSulje", pc.huoneObject, 2, 2, "AvaaHuoneObjektit", "false");
		// All six room views start inactive. View 3 gets no button here, and views 4 and 5 hold
		// the skip buttons.
		pc.huoneNakymat = new GameObject[6];
		for (int i = 0; i < pc.huoneNakymat.Length; i++)
			pc.huoneNakymat[i] = O("HuoneNakyma" + i, pc.huoneObject, 0, 0, false);
		Nappi("OstaHuoneNappi", pc.huoneNakymat[0], 0, -0.53f, "OstaHuone");
		Nappi("PalkkaaHuoneeseenNappi", pc.huoneNakymat[1], 0, -0.53f, "KysyPalkkausHuoneeseen");
		tc.tehtavaTekstit = new TextMesh[3];
		// Task buttons 0 to 2 sit at x -1.2, 0, 1.2, each carrying its TextMesh. tehtavaTekstit
		// keeps them by the same index as AloitaTyot's argument.
		for (int i = 0; i < 3; i++)
			tc.tehtavaTekstit[i] = T("TehtavaTeksti" + i, Nappi("Tehtava" + i, pc.huoneNakymat[2], -1.2f + 1.2f * i, -0.53f, "AloitaTyot", "" + i).gameObject);
		Nappi("SkipTyoNappi", pc.huoneNakymat[4], 0.813f, -1.569f, "EvalSkipTyo");
		Nappi("SkipLepoNappi", pc.huoneNakymat[5], 0.813f, -1.569f, "EvalSkipLepo");
		Nappi("VideoLepoNappi", pc.huoneNakymat[5], -0.813f, -1.569f, "VideoMainosLepoon");
		
		pc.kerrosNakyma = O("KerrosNakyma", tyopaikka, 0, 0, false);
		// The two floor buttons send the same message and differ only in the argument true or
		// false.
		T("KerrosVCTeksti", Nappi("KerrosVCNappi", pc.kerrosNakyma, -0.8f, 0, "OstaKerros", "true").gameObject);
		T("KerrosCoinsTeksti", Nappi("KerrosCoinsNappi", pc.kerrosNakyma, 0.8f, 0, "OstaKerros", "false").gameObject);
		
		pc.topWorkerObj = O("TopWorkers", tyopaikka, 0, 0, false);
		tc.topTekstit = new TextMesh[5];
		for (int i = 0; i < 5; i++)
			tc.topTekstit[i] = T("TopWorkerTeksti" + i, pc.topWorkerObj, 0, 2 - i);
		Nappi("TopWorkersSulje", pc.topWorkerObj, 2, 3, "AvaaTopWorkers");
		
		// Only the opening button is kept on pc; the double-pay window itself starts inactive.
		pc.sarasvuoMainObj = Nappi("SarasvuoMain", tyopaikka, 1.5f, 1, "AvaaSarasvuoIkkuna", "true").gameObject;
		K("SarasvuoKupla", pc.sarasvuoMainObj, 0, 0.5f, "kupla");
		pc.sarasvuoIkkunaObj = O("SarasvuoIkkuna", tyopaikka, 0, 0, false);
		Nappi("TuplapalkkaNappi", pc.sarasvuoIkkunaObj, 0, -1, "VideoMainosTuplapalkka");
		Nappi("SarasvuoSulje", pc.sarasvuoIkkunaObj, 2, 2, "AvaaSarasvuoIkkuna", "false");
		pc.sarasvuoScript = O("Sarasvuo").AddComponent<SarasvuoScript>();
		
		// The library: 0 the choice of study for the selected worker, 1 the study going on.
		GameObject kirjasto = O("Kirjasto", null, -80, 0);
		Nappi("KirjastoNappi", kirjasto, 0, -1, "AvaaKirjastoObjektitJosVoiKirjastossa");
		pc.kirjastoObject = O("KirjastoIkkuna", kirjasto, 0, 0, false);
		Nappi("KirjastoSulje", pc.kirjastoObject, 2, 3, "AvaaKirjastoObjektit", "false");
		pc.kirjastoNakymat = new GameObject[2];
		for (int i = 0; i < 2; i++)
			pc.kirjastoNakymat[i] = O("KirjastoNakyma" + i, pc.kirjastoObject, 0, 0, i == 0);
		tc.kirjastoTeksti = T("KirjastoTeksti", pc.kirjastoNakymat[0], 0, 2);
		tc.koulutusTekstit = new TextMesh[3];
		// The training buttons send arguments 1 to 3 and are named Koulutus1 to Koulutus3, while
		// tc.koulutusTekstit counts from 0.
		for (int i = 0; i < 3; i++)
			tc.koulutusTekstit[i] = T("KoulutusTeksti" + i, Nappi("Koulutus" + (i + 1), pc.kirjastoNakymat[0], -1.2f + 1.2f * i, 0, "AloitaKoulutus", "" + (i + 1)).gameObject);
		tc.enduranceNappi = Nappi("EnduranceNappi", pc.kirjastoNakymat[0], 0, -1.5f, "EndrKoulutus").gameObject;
		T("EnduranceTeksti", tc.enduranceNappi);
		tc.koulutusAikaTeksti = T("KoulutusAikaTeksti", pc.kirjastoNakymat[1], 0, 1);
		Nappi("SkipKoulutusNappi", pc.kirjastoNakymat[1], 0, -1, "EvalSkipKoulutus");
		// Four markers sit in a row at x -1.5, -0.5, 0.5, 1.5, all with the same sprite name.
		for (int i = 0; i < 4; i++)
			K("pongmerkki" + i, kirjasto, -1.5f + i, 1, "uusi");
	}
	
	/// <summary>The professions by Skene.ammatit: price, the player's level that brings them, and three
	/// tasks with their times and wages; the businessman (8) is hired for virtual cards.</summary>
	private static void Ammatit() {
		// Row a holds profession a's three tasks. This table and levelit's 14 entries limit
		// ammatit to at most 14 names.
		string[][] tehtavat = {
			new[] { "Flip burgers", "Cook a dinner", "Cater a wedding" },
			new[] { "Check-ups", "Surgery", "Night shift" },
			new[] { "Traffic patrol", "Investigation", "Stakeout" },
			new[] { "Fire drill", "Rescue a cat", "Put out a fire" },
			new[] { "Fix a fence", "Build a shed", "Build a house" },
			new[] { "Sketches", "Portrait", "Mural" },
			new[] { "Short flight", "Cargo flight", "Long-haul flight" },
			new[] { "Oil change", "Engine repair", "Restore a classic" },
			new[] { "Make a call", "Close a deal", "Merger" },
			new[] { "Feed the animals", "Harvest", "Plough the fields" },
			new[] { "Lab tests", "Research", "Invention" },
			new[] { "Busking", "Bar gig", "Concert" },
			new[] { "Clean the deck", "Fishing trip", "Sea voyage" },
			new[] { "Training", "Space walk", "Moon mission" } };
		int[] levelit = { 1, 1, 2, 3, 4, 5, 6, 8, 10, 12, 14, 16, 18, 20 };
		tc.ammatit = new Ammatti[ammatit.Length];
		for (int a = 0; a < ammatit.Length; a++) {
			Ammatti am = new Ammatti();
			am.nimi = ammatit[a];
			am.level = levelit[a];
			// The price is 100(a + 1)², from 100 to 19600, except 25 for the businessman.
			am.hinta = a == 8 ? 25 : 100 * (a + 1) * (a + 1);
			am.tehtavat = tehtavat[a];
			am.ajat = new int[] { 120, 900, 3600 };
			for (int t = 0; t < 3; t++)
				am.palkat[t] = am.ajat[t] / 2 * (a + 1) * (a == 8 ? 3 : 1);
			tc.ammatit[a] = am;
		}
	}
	
}
