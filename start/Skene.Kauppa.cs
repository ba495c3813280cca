/*
 * Builds the shop under one root object and stores its parts on pc: four views with a tab each,
 * the rows and level tables of the upgrade, powerup, place and special items, the sale pictures
 * and the three films. CpmTavara, PowerupTavara and YmparistoTavara each build one item's level
 * table with Tasot, and some pass it through Lukot for level and place needs. Tavara draws the
 * matching row, and one index i ties an item in pc's arrays to its row. pc.alaMenut[2] must exist
 * before Kauppa runs, since the sale pictures are placed on it.
 */
using UnityEngine;
using static Rakentaja;

/// <summary>The shop: its four views and their items, the tabs, the holiday sales and the films.</summary>
public static partial class Skene {
	
	private static void Kauppa() {
		GameObject kauppa = O("Kauppa", null, 0, 0);
		pc.kauppaObject = kauppa;
		pc.kauppaNakymat = new GameObject[4];
		for (int i = 0; i < 4; i++)
			pc.kauppaNakymat[i] = O("KauppaNakyma" + i, kauppa, 0, 0, i == 0);
		
		OnMouseKategoria[] kategoriat = new OnMouseKategoria[4];
		for (int i = 0; i < 4; i++) {
			GameObject k = K("KauppaKategoria" + i, kauppa, -1.8f + 1.2f * i, 3.6f, "kategoria" + i).gameObject;
			k.AddComponent<BoxCollider2D>();
			kategoriat[i] = k.AddComponent<OnMouseKategoria>();
			kategoriat[i].nakyma = i;
		}
		// A second loop is needed because every tab must exist before any can be linked. Each
		// tab's muut holds the other three in order, and m advances only on a tab that is taken:
		// for i = 1 that is tabs 0, 2, 3.
		for (int i = 0; i < 4; i++) {
			kategoriat[i].muut = new OnMouseKategoria[3];
			for (int j = 0, m = 0; j < 4; j++)
				if (j != i)
					kategoriat[i].muut[m++] = kategoriat[j];
		}
		pc.kauppaKategoriaObj0 = kategoriat[0];
		// The items are UI buttons: the press starts the check that the view stays still, the release buys.
		Host.Button(pcObj, "AloitaLiikutaankoTarkistus", "OstaTavara");
		
		// The ten multiplier and income upgrades fill view 0. Rows step 1.2 down, so row 9 sits at
		// y 0.25 - 10.8 = -10.55.
		pc.cpmUpgrades = new KauppaTavara[10];
		for (int i = 0; i < 10; i++) {
			pc.cpmUpgrades[i] = CpmTavara(i);
			Tavara(pc.kauppaNakymat[0], "KauppaObject_CPM" + i, "CPMLocked" + i, i);
		}
		pc.powerupUpgrades = new KauppaTavara[5];
		for (int i = 0; i < 5; i++) {
			pc.powerupUpgrades[i] = PowerupTavara(i);
			Tavara(pc.kauppaNakymat[1], "KauppaObject_Powerup" + i, "PowerupLocked" + i, i);
		}
		pc.ymparistoUpgrades = new KauppaTavara[5];
		for (int i = 0; i < 5; i++) {
			pc.ymparistoUpgrades[i] = YmparistoTavara(i);
			GameObject t = Tavara(pc.kauppaNakymat[2], "KauppaObject_Ymparisto" + i, "YmparistoLocked" + i, i);
			if (i == 0)
				K("kolikkoelaintavara", t, -0.5f, 0, "kolikkoelain");
			T("Nimi", t, 0, 0.5f);
			// Items 2 to 4 are sold in the order blimp, Caribbean, space, but the films are
			// numbered differently. elokuvaPaikoilla maps one to the other, so item 2 gets badge
			// matkamerkki1 and item 3 matkamerkki0. Each badge starts disabled.
			if (i >= 2)
				K("matkamerkki" + elokuvaPaikoilla[i - 2], t, 1, 0, "matkamerkki").enabled = false;
		}
		
		pc.specials = new KauppaTavara[5];
		string[] erikoiset = { "Scratch Card", "Like", "Animal Fever Card", "Wheel of Fortune", "Ultimate Donation" };
		int[] erikoisHinnat = { 2, 0, 5, 10, 0 };
		// Each special has one level priced in cards (kortteina true) at 2, 0, 5, 10 or 0. It adds
		// 0 and uses its own name as its text.
		for (int i = 0; i < 5; i++)
			pc.specials[i] = Tasot(erikoiset[i], true, new int[] { erikoisHinnat[i] }, new float[] { 0 }, new string[] { erikoiset[i] });
		GameObject siirrettavat = O("Siirrettavat_SpecialsObjt", pc.kauppaNakymat[3], 0, 0);
		for (int i = 0; i < 5; i++) {
			// Specials 2 to 4 hang under one shared parent, so moving that object moves all three.
			// y = 2 - i stacks the five at 2, 1, 0, -1, -2, each relative to its own parent.
			GameObject t = O("KauppaObject_Special" + i, i >= 2 ? siirrettavat : pc.kauppaNakymat[3], 0, 2 - i);
			if (i >= 2) {
				T("Special_Description_" + i, t, 0, 0, "Locked");
				T("LockedTeksti", O("SpecialLocked" + i, t), 0, 0, "Locked");
			}
			if (i == 1)
				Nappi("FacebookNappi", t, 0, 0, "FacebookTykkays");
		}
		
		// The sales: the card offers of the menu's card page get the sale's pictures, and the
		// street its decorations.
		JouluMuutokset joulu = O("JouluMuutokset").AddComponent<JouluMuutokset>();
		joulu.hintaKuvat = new SpriteRenderer[5];
		// The five card offers run down the page at y = 2 - (i + 1) * 0.6: 1.4, 0.8, 0.2, -0.4,
		// -1.0.
		for (int i = 0; i < 5; i++)
			joulu.hintaKuvat[i] = K("OstoKuva" + (i + 1), pc.alaMenut[2], -1.2f, 2 - (i + 1) * 0.6f, "ostokuva" + i);
		joulu.jouluHintaKuvat = Sarja("ostokuvaJoulu", 5);
		joulu.ystavanpaivaHintaKuvat = Sarja("ostokuvaYstavanpaiva", 5);
		joulu.jouluObjektit = new GameObject[] { K("Joulukoristeet", null, 0, 2, "joulukoristeet").gameObject };
		joulu.ystavanpaivaObjektit = new GameObject[] { K("Ystavanpaivakoristeet", null, 0, 2, "ystavanpaivakoristeet").gameObject };
		joulu.jouluObjektit[0].SetActive(false);
		joulu.ystavanpaivaObjektit[0].SetActive(false);
		pc.jouluScript = joulu;
		
		// Film 0 is the Caribbean trip, 1 the blimp ride, 2 space travel.
		pc.elokuva = new Elokuvat[3];
		// The same index i links the Elokuva component's nro, its kesto (12, 8, 15) and the exp
		// reward (5000, 1000, 50000) in pc.elokuva[i]. The scene object itself becomes the prefab
		// stored there.
		for (int i = 0; i < 3; i++) {
			GameObject e = O("Elokuva" + i);
			Elokuva elokuva = e.AddComponent<Elokuva>();
			elokuva.nro = i;
			elokuva.kesto = new float[] { 12, 8, 15 }[i];
			pc.elokuva[i] = new Elokuvat();
			pc.elokuva[i].myPrefab = Prefab(e);
			pc.elokuva[i].palkintoExp = new int[] { 5000, 1000, 50000 }[i];
		}
	}
	
