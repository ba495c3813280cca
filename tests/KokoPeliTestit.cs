using UnityEngine;
using Xunit;
using static TutoriaaliTestit;

/// <summary>The whole game once, from a new game to the ultimate donation, as a player plays it.</summary>
public class KokoPeliTestit : PeliPohja
{
	/// <summary>Closes one thing that the game shows on its own (a message, a new day's rewards box or its
	/// scratch card, a quest's reward); false when there is none.</summary>
	private static bool Sulje()
	{
		if (GameObject.Find("ContinueNappi") != null)
			Aja("click ContinueNappi", "wait 0.5");
		else if (GameObject.Find("DailyRewards") != null)
			Aja("click DailyRewards", "wait 2");
		else if (GameObject.Find("Raaputus0") != null) {
			for (int i = 0; i < 9; i++)
				Aja("click Raaputus" + i);
			Aja("wait 8");
		}
		else if (GameObject.Find("TaskPalkintoNappi") != null)
			Aja("click TaskPalkintoNappi", "wait 1");
		else
			return false;
		return true;
	}

	private static void Hoida()
	{
		for (int i = 0; i < 20 && Sulje(); i++) { }
	}

	/// <summary>Taps the buttons (or runs the commands) and answers Yes once the question shows.</summary>
	private static void Kylla(params string[] napit)
	{
		Hoida();
		foreach (string n in napit)
			Aja(n.Contains(" ") ? n : "click " + n, "wait 0.5");
		for (int i = 0; i < 20 && GameObject.Find("YNappi") == null; i++)
			if (!Sulje())
				Aja("wait 0.5");
		Aja("click YNappi", "wait 1");
		Hoida();
	}

	/// <summary>Buys in the shop's view, opening the shop if need be.</summary>
	private static void Osta(int nro, int nakyma)
	{
		Hoida();
		if (!Pc.kauppaObject.activeSelf) {
			Mene("Home");
			Aja("click ShopNappi", "wait 0.5");
		}
		Kylla("KauppaKategoria" + nakyma, "send PeliController AloitaLiikutaankoTarkistus", "send PeliController OstaTavara " + nro + " " + nakyma);
	}
	
	/// <summary>500 cards for coins, at the place's rate.</summary>
	private static void Vaihda(int kertaa = 1)
	{
		for (int i = 0; i < kertaa; i++)
			Kylla("send PeliController VaihtorahaWrapper 6");
		Aja("wait 2");
		Hoida();
	}

	private static void Kortit()
	{
		Hoida();
		Sovelluskauppa.MerkitseMaksetuksi("virtual_cards_4000");
		Aja("send PeliController OstoPyyntoWrapper 5", "wait 0.5");
		Hoida();
	}

	/// <summary>Buys the car that many steps on from the one in use.</summary>
	private static void Auto(int askeleet)
	{
		Varastoon();
		Aja("click VarastoTarkastele", "wait 0.5", "click DecorateKategoria0");
		for (int i = 0; i < askeleet; i++)
			Aja("click DecorateSeuraava");
		Kylla("DecorateOsta");
		Aja("click DecorateSulje", "wait 0.5");
	}

	private static void Varastoon()
	{
		if (Pc.paikkatila != PaikkaTilat.Varasto) {
			Mene("Home");
			Aja("click MenuNappi", "wait 0.5", "click VarastoMenuNappi", "wait 1");
		}
		Hoida();
	}

	private static void Ajelu()
	{
		Varastoon();
		Aja("click VarastoAuto", "wait 0.5", "click AutoGo", "wait 6");
		Hoida();
		Aja("click VarastoPoistu", "wait 1");
	}

