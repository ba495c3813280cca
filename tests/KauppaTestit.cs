/*
 * Checks the shop and the purchases around it on a saved game. TallennettuPeli writes the level,
 * coins, cards and past-tutorial keys, then any extra "Key=value" pairs, and starts the game.
 * Paina sends the press-start and buy messages to PeliController in that order; Osta then answers
 * yes, and Ikkuna reads the window's text. KauppaTestit opens the shop, switches views with the
 * KauppaKategoria clicks and reads item texts with Kohta. Its tests check charges, effects, lock
 * texts, holiday pictures, card exchange and what is read back after KaynnistaUudelleen.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A saved game past the tutorial, and the player's answers to the game's questions.</summary>
public abstract class TallennettuPeli : PeliPohja
{
	/// <summary>Starts a saved game past the tutorial, already played today; avaimet are "Key=value".</summary>
	protected void Tallennettu(int level, int kolikot, int kortit, params string[] avaimet)
	{
		// Extra pairs come after the defaults, so a later SetInt for the same key wins. Each
		// string splits at '=', and a value that is not an integer makes int.Parse throw.
		foreach (string a in new[] { "Level=" + level, "Tutorial=50", "Slices=" + kolikot, "Setelit=" + kortit,
			"edellinenPaiva=" + DateTime.Now.DayOfYear, "edellinenVuosi=" + DateTime.Now.Year, "VarastoTutorial=50" }.Concat(avaimet))
			PlayerPrefs.SetInt(a.Split('=')[0], int.Parse(a.Split('=')[1]));
		// Keys are set before Kaynnista so that start-up reads them.
		Kaynnista();
		Aja("wait 1.5");
	}

	/// <summary>A press on the shop's item and its release.</summary>
	protected static void Paina(int nro, int tyyppi) =>
		Aja("send PeliController AloitaLiikutaankoTarkistus", "send PeliController OstaTavara " + nro + " " + tyyppi, "wait 0.2");

	/// <summary>A purchase: the item pressed, and yes to the question.</summary>
	protected static void Osta(int nro, int tyyppi)
	{
		// The yes button is clicked only after the press has opened the question window.
		Paina(nro, tyyppi);
		Aja("click YNappi", "wait 0.3");
	}

	protected static string Ikkuna => Teksti("tausta_teksti");
}

/// <summary>The shop, its films, the holiday sales, exchanging cards for coins and the like.</summary>
public class KauppaTestit : TallennettuPeli
{
	/// <summary>
	/// The same window text appears when cards run short in the shop and when exchanging.
	/// </summary>
	private const string EiKortteja = "You don't have enough\nVirtual Cards to do that.\n\nGet Virtual Cards?";

	/// <summary>
	/// The sprite name of price picture i shows which sale's pictures are active.
	/// </summary>
	private static string Kuva(int i) => Pc.jouluScript.hintaKuvat[i].sprite.name;

	/// <summary>
	/// Returns the first TextMesh child with that name; First throws if the item has none.
	/// </summary>
	private static string Kohta(string tavara, string teksti) =>
		GameObject.Find(tavara).GetComponentsInChildren<TextMesh>().First(t => t.name == teksti).text;

	[Fact]
	public void Kauppa_aukeaa_nakymat_vaihtuvat_ja_hinnat_tasot_ja_lukot_naytetaan()
	{
		// At level 4 with KauppaCPM2 at 5, CPM2 reads Sold Out, CPM5 is locked to level 5 with an
		// empty description, and CPM6 waits for a motel.
		Tallennettu(4, 1000, 0, "KauppaCPM2=5");
		Aja("click ShopNappi", "wait 0.3");
		Assert.True(Pc.kauppaObject.activeSelf);
		Assert.Equal(new[] { "+10 coins|min", "15", "0" }, new[] { "Description", "Cost", "Level" }.Select(t => Kohta("KauppaObject_CPM1", t)));
		Assert.Equal(new[] { "Sold Out", "Unlocked at\nlevel 5", "", "You need a motel\nto unlock this" }, new[] { Kohta("KauppaObject_CPM2", "LockedTeksti"),
			Kohta("KauppaObject_CPM5", "LockedTeksti"), Kohta("KauppaObject_CPM5", "Description"), Kohta("KauppaObject_CPM6", "LockedTeksti") });
		// CPMLocked4 is absent, so item 4 is open at level 4.
		Assert.Null(GameObject.Find("CPMLocked4"));

		Aja("click KauppaKategoria1", "wait 0.2");
		Assert.Null(GameObject.Find("KauppaNakyma0"));
		Assert.Equal("+50% duration 1,000", Kohta("KauppaObject_Powerup0", "Description") + " " + Kohta("KauppaObject_Powerup0", "Cost"));
		Aja("click KauppaKategoria2", "wait 0.2");
		Assert.Equal("motel 15,000", Kohta("KauppaObject_Ymparisto1", "Nimi") + " " + Kohta("KauppaObject_Ymparisto1", "Cost"));
		Aja("click KauppaKategoria3", "wait 0.2");
		Assert.Equal("Locked", Teksti("Special_Description_2"));

		// Escape closes the shop; opening it again from the menu must hide the menu's scroll view.
		Aja("key escape", "wait 0.2");
		Assert.False(Pc.kauppaObject.activeSelf);
		Aja("click MenuNappi", "wait 0.5", "send PeliController AvaaKauppaMenusta", "wait 0.5");
		Assert.True(Pc.kauppaObject.activeSelf);
		Assert.False(Pc.scrollMenuObj.activeSelf);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Ostot_veloittavat_vaikuttavat_ja_tasot_palaavat_uudessa_kaynnistyksessa()
	{
		Tallennettu(12, 1000000, 10);
		Aja("click ShopNappi", "wait 0.3");
		Osta(1, 0);
		// The question names the item and its price: item 1 costs 15 coins.
		Assert.Equal("Buy Recycling\nfor 15 coins?", Kentta<TextMesh>(Pc, "ikTeksti").text);
		Osta(0, 0);
		Osta(9, 0);
		// The three coin upgrades set the multiplier cap to 3, passive income to 10 a minute and
		// CoinDetector's comboLevel to 1.
		Assert.Equal(3, Pc.maxKolikkoKerroin);
		Assert.Equal(10f, Pc.slicesMin);
		Assert.Equal(1, Kentta<int>(GameObject.Find("Bansku").GetComponent<CoinDetector>(), "comboLevel"));
		Aja("click KauppaKategoria1", "wait 0.2");
		Osta(1, 1);
		Aja("click KauppaKategoria2", "wait 0.2");
		Osta(0, 2);
		Assert.Equal(1, Pc.elainlevel);
		// The five coin purchases add up to 15 + 150 + 2000 + 2000 + 500 = 4,665 coins.
		Assert.Equal(1000000 - 15 - 150 - 2000 - 2000 - 500, Pc.slices);
		Aja("click KauppaKategoria3", "wait 0.2");
		Osta(0, 3);
		// The special purchase is paid in cards instead, 10 down to 8, and shows Arpa1.
		Assert.Equal(8, Pc.setelit);
		Assert.NotNull(GameObject.Find("Arpa1"));

		// After the restart, the bought levels and their effects are read back from the save.
		KaynnistaUudelleen();
		Aja("wait 1.5");
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 3, 10 }, new[] { Pc.cpmUpgrades[0].level, Pc.cpmUpgrades[1].level, Pc.cpmUpgrades[9].level,
			Pc.powerupUpgrades[1].level, Pc.ymparistoUpgrades[0].level, Pc.maxKolikkoKerroin, (int)Pc.slicesMin });
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Paikka_ostetaan_kaupasta_ja_lahjoitussivu_aukeaa_viidennesta_paikasta()
	{
		// Level 30 with 500,000,000 coins and place 4 owned.
		Tallennettu(30, 500000000, 0, "Ymparistolevel=4", "KauppaYmparisto1=4");
		Aja("click ShopNappi", "click KauppaKategoria3", "wait 0.2");
		Paina(4, 3);
		// At place 4, pressing special item 4 does not open the donation screen.
		Assert.False(Pc.prestigeUI.activeSelf);
		Aja("click KauppaKategoria2", "wait 0.2");
		Osta(1, 2);
		// Buying the next place closes the shop and explains the new place in the window.
		Assert.Equal(5, Pc.ymparistolevel);
		Assert.False(Pc.kauppaObject.activeSelf);
		Assert.Equal("You bought the Private Jet!\n\nPeople are wealthier here,\nso they'll\nthrow money more often.", Ikkuna);
		// A second window tells of the shop's new items.
		Aja("click ContinueNappi", "wait 0.3", "click ContinueNappi", "wait 0.3", "click ShopNappi", "click KauppaKategoria3", "wait 0.2");
		Assert.Equal("Make the ultimate donation!", Teksti("Special_Description_4"));
		Paina(4, 3);
		// Pressed again at place 5, item 4 opens prestigeUI.
		Assert.True(Pc.prestigeUI.activeSelf);
	}

	[Fact]
	public void Ostettu_elokuva_pyorii_antaa_kokemusta_ja_merkitaan_katsotuksi()
	{
		Tallennettu(12, 100000, 0, "Exp=0");
		Aja("click ShopNappi", "click KauppaKategoria2", "wait 0.2");
		Osta(2, 2);
		// Film 2 creates Elokuva1(Clone); while it plays the camera sits at x = -120.
		Assert.NotNull(GameObject.Find("Elokuva1(Clone)"));
		Aja("wait 3");
		Assert.Equal(-120, Skene.kamera.transform.position.x);
		Aja("wait 6");
		// About 9 seconds in, the film is gone, the camera is back at 0 and 1,000 xp have been
		// given, with achievement 5 reported.
		Assert.Null(GameObject.Find("Elokuva1(Clone)"));
		Assert.Equal(0, Skene.kamera.transform.position.x);
		Assert.Equal("You gained\n1,000 xp!", Ikkuna);
		Assert.Equal(1000, Pc.exp);
		Assert.Contains("Google Play: Achievement unlocked: 5", Host.Output);
		Aja("click ContinueNappi", "click ShopNappi", "click KauppaKategoria2", "wait 0.2");
		// The shop then marks film 1's badge and not film 0's.
		Assert.True(GameObject.Find("matkamerkki1").GetComponent<SpriteRenderer>().enabled);
		Assert.False(GameObject.Find("matkamerkki0").GetComponent<SpriteRenderer>().enabled);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Joulun_ja_ystavanpaivan_muutokset_tulevat_vain_omina_paivinaan()
	{
		juhlatTervehditty = false;
		DateTime nyt = DateTime.Now;
		// December 18 to 31 and February 13 to 19 decide what start-up must show today.
		bool joulu = nyt.Month == 12 && nyt.Day >= 18, ystavanpaiva = nyt.Month == 2 && nyt.Day >= 13 && nyt.Day <= 19;
		Tallennettu(12, 0, 0);
		Assert.Equal(joulu, GameObject.Find("Joulukoristeet") != null);
		Assert.Equal(ystavanpaiva, GameObject.Find("Ystavanpaivakoristeet") != null);
		Assert.Equal(joulu, PlayerPrefs.HasKey("JouluToivotus"));
		// The sprite name of price picture 0 shows which sale, if any, is active.
		Assert.Equal(joulu ? "ostokuvaJoulu0" : ystavanpaiva ? "ostokuvaYstavanpaiva0" : "ostokuva0", Kuva(0));

		// What each sale's start changes, and the Christmas greeting's gift, once.
		Pc.AsetaYstavanpaivaHinnatjaObjektit();
		// Starting each sale directly shows its decorations and pictures, whatever today's date.
		Assert.True(GameObject.Find("Ystavanpaivakoristeet") != null && Kuva(4) == "ostokuvaYstavanpaiva4");
		Pc.AsetaJouluHinnatjaObjektit();
		Assert.True(GameObject.Find("Joulukoristeet") != null && Kuva(4) == "ostokuvaJoulu4");
		// The greeting checks run only outside both date windows.
		if (joulu || ystavanpaiva)
			return;
		Pc.HyvaaJoulua();
		// The greeting is called twice, but cards reach only 2 from 0, so the gift is given once.
		Pc.HyvaaJoulua();
		Aja("wait 0.2");
		Assert.Equal(2, Pc.setelit);
		// From the 25th the greeting says "here", and before it "coming".
		Assert.Equal("Christmas is " + (nyt.Day >= 25 ? "here" : "coming") + "!\n\nHere's a little\npresent for you.", Ikkuna);
	}

	[Fact]
	public void Kortit_vaihdetaan_kolikoiksi_paikan_kertoimella()
	{
		// Place 2 owned and 10 cards.
		Tallennettu(12, 0, 10, "Ymparistolevel=2", "KauppaYmparisto1=2");
		Aja("click MenuNappi", "wait 0.5", "send PeliController AvaaMenuNakyma 4", "send PeliController VaihtorahaWrapper 2", "wait 0.2");
		// Exchanging 5 cards at place 2 offers 108,000 coins.
		Assert.Equal("Change 5 Virtual Cards\nto 108,000 coins?", Ikkuna);
		Aja("click YNappi", "wait 5");
		// Five seconds after yes, 5 cards remain and coins have gone from 0 to 108,000.
		Assert.Equal(5, Pc.setelit);
		Assert.Equal(108000, Pc.slices);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Tykkays_avaa_sivun_ja_maksaa_kaksi_korttia_kerran()
	{
		Tallennettu(12, 0, 0);
		Aja("click ShopNappi", "click KauppaKategoria3", "wait 0.2", "click FacebookNappi", "wait 0.2", "click YNappi", "wait 0.2");
		Assert.Contains("OpenURL http://facebook.com/examplepage/", Host.Output);
		// Pause and resume act as the return from the opened page, after which the thank-you
		// window appears.
		Aja("pause", "resume", "wait 1.5");
		Assert.Equal("Thanks for\nliking us!\n\nHere are\n2 virtual cards.", Ikkuna);
		Aja("click ContinueNappi", "pause", "resume", "wait 1.5");
		// The like pays 2 cards from 0.
		Assert.Equal(2, Pc.setelit);

		KaynnistaUudelleen();
		Aja("wait 1.5", "click ShopNappi", "click KauppaKategoria3", "wait 0.2");
		// After a restart the like item is gone, so the reward cannot be taken twice.
		Assert.Null(GameObject.Find("KauppaObject_Special1"));
	}

	[Fact]
	public void Lukoista_paikka_voittaa_tason_ja_taso_loppuunmyynnin()
	{
		// Level 1 with CPM0 at 6 and CPM9 at 4.
		Tallennettu(1, 0, 0, "KauppaCPM0=6", "KauppaCPM9=4");
		Aja("click ShopNappi", "wait 0.2");
		// CPM0 and CPM8 show the place lock, while CPM9 shows the level lock instead of being sold
		// out.
		Assert.Equal("You need a mansion\nto unlock this", Kohta("KauppaObject_CPM0", "LockedTeksti"));
		Assert.Equal("Unlocked at\nlevel 16", Kohta("KauppaObject_CPM9", "LockedTeksti"));
		Assert.Equal("You need a mansion\nto unlock this", Kohta("KauppaObject_CPM8", "LockedTeksti"));
	}

	[Fact]
	public void Liian_vahilla_kolikoilla_tai_korteilla_ei_osteta_eika_vaihdeta()
	{
		// 100 coins, no cards, pet at level 6.
		Tallennettu(12, 100, 0, "ElainLevel=6", "KauppaYmparisto0=6");
		Aja("click ShopNappi", "wait 0.2");
		Osta(0, 0);
		// With too few coins the window says so, and coins, the item's level and the cap stay the
		// same.
		Assert.Equal("You don't have\nenough coins\nto buy that", Ikkuna);
		Assert.Equal(100, Pc.slices);
		Assert.Equal(0, Pc.cpmUpgrades[0].level);
		Assert.Equal(2, Pc.maxKolikkoKerroin);

		Aja("click ContinueNappi", "click KauppaKategoria2", "wait 0.2");
		Osta(0, 2);
		// Buying the pet with no cards turns into an offer of cards.
		Assert.Equal(EiKortteja, Ikkuna);
		Aja("click YNappi", "wait 0.2");
		// Yes to the offer reaches the store for virtual_cards_180, which reports it as not paid,
		// so the pet level and cards stay.
		Assert.Contains("Store: virtual_cards_180 was not paid", Host.Output);
		Assert.Equal(6, Pc.elainlevel);
		Assert.Equal(0, Pc.setelit);

		Aja("key escape", "click MenuNappi", "wait 0.5", "send PeliController AvaaMenuNakyma 4");
		Aja("send PeliController VaihtorahaWrapper 1", "wait 0.2", "click YNappi", "wait 0.2");
		// Exchanging with no cards shows the same offer, and coins stay at 100.
		Assert.Equal(EiKortteja, Ikkuna);
		Assert.Equal(100, Pc.slices);
	}

	[Fact]
	public void Kertoimen_katto_on_viimeksi_ostetun_tason_arvo_ja_viimeisen_jalkeen_ei_myyda()
	{
		Tallennettu(30, 1000000, 0, "KauppaCPM0=5", "Ymparistolevel=3", "KauppaYmparisto1=3");
		// CPM0 at 5 with place 3 gives a cap of 8.
		Assert.Equal(8, Pc.maxKolikkoKerroin);
		Aja("click ShopNappi", "wait 0.2");
		Osta(0, 0);
		// The next level costs 600,000 (1,000,000 down to 400,000) and raises the cap to 10.
		Assert.Equal(10, Pc.maxKolikkoKerroin);
		Assert.Equal(400000, Pc.slices);
		Paina(0, 0);
		// Pressing once more opens no window, so nothing more is sold, and after a restart the cap
		// is still 10.
		Assert.False(Pc.ikkuna.activeSelf);
		KaynnistaUudelleen();
		Aja("wait 1.5");
		Assert.Equal(10, Pc.maxKolikkoKerroin);
	}
}