	/// <summary>The film that each film slot of the place view (2, 3, 4) plays.</summary>
	private static readonly int[] elokuvaPaikoilla = { 1, 0, 2 };
	
	/// <summary>A shop item's texts (Description, Cost, Level), its picture (kuva) and its lock.</summary>
	private static GameObject Tavara(GameObject nakyma, string nimi, string lukko, int i) {
		// Rows step down from y 0.25 by 1.2 per index, so item 4 sits at -4.55. Within a row,
		// Description is on top, Level on the left and Cost on the right, and the lock object
		// named by lukko carries its own LockedTeksti.
		GameObject t = O(nimi, nakyma, 0, 0.25f - i * 1.2f);
		T("Description", t, 0, 0.2f);
		T("Cost", t, 1.2f, -0.2f);
		T("Level", t, -1.2f, -0.2f);
		K("kuva", t, -1.6f, 0);
		T("LockedTeksti", O(lukko, t), 0, 0);
		return t;
	}
	
	/// <summary>An item whose level n+1 costs hinnat[n] and gives lisat[n], with its texts.</summary>
	private static KauppaTavara Tasot(string nimi, bool kortteina, int[] hinnat, float[] lisat, string[] tiedot) {
		// The level count comes from hinnat, so lisat and tiedot must be at least as long, or the
		// loop throws IndexOutOfRangeException.
		KauppaTavara k = new KauppaTavara();
		k.nimi = nimi;
		k.luottokortteina = kortteina;
		k.lvlTiedot = new KauppaTavaraTiedot[hinnat.Length];
		for (int i = 0; i < hinnat.Length; i++) {
			k.lvlTiedot[i] = new KauppaTavaraTiedot();
			k.lvlTiedot[i].hinta = hinnat[i];
			k.lvlTiedot[i].lisa = lisat[i];
			k.lvlTiedot[i].tiedot = tiedot[i];
		}
		return k;
	}
	
