/*
 * End-to-end tests of the company screen: each one seeds PlayerPrefs with a saved game, starts the
 * scene, taps buttons by name and then checks room states, coins (slices), cards (setelit), prices
 * and saved values. Tallennettu writes the base save, Tyontekija adds workers to rooms, and both
 * must run before Tyopaikalla loads the scene. Napit waits one second after each tap so that every
 * window has opened before the next tap. Most tests end by checking that no stack line from the
 * company's code was logged.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The company: founding, hiring, work and rest, rooms and floors, firing and renaming, time
/// away, payday and prestige; then the rules of room states, prices and the order of checks.</summary>
public class YritysTestit : PeliPohja
{
	/// <summary>
	/// Shorthand for the scene's worker controller, read again on each use so that it follows a
	/// reload.
	/// </summary>
	private static TyontekijaController Tc => Skene.tc;

	/// <summary>A saved game of today; the day's candidates a chef, a businessman and a doctor.</summary>
	internal static void Tallennettu(int slices = 100000, int setelit = 50)
	{
		PlayerPrefs.SetInt("Tutorial", 50);
		PlayerPrefs.SetInt("Level", 12);
		PlayerPrefs.SetInt("Slices", slices);
		PlayerPrefs.SetInt("Setelit", setelit);
		PlayerPrefs.SetInt("edellinenPaiva", DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", DateTime.Now.Year);
		PlayerPrefs.SetInt("PeliRatettu", 2);
		// Profession numbers for the three candidates; the hiring test reads slot 0 as Chef and
		// slot 1 as Businessman.
		int[] ammatit = { 0, 8, 1 };
		for (int i = 0; i < 3; i++) {
			PlayerPrefs.SetInt("MyytavaAmmatti" + i, ammatit[i]);
			PlayerPrefs.SetString("MyytavaNimi" + i, "Ehdokas" + i);
		}
		PlayerPrefs.Save();
	}

	/// <summary>Worker i of the saved company in its room and state.</summary>
	internal static void Tyontekija(int i, int huone, int ammatti, int level = 1, int tila = 2)
	{
		// Math.Max keeps the worker count covering the highest index written, so the workers can
		// be added in any order.
		PlayerPrefs.SetInt("OmatTyontekijat", Math.Max(i + 1, PlayerPrefs.GetInt("OmatTyontekijat")));
		PlayerPrefs.SetInt("Palkattu" + i, huone);
		PlayerPrefs.SetString("Nimi" + i, "Tyo" + i);
		PlayerPrefs.SetInt("AmmattiNro" + i, ammatti);
		PlayerPrefs.SetInt("TyontekijaLevel" + i, level);
		// The room state and the worker index are keyed by room number, while the other keys are
		// keyed by worker index.
		PlayerPrefs.SetInt("Huonetila" + huone, tila);
		PlayerPrefs.SetInt("HuoneenTyontekija" + huone, i);
		PlayerPrefs.Save();
	}

	/// <summary>Stack lines of errors in the company's code.</summary>
	internal static string[] OmatVirheet() => Host.Output.Where(r => System.Text.RegularExpressions.Regex.IsMatch(r,
		@"at (TyontekijaController|SarasvuoScript|PeliController\.(AvaaTyo|AvaaHuoneObjektit|AsetaPalkkausHuoneeseen|AvaaKaynnistysAika|AvaaIkkunaKanssa))")).ToArray();

	/// <summary>
	/// Worker i's data, read from the controller's own list rather than from PlayerPrefs.
	/// </summary>
	internal static Tyontekija Tyo(int i) => Tc.iOmat[i].tyo;

	/// <summary>Taps each button, a second after each.</summary>
	internal static void Napit(params string[] napit)
	{
		foreach (string n in napit)
			Aja("click " + n, "wait 1");
	}

	/// <summary>Starts the saved game and walks to the company.</summary>
	internal static void Tyopaikalla()
	{
		Host.LoadScene(0);
		Aja("wait 1");
		Mene("Tyot");
	}

	[Fact]
	public void Yritys_perustetaan_ja_tutoriaalin_ilmainen_tyontekija_tekee_tyon()
	{
		Kaynnista();
		Aja("wait 1");
		// Sets the tutorial step straight to 7 so that founding the company is the next step; the
		// founding takes 99 of the 100 coins.
		Pc.tutorial = 7;
		Pc.slices = 100;
		Mene("Tyot");
		Napit("perustayritys", "YNappi");
		Assert.Equal(1, Pc.slices);
		Assert.Equal(8, Pc.tutorial);
		Assert.Null(GameObject.Find("TyopaikkaMyytavana"));

		Napit("TyoNappi", "Myytava0", "YNappi");
		Assert.Equal(10, Pc.tutorial);
		// Each state is read after a tap or a wait: a hired worker's room reads 2, tapping a task
		// gives 3, four seconds later 4, and skipping the work gives 5.
		Assert.Equal(2, Tc.HaeHuoneenTila(1));
		// A hire may unlock the profession's hat, and its window is closed first.
		if (GameObject.Find("ContinueNappi") != null)
			Napit("ContinueNappi");

		Napit("Huone1", "Tehtava0");
		Assert.Equal(11, Pc.tutorial);
		Assert.Equal(3, Tc.HaeHuoneenTila(1));
		Aja("wait 4");
		Assert.Equal(1, Pc.subTutorial);
		Assert.Equal(4, Tc.HaeHuoneenTila(1));
		Napit("Huone1", "SkipTyoNappi", "YNappi");
		Assert.Equal(50, Pc.tutorial);
		Assert.Equal(5, Tc.HaeHuoneenTila(1));
		Assert.Empty(OmatVirheet());
	}

	[Fact]
	public void Palkataan_kolikoilla_korteilla_ja_valittuun_huoneeseen()
	{
		// Room 3 is set to 1 before loading, so that it is free to be chosen for the second hire.
		PlayerPrefs.SetInt("Huonetila3", 1);
		Tallennettu();
		Tyopaikalla();
		Napit("TyoNappi");
		Assert.Equal("Ehdokas0\nChef\n100 coins", Teksti("MyytavaTeksti0"));
		Assert.Equal("Ehdokas1\nBusinessman\n25 VC", Teksti("MyytavaTeksti1"));
		Napit("Myytava0", "YNappi");
		Assert.Equal(100000 - 100, Pc.slices);
		Assert.Equal("Ehdokas0", Tc.HaeHuoneenTyontekijanNimi(1));
		Assert.Equal(1, PlayerPrefs.GetInt("hattu0"));

		// The businessman goes into the chosen room 3, so room 2, the next free room, still reads
		// 1.
		Napit("Huone3", "PalkkaaHuoneeseenNappi", "YNappi", "Myytava1", "YNappi");
		Assert.Equal(50 - 25, Pc.setelit);
		Assert.Equal(1, Tc.HaeHuoneenTila(2));
		Assert.Equal(1, Tc.HaeBusinessManienMaara());
		Assert.Equal(8, Tyo(Tc.huoneet[3].tyontekija).ammattiNro);
		Assert.Equal(1, PlayerPrefs.GetInt("hattu2"));
		Assert.Empty(OmatVirheet());
	}

	[Fact]
	public void Tyo_maksaa_palkan_antaa_expaa_ja_lepo_seuraa_ja_molemmat_ohitetaan_korteilla()
	{
		Tallennettu();
		Tyontekija(0, 1, 0);
		Tyopaikalla();
		Napit("Huone1");
		Aja("click Tehtava0", "wait 4");
		// Without prestige or a powerup, 30 coins a minute are paid while the work runs; about 120
		// seconds of work therefore pays about 60, hence the range of 55 to 65.
		Assert.Equal(30f, Pc.palkatMin);
		int alku = Pc.slices;
		Aja("wait 120");
		Assert.Equal(5, Tc.HaeHuoneenTila(1));
		Assert.InRange(Pc.slices - alku, 55, 65);
		Assert.Equal(20, Tyo(0).exp);

		// Each skip, of rest or of work, costs one card: 50 becomes 49 and then 48.
		Napit("Huone1", "SkipLepoNappi", "YNappi");
		Assert.Equal(49, Pc.setelit);
		Assert.Equal(2, Tc.HaeHuoneenTila(1));
		Aja("click Tehtava2", "wait 4");
		Napit("Huone1", "SkipTyoNappi", "YNappi");
		Assert.Equal(48, Pc.setelit);
		Assert.Equal(4, Tyo(0).level);
		Assert.Empty(OmatVirheet());
	}

	[Fact]
	public void Huone_ostetaan_ja_kerros_rakennetaan_kolikoilla_ja_korteilla()
	{
		Tallennettu(1000000, 100);
		Tyopaikalla();
		Napit("Huone3", "OstaHuoneNappi", "YNappi");
		Assert.Equal(1000000 - 1000, Pc.slices);
		Assert.Equal(1, Tc.HaeHuoneenTila(3));
		Aja("key escape", "wait 1");
		Napit("upgradeTyopaikkaa");
		// Floor prices before any floor is built; the test later expects the second floor to cost
		// 40 cards (100 - 40), and the price test expects 90 with two floors built.
		Assert.Equal("20,000", Teksti("KerrosCoinsTeksti"));
		Assert.Equal("10", Teksti("KerrosVCTeksti"));
		int exp = Pc.exp;
		Napit("KerrosCoinsNappi", "YNappi");
		Assert.Equal(1, Tc.kerrokset);
		Assert.Equal(999000 - 20000, Pc.slices);
		Assert.True(Pc.exp >= exp + 3000);
		Assert.NotNull(GameObject.Find("Huone6"));
		Napit("upgradeTyopaikkaa", "KerrosVCNappi", "YNappi");
		Assert.Equal(2, Tc.kerrokset);
		Assert.Equal(100 - 40, Pc.setelit);
		// The reload proves that the floor count and the bought room are saved.
		KaynnistaUudelleen();
		Aja("wait 1");
		Assert.Equal(2, Tc.kerrokset);
		Assert.Equal(1, Tc.HaeHuoneenTila(3));
		Assert.Empty(OmatVirheet());
	}

	[Fact]
	public void Valmis_erotetaan_ja_nimetaan_kortilla_tyhja_nimi_ei_tee_mitaan()
	{
		Tallennettu();
		Tyontekija(0, 1, 0);
		Tyontekija(1, 2, 1);
		Tyopaikalla();
		Napit("Huone2", "Tehtava1");
		Napit("TyoNappi", "TyoTabOmat", "OmaTyontekija0");
		// An empty name is sent directly; the cards stay at 50, so nothing is charged or changed.
		Host.Send("PeliController", "EvalNimeaTyontekija", "");
		Aja("wait 1");
		Assert.Equal(50, Pc.setelit);
		Aja("send PeliController EvalNimeaTyontekija Bob", "wait 1");
		Napit("YNappi");
		Assert.Equal("Bob", Tyo(0).nimi);
		Assert.Equal(49, Pc.setelit);

		Napit("TyoNappi", "TyoTabOmat", "OmaTyontekija1", "ErotaNappi");
		// A worker at work cannot be fired; the rest of the test fires the other one.
		Assert.StartsWith("Worker must be ready", Teksti("tausta_teksti"));
		Napit("ContinueNappi", "TyoTabOmat", "OmaTyontekija0", "ErotaNappi", "YNappi");
		Assert.Single(Tc.iOmat);
		Assert.Equal(1, Tc.HaeHuoneenTila(1));
		// After worker 0 is fired, the worker in room 2 is at index 0 of the shortened list.
		Assert.Equal(0, Tc.huoneet[2].tyontekija);
		KaynnistaUudelleen();
		Aja("wait 1");
		Assert.Equal("Tyo1", Tc.HaeHuoneenTyontekijanNimi(2));
		Assert.Empty(OmatVirheet());
	}

	[Fact]
	public void Poissa_ollessa_tyo_ja_lepo_jatkuvat_ja_palkka_maksetaan()
	{
		Tallennettu();
		Tyontekija(0, 1, 0);
		Tyopaikalla();
		Napit("Huone1", "Tehtava0");
		Host.Quit();
		// The saved time is moved back 200 seconds, about 120 seconds of work plus 80 of rest, so
		// the reload is expected to find the worker resting with about 40 seconds left.
		Pc.Tallenna64Tietoa("UNBAika", new DateTime(Pc.Hae64Tietoa("UNBAika")).AddSeconds(-200).Ticks);
		PlayerPrefs.Save();
		Host.Reset();
		int alku = PlayerPrefs.GetInt("Slices");
		Kaynnista();
		Aja("wait 1");
		Assert.Equal(5, Tc.HaeHuoneenTila(1));
		Assert.InRange(Tyo(0).lepoJaljella, 35, 45);
		Assert.InRange(Pc.slices - alku, 55, 65);
		Assert.Equal(20, Tyo(0).exp);
		Assert.Empty(OmatVirheet());
	}

	[Fact]
	public void Palkkapaiva_ja_prestige_nostavat_palkkaa()
	{
		PlayerPrefs.SetInt("Prestige1", 2);
		Tallennettu();
		Tyontekija(0, 1, 0);
		Tyopaikalla();
		// Prestige level 2 gives a 1.15 wage multiplier, so the wage reads 69.
		Assert.Equal(1.15f, Tc.prestigePalkkaKerroin);
		Napit("Huone1", "Tehtava0");
		Assert.Equal(69, Tyo(0).palkka);
		Pc.AloitaPowerup(2);
		Aja("wait 1");
		// While powerup 2 runs, the rate per minute equals the full wage of 69; after it ends, the
		// rate is half of that, 34.5.
		Assert.Equal(69f, Pc.palkatMin, 3);
		Pc.LopetaPowerup(2);
		Aja("wait 1");
		Assert.Equal(34.5f, Pc.palkatMin, 3);
		Assert.Empty(OmatVirheet());
	}

	[Fact]
	public void Huone_nayttaa_tilansa_nakyman_ja_viesti_odottaa_kun_tyontekija_on_matkalla()
	{
		Tallennettu();
		Tyontekija(0, 1, 0);
		Tyopaikalla();
		string[] huoneet = { "Huone3", "Huone2", "Huone1" };
		// The loop index is also the view number: room 3 shows view 0, room 2 view 1, and room 1,
		// which holds a hired worker, view 2.
		for (int tila = 0; tila < 3; tila++) {
			Napit(huoneet[tila]);
			Assert.NotNull(GameObject.Find("HuoneNakyma" + tila));
			Aja("key escape", "wait 1");
		}
		Napit("Huone1");
		Aja("click Tehtava0");
		Napit("Huone1");
		Assert.NotNull(GameObject.Find("HuoneNakyma3"));
		// The message opened while the worker is walking (view 3) is held back; it appears only
		// once the room reaches view 4.
		Pc.AvaaIkkunaWrapper("Hello");
		Aja("wait 1");
		Assert.Null(GameObject.Find("tausta_teksti"));
		Aja("wait 2");
		Assert.NotNull(GameObject.Find("HuoneNakyma4"));
		Assert.Equal("Hello", Teksti("tausta_teksti"));
	}

	[Fact]
	public void Huoneen_ja_kerroksen_hinnat_kasvavat()
	{
		// Three bought rooms and two floors raise the next room to 8,000 coins and the next floor
		// to 1,620,000 coins or 90 cards.
		PlayerPrefs.SetInt("OstetutHuoneet", 3);
		PlayerPrefs.SetInt("Kerrokset", 2);
		Tallennettu();
		Tyopaikalla();
		Napit("Huone9");
		Assert.Equal("Room for sale\n8,000 coins", Teksti("HuoneTeksti"));
		Aja("key escape", "wait 1");
		Napit("upgradeTyopaikkaa");
		Assert.Equal("1,620,000", Teksti("KerrosCoinsTeksti"));
		Assert.Equal("90", Teksti("KerrosVCTeksti"));
	}

	[Fact]
	public void Palkkaus_kysyy_ensin_vapaata_huonetta_sitten_rahaa_ja_levossa_olevan_voi_erottaa()
	{
		// Only 50 coins, less than the 100 a chef costs, and both starting rooms are filled, the
		// worker in room 1 being at rest (state 5).
		Tallennettu(50);
		Tyontekija(0, 1, 0, 1, 5);
		Tyontekija(1, 2, 0);
		Tyopaikalla();
		Napit("TyoNappi", "Myytava0");
		// The free-room check comes before the money check, so the first refusal is about rooms.
		Assert.Equal("There are no empty\nrooms available...", Teksti("tausta_teksti"));
		Aja("click ContinueNappi");
		// A resting worker can be fired, unlike a working one; this frees room 1, and the next
		// hire then fails only on coins.
		Napit("TyoTabOmat", "OmaTyontekija0", "ErotaNappi", "YNappi");
		Assert.Equal(1, Tc.HaeHuoneenTila(1));
		Napit("TyoNappi", "Myytava0", "YNappi");
		Assert.Equal("You don't have\nenough coins\nto do that.", Teksti("tausta_teksti"));
		Assert.Single(Tc.iOmat);
		Assert.Equal(50, Pc.slices);
	}
}
