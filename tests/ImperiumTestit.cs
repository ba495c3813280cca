/*
 * Plays the Change on Tour part of the game from seeded saves: buying it, bus journeys to map
 * places, their rewards, the recovery of visited places, upgrades and what survives a restart.
 * Peli writes PlayerPrefs and starts the game. Uudelleen quits and restarts with the saved time
 * moved back, to stand for time away. Kylla clicks a button and answers yes. The last tests call
 * Imperium's calculations directly and set private fields by reflection to check prices, reward
 * tiers and journey times.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Change on tour: buying it, the map, journeys, rewards, recovery, upgrades, and a restart.</summary>
public class ImperiumTestit : PeliPohja
{
	/// <summary>
	/// The object is looked up on each use, so after a restart this reaches the new Imperium and
	/// not a destroyed one.
	/// </summary>
	private static Imperium Imp => (Imperium)GameObject.Find("Imperium").GetComponent(typeof(Imperium));

	/// <summary>A saved game past the tutorial, today already begun; ostettu: the tour bought, its
	/// tutorial done. Each extra pair is a key and its int.</summary>
	private void Peli(int level, bool ostettu, params object[] avaimet)
	{
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("Tutorial", 50);
		PlayerPrefs.SetInt("KirjastossaVierailtu", 1);
		PlayerPrefs.SetInt("Setelit", 100);
		PlayerPrefs.SetInt("Slices", 5000000);
		PlayerPrefs.SetInt("edellinenPaiva", DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", DateTime.Now.Year);
		if (ostettu)
		{
			PlayerPrefs.SetInt("ImperiumOstettu", 1);
			PlayerPrefs.SetInt("ImperiumTutorial", 50);
		}
		// Extra arguments are read in pairs, key then int, so an odd count or a value that is not
		// an int throws.
		for (int i = 0; i < avaimet.Length; i += 2)
			PlayerPrefs.SetInt((string)avaimet[i], (int)avaimet[i + 1]);
		PlayerPrefs.Save();
		Kaynnista();
		Aja("wait 1");
		Mene("Imperium");
	}

	/// <summary>The game's time was last kept the given seconds before nyt (the game's clock).</summary>
	private static void Poissa(DateTime nyt, int sekunnit)
	{
		// The time is stored under UNBAika as Base64 of the bytes of its ticks. Setting it
		// sekunnit earlier makes the next start count that many seconds as passed: 300 seconds
		// away take a 594-second journey down to about 294.
		PlayerPrefs.SetString("UNBAika", Convert.ToBase64String(BitConverter.GetBytes(nyt.AddSeconds(-sekunnit).Ticks)));
		PlayerPrefs.Save();
	}

	/// <summary>Quits, and starts again the given seconds later.</summary>
	private void Uudelleen(int poissa)
	{
		Host.Quit();
		// The time is moved back after Quit, so whatever quitting saves cannot overwrite it.
		Poissa(DateTime.Now, poissa);
		Host.Reset();
		Kaynnista();
		Aja("wait 1");
		Mene("Imperium");
	}

	private static bool Nakyy(string nimi) => GameObject.Find(nimi) != null;

	/// <summary>
	/// The purchase or start opens a yes/no window, and the half-second waits let it open before
	/// YNappi is clicked.
	/// </summary>
	private static void Kylla(string nappi) => Aja("click " + nappi, "wait 0.5", "click YNappi", "wait 0.5");

	/// <summary>
	/// A wrong field name makes GetField return null, and the call then throws.
	/// </summary>
	private static void Aseta(object o, string nimi, object arvo) =>
		o.GetType().GetField(nimi, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(o, arvo);

	private static int Matkaa() => Kentta<int>(Imp, "matkaaJaljella");

	[Fact]
	public void Lukittu_alle_25_ostetaan_korteilla_ja_valitaan_ensimmainen_kerjalainen()
	{
		// At level 24 the tour is locked, and its shop button only tells the level that unlocks
		// it.
		Peli(24, false);
		Assert.True(Nakyy("ImperiumLukittu"));
		Assert.False(Nakyy("ImperiumOstettava"));
		Aja("click ImperiumKauppaNappi", "wait 0.5");
		Assert.Equal("Change on Tour is unlocked\nat level 25!", Teksti("tausta_teksti"));

		Host.Quit();
		// The level is raised in the save between two starts, and Uudelleen(0) restarts with no
		// time away.
		PlayerPrefs.SetInt("Level", 25);
		PlayerPrefs.Save();
		Uudelleen(0);
		Assert.False(Nakyy("ImperiumLukittu"));
		Aja("click ImperiumOstettava", "wait 0.5");
		Kylla("OstaImperiumVC");
		// Buying the tour costs 35 cards, taking 100 down to 65.
		Assert.Equal(65, Pc.setelit);
		Assert.Equal(1, PlayerPrefs.GetInt("ImperiumOstettu"));
		Assert.False(Nakyy("ImperiumLukittuUI"));
		Assert.Equal("Choose your first beggar\nof change on tour", Teksti("tutTekstia2"));
		string nimi = Teksti("ValittavanNimi0");
		Assert.False(string.IsNullOrEmpty(nimi));

		Aja("click ValitseKerjalainen0", "wait 0.5");
		Assert.False(Nakyy("ImperiumValintaUI"));
		Assert.Equal("ImperiumKerjalaiset", GameObject.Find("ImperiumKerjalainen0").transform.parent.name);
		Assert.Null(GameObject.Find("ValittavaKerjalainen1"));
		Assert.Equal(PlayerPrefs.GetString("ValittavanVKoodi0"), PlayerPrefs.GetString("ImperiumVKoodi0"));
		Assert.Equal("Open the map to see the destinations", Teksti("tutTekstia2"));

		// The tutorial: the map, Penny Village, its journey (4 cards), a free skip, the prize, a free fill.
		Aja("click ImperiumNappi", "wait 0.5");
		Assert.Equal("Select Penny Village", Teksti("tutTekstia2"));
		Aja("click KarttaPaikka0", "wait 0.5");
		Assert.Equal("Start your journey\nto Penny Village", Teksti("tutTekstia2"));
		Kylla("ImperiumAloitaMatka");
		// Starting the tutorial journey moves the tour tutorial to step 5 and sets the card prize
		// to 4.
		Assert.Equal(5, Pc.HaeImperiumTutorial());
		Assert.Equal(4, Imp.HaeNPalkintoVC());
		Aja("click ImperiumNappi", "wait 0.5");
		// In the tutorial the journey skip costs nothing, and so does the place refill below.
		Assert.Equal("0", Teksti("ImperiumMatkallaSkipTeksti"));
		Kylla("ImperiumSkippaaMatka");
		Assert.Equal("Wait for the bus\nto arrive", Teksti("tutTekstia2"));
		Aja("wait 3");
		Assert.Equal("Collect your prize!", Teksti("tutTekstia2"));
		Aja("click ImperiumPalkinto", "wait 4", "click ImperiumKeraaPalkinto", "wait 2");
		Assert.Equal(9, Pc.HaeImperiumTutorial());
		Aja("click ImperiumNappi", "wait 0.5", "click KarttaPaikka0", "wait 0.5");
		Assert.StartsWith("Penny Village is running low", Teksti("tutTekstia2"));
		Assert.Equal("0", Teksti("PaikkaSkipVCMaara"));
		Kylla("SkipPalautuminen");
		Assert.Equal(50, Pc.HaeImperiumTutorial());
		// The prize's 4 cards take 65 to 69, since both skips were free.
		Assert.Equal(69, Pc.setelit);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Kartta_lukitsee_paikat_tasolla_ja_paikan_ikkuna_nayttaa_matkan_kolikot_ja_kortit_palautumisen_mukaan()
	{
		// NickelTown is seeded with 5400 seconds of recovery left, so its window shows no cards
		// and a refill price of 5.
		Peli(30, true, "PalautumisAjastin1", 5400);
		Aja("click ImperiumNappi", "wait 0.5");
		// At level 30 only the first two places are open, and the third unlocks at 38.
		Assert.Equal(new[] { false, false, true, true }, Enumerable.Range(0, 4).Select(i => Nakyy("KarttaLukko" + i)));

		Aja("click KarttaPaikka0", "wait 0.5");
		Assert.Equal("Penny Village", Teksti("PaikkaNimi"));
		// A fully recovered Penny Village offers a 600-second journey, 50k coins and one to three
		// cards.
		Assert.Equal("<color=#D8B24AFF>10</color>m <color=#D8B24AFF>00</color>s", Teksti("PaikkaMatka"));
		Assert.Equal("50k", Teksti("PaikkaCoinsMaara"));
		Assert.Equal("1 <color=#4586b6>|</color> 2 <color=#4586b6>|</color> 3", Teksti("PaikkaVCMaara"));
		Assert.False(Nakyy("SkipPalautuminen"));

		Aja("key escape", "wait 0.5", "click KarttaPaikka1", "wait 0.5");
		Assert.Equal("NickelTown", Teksti("PaikkaNimi"));
		Assert.Equal("100k", Teksti("PaikkaCoinsMaara"));
		Assert.Equal("0", Teksti("PaikkaVCMaara"));
		// The refill price counts started 1200-second steps: 5400 seconds give 4 full steps plus
		// 1, so 5 cards.
		Assert.Equal("5", Teksti("PaikkaSkipVCMaara"));

		Aja("key escape", "wait 0.5", "click KarttaPaikka2", "wait 0.5");
		Assert.False(Nakyy("ImperiumPaikkaUI"));
		Assert.Equal("Unlocked at\nlevel 38", Teksti("tausta_teksti"));
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Matka_kuluu_myos_poissa_ohitetaan_korteilla_ja_bussin_saalis_kerataan_laskurein()
	{
		Peli(30, true);
		// The bus stop position, kept to check that the bus drives off and then returns to the
		// same spot.
		Vector3 pysakki = GameObject.Find("Bussi").transform.position;
		Aja("click ImperiumNappi", "wait 0.5", "click KarttaPaikka0", "wait 0.5");
		Kylla("ImperiumAloitaMatka");
		Assert.True(Imp.matkalla);
		Assert.False(Nakyy("ImperiumKarttaUI"));
		Aja("wait 4");
		Assert.True(GameObject.Find("Bussi").transform.position.x > pysakki.x + 10);
		Assert.Equal("BussiRunko", GameObject.Find("ImperiumKerjalainen0").transform.parent.name);
		// Four seconds into the 600-second journey, about 595 seconds remain.
		Assert.InRange(Matkaa(), 594, 596);
		Assert.Equal(Tietoja.HaeMuotoiltuAikaKulta(Matkaa()), Teksti("KylttiAika"));

		Uudelleen(300);
		Assert.True(Imp.matkalla);
		// Three hundred seconds away take the journey from about 595 to about 294 seconds.
		Assert.InRange(Matkaa(), 292, 296);
		Aja("click ImperiumNappi", "wait 0.5");
		// The journey skip counts started 600-second steps, so 294 seconds cost 1 card, taking 100
		// to 99.
		Assert.Equal("1", Teksti("ImperiumMatkallaSkipTeksti"));
		Kylla("ImperiumSkippaaMatka");
		Assert.Equal(99, Pc.setelit);
		Aja("wait 4");
		Assert.False(Imp.matkalla);
		Assert.Equal(pysakki, GameObject.Find("Bussi").transform.position);
		Assert.True(Nakyy("BussiSaalis0"));
		// The prize's cards are kept in nSaatavaVC, from 1 to 3 for a place that was full.
		int kortit = PlayerPrefs.GetInt("nSaatavaVC");
		Assert.InRange(kortit, 1, 3);

		int exp = Pc.exp;
		Aja("click ImperiumPalkinto", "wait 0.6");
		Assert.False(Nakyy("BussiSaalis0"));
		Assert.Equal("Penny Village", Teksti("PalkintoDestination"));
		Assert.Equal("1500px", Teksti("PalkintoDistance"));
		Assert.Equal("1", Teksti("PalkintoPassengers"));
		// The coin count on the prize counts up for a few seconds before it reaches the full
		// 50,000.
		Assert.NotEqual("50,000", Teksti("PalkintoCoinsTeksti"));
		Aja("wait 3");
		Assert.Equal("50,000", Teksti("PalkintoCoinsTeksti"));
		Assert.Equal("" + kortit, Teksti("PalkintoVCTeksti"));
		Aja("click ImperiumKeraaPalkinto", "wait 5");
		Assert.False(Nakyy("ImperiumPalkintoUI"));
		Assert.Equal(99 + kortit, Pc.setelit);
		// The coins must be at least 5,000,000 plus the 50,000 prize, and they may grow further
		// while the test waits.
		Assert.True(Pc.slices >= 5050000, "" + Pc.slices);
		// The 1500 distance of the journey is added as xp and to the total kept under
		// BussimatkaYhteensa.
		Assert.Equal(exp + 1500, Pc.exp);
		Assert.Equal(1500, PlayerPrefs.GetInt("BussimatkaYhteensa"));
		Assert.Equal("ImperiumKerjalaiset", GameObject.Find("ImperiumKerjalainen0").transform.parent.name);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Kayty_paikka_palautuu_kymmenesta_prosentista_ja_taytetaan_korteilla()
	{
		// The save says the journey to place 0 is under way with 0 seconds left, so it arrives at
		// start and the prize waits.
		Peli(30, true, "Matkalla", 1, "MatkaaJaljella", 0, "nMatkaPaikka", 0);
		Aja("wait 4");
		Assert.True(Nakyy("ImperiumPalkinto"));
		// A place just visited starts its recovery at 10%.
		Assert.InRange(Imp.paikka[0].palautumisPr, 0.1f, 0.102f);
		Aja("wait 36");
		// Thirty-six more seconds add about 1%, since Penny Village takes 3600 seconds to recover
		// fully.
		Assert.InRange(Imp.paikka[0].palautumisPr, 0.109f, 0.112f);
		Aja("click ImperiumPalkinto", "wait 4", "click ImperiumKeraaPalkinto", "wait 1");

		// Moving the saved time 1800 seconds back while paused makes the resume count half an hour
		// away: 0.11 plus 1800/3600 gives about 0.61.
		Aja("pause");
		Poissa(Pc.GetComponent<UNBAika>().HaeAika(), 1800);
		Aja("resume", "wait 0.5");
		Assert.InRange(Imp.paikka[0].palautumisPr, 0.608f, 0.615f);

		Aja("click ImperiumNappi", "wait 0.5", "click KarttaPaikka0", "wait 0.5");
		Assert.Equal("0", Teksti("PaikkaVCMaara"));
		// About 1400 of 3600 seconds are left, so the refill costs 1 full 1200-second step plus 1,
		// which is 2 cards, leaving 98.
		Assert.Equal("2", Teksti("PaikkaSkipVCMaara"));
		Kylla("SkipPalautuminen");
		Assert.Equal(98, Pc.setelit);
		Assert.Equal(1f, Imp.paikka[0].palautumisPr);
		Assert.False(Nakyy("SkipPalautuminen"));
		// Once full, the place offers 1 to 3 cards again.
		Assert.Equal("1 <color=#4586b6>|</color> 2 <color=#4586b6>|</color> 3", Teksti("PaikkaVCMaara"));
		Aja("wait 2");
		Assert.Equal(1f, Imp.paikka[0].palautumisPr);
		// The finished recovery's timer is saved as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("PalautumisAjastin0"));
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Kauppa_nayttaa_tasot_ja_hinnat_ja_ostetut_parannukset_lisaavat_nopeutta_ja_kerjalaisen()
	{
		Peli(30, true);
		Aja("click ImperiumKauppaNappi", "wait 0.5");
		// Upgrade 0 costs 500,000 at level 0, while upgrade 4 stays locked until level 38.
		Assert.Equal("0", Teksti("UpgradeLevel0"));
		Assert.Equal("Journeys x1.2 faster", Teksti("UpgradeKuvaus0"));
		Assert.Equal("500,000", Teksti("UpgradeHinta0"));
		Assert.Equal("NickelTown recovery\nstarts at 30%", Teksti("UpgradeKuvaus3"));
		Assert.Equal("Unlocked at\nlevel 38", Teksti("UpgradeKuvaus4"));
		Assert.True(Nakyy("UpgradeLukko4"));
		Assert.False(Nakyy("UpgradeLukko3"));

		Kylla("OstaImperiumUpgrade0");
		// Paying 500,000 leaves 4,500,000, and the next level of the upgrade costs 2m.
		Assert.Equal(4500000, Pc.slices);
		Assert.Equal("1", Teksti("UpgradeLevel0"));
		Assert.Equal("2m", Teksti("UpgradeHinta0"));
		Assert.Equal(1, PlayerPrefs.GetInt("ImperiumUpgrade0"));

		// Upgrade 1 costs 10 cards, taking 100 to 90, and closes the shop so a second beggar can
		// be chosen.
		Kylla("OstaImperiumUpgrade1");
		Assert.Equal(90, Pc.setelit);
		Assert.False(Nakyy("ImperiumKauppaUI"));
		Aja("click ValitseKerjalainen2", "wait 0.5");
		Assert.Equal(2, Imp.HaeKerjalaistenMaara());
		Assert.True(Nakyy("ImperiumKerjalainen1"));

		Aja("click ImperiumNappi", "wait 0.5", "click KarttaPaikka0", "wait 0.5");
		// After these buys, the Penny Village journey drops from 600 to 499 seconds and its coins
		// show 100k instead of 50k.
		Assert.Equal(Tietoja.HaeMuotoiltuAikaKulta(499), Teksti("PaikkaMatka"));
		Assert.Equal("100k", Teksti("PaikkaCoinsMaara"));
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Uudelleenkaynnistys_sailyttaa_matkan_palautumisen_parannukset_ja_kerjalaiset()
	{
		// NickelTown is seeded with 5000 recovery seconds left, to check that this timer also
		// survives the restart.
		Peli(30, true, "PalautumisAjastin1", 5000);
		Aja("click ImperiumKauppaNappi", "wait 0.5");
		Kylla("OstaImperiumUpgrade1");
		Aja("click ValitseKerjalainen1", "wait 0.5");
		string asu = PlayerPrefs.GetString("ImperiumVKoodi1");
		Aja("click ImperiumNappi", "wait 0.5", "click KarttaPaikka0", "wait 0.5");
		Kylla("ImperiumAloitaMatka");
		Aja("wait 10");
		int matkaa = Matkaa();
		int palautuu = Imp.HaePaikanAikaaJaljella(1);

		KaynnistaUudelleen();
		Aja("wait 1");
		Assert.Equal(1, Imp.upgrade[1].level);
		Assert.Equal("ImperiumKerjalainen1", GameObject.Find("ImperiumKerjalainen1").name);
		Assert.Equal(asu, GameObject.Find("ImperiumKerjalainen1").GetComponent<Ihminen>().HaeVaateKoodi());
		Assert.True(Imp.matkalla);
		Assert.Equal(0, Imp.HaeNMatkaPaikka());
		// The journey resumes where it stopped, give or take a second for the restart.
		Assert.InRange(Matkaa(), matkaa - 1, matkaa);
		Assert.True(GameObject.Find("Bussi").transform.localPosition.x > 10);
		Assert.InRange(Imp.HaePaikanAikaaJaljella(1), palautuu - 2, palautuu);
		// The recovery share and the remaining seconds must agree, with NickelTown taking 10800
		// seconds in full.
		Assert.Equal(1f - Imp.HaePaikanAikaaJaljella(1) / 10800f, Imp.paikka[1].palautumisPr, 4);

		// A recovery that ended while away stays ended at the starts after.
		Uudelleen(6000);
		Uudelleen(60);
		Assert.Equal(1f, Imp.paikka[1].palautumisPr);
		Assert.Empty(Virheet());
	}

	// ---- The rules ----

	[Fact]
	public void Saaliin_tasot_kolikoista_ja_korteista_ja_kortit_arvotaan_painoin_vain_taydesta_paikasta()
	{
		Peli(30, true);
		// A fixed seed makes the random tiers and card counts the same on every run.
		UnityEngine.Random.InitState(3);
		// Sets the pending coins and cards, then collects every tier that 100 calls of
		// HaePalkintojenTaso give, sorted and without repeats.
		int[] Tasot(int kolikot, int kortit)
		{
			PlayerPrefs.SetInt("nSaatavaRahamaara", kolikot);
			PlayerPrefs.SetInt("nSaatavaVC", kortit);
			return Enumerable.Range(0, 100).SelectMany(_ => Imp.HaePalkintojenTaso()).Distinct().OrderBy(t => t).ToArray();
		}
		// Under 100,000 coins gives only tier 0 whatever the cards, and 100,000 to 499,999 gives 0
		// or 1. At 500,000 it gives 1 and 2, adding 3 with three cards, and 1,000,000 gives only
		// 2.
		Assert.Equal(new[] { 0 }, Tasot(99999, 10));
		Assert.Equal(new[] { 0, 1 }, Tasot(100000, 0));
		Assert.Equal(new[] { 0, 1 }, Tasot(499999, 0));
		Assert.Equal(new[] { 1, 2 }, Tasot(500000, 2));
		Assert.Equal(new[] { 1, 2, 3 }, Tasot(500000, 3));
		Assert.Equal(new[] { 2 }, Tasot(1000000, 0));

		// From a full place each draw gives 1, 2 or 3 cards, with fewer of each higher count, yet
		// more than 50 threes in 600 draws.
		float[] kortit = Enumerable.Range(0, 600).Select(_ => Imp.LaskeSaatavaVCMaara(0)).ToArray();
		int Kpl(float m) => kortit.Count(k => k == m);
		Assert.Equal(600, Kpl(1) + Kpl(2) + Kpl(3));
		Assert.True(Kpl(1) > Kpl(2) && Kpl(2) > Kpl(3) && Kpl(3) > 50, Kpl(1) + " " + Kpl(2) + " " + Kpl(3));
		// A place at 99% recovery is not full, so it gives no cards.
		Imp.paikka[0].palautumisPr = 0.99f;
		Assert.Equal(0f, Imp.LaskeSaatavaVCMaara(0));
	}

	[Fact]
	public void Ohitusten_hinnat_alkavista_jaksoista_enintaan_99_ja_tutoriaalissa_ilmaiset()
	{
		// Every place gets 100000 seconds of recovery left and a journey is under way, so every
		// skip has a price.
		object[] ajastimet = Enumerable.Range(0, 4).SelectMany(i => new object[] { "PalautumisAjastin" + i, 100000 }).ToArray();
		Peli(50, true, ajastimet.Concat(new object[] { "Matkalla", 1, "MatkaaJaljella", 5000, "nMatkaPaikka", 0 }).ToArray());
		// Place prices are started 1200-second steps, capped at 99: 1199 gives 1, 1200 gives 2,
		// 2500 gives 3, and 200000 gives 99.
		int[] jaljella = { 1199, 1200, 2500, 200000 };
		foreach (PalautumisAjastin a in GameObject.Find("Imperium").GetComponents<PalautumisAjastin>())
			a.aikaaJaljella = jaljella[a.paikkaNro];
		Assert.Equal(new[] { 1, 2, 3, 99 }, Enumerable.Range(0, 4).Select(i => Imp.LaskeSkipMaara(i)));
		// With its timer removed, place 2 costs 1 card.
		Imp.PoistaAjastin(2);
		Assert.Equal(1, Imp.LaskeSkipMaara(2));
		// The journey skip uses 600-second steps: 599 gives 1 and 600 gives 2, while 70000 would
		// give 117 but is capped at 99.
		Aseta(Imp, "matkaaJaljella", 599);
		Assert.Equal(1, Imp.LaskeMatkanSkipMaara());
		Aseta(Imp, "matkaaJaljella", 600);
		Assert.Equal(2, Imp.LaskeMatkanSkipMaara());
		Aseta(Imp, "matkaaJaljella", 70000);
		Assert.Equal(99, Imp.LaskeMatkanSkipMaara());

		// With the tour tutorial at step 6 the journey skip is free. At step 10 the refill of
		// place 0 is free, while place 1 still costs its 2.
		Aseta(Pc, "imperiumTutorial", 6);
		Assert.Equal(0, Imp.LaskeMatkanSkipMaara());
		Aseta(Pc, "imperiumTutorial", 10);
		Assert.Equal(new[] { 0, 2 }, new[] { Imp.LaskeSkipMaara(0), Imp.LaskeSkipMaara(1) });
	}

	/// <summary>
	/// Penny Village's recovery follows upgrade 2, starting at 50% with two levels. NickelTown's
	/// follows upgrade 3, starting at 30% with one level, and its case sets upgrade 2 to 5 to show
	/// that level is ignored there.
	/// </summary>
	[Theory]
	[InlineData(0, 2, 0, 0.5f)]
	[InlineData(1, 5, 1, 0.3f)]
	public void Palautuminen_alkaa_paikan_oman_parannuksen_tasolta(int paikka, int taso2, int taso3, float alku)
	{
		Peli(30, true, "Matkalla", 1, "MatkaaJaljella", 0, "nMatkaPaikka", paikka, "ImperiumUpgrade2", taso2, "ImperiumUpgrade3", taso3);
		Aja("wait 1");
		Assert.InRange(Imp.paikka[paikka].palautumisPr, alku - 0.001f, alku + 0.002f);
		int kokonaan = new[] { 3600, 10800 }[paikka];
		// The remaining seconds follow from the start share: Penny Village at 50% of 3600 leaves
		// 1800, and NickelTown at 30% of 10800 leaves 7560.
		Assert.InRange(Imp.HaePaikanAikaaJaljella(paikka), (1 - alku) * kokonaan - 4, (1 - alku) * kokonaan);
	}

	/// <summary>
	/// Place 0 with engine level 0 takes 600 seconds, and place 3 with engine level 5 takes 5538.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 600)]
	[InlineData(3, 5, 5538)]
	public void Matkan_kesto_lyhenee_moottorin_tason_mukaan(int paikka, int taso, int sekunnit)
	{
		Peli(50, true, "ImperiumUpgrade0", taso);
		// The computed time, the place window and the started journey must all give the same
		// number of seconds.
		Assert.Equal(sekunnit, Imp.LaskeMatkaAika(paikka));
		Aja("click ImperiumNappi", "wait 0.5", "click KarttaPaikka" + paikka, "wait 0.5");
		Assert.Equal(Tietoja.HaeMuotoiltuAikaKulta(sekunnit), Teksti("PaikkaMatka"));
		Kylla("ImperiumAloitaMatka");
		Assert.Equal(sekunnit, Matkaa());
	}
}