	private static KauppaTavara CpmTavara(int i) {
		// The multiplier has six levels, with its cap going from x3 to x10. Lukot then asks for
		// beggar levels 0, 3, 6, 10, 15, 20 and place levels 0, 0, 0, 1, 2, 3.
		if (i == 0)
			return Lukot(Tasot("Multiplier", false, new int[] { 150, 900, 5000, 25000, 120000, 600000 },
				new float[] { 3, 4, 5, 6, 8, 10 },
				new string[] { "Max multiplier x3", "Max multiplier x4", "Max multiplier x5", "Max multiplier x6", "Max multiplier x8", "Max multiplier x10" }),
				new int[] { 0, 3, 6, 10, 15, 20 }, new int[] { 0, 0, 0, 1, 2, 3 });
		if (i == 9)
			return Lukot(Tasot("Mighty Toss", false, new int[] { 2000, 10000, 50000, 250000 }, new float[] { 1, 1, 1, 1 },
				new string[] { "Mighty Toss level 1", "Mighty Toss level 2", "Mighty Toss level 3", "Mighty Toss level 4" }),
				new int[] { 4, 8, 12, 16 }, new int[4]);
		// The recycling upgrade (1) gives the tutorial's 10 coins a minute for 15 coins.
		int perus = i == 1 ? 10 : 40 * i * i;
		// The other upgrades grow with i: perus = 40i² and hinta = 300i³, so Sign (3) has 360 and
		// 8100. Level l + 1 costs hinta(l+1)² and adds perus(l+1), which gives 8100 to 202500
		// coins for +360 to +1800 coins/min.
		int hinta = i == 1 ? 15 : 300 * i * i * i;
		int[] hinnat = new int[5];
		float[] lisat = new float[5];
		string[] tiedot = new string[5];
		for (int l = 0; l < 5; l++) {
			hinnat[l] = hinta * (l + 1) * (l + 1);
			lisat[l] = perus * (l + 1);
			tiedot[l] = "+" + lisat[l] + " coins/min";
		}
		KauppaTavara k = Tasot(new string[] { "", "Recycling", "Hat", "Sign", "Music", "Dancing", "Juggling", "Magic", "Painting" }[i], false, hinnat, lisat, tiedot);
		if (i == 4)
			k.spritet = Sarja("soitin", 5);
		for (int l = 0; l < 5; l++) {
			// Recycling and Hat need no beggar level. From Sign on, level l + 1 needs i + l, so
			// Dancing (5) needs 5 to 9; Juggling, Magic and Painting also need place levels 1, 2
			// and 3.
			k.lvlTiedot[l].vaadittavaLevel = i <= 2 ? 0 : i + l;
			k.lvlTiedot[l].vaadittavaYmparistoLevel = i >= 6 ? i - 5 : 0;
		}
		return k;
	}
	
