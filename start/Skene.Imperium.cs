using UnityEngine;
using static Rakentaja;

/// <summary>Change on tour at camera (-80, -40): the bus stop and its beggars, the map, the places, the
/// tour shop, the choice of a beggar and the reward.</summary>
public static partial class Skene {
	
	private static readonly string[] kohteet = { "Penny Village", "NickelTown", "Dollar City", "Creditpolis" };
	
	private static void Imperium() {
		GameObject alue = O("ImperiumAlue", null, -80, -40);
		Imperium imp = O("Imperium").AddComponent<Imperium>();
		imp.pc = pc;
		O("ImperiumKerjalaiset", alue, 0, 0);
		O("uusimestanuoli", alue, 0, 1);
		
		imp.paikka = new ImperiumPaikka[kohteet.Length];
		for (int i = 0; i < kohteet.Length; i++) {
			ImperiumPaikka p = new ImperiumPaikka();
			p.nimi = kohteet[i];
			p.unlockLvl = new int[] { 25, 30, 38, 46 }[i];
			p.perusmatka = new int[] { 600, 1800, 5400, 14400 }[i];
			p.peruslootCoins = new int[] { 50000, 200000, 1000000, 5000000 }[i];
			p.peruspalautuminen = new int[] { 3600, 10800, 28800, 86400 }[i];
			p.vcLoot = new ImperiumVCLoot[] { new ImperiumVCLoot(), new ImperiumVCLoot(), new ImperiumVCLoot() };
			for (int j = 0; j < 3; j++)
				p.vcLoot[j].maara = (i + 1) * (j + 1);
			p.pikkuSprite = S("kohde" + i);
			p.karttaObj = O("Kartta" + i, alue, -1 + i, 1).AddComponent<ImperiumKarttaObj>();
			p.karttaObj.paikkaNro = i;
			imp.paikka[i] = p;
		}
		
		string[] upgradet = { "Bus engine", "Bus", "Penny Village", "NickelTown", "Dollar City", "Creditpolis" };
		imp.upgrade = new ImperiumUpgrade[upgradet.Length];
		for (int i = 0; i < upgradet.Length; i++) {
			ImperiumUpgrade u = new ImperiumUpgrade();
			u.nimi = upgradet[i];
			u.unlockLvl = i > 2 ? imp.paikka[i - 2].unlockLvl : 0;
			u.tiedot = new ImperiumUpgradeTiedot[i == 1 ? 4 : 5];
			for (int j = 0; j < u.tiedot.Length; j++) {
				u.tiedot[j] = new ImperiumUpgradeTiedot();
				u.tiedot[j].description = u.nimi + " level " + (j + 1);
				u.tiedot[j].hinta = (j + 1) * (i + 1) * 5;
				u.tiedot[j].onkoVC = true;
			}
			u.kauppaObj = O("ImperiumKauppaObj" + i, alue, 0, -i).AddComponent<ImperiumKauppaObj>();
			imp.upgrade[i] = u;
		}
		
		GameObject bussi = O("Bussi", alue, 2, -1.5f);
		imp.bussi = bussi.AddComponent<Bussi>();
		imp.bussi.runkoTr = O("BussiRunko", bussi).transform;
		imp.kerjalaisVaatteet = new KerjalaisVaatteet();
		imp.kerjalaisVaatteet.paidat = Sarja("kerjalaisPaita", 4);
		imp.kerjalaisVaatteet.ylajalat = Sarja("kerjalaisHousut", 4);
		imp.kerjalaisVaatteet.jalat = Sarja("kerjalaisKengat", 4);
		Ihminen malli = Ihmishahmo("ImperiumKerjalainen", null, 0, 0);
		malli.gameObject.AddComponent<ImperiumKerjalainen>();
		imp.kerjalaisInstance = Prefab(malli.gameObject);
		imp.kylttiAikaTeksti = T("KylttiAika", alue, 1, 2);
		imp.palkintoObj = Nappi("ImperiumPalkinto", alue, 2, -1, "OtaImperiumPalkinto").gameObject;
		imp.palkintoObj.SetActive(false);
		
		pc.karttaUI = O("ImperiumKarttaUI", alue, 0, 0, false);
		pc.matkallaUI = O("ImperiumMatkallaUI", alue, 0, 0, false);
		T("ImperiumMatkallaTeksti", pc.matkallaUI);
		T("ImperiumMatkallaSkipTeksti", pc.matkallaUI, 0, -1);
		pc.paikkaImperiumUI = O("ImperiumPaikkaUI", alue, 0, 0, false);
		imp.paikkaNimi = T("PaikkaNimi", pc.paikkaImperiumUI, 0, 2);
		imp.paikkaMatka = T("PaikkaMatka", pc.paikkaImperiumUI, 0, 1.5f);
		imp.paikkaCoinsMaara = T("PaikkaCoinsMaara", pc.paikkaImperiumUI, 0, 1);
		T("PaikkaVCMaara", pc.paikkaImperiumUI, 0, 0.5f);
		K("PaikkaPikkuKuva", pc.paikkaImperiumUI, 0, 2.5f);
		GameObject bar = O("PaikkaBar", pc.paikkaImperiumUI);
		imp.paikkaBar = bar.AddComponent<StatsBar>();
		imp.paikkaBar.tayte = K("PaikkaBarTayte", bar).transform;
		imp.skipPalautuminenObj = O("SkipPalautuminen", pc.paikkaImperiumUI, 0, -1);
		T("PaikkaSkipVCMaara", imp.skipPalautuminenObj);
		pc.imperiumKauppaUI = O("ImperiumKauppaUI", alue, 0, 0, false);
		pc.imperiumValintaUI = O("ImperiumValintaUI", alue, 0, 0, false);
		O("ValitseKerjalaisetIkkuna", pc.imperiumValintaUI);
		for (int i = 0; i < 3; i++)
			T("ValittavanNimi" + i, pc.imperiumValintaUI, -0.546f + i * 0.527f, -1);
		pc.imperiumPalkintoUI = O("ImperiumPalkintoUI", alue, 0, 0, false);
		T("PalkintoCoinsTeksti", pc.imperiumPalkintoUI, 0, 0).gameObject.AddComponent<TekstiIncrement>();
		T("PalkintoVCTeksti", pc.imperiumPalkintoUI, 0, -0.5f).gameObject.AddComponent<TekstiIncrement>();
		K("PalkintoPaikkaKuva", pc.imperiumPalkintoUI, 0, 1.5f);
		T("PalkintoDestination", pc.imperiumPalkintoUI, 0, 1);
		T("PalkintoDistance", pc.imperiumPalkintoUI, -1, 0.5f);
		T("PalkintoPassengers", pc.imperiumPalkintoUI, 1, 0.5f);
		pc.imperiumOstaUI = O("ImperiumOstaUI", alue, 0, 0, false);
		pc.imperiumLukittuUI = O("ImperiumLukittuUI", alue, 0, 0);
		imp.lukittuObjt = O("ImperiumLukittu", pc.imperiumLukittuUI);
		imp.ostettavaObjt = O("ImperiumOstettava", pc.imperiumLukittuUI, 0, 0, false);
	}
	
}