	[Fact]
	public void Koko_peli_uudesta_pelista_lahjoitukseen_ja_se_sailyy()
	{
		UnityEngine.Random.InitState(3);
		Kaynnista();
		Aamulla();
		PelaaTutoriaali();
		Hoida();
		// Quests, the services, the menu and its settings.
		Aja("click HuoneSulje", "wait 0.5");
		Mene("Home");
		Assert.True(Odota(() => GameObject.Find("Taskvalo") != null, 300));
		Aja("click Taskvalo", "wait 0.5", "click TaskKylla", "wait 0.5");
		Assert.True(Pc.nTask >= 0);
		Kylla("send PeliController VideoMainosLuottokorttiinWrapper");
		Assert.Contains("Video ad: watched to the end", Host.Output);
		Kylla("send PeliController AvaaAchievementit");
		Aja("send PeliController AvaaLeaderboardit",
			"send PeliController AloitaBeggarScreenshot", "wait 0.2", "tap", "wait 0.2", "send PeliController JaaBeggar", "send PeliController TallennaBeggarKuva",
			"send PeliController AsetaNotification1 0", "click MenuNappi", "wait 0.5", "send PeliController AvaaMenuNakyma 1", "wait 0.2",
			"send PeliController MenuBack", "send PeliController AsetaMusiikki 0", "wait 0.2", "click MenuSuljeNappi", "wait 0.5");
		// Cards from the store, coins for them.
		Kortit();
		Vaihda();
		Assert.True(Pc.slices > 4000000);
		Assert.Equal(1, PlayerPrefs.GetInt("Taskeja"));
		// The company: floors, a second worker, work, rest; the library and its minigames.
		Mene("Tyot");
		for (int i = 0; i < 4; i++)
			Kylla("upgradeTyopaikkaa", "KerrosVCNappi");
		Kylla("TyoNappi", "Myytava1");
		Assert.Equal((4, 2), (Skene.tc.kerrokset, Skene.tc.iOmat.Count));
		Aja("click Huone2", "wait 1", "click Tehtava0", "wait 4");
		Kylla("Huone2", "SkipTyoNappi");
		Kylla("SkipLepoNappi");
		Aja("key escape", "wait 1");
		Mene("Kirjasto");
		Hoida();
		Aja("click KirjastoNappi", "wait 1");
		Hoida();
		Kylla("OmaTyontekija1", "Koulutus1");
		Kylla("SkipKoulutusNappi");
		Assert.Equal(2, Skene.tc.iOmat[1].tyo.level);
		Aja("key escape", "wait 1", "click Biljardi", "wait 5");
		Kylla("PongNappi");
		Aja("tap 0 -3.6", "wait 60");
		Kylla("BegChatNappi");
		Kylla();
		Aja("click VRGift", "wait 2");
		Aja("click VRLopeta", "wait 1");
		// The shop's views, the motel (the garage) and the bungalow, a film.
		Osta(0, 0);
		Osta(2, 0);
		Osta(0, 1);
		Osta(0, 2);
		Osta(1, 2);
		Osta(1, 2);
		Osta(2, 2);
		Aja("wait 30");
		Hoida();
		Assert.Equal((1, 1, 2), (Pc.cpmUpgrades[2].level, Pc.ymparistoUpgrades[0].level, Pc.ymparistolevel));
		// The garage: a floor, a car and its ride; the mansion, a racing car six hours on.
		Mene("Home");
		Aja("click NuoliOikea", "wait 0.1", "click NuoliOikea", "wait 1");
		Hoida();
		Assert.Equal(PaikkaTilat.Varasto, Pc.paikkatila);
		Aja("click VarastoTarkastele", "wait 0.5", "click DecorateKategoria1", "click DecorateSeuraava");
		Kylla("DecorateOsta");
		Aja("click DecorateSulje", "wait 0.5");
		Auto(4);
		Ajelu();
		Osta(1, 2);
		Auto(2);
		Aja("wait 21600");
		Ajelu();
		Assert.True(Pc.level >= 20);
		// The stacker and the clothes store.
		Mene("Kirjasto");
		Kylla("StackerNappi");
		Aja("wait 3");
		for (int i = 0; i < 30 && Pc.paikkatila == PaikkaTilat.Stacker; i++)
			Aja(GameObject.Find("StackerOta") != null ? "click StackerOta" : "tap", "wait 0.7");
		Mene("Home");
		Aja("click MenuNappi", "wait 0.5", "click VaatteetNappi", "wait 1", "click VaateSeuraava0");
		Kylla("OstaVaateNappi");
		Aja("click VaateTakaisin", "wait 1");
		// The yacht, a supercar and its ride: level 25, and the tour.
		Vaihda();
		Osta(1, 2);
		Vaihda();
		Auto(1);
		Aja("wait 21600");
		Ajelu();
		Assert.True(Pc.level >= 25);
		Mene("Imperium");
		Kylla("ImperiumOstettava", "OstaImperiumVC");
		Aja("click ValitseKerjalainen0", "wait 0.5", "click ImperiumNappi", "wait 0.5");
		Kylla("KarttaPaikka0", "ImperiumAloitaMatka");
		Kylla("ImperiumNappi", "ImperiumSkippaaMatka");
		Aja("wait 3", "click ImperiumPalkinto", "wait 4", "click ImperiumKeraaPalkinto", "wait 2");
		Kylla("ImperiumNappi", "KarttaPaikka0", "SkipPalautuminen");
		Assert.Equal(50, Pc.HaeImperiumTutorial());
		// A scratch card and the wheel from the shop; the private jet.
		Aja("key escape", "wait 0.5");
		Osta(0, 3);
		Osta(3, 3);
		Aja("click Pyora", "wait 1", "click Pyora", "wait 8");
		Kortit();
		Vaihda(4);
		Osta(1, 2);
		Assert.Equal(5, Pc.ymparistolevel);
		int taso = Pc.level;
		Assert.Empty(Virheet());

		KaynnistaUudelleen();
		Aja("wait 2");
		Hoida();
		Assert.Equal((taso, 5, 2, 4), (Pc.level, Pc.ymparistolevel, Skene.tc.iOmat.Count, Skene.tc.kerrokset));
		Assert.Equal(7, Pc.varasto.HaeNykyisetSisustukset()[0]);
		Assert.Equal(1, PlayerPrefs.GetInt("ImperiumOstettu"));
		// The ultimate donation, and the next start.
		int kortit = Pc.setelit;
		Aja("click ShopNappi", "wait 0.5", "click KauppaKategoria3", "wait 0.5", "send PeliController AloitaLiikutaankoTarkistus",
			"send PeliController OstaTavara 4 3", "wait 0.5", "send PeliController AvaaPrestigeSivu 1", "wait 0.5", "send PeliController OtaPrestige 0", "wait 0.5");
		Kylla("YNappi");
		Aja("wait 2");
		Hoida();
		Assert.Empty(Virheet());
		KaynnistaUudelleen();
		Aja("wait 2");
		Hoida();
		Assert.Equal((1, 0, 1), (Pc.level, Pc.ymparistolevel, Pc.prestiget[0]));
		Assert.True(Pc.setelit >= kortit);
		Assert.Equal(7, Pc.varasto.HaeNykyisetSisustukset()[0]);
		Assert.Equal(1, PlayerPrefs.GetInt("paita58"));
		Assert.Empty(Virheet());
	}

}