	/// <summary>The beggar's level and the place that each level of the item needs.</summary>
	private static KauppaTavara Lukot(KauppaTavara k, int[] levelit, int[] paikat) {
		for (int l = 0; l < k.lvlTiedot.Length; l++) {
			k.lvlTiedot[l].vaadittavaLevel = levelit[l];
			k.lvlTiedot[l].vaadittavaYmparistoLevel = paikat[l];
		}
		return k;
	}
	
	private static KauppaTavara PowerupTavara(int i) {
		string[] nimet = { "Powerup duration", "Rush hour", "Coin Cannon", "Payday", "Xp-boost" };
		// Powerup duration has two levels and the rest have five. Level l + 1 costs
		// 1000(i+1)(l+1)², so Coin Cannon (2) costs 3000, 12000, 27000, 48000, 75000, and its lisa
		// is just the level number.
		int tasot = i == 0 ? 2 : 5;
		int[] hinnat = new int[tasot];
		float[] lisat = new float[tasot];
		string[] tiedot = new string[tasot];
		for (int l = 0; l < tasot; l++) {
			hinnat[l] = 1000 * (i + 1) * (l + 1) * (l + 1);
			lisat[l] = l + 1;
			tiedot[l] = nimet[i] + " level " + (l + 1);
		}
		KauppaTavara k = Tasot(nimet[i], false, hinnat, lisat, tiedot);
		// Duration needs no beggar level; the others need 2 + i + l, so Rush hour (1) needs 3 to
		// 7.
		for (int l = 0; l < tasot; l++)
			k.lvlTiedot[l].vaadittavaLevel = i == 0 ? 0 : 2 + i + l;
		return k;
	}
	
	private static KauppaTavara YmparistoTavara(int i) {
		if (i == 0) {
			int[] hinnat = new int[12];
			float[] lisat = new float[12];
			string[] tiedot = new string[12];
			for (int l = 0; l < 12; l++) {
				// Animal levels 1 to 6 cost 500(l+1)³: 500, 4000, 13500, 32000, 62500, 108000.
				// Levels 7 to 12 cost 10(l - 5), from 10 to 60.
				hinnat[l] = l < 6 ? 500 * (l + 1) * (l + 1) * (l + 1) : 10 * (l - 5);
				lisat[l] = l + 1;
				tiedot[l] = "Animal level " + (l + 1);
			}
			KauppaTavara elain = Tasot("Animal", false, hinnat, lisat, tiedot);
			elain.spritet = Sarja("elain", 12);
			return elain;
		}
		if (i == 1) {
			KauppaTavara paikka = Tasot("Place", false, new int[] { 15000, 200000, 2500000, 30000000, 400000000 },
				new float[] { 1, 2, 3, 4, 5 }, new string[] { "Motel", "Bungalow", "Mansion", "Yacht", "Private jet" });
			paikka.nimet = new string[] { "motel", "bungalow", "mansion", "yacht", "private jet" };
			paikka.spritet = Sarja("paikkaPieni", 6);
			for (int l = 0; l < 5; l++)
				paikka.lvlTiedot[l].vaadittavaLevel = 3 + 5 * l;
			return paikka;
		}
		// Items 2 to 4 are the films, with one level each: Blimp ride costs 3000 at level 5;
		// Caribbean trip costs 60000 at level 10 and place 1; Space travel costs 5000000 at level
		// 20 and place 4. An i above 4 throws IndexOutOfRangeException.
		string[] elokuvat = { "Blimp ride", "Caribbean trip", "Space travel" };
		int[] elokuvaHinnat = { 3000, 60000, 5000000 };
		return Lukot(Tasot(elokuvat[i - 2], false, new int[] { elokuvaHinnat[i - 2] }, new float[] { 0 }, new string[] { elokuvat[i - 2] }),
			new int[] { new int[] { 5, 10, 20 }[i - 2] }, new int[] { new int[] { 0, 1, 4 }[i - 2] });
	}
	
}
