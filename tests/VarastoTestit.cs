/*
 * Tests the garage: unlocking it with the motel, entering and leaving by double tap or by menu,
 * buying and equipping decorations, the car ride and its wait, and visiting a stranger's garage.
 * Tallennettu writes a post-tutorial save and starts the game. V, Kamera and Ikkuna are shortcuts
 * for the garage control, the camera position and the open message. Osta and Varastoon replay the
 * taps for buying and entering. Siirra and Uudelleen move the stored UNBAika value back, so the
 * wait tests can check that hours taken off this way count against the car's wait.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The garage: unlocking, entering and leaving, decorating, the car ride, a stranger's garage.</summary>
public class VarastoTestit : PeliPohja
{
	/// <summary>A saved game past the tutorial, on the same day, at the given place.</summary>
	private void Tallennettu(int paikka, int slices = 0, int setelit = 0, int varastoTutorial = 50)
	{
		// Level 20 and Tutorial 50 skip the tutorial; today's day and year keep the new-day window
		// closed.
		PlayerPrefs.SetInt("Level", 20);
		PlayerPrefs.SetInt("Tutorial", 50);
		PlayerPrefs.SetInt("Ymparistolevel", paikka);
		PlayerPrefs.SetInt("Slices", slices);
		PlayerPrefs.SetInt("Setelit", setelit);
		// A negative value leaves VarastoTutorial unset, which the motel test uses for a game with
		// no garage yet.
		if (varastoTutorial >= 0)
			PlayerPrefs.SetInt("VarastoTutorial", varastoTutorial);
		PlayerPrefs.SetInt("edellinenPaiva", DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", DateTime.Now.Year);
		// Saved before the start so the game reads these values.
		PlayerPrefs.Save();
		Kaynnista();
		Aja("wait 2");
	}

	private static VarastoControl V => Pc.varasto;

	private static Vector3 Kamera => GameObject.Find("Main Camera").transform.position;

	/// <summary>The open message window's text, or null.</summary>
	private static string Ikkuna => GameObject.Find("tausta_teksti") == null ? null : Teksti("tausta_teksti");

	[Fact]
	public void Motellin_osto_avaa_varaston_ikkunalla_tutoriaalilla_ja_menunapilla()
	{
		// At place 0, the menu's garage button has its collider off.
		Tallennettu(0, slices: 20000, varastoTutorial: -1);
		Assert.False(Pc.varastomenuBc.enabled);
		// The motel is bought from shop category 2, with the same camera-move check first as any
		// shop buy.
		Aja("click ShopNappi", "click KauppaKategoria2", "wait 0.2", "send PeliController AloitaLiikutaankoTarkistus",
			"send PeliController OstaTavara 1 2", "wait 0.5", "click YNappi", "wait 1");
		Assert.Equal(1, Pc.ymparistolevel);
		Assert.True(Pc.varastomenuBc.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("Sisustus_4_0"));
		// Three windows follow in order: the motel bought, the garage unlocked, then the garage
		// tutorial with its Tuplaklikki hint, and VarastoTutorial 1 is stored.
		Assert.StartsWith("You bought the motel!", Ikkuna);
		Aja("click ContinueNappi", "wait 1");
		Assert.Equal("Garage unlocked!", Ikkuna);
		Aja("click ContinueNappi", "wait 1");
		Assert.StartsWith("Go to your garage", Teksti("tutTekstia2"));
		Assert.NotNull(GameObject.Find("Tuplaklikki"));
		Assert.Equal(1, PlayerPrefs.GetInt("VarastoTutorial"));
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Varastoon_tuplanapautuksella_ja_menusta_ja_takaisin()
	{
		Tallennettu(1, varastoTutorial: 1);
		// Two quick right taps enter the garage at (40, -40); the first visit greets the player
		// and removes the hint.
		Aja("click NuoliOikea", "wait 0.1", "click NuoliOikea", "wait 1");
		Assert.Equal(new Vector3(40, -40, -10), Kamera);
		Assert.Equal(PaikkaTilat.Varasto, Pc.paikkatila);
		Assert.Equal("Welcome to your garage!", Teksti("GeneerinenOtsikko"));
		Assert.Null(GameObject.Find("Tuplaklikki"));
		// Leaving returns the camera to (0, 0, -10) and stores VarastoTutorial 50.
		Aja("click VarastoPoistu", "wait 1");
		Assert.Equal(new Vector3(0, 0, -10), Kamera);
		Assert.Equal(PaikkaTilat.Kerjays, Pc.paikkatila);
		Assert.Equal(50, PlayerPrefs.GetInt("VarastoTutorial"));

		// Entering from the menu closes the menu, and leaving brings SubGUI1 back without
		// reopening the menu.
		Varastoon();
		Assert.Equal(new Vector3(40, -40, -10), Kamera);
		Assert.Equal(PaikkaTilat.Varasto, Pc.paikkatila);
		Assert.NotEqual(IkkunaTilat.Menu, Pc.ikkunatila);
		Assert.Null(GameObject.Find("SubGUI1"));
		Assert.Null(GameObject.Find("ScrollMenu"));
		Aja("click VarastoPoistu", "wait 1");
		Assert.NotNull(GameObject.Find("SubGUI1"));
		Assert.Null(GameObject.Find("ScrollMenu"));
		Assert.Empty(Virheet());
	}

	/// <summary>Into the garage with the menu's button, then the given commands.</summary>
	private static void Varastoon(params string[] sitten)
	{
		// Opens the menu and its garage button, then runs sitten as one batch; when none are
		// given, nothing more runs.
		Aja("click MenuNappi", "wait 0.5", "click VarastoMenuNappi", "wait 1");
		Aja(sitten);
	}

	[Fact]
	public void Sisustus_selataan_ostetaan_vaihdetaan_ja_se_sailyy()
	{
		Tallennettu(1, slices: 50000, setelit: 30);
		Varastoon("click VarastoTarkastele", "wait 0.5");
		// Category 0 opens on the owned Rusty Hatchback, so no buy button shows.
		Assert.Equal("Rusty Hatchback", Teksti("DecorateNimi"));
		Assert.Null(GameObject.Find("DecorateOsta"));
		// The next floor, index 1, is previewed at once on kategoriat[1].kohde as sisustus1_1.
		Aja("click DecorateKategoria1", "click DecorateSeuraava", "wait 0.5");
		Assert.Equal("Wooden floor", Teksti("DecorateNimi"));
		Assert.Equal("5,000", Teksti("DecorateHinta"));
		Assert.Equal("sisustus1_1", V.kategoriat[1].kohde.sprite.name);
		Aja("click DecorateOsta", "wait 0.5");
		Assert.Equal("Buy Wooden floor\nfor 5,000 coins?", Ikkuna);
		Aja("click YNappi", "wait 0.5");
		// 50,000 - 5,000 = 45,000, and the buy button goes away now that the floor is owned.
		Assert.Equal(45000, Pc.slices);
		Assert.Null(GameObject.Find("DecorateOsta"));

		// A card-priced one: bought, then the first is equipped back.
		Aja("click DecorateSeuraava", "wait 0.5", "click DecorateOsta", "wait 0.5");
		// Checkered tiles, index 2, cost cards: 30 - 10 leaves 20.
		Assert.Equal("Buy Checkered tiles\nfor 10 Virtual Cards?", Ikkuna);
		Aja("click YNappi", "wait 0.5", "click DecorateEdellinen", "wait 0.5");
		Assert.NotNull(GameObject.Find("DecorateVaihda"));
		Aja("click DecorateVaihda", "wait 0.5", "click DecorateSulje", "wait 0.5");
		Assert.Equal(20, Pc.setelit);
		// Going back and pressing DecorateVaihda equips the floor again, so slot 1 holds index 1.
		Assert.Equal(1, V.HaeNykyisetSisustukset()[1]);
		Assert.Equal("sisustus1_1", V.kategoriat[1].kohde.sprite.name);

		// Pressed as a message opens, after that Yes: the buy waits for its own answer, and No buys nothing.
		Aja("click VarastoTarkastele", "wait 0.5", "click DecorateKategoria2", "click DecorateSeuraava", "wait 0.5");
		Pc.AvaaIkkuna("A message");
		// A window is opened first and the buy coroutine is started directly; the buy's own
		// question appears only after that window is closed.
		Pc.StartCoroutine(Pc.OstaVarastoTavara());
		Aja("wait 0.5", "click ContinueNappi", "wait 0.5");
		Assert.Equal("Buy Band poster\nfor 3,000 coins?", Ikkuna);
		// Answering No charges nothing and leaves the poster locked.
		Aja("click NNappi", "wait 0.5");
		Assert.Equal(45000, Pc.slices);
		Assert.False(V.HaeSisustus(2, 1).avattu);

		KaynnistaUudelleen();
		Aja("wait 2");
		// After the restart the tiles stay bought, index 3 was never bought, and the equipped
		// floor is still shown.
		Assert.True(V.HaeSisustus(1, 2).avattu);
		Assert.False(V.HaeSisustus(1, 3).avattu);
		Assert.Equal("sisustus1_1", V.kategoriat[1].kohde.sprite.name);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Autoajelu_antaa_expaa_autosta_ja_sitten_odotetaan_kuusi_tuntia()
	{
		Tallennettu(1);
		Varastoon("click VarastoAuto", "wait 0.5");
		Assert.Equal("Rusty Hatchback", Teksti("AutoNimi"));
		Assert.Equal("top speed: 80 mph", Teksti("AutoHuippunopeus"));
		Assert.Equal("Ready!", Teksti("AutoAika"));
		int exp = Pc.exp;
		// The ride moves the camera to x -200 and creates an Ajelu(Clone) object; five seconds
		// later the camera is back, the object is gone and 1,000 exp are added.
		Aja("click AutoGo", "wait 1");
		Assert.Equal(-200, Kamera.x);
		Assert.NotNull(GameObject.Find("Ajelu(Clone)"));
		Aja("wait 5");
		Assert.Null(GameObject.Find("Ajelu(Clone)"));
		Assert.Equal(new Vector3(40, -40, -10), Kamera);
		Assert.Equal(exp + 1000, Pc.exp);
		Assert.Equal("You received 1,000 exp!", Ikkuna);
		Aja("click ContinueNappi", "click VarastoAuto", "wait 0.5");
		// The next ride has to wait, shown in hours; Go then starts nothing and gives no exp.
		Assert.Contains("5</color>h", Teksti("AutoAika"));
		Aja("click AutoGo", "wait 1");
		Assert.Null(GameObject.Find("Ajelu(Clone)"));
		Assert.Equal(exp + 1000, Pc.exp);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Vieraan_varasto_rakennetaan_koodista_lahja_annetaan_ja_oma_palaa()
	{
		PlayerPrefs.SetInt("BegChatVaroitus", 1);
		PlayerPrefs.SetInt("KirjastossaVierailtu", 1);
		Tallennettu(1, setelit: 3);
		Mene("Kirjasto");
		Aja("click BegChatNappi", "wait 0.5", "click YNappi", "wait 15", "click VRHyvaksy", "wait 1");
		Assert.Equal(new Vector3(40, -40, -10), Kamera);
		// 38 is the length of the quoted prefix, so the rest of the output line is the stranger's
		// garage code.
		string koodi = Host.Output.Find(r => r.StartsWith("BegChat server: the stranger's garage ")).Substring(38);
		// In names like sisustus1_1 the item number starts at index 10, so the joined numbers of
		// all categories must equal that code.
		Assert.Equal(koodi, string.Join(",", Array.ConvertAll(V.kategoriat, k => k.kohde.sprite.name.Substring(10))));
		Assert.Equal(GameObject.Find("VRStranger").GetComponent<Ihminen>().HaeVaateKoodi(),
			GameObject.Find("StrangerMalli").GetComponent<Ihminen>().HaeVaateKoodi());
		// Two gift taps take only one card, from 3 to 2.
		Aja("click VRGiftVarasto", "click VRGiftVarasto");
		Assert.Equal(2, Pc.setelit);

		// Ending the visit moves the camera to x -80, removes StrangerMalli and shows the player's
		// own garage again, with all five categories at item 0.
		Aja("click VarastoBegChatLopeta", "wait 0.5", "click YNappi", "wait 1");
		Assert.Equal(-80, Kamera.x);
		Assert.Null(GameObject.Find("StrangerMalli"));
		Assert.Equal("0,0,0,0,0", string.Join(",", Array.ConvertAll(V.kategoriat, k => k.kohde.sprite.name.Substring(10))));
		Assert.Empty(Virheet());
	}

	/// <summary>Previews the choice in the open garage and presses buy, then Yes.</summary>
	private static void Osta(int kategoria, int nro)
	{
		Aja("click VarastoTarkastele", "click DecorateKategoria" + kategoria, "wait 0.2");
		// nro clicks of DecorateSeuraava from the category's first item select item nro.
		for (int i = 0; i < nro; i++)
			Aja("click DecorateSeuraava");
		Aja("click DecorateOsta", "wait 0.5", "click YNappi", "wait 0.5");
	}

	[Fact]
	public void Hinta_2000_maksetaan_korteilla_2001_kolikoilla_eika_vajaalla_rahalla_osteta()
	{
		Tallennettu(1, slices: 3000, setelit: 2000);
		// Item 1 of category 3 is set to 2,000 and item 2 to 2,001, one on each side of the price
		// split.
		V.HaeSisustus(3, 1).hinta = 2000;
		V.HaeSisustus(3, 2).hinta = 2001;
		Varastoon();
		Osta(3, 1);
		// The 2,000 price is paid in cards, taking them from 2,000 to 0 and leaving coins at
		// 3,000.
		Assert.Equal(0, Pc.setelit);
		Assert.Equal(3000, Pc.slices);
		Assert.True(V.HaeSisustus(3, 1).avattu);
		Aja("click DecorateSeuraava", "click DecorateOsta", "wait 0.5");
		Assert.Equal("Buy Sofa\nfor 2,001 coins?", Ikkuna);
		Aja("click YNappi", "wait 0.5");
		// The 2,001 price is paid in coins: 3,000 - 2,001 = 999.
		Assert.Equal(999, Pc.slices);
		Assert.True(V.HaeSisustus(3, 2).avattu);

		// Short of coins or of cards: nothing is charged or bought.
		Aja("click DecorateSulje");
		Osta(1, 1);
		// With 999 coins the 5,000 floor is refused before any charge.
		Assert.Equal("You don't have\nenough coins\nto buy that.", Ikkuna);
		Aja("click ContinueNappi", "click DecorateSeuraava", "click DecorateOsta", "wait 0.5", "click YNappi", "wait 0.5");
		// With 0 cards the next item is refused too; No closes that window.
		Assert.StartsWith("You don't have enough\nVirtual Cards", Ikkuna);
		Aja("click NNappi", "wait 0.5");
		Assert.False(V.HaeSisustus(1, 1).avattu);
		Assert.False(V.HaeSisustus(1, 2).avattu);
		Assert.Equal(999, Pc.slices);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Paikan_taso_lukitsee_vasta_tasosta_2_ja_aukeaa_paikan_myota()
	{
		Tallennettu(2, slices: 10000000, setelit: 100);
		Varastoon("click VarastoTarkastele");
		for (int i = 0; i < 4; i++)
			Aja("click DecorateSeuraava");
		// Four clicks reach Sports Coupe, which can be bought at place 2.
		Assert.Equal("Sports Coupe", Teksti("DecorateNimi"));
		Assert.NotNull(GameObject.Find("DecorateOsta"));
		Assert.Null(GameObject.Find("DecorateLukko"));
		Aja("click DecorateSeuraava");
		Assert.Equal("Limousine", Teksti("DecorateNimi"));
		// The next car needs a higher place, so it shows a lock, no buy button and an empty price.
		Assert.Equal("You need a mansion to\nunlock this", Teksti("DecorateDescription"));
		Assert.NotNull(GameObject.Find("DecorateLukko"));
		Assert.Null(GameObject.Find("DecorateOsta"));
		Assert.Equal("", Teksti("DecorateHinta"));

		// Level 1 never locks, even below it; a bought one shows though its place is not reached.
		Assert.Equal(1, V.HaeSisustus(3, 1).ymparistolevel);
		V.AvaaSisustus(3, 5);
		Aja("click DecorateKategoria3", "click DecorateEdellinen");
		// One step back from the category's first view shows Bar counter, owned, with a
		// DecorateVaihda button and no lock.
		Assert.Equal("Bar counter", Teksti("DecorateNimi"));
		Assert.Null(GameObject.Find("DecorateLukko"));
		Assert.NotNull(GameObject.Find("DecorateVaihda"));

		// The mansion bought with the wallpapers last viewed: its wallpaper is shown as the equipped one.
		Aja("click DecorateKategoria4", "click DecorateSulje", "wait 0.5", "click VarastoPoistu", "wait 1",
			"click ShopNappi", "click KauppaKategoria2", "wait 0.2", "send PeliController AloitaLiikutaankoTarkistus",
			"send PeliController OstaTavara 1 2", "wait 0.5", "click YNappi", "wait 1", "click ContinueNappi", "wait 0.5",
			"click ContinueNappi", "wait 0.5");
		Varastoon("click VarastoTarkastele");
		Assert.Equal("Mansion wallpaper", Teksti("DecorateNimi"));
		Assert.Null(GameObject.Find("DecorateVaihda"));
		Assert.Empty(Virheet());
	}

	/// <summary>Moves the kept time of the game's clock the given hours back.</summary>
	private static void Siirra(double tunnit)
	{
		// UNBAika is kept as ticks, and TimeSpan.FromHours(1).Ticks is 36,000,000,000, so one hour
		// moves it back by that amount; Save writes it before the next start.
		Pc.Tallenna64Tietoa("UNBAika", Pc.Hae64Tietoa("UNBAika") - TimeSpan.FromHours(tunnit).Ticks);
		PlayerPrefs.Save();
	}

	/// <summary>Quits, then starts again as if the given hours had gone by.</summary>
	private void Uudelleen(double tunnit)
	{
		Host.Quit();
		// The value is moved between Quit and the new start, so the start reads the moved clock.
		Siirra(tunnit);
		Host.Reset();
		Kaynnista();
		Aja("wait 2");
	}

	[Fact]
	public void Odotus_kuluu_pelatessa_ja_poissa_kerran_eika_mene_alle_nollan()
	{
		// A ride wait of 30 seconds is saved before the start.
		PlayerPrefs.SetInt("AutoaikaJaljella", 30);
		Tallennettu(1);
		Assert.False(V.VoidaankoAloittaaAutomatka());
		Aja("wait 20");
		// 20 seconds of play leave about 10.
		Assert.InRange(V.HaeAutoaikaJaljella(), 9, 11);
		// Paused, then closed by the system with no quit: the time left is kept.
		Aja("pause");
		Host.Reset();
		Kaynnista();
		Aja("wait 2");
		// Pausing and starting again with no quit keeps the wait: about 8 remain after the 2
		// seconds of the start.
		Assert.InRange(V.HaeAutoaikaJaljella(), 7, 9);
		Aja("wait 10");
		Assert.True(V.VoidaankoAloittaaAutomatka());

		// After a ride: an hour's pause, then two hours and seven hours away from a closed game.
		V.AutomatkaValmis();
		Aja("pause");
		Siirra(1);
		Aja("resume", "wait 0.5");
		// After one paused hour is taken off the clock, 17,990 to 18,000 seconds remain, which is
		// 21,600 minus 3,600.
		Assert.InRange(V.HaeAutoaikaJaljella(), 17990, 18000);
		Uudelleen(2);
		// Two hours away from a closed game: 18,000 - 7,200 = 10,800, give or take two minutes.
		Assert.InRange(V.HaeAutoaikaJaljella(), 10800 - 120, 10800 + 120);
		Uudelleen(7);
		// Seven more hours exceed the three left, and the wait stops at 0 rather than going
		// negative.
		Assert.Equal(0, V.HaeAutoaikaJaljella());
		Varastoon("click VarastoAuto", "wait 0.5");
		Assert.Equal("Ready!", Teksti("AutoAika"));
		Assert.Empty(Virheet());
	}
}
