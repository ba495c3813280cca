/*
 * Drives the game's windows through clicks, key presses and sent messages, then checks which
 * windows show, their text and the controller's ikkunatila. KayttoliittymaPohja seeds a save past
 * the tutorial and adds helpers that find objects by name. IkkunaTestit covers the queued message
 * window, yes/no questions and the blocking of other buttons while a window is open. It also
 * covers the return to the earlier state, the back key and timed notices.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>A saved game past the tutorial, and what the user interface shows.</summary>
public abstract class KayttoliittymaPohja : PeliPohja
{
	/// <summary>Starts a saved game of level 12, played today already, garage tutorial done, with 50,000
	/// coins and 7 cards.</summary>
	protected void KaynnistaTallennettu(int ymparistolevel = 0)
	{
		PlayerPrefs.SetInt("Level", 12);
		PlayerPrefs.SetInt("Slices", 50000);
		PlayerPrefs.SetInt("Setelit", 7);
		PlayerPrefs.SetInt("Tutorial", 50);
		PlayerPrefs.SetInt("Ymparistolevel", ymparistolevel);
		PlayerPrefs.SetInt("edellinenPaiva", DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", DateTime.Now.Year);
		PlayerPrefs.SetInt("VarastoTutorial", 50);
		PlayerPrefs.Save();
		Kaynnista();
		Aja("wait 2");
	}

	protected static bool Auki(string nimi) => GameObject.Find(nimi) != null;

	/// <summary>
	/// Gives null when no Ikkuna object exists, which the tests read as no message window showing.
	/// </summary>
	protected static string IkkunanTeksti() => Auki("Ikkuna") ? Teksti("tausta_teksti") : null;

	protected static Vector3 Kamera() => GameObject.Find("Main Camera").transform.position;
}

/// <summary>The message window, the back key and the notice.</summary>
public class IkkunaTestit : KayttoliittymaPohja
{
	[Fact]
	public void Ikkunat_tulevat_jonossa_ja_Continue_sulkee_yhden()
	{
		KaynnistaTallennettu();
		// Three windows opened at once form a queue: only the first shows, and each Continue
		// brings the next.
		foreach (string t in new[] { "First", "Second", "Third" })
			Pc.AvaaIkkuna(t);
		Aja("wait 1");
		Assert.Equal("First", IkkunanTeksti());
		Assert.Equal("Continue", Teksti("Continue_teksti"));
		Assert.False(Auki("YNNapit"));
		Assert.Equal(IkkunaTilat.ModalWindow, Pc.ikkunatila);
		Aja("click ContinueNappi", "wait 0.1");
		Assert.Equal("Second", IkkunanTeksti());
		Aja("click ContinueNappi", "wait 0.1", "click ContinueNappi", "wait 0.1");
		// After the third Continue the queue is empty, so both the window and the IsoCollider that
		// blocked the rest of the screen are gone.
		Assert.Null(IkkunanTeksti());
		Assert.False(Auki("IsoCollider"));
		Assert.Equal(IkkunaTilat.eiMikaan, Pc.ikkunatila);

		// Held back by the quest window, the library's two first windows still come one at a time.
		Pc.ArvoTask();
		Aja("click Taskvalo", "wait 0.2", "click NuoliVasen", "wait 1", "click NuoliVasen", "wait 1", "click TaskEi", "wait 0.5");
		Assert.StartsWith("Welcome to Library!", IkkunanTeksti());
		Aja("click ContinueNappi", "wait 0.1");
		Assert.StartsWith("Studying gives xp", IkkunanTeksti());
		Aja("click ContinueNappi", "wait 0.1");
		Assert.Equal(IkkunaTilat.eiMikaan, Pc.ikkunatila);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Kylla_ei_ikkuna_odottaa_vastausta_ja_kysyja_jatkaa_sen_mukaan()
	{
		KaynnistaTallennettu();
		// VaihtorahaWrapper with 1 asks whether to change one card, and its window has yes and no
		// buttons instead of Continue.
		Aja("send PeliController VaihtorahaWrapper 1", "wait 3");
		Assert.StartsWith("Change 1 Virtual Cards", IkkunanTeksti());
		Assert.True(Auki("YNNapit"));
		Assert.False(Auki("ContinueNappi"));
		// Answering no leaves the cards at 7, while answering yes below takes one, from 7 to 6.
		Aja("click NNappi", "wait 1");
		Assert.Null(IkkunanTeksti());
		Assert.Equal(7, Pc.setelit);

		Aja("send PeliController VaihtorahaWrapper 1", "wait 1", "click YNappi", "wait 1");
		Assert.Null(IkkunanTeksti());
		Assert.Equal(6, Pc.setelit);
	}

	[Fact]
	public void Avoin_ikkuna_peittaa_muut_napit_ja_vain_sen_oma_nappi_vastaa()
	{
		KaynnistaTallennettu();
		Pc.AvaaIkkuna("Hello");
		// With a window open, the click on ShopNappi and the sent AvaaKokonaanNakyma are both
		// refused and reported as errors, so neither Kauppa nor ScrollMenu opens.
		Aja("wait 0.5", "click ShopNappi", "send PeliController AvaaKokonaanNakyma 4", "wait 0.5");
		Assert.Equal("Hello", IkkunanTeksti());
		Assert.False(Auki("Kauppa") || Auki("ScrollMenu"));
		Assert.Equal(new[] { "click: ShopNappi is behind IsoCollider", "send: UIBlockPanel lies over the buttons" }, Virheet());
		Aja("click ContinueNappi", "wait 0.2");
		Assert.Null(IkkunanTeksti());
	}

	[Fact]
	public void Suljettu_ikkuna_palauttaa_aiemman_tilan_myos_jonon_jalkeen()
	{
		KaynnistaTallennettu();
		// Opening a menu page first makes ikkunatila MenuNakyma before the two windows are queued.
		Aja("click MenuNappi", "wait 0.5", "send PeliController AvaaMenuNakyma 1", "wait 0.2");
		Pc.AvaaIkkuna("One");
		Pc.AvaaIkkuna("Two");
		Aja("wait 0.2", "click ContinueNappi", "wait 0.2");
		Assert.Equal("Two", IkkunanTeksti());
		Assert.Equal(IkkunaTilat.ModalWindow, Pc.ikkunatila);
		Aja("click ContinueNappi", "wait 0.2");
		// Closing the last queued window returns to the state from before the first one, not to
		// eiMikaan.
		Assert.Equal(IkkunaTilat.MenuNakyma, Pc.ikkunatila);

		// MenuBack leaves the page for the menu, so closing the yes/no window must bring back
		// Menu.
		Aja("send PeliController MenuBack");
		Pc.AvaaIkkunaYN("Sure?");
		Aja("wait 0.2", "click YNappi", "wait 0.2");
		Assert.Equal(IkkunaTilat.Menu, Pc.ikkunatila);
	}

	[Fact]
	public void Takaisin_sulkee_ylimman_kerroksen_jarjestyksessa()
	{
		KaynnistaTallennettu();
		// Three layers are open, the menu, its page 2 and a window, and each escape closes only
		// the top one.
		Aja("click MenuNappi", "wait 0.5", "send PeliController AvaaMenuNakyma 2");
		Pc.AvaaIkkuna("Hello");
		Aja("wait 0.5", "key escape", "wait 0.2");
		Assert.Null(IkkunanTeksti());
		Assert.True(Auki("MenuSivu2"));
		Aja("key escape", "wait 0.2");
		Assert.True(Auki("MenuSivu0"));
		Assert.Equal(IkkunaTilat.Menu, Pc.ikkunatila);
		Aja("key escape", "wait 0.5");
		Assert.False(Auki("ScrollMenu"));
		Assert.Equal(IkkunaTilat.eiMikaan, Pc.ikkunatila);
		// One more escape with nothing open changes nothing.
		Aja("key escape", "wait 0.2");
		Assert.Equal(IkkunaTilat.eiMikaan, Pc.ikkunatila);
		Assert.Empty(Virheet());
	}

	[Theory]
	[InlineData("AvaaKauppa", "Kauppa")]
	[InlineData("AvaaTyo true", "TyoIkkuna")]
	[InlineData("AvaaHuoneObjektit true", "HuoneIkkuna")]
	[InlineData("AvaaImperiumKartta true", "ImperiumKarttaUI")]
	[InlineData("AvaaOstaImperium true", "ImperiumOstaUI")]
	[InlineData("AvaaAutoIkkuna true", "AutoIkkuna")]
	[InlineData("AvaaTopWorkers", "TopWorkers")]
	[InlineData("AvaaSarasvuoIkkuna true", "SarasvuoIkkuna")]
	[InlineData("AvaaKerrosNakyma", "KerrosNakyma")]
	[InlineData("AvaaKirjastoObjektit true", "KirjastoIkkuna")]
	[InlineData("AvaaTarkasteluIkkuna true", "TarkasteluIkkuna")]
	public void Takaisin_sulkee_tilan_ikkunan(string avaus, string ikkuna)
	{
		KaynnistaTallennettu();
		Aja("send PeliController AloitaLiikutaankoTarkistus");
		// Each case names the controller method to send, and a trailing " true" marks one that
		// takes a bool, which is then passed true.
		if (avaus.EndsWith(" true")) Pc.SendMessage(avaus.Split(' ')[0], true); else Pc.SendMessage(avaus);
		Aja("wait 0.5");
		// The errors are joined into the failure message, so a window that did not open shows why.
		Assert.True(Auki(ikkuna), string.Join("|", Virheet()));
		Assert.NotEqual(IkkunaTilat.eiMikaan, Pc.ikkunatila);
		Aja("key escape", "wait 0.5");
		Assert.False(Auki(ikkuna));
		Assert.Equal(IkkunaTilat.eiMikaan, Pc.ikkunatila);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Ilmoitukset_naytetaan_annetun_ajan_perakkain()
	{
		KaynnistaTallennettu();
		// Two notices started together show one after the other: Coins for its 2 seconds, then
		// PayDay for 1.
		Pc.StartCoroutine(Pc.GeneerinenIkkuna.Viesti("Coins", "Plenty of coins", 2));
		Pc.StartCoroutine(Pc.GeneerinenIkkuna.Viesti("PayDay", "Workers work harder", 1));
		// At 1.8 seconds Coins still shows, at 2.3 PayDay has taken over, and at 3.3, past both
		// notices' 3 seconds, the panel is gone.
		Aja("wait 1.8");
		Assert.Equal("Coins", Teksti("GeneerinenOtsikko"));
		Assert.Equal("Plenty of coins", Teksti("GeneerinenTeksti"));
		Aja("wait 0.5");
		Assert.Equal("PayDay", Teksti("GeneerinenOtsikko"));
		Aja("wait 1");
		Assert.False(Auki("GeneerinenPaneeli"));
	}
}
