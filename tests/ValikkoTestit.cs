/*
 * Tests the menu: its pages, the help and info windows, settings that must survive a restart, and
 * moving between places with the arrows. Pages and windows are mostly opened by sending
 * PeliController messages through Aja. AvoinSivu reports which MenuSivu object is active. Saved
 * games come from KaynnistaTallennettu, while Kaynnista alone starts a game still in its tutorial.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu and its pages, the settings and the navigation between places.</summary>
public class ValikkoTestit : KayttoliittymaPohja
{
	/// <summary>
	/// Single throws unless exactly one of MenuSivu0 to MenuSivu8 is open, so every call also
	/// proves no two pages show at once.
	/// </summary>
	private static int AvoinSivu() => Enumerable.Range(0, 9).Single(i => Auki("MenuSivu" + i));

	[Fact]
	public void Valikko_aukeaa_ja_sulkeutuu_ja_sivut_vaihtuvat()
	{
		KaynnistaTallennettu();
		Aja("click MenuNappi", "wait 0.5");
		// The menu opens on page 0, hides SubGUI1 and sets ikkunatila to Menu.
		Assert.Equal(0, AvoinSivu());
		Assert.False(Auki("SubGUI1"));
		Assert.Equal(IkkunaTilat.Menu, Pc.ikkunatila);
		// Each page from 1 to 8, opened by message, switches ikkunatila to MenuNakyma.
		for (int i = 1; i < 9; i++)
		{
			Aja("send PeliController AvaaMenuNakyma " + i);
			Assert.Equal(i, AvoinSivu());
			Assert.Equal(IkkunaTilat.MenuNakyma, Pc.ikkunatila);
		}
		// MenuSubBack returns to the page it is given; MenuBack returns to page 0.
		Aja("send PeliController MenuSubBack 5");
		Assert.Equal(5, AvoinSivu());
		Aja("send PeliController MenuBack");
		Assert.Equal(0, AvoinSivu());
		Aja("click MenuSuljeNappi", "wait 0.5");
		Assert.False(Auki("ScrollMenu"));
		Assert.True(Auki("SubGUI1"));
		Assert.Equal(IkkunaTilat.eiMikaan, Pc.ikkunatila);

		// AvaaKokonaanNakyma opens a page directly, without going through the main page.
		Aja("send PeliController AvaaKokonaanNakyma 4", "wait 0.5");
		Assert.Equal(4, AvoinSivu());
		Assert.Equal("18,000", ((UnityEngine.UI.Text)GameObject.Find("VaihtoCoinsTekstia2").GetComponent(typeof(UnityEngine.UI.Text))).text);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Tilastosivu_nayttaa_tallennetut_ennatykset()
	{
		PlayerPrefs.SetInt("RahaaKaytetty", 1500);
		PlayerPrefs.SetInt("PongVoitot", 3);
		PlayerPrefs.SetInt("BussimatkaYhteensa", 42);
		KaynnistaTallennettu();
		Aja("send PeliController AvaaKokonaanNakyma 1", "wait 0.5");
		string Arvo(string nimi) => ((UnityEngine.UI.Text)GameObject.Find(nimi).GetComponent(typeof(UnityEngine.UI.Text))).text;
		// Saved numbers are shown with thousands separators, and the bus distance with a " px"
		// suffix.
		Assert.Equal("1,500", Arvo("ennatysRahaaKaytetty"));
		Assert.Equal("51,500", Arvo("ennatysRahaaTienattu"));
		Assert.Equal("3", Arvo("ennatysPong"));
		Assert.Equal("42 px", Arvo("ennatysBussimatka"));
		Assert.Equal("2", Arvo("ennatysHuoneet"));
	}

	[Fact]
	public void Kesken_tutoriaalia_vain_paasivu_ja_sivu_3_eika_nuolia()
	{
		Kaynnista();
		// A game in its tutorial may open page 3, but page 1 is refused with a window and page 3
		// stays open.
		Aja("wait 2", "click MenuNappi", "wait 0.5", "send PeliController AvaaMenuNakyma 3");
		Assert.Equal(3, AvoinSivu());
		Aja("send PeliController AvaaMenuNakyma 1", "wait 0.5");
		Assert.Equal(3, AvoinSivu());
		Assert.Equal("Complete the tutorial first!", IkkunanTeksti());
		// The left arrow is refused too, and the camera stays at x 0.
		Aja("click ContinueNappi", "click MenuSuljeNappi", "wait 0.5", "click NuoliVasen", "wait 0.5");
		Assert.Equal("Complete the tutorial first!", IkkunanTeksti());
		Assert.Equal(0f, Kamera().x);
	}

	[Fact]
	public void Ohjesivut_infoikkunat_ja_tason_edistyminen()
	{
		KaynnistaTallennettu();
		Aja("send PeliController AvaaKokonaanNakyma 5", "wait 0.5");
		var ohjeet = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 6; i++)
		{
			// Each help topic from 0 to 5 shows on page 6, and MenuSubBack 5 goes back before the
			// next topic.
			Aja("send PeliController AvaaHelp " + i);
			Assert.Equal(6, AvoinSivu());
			ohjeet.Add(Teksti("MenuInfotekstia"));
			Aja("send PeliController MenuSubBack 5");
		}
		Assert.Equal(6, ohjeet.Distinct().Count());
		Assert.StartsWith("Play every day", ohjeet[5]);
		Aja("click MenuSuljeNappi", "wait 0.5");

		var infot = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 10; i++)
		{
			// Info windows 0 to 9 are each read and then closed; ten distinct texts show that none
			// repeats.
			Aja("send PeliController InfoIkkuna " + i, "wait 0.1");
			infot.Add(IkkunanTeksti());
			Aja("click ContinueNappi");
		}
		Assert.StartsWith("Multiplier-upgrade", infot[0]);
		Assert.StartsWith("Space travel", infot[9]);
		Assert.Equal(10, infot.Distinct().Count());

		// Tapping LevelBar opens the level progress window.
		Aja("wait 0.1", "click LevelBar", "wait 0.1");
		Assert.StartsWith("Level Progress:\n", IkkunanTeksti());
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Maiseman_ja_lemmikin_valinta_rajoittuu_avattuihin_ja_tallentuu()
	{
		PlayerPrefs.SetInt("ElainLevel", 1);
		KaynnistaTallennettu(2);
		Aja("send PeliController AvaaKokonaanNakyma 7", "wait 0.5");
		SpriteRenderer Kuva(string nimi) => (SpriteRenderer)GameObject.Find(nimi).GetComponent(typeof(SpriteRenderer));
		Assert.Equal("paikkaPieni2", Kuva("VaihtuvaYmparistoKuva").sprite.name);
		// From paikkaPieni2, a +1 stays at 2 and two -1 steps reach 0. The choice stops at both
		// ends: wrapping would instead end on paikkaPieni1.
		Aja("send PeliController SwVaihdaYmparistoa 1", "send PeliController SwVaihdaYmparistoa -1", "send PeliController SwVaihdaYmparistoa -1");
		Assert.Equal("paikkaPieni0", Kuva("VaihtuvaYmparistoKuva").sprite.name);
		Aja("send PeliController SwVaihdaElainta 1", "send PeliController SwVaihdaElainta -1", "send PeliController SwVaihdaElainta -1");
		Assert.Null(Kuva("VaihtuvaElainKuva").sprite);
		// From 0, a -1 stays at 0 and a +1 gives 1, so confirming shows Paikka1 and hides Paikka2.
		Aja("send PeliController SwVaihdaYmparistoa -1", "send PeliController SwVaihdaYmparistoa 1", "send PeliController SwHyvaksyValinta", "wait 0.1");
		Assert.True(Auki("Paikka1"));
		Assert.False(Auki("Paikka2"));
		// The confirmed place is restored after a restart.
		KaynnistaUudelleen();
		Aja("wait 2");
		Assert.True(Auki("Paikka1"));
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Musiikki_ja_aanet_pois_ja_paalle_seuraavasta_kaynnistyksesta()
	{
		KaynnistaTallennettu();
		Aja("send PeliController AsetaMusiikki 0", "send PeliController AsetaSfx 0");
		MusicManager Mm() => (MusicManager)GameObject.Find("MusicManager").GetComponent(typeof(MusicManager));
		KaynnistaUudelleen();
		Aja("wait 2");
		Assert.True(Mm().OnkoMutella());
		Assert.False(Mm().sfxPaalla);
		// With music back on, the next restart is unmuted while sounds stay off.
		Aja("send PeliController AsetaMusiikki 1");
		KaynnistaUudelleen();
		Assert.False(Mm().OnkoMutella());
		Assert.False(Mm().sfxPaalla);
	}

	[Fact]
	public void Nuolet_kulkevat_kadulta_tyopaikalle_kirjastoon_kiertueelle_ja_takaisin()
	{
		KaynnistaTallennettu();
		float[] xt = new float[6];
		string[] suunnat = { "false", "false", "false", "true", "true", "true" };
		for (int i = 0; i < 6; i++)
		{
			// Any windows that open at a place are closed until none remain, so the next arrow is
			// not blocked.
			Aja("click " + (suunnat[i] == "true" ? "NuoliOikea" : "NuoliVasen"), "wait 0.5");
			while (IkkunanTeksti() != null)
				Aja("click ContinueNappi", "wait 0.1");
			// Packs x and y into one number: y / 1000 adds -0.04 when y is -40, so -80.04 means x
			// -80, y -40.
			xt[i] = Kamera().x + Kamera().y / 1000f;
		}
		// Three left moves go from the street to x -40, then -80, then down to y -40; three right
		// moves come back the same way to x 0.
		Assert.Equal(new[] { -40f, -80f, -80.04f, -80f, -40f, 0f }, xt);
		Assert.Equal(PaikkaTilat.Kerjays, Pc.paikkatila);
		// In this save, one more right arrow from the street does not move the camera.
		Aja("click NuoliOikea", "wait 0.5");
		Assert.Equal(0f, Kamera().x);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Tuplanapautus_oikealle_avaa_varaston_kun_se_on_avattu()
	{
		KaynnistaTallennettu(1);
		// Two right taps half a second apart stay at Kerjays; two with no wait between them open
		// Varasto at (40, -40).
		Aja("click NuoliOikea", "wait 0.5", "click NuoliOikea", "wait 0.5");
		Assert.Equal(PaikkaTilat.Kerjays, Pc.paikkatila);
		Aja("click NuoliOikea", "click NuoliOikea", "wait 0.5");
		Assert.Equal(PaikkaTilat.Varasto, Pc.paikkatila);
		Assert.Equal(new Vector3(40, -40, -10), Kamera());
	}

	[Fact]
	public void Osto_vain_jos_kamera_ei_liikkunut_painalluksen_jalkeen()
	{
		KaynnistaTallennettu();
		// Without AloitaLiikutaankoTarkistus first, OstaTavara opens nothing.
		Aja("click ShopNappi", "wait 0.5", "send PeliController OstaTavara 1 0", "wait 0.2");
		Assert.Null(IkkunanTeksti());
		// The camera is moved after the check begins, so the next buy is ignored.
		Aja("send PeliController AloitaLiikutaankoTarkistus");
		((CameraControl)Skene.kamera.GetComponent(typeof(CameraControl))).AsetaKameranPaikka(0, -0.5f);
		Aja("wait 0.1", "send PeliController OstaTavara 1 0", "wait 0.2");
		Assert.Null(IkkunanTeksti());
		// With the check begun and the camera still, the buy window opens.
		Aja("send PeliController AloitaLiikutaankoTarkistus", "wait 0.2", "send PeliController OstaTavara 1 0", "wait 0.2");
		Assert.StartsWith("Buy Recycling", IkkunanTeksti());
	}
}
