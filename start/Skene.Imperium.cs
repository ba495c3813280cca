/*
 * Builds the Change on tour area: four destinations with their map markers, six shop upgrades, the
 * bus, a beggar template and the windows for a place, a journey, the beggar choice, the reward and
 * the purchase. The places loop must run before the upgrades loop, because upgrades 3 to 5 read
 * the unlock levels of the places. The Imperium component receives the place and upgrade arrays
 * and the scene objects it drives. The windows themselves are stored on pc, so other code reaches
 * them there.
 */
using UnityEngine;
using static Rakentaja;

/// <summary>Change on tour at camera (-80, -40): the bus stop and its beggars, the map, the places, the
/// tour shop, the choice of a beggar and the reward.</summary>
public static partial class Skene {
	
	/// <summary>
	/// Destination names; their count sets the length of imp.paikka and the loop below. Each
	/// per-place number array inside that loop has four entries, so a fifth name would throw
	/// IndexOutOfRangeException.
	/// </summary>
	private static readonly string[] kohteet = { "Penny Village", "NickelTown", "Dollar City", "Creditpolis" };
	
	private static void Imperium() {
		GameObject alue = O("ImperiumAlue", null, -80, -40);
		// The component gets the same pc that the rest of this setup fills, so both see the same
		// windows.
		Imperium imp = O("Imperium").AddComponent<Imperium>();
		imp.pc = pc;
		O("ImperiumKerjalaiset", alue, 0, 0);
		O("uusimestanuoli", alue, 0, 1);
		
		// The map UI is created before the loop because every place marker is parented to it.
		pc.karttaUI = O("ImperiumKarttaUI", alue, 0, 0, false);
		imp.paikka = new ImperiumPaikka[kohteet.Length];
		for (int i = 0; i < kohteet.Length; i++) {
			ImperiumPaikka p = new ImperiumPaikka();
			p.nimi = kohteet[i];
			// Each array is built inline and indexed by the place, so entry i belongs to
			// kohteet[i]; for example, Dollar City (i = 2) gets level 38, journey 5400, coins
			// 1,000,000 and recovery 28800.
			p.unlockLvl = new int[] { 25, 30, 38, 46 }[i];
			p.perusmatka = new int[] { 600, 1800, 5400, 14400 }[i];
			p.peruslootCoins = new int[] { 50000, 200000, 1000000, 5000000 }[i];
			p.peruspalautuminen = new int[] { 3600, 10800, 28800, 86400 }[i];
			p.vcLoot = new ImperiumVCLoot[3];
			for (int j = 0; j < 3; j++) {
				p.vcLoot[j] = new ImperiumVCLoot();
				// The amounts grow with both place and slot, and the second value falls as the
				// slot rises. For example, Dollar City gives amounts 3, 6 and 9, paired with 3, 2
				// and 1.
				p.vcLoot[j].maara = (i + 1) * (j + 1);
				p.vcLoot[j].todennakoisyys = 3 - j;
			}
			p.pikkuSprite = S("kohde" + i);
			// The markers sit one unit apart at x -1.5, -0.5, 0.5 and 1.5. The collider added next
			// is what lets a marker be pressed.
			p.karttaObj = K("KarttaPaikka" + i, pc.karttaUI, -1.5f + i, 0, "karttapaikka").gameObject.AddComponent<ImperiumKarttaObj>();
			p.karttaObj.gameObject.AddComponent<BoxCollider2D>();
			p.karttaObj.paikkaNro = i;
			// The lock is a child of its marker, so it moves and hides with it.
			p.karttaObj.lukko = K("KarttaLukko" + i, p.karttaObj.gameObject, 0, 0, "karttalukko").gameObject;
			imp.paikka[i] = p;
		}
		
		// Upgrade 0 makes journeys faster (for coins), 1 adds a beggar and more loot, 2 to 5 start a
		// place's recovery further (the texts of 1 to 5 are Imperium.Init's).
		string[] upgradet = { "Bus Engine", "Beggar", "Penny Village", "NickelTown", "Dollar City", "Creditpolis" };
		string[] nopeudet = { "1.2", "1.5", "1.8", "2.2", "2.6" };
		pc.imperiumKauppaUI = O("ImperiumKauppaUI", alue, 0, 0, false);
		imp.upgrade = new ImperiumUpgrade[upgradet.Length];
		for (int i = 0; i < upgradet.Length; i++) {
			ImperiumUpgrade u = new ImperiumUpgrade();
			u.nimi = upgradet[i];
			// Upgrades 3 to 5 take the level of place i - 2. NickelTown (i = 3) takes paikka[1],
			// level 30, and Creditpolis takes 46. Upgrades 0 to 2 get 0.
			u.unlockLvl = i > 2 ? imp.paikka[i - 2].unlockLvl : 0;
			// The Beggar upgrade has four levels and every other upgrade has five, which also
			// matches the five entries of nopeudet read for upgrade 0.
			u.tiedot = new ImperiumUpgradeTiedot[i == 1 ? 4 : 5];
			for (int j = 0; j < u.tiedot.Length; j++) {
				u.tiedot[j] = new ImperiumUpgradeTiedot();
				u.tiedot[j].description = i == 0 ? "Journeys x" + nopeudet[j] + " faster" : "";
				// Upgrade 0 takes coin prices from its table. For the others, level j costs j + 1
				// times 10 (Beggar) or times 5 × (i − 1). So Beggar level 3 costs 40, and
				// NickelTown (i = 3) at j = 2 costs 3 × 10 = 30.
				u.tiedot[j].hinta = i == 0 ? new int[] { 500000, 2000000, 8000000, 30000000, 100000000 }[j] : (j + 1) * (i == 1 ? 10 : 5 * (i - 1));
				// Only the Bus Engine is paid in coins; every other upgrade is flagged as VC.
				u.tiedot[j].onkoVC = i > 0;
			}
			// The rows stack downward from y 3 in steps of 1.2, ending at y -3 for the sixth
			// upgrade.
			GameObject ko = O("ImperiumKauppaObj" + i, pc.imperiumKauppaUI, 0, 3 - i * 1.2f);
			u.kauppaObj = ko.AddComponent<ImperiumKauppaObj>();
			u.kauppaObj.nimiTeksti = T("UpgradeNimi" + i, ko, -1.5f, 0.3f);
			u.kauppaObj.levelTeksti = T("UpgradeLevel" + i, ko, -1.5f, -0.2f);
			u.kauppaObj.descriptionTeksti = T("UpgradeKuvaus" + i, ko, 0, 0);
			// A press that scrolls the shop buys nothing (kameraLiikkunut).
			OnMouse osta = Nappi("OstaImperiumUpgrade" + i, ko, 1.8f, 0, "OstaImperiumTavara", "" + i);
			osta.painettuViesti = "AloitaLiikutaankoTarkistus";
			u.kauppaObj.hintaTeksti = T("UpgradeHinta" + i, osta.gameObject);
			u.kauppaObj.valuuttaKuva = K("UpgradeValuutta" + i, ko, 2.3f, 0);
			u.kauppaObj.lukko = K("UpgradeLukko" + i, ko, 1.8f, 0, "upgradelukko").gameObject;
			// Shop locks start switched off.
			u.kauppaObj.lukko.SetActive(false);
			imp.upgrade[i] = u;
		}
		Nappi("ImperiumKauppaNappi", alue, -1.8f, -3.5f, "AvaaImperiumKauppa");
		
		GameObject bussi = O("Bussi", alue, 2, -1.5f);
		imp.bussi = bussi.AddComponent<Bussi>();
		imp.bussi.runkoTr = K("BussiRunko", bussi, 0, 0, "bussi").transform;
		imp.bussi.lootSpritet = Sarja("bussiSaalis", 4);
		imp.kerjalaisVaatteet = new KerjalaisVaatteet();
		imp.kerjalaisVaatteet.paidat = Sarja("kerjalaisPaita", 4);
		imp.kerjalaisVaatteet.ylajalat = Sarja("kerjalaisHousut", 4);
		imp.kerjalaisVaatteet.jalat = Sarja("kerjalaisKengat", 4);
		Ihminen malli = Ihmishahmo("ImperiumKerjalainen", null, 0, 0);
		ImperiumKerjalainen ik = malli.gameObject.AddComponent<ImperiumKerjalainen>();
		ik.paita = malli.transform.Find("paita").GetComponent<SpriteRenderer>();
		ik.housut = malli.transform.Find("housut").GetComponent<SpriteRenderer>();
		ik.kengat = malli.transform.Find("kengat").GetComponent<SpriteRenderer>();
		// The clothing renderers are assigned before the model is turned into a prefab, so every
		// beggar spawned from kerjalaisInstance carries them.
		imp.kerjalaisInstance = Prefab(malli.gameObject);
		imp.kylttiAikaTeksti = T("KylttiAika", alue, 1, 2);
		imp.palkintoObj = Nappi("ImperiumPalkinto", alue, 2, -1, "OtaImperiumPalkinto").gameObject;
		// The reward button stays inactive until a journey has a reward to take.
		imp.palkintoObj.SetActive(false);
		
		pc.matkallaUI = O("ImperiumMatkallaUI", alue, 0, 0, false);
		T("ImperiumMatkallaTeksti", pc.matkallaUI);
		T("ImperiumMatkallaSkipTeksti", Nappi("ImperiumSkippaaMatka", pc.matkallaUI, 0, -1, "SkippaaImperiumMatka").gameObject);
		pc.paikkaImperiumUI = O("ImperiumPaikkaUI", alue, 0, 0, false);
		imp.paikkaNimi = T("PaikkaNimi", pc.paikkaImperiumUI, 0, 2);
		imp.paikkaMatka = T("PaikkaMatka", pc.paikkaImperiumUI, 0, 1.5f);
		imp.paikkaCoinsMaara = T("PaikkaCoinsMaara", pc.paikkaImperiumUI, 0, 1);
		T("PaikkaVCMaara", pc.paikkaImperiumUI, 0, 0.5f);
		K("PaikkaPikkuKuva", pc.paikkaImperiumUI, 0, 2.5f);
		GameObject bar = O("PaikkaBar", pc.paikkaImperiumUI);
		imp.paikkaBar = bar.AddComponent<StatsBar>();
		// The bar's fill transform is a child of the bar, and the place's recovery is shown
		// through it.
		imp.paikkaBar.tayte = K("PaikkaBarTayte", bar).transform;
		imp.skipPalautuminenObj = Nappi("SkipPalautuminen", pc.paikkaImperiumUI, 0, -1, "SkippaaImperiumPalautuminen").gameObject;
		T("PaikkaSkipVCMaara", imp.skipPalautuminenObj);
		Nappi("ImperiumAloitaMatka", pc.paikkaImperiumUI, 0, -2, "AloitaImperiumMatka");
		pc.imperiumValintaUI = O("ImperiumValintaUI", alue, 0, 0, false);
		O("ValitseKerjalaisetIkkuna", pc.imperiumValintaUI);
		for (int i = 0; i < 3; i++) {
			// The three choice slots sit at x -0.546, -0.019 and 0.508, and each name sits above
			// its button. The button passes the slot number as text.
			T("ValittavanNimi" + i, pc.imperiumValintaUI, -0.546f + i * 0.527f, -1);
			Nappi("ValitseKerjalainen" + i, pc.imperiumValintaUI, -0.546f + i * 0.527f, -1.5f, "ValitseImperiumKerjalainen", "" + i);
		}
		pc.imperiumPalkintoUI = O("ImperiumPalkintoUI", alue, 0, 0, false);
		T("PalkintoCoinsTeksti", pc.imperiumPalkintoUI, 0, 0).gameObject.AddComponent<TekstiIncrement>();
		T("PalkintoVCTeksti", pc.imperiumPalkintoUI, 0, -0.5f).gameObject.AddComponent<TekstiIncrement>();
		K("PalkintoPaikkaKuva", pc.imperiumPalkintoUI, 0, 1.5f);
		T("PalkintoDestination", pc.imperiumPalkintoUI, 0, 1);
		T("PalkintoDistance", pc.imperiumPalkintoUI, -1, 0.5f);
		T("PalkintoPassengers", pc.imperiumPalkintoUI, 1, 0.5f);
		Nappi("ImperiumKeraaPalkinto", pc.imperiumPalkintoUI, 0, -2, "KeraaImperiumPalkinto");
		// Buying hides the locked UI, the purchase window with it.
		pc.imperiumLukittuUI = O("ImperiumLukittuUI", alue, 0, 0);
		pc.imperiumOstaUI = O("ImperiumOstaUI", pc.imperiumLukittuUI, 0, 0, false);
		T("ImperiumOstaTeksti", pc.imperiumOstaUI, 0, 1, "Buy Change on tour");
		// The string "true" or "false" passed to OstaImperium tells the VC button apart from the
		// coins button.
		T("ImperiumOstaVCTeksti", Nappi("OstaImperiumVC", pc.imperiumOstaUI, -1, 0, "OstaImperium", "true").gameObject, 0, 0, "35");
		T("ImperiumOstaCoinsTeksti", Nappi("OstaImperiumCoins", pc.imperiumOstaUI, 1, 0, "OstaImperium", "false").gameObject, 0, 0, "3,000,000");
		imp.lukittuObjt = O("ImperiumLukittu", pc.imperiumLukittuUI);
		T("ImperiumLukittuTeksti", imp.lukittuObjt, 0, 0, "Change on tour\nis unlocked at level 25");
		// The buyable button starts inactive, so the locked text is what shows at first.
		imp.ostettavaObjt = Nappi("ImperiumOstettava", pc.imperiumLukittuUI, 0, 0, "AvaaOstaImperium", "true").gameObject;
		T("ImperiumOstettavaTeksti", imp.ostettavaObjt, 0, 0, "Buy Change on tour");
		imp.ostettavaObjt.SetActive(false);
	}
	
}
