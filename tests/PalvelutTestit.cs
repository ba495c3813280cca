/*
 * Drives video ads, interstitials, store purchases, Google Play, sharing, notifications and the
 * rating prompt from a saved game. Each test checks counters, saved keys, window texts and lines
 * written to Host.Output. Tallennettu's third argument becomes the saved card count, and its
 * trailing "key=value" strings are extra saved settings. Palvelu fetches a service component from
 * a named object, PeliController by default.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The outside services: video ads, interstitials, the store, Google Play, sharing,
/// notifications and the rating prompt.</summary>
public class PalvelutTestit : TallennettuPeli
{
	/// <summary>
	/// GameObject.Find sees only active objects, so the lookup throws when the named object is
	/// missing or inactive.
	/// </summary>
	private static T Palvelu<T>(string olio = "PeliController") where T : Component => GameObject.Find(olio).GetComponent<T>();

	[Fact]
	public void Video_antaa_kortin_vain_ladattuna_ja_tunnissa_katsotaan_enintaan_kuusi()
	{
		// Five videos already this hour, so one more is allowed.
		Tallennettu(12, 0, 0, "TunninKatsotutVideot=5", "ViimeTunti=" + DateTime.Now.Hour, "ViimePaiva=" + DateTime.Now.DayOfYear);
		Aja("send PeliController VideoMainosLuottokorttiinWrapper", "wait 0.2", "click YNappi", "wait 0.2");
		// The first request finds no ad loaded; five seconds later one is available.
		Assert.Equal("There's no video ad\navailable at this time :(", Ikkuna);
		Aja("click ContinueNappi", "wait 5", "send PeliController VideoMainosLuottokorttiinWrapper", "wait 0.2");
		Assert.Equal("Watch a short video\nand get 1 free Virtual Card?", Ikkuna);
		Aja("click YNappi", "wait 0.2");
		Assert.Equal("Thanks for watching,\nYou earned a free virtual card!", Ikkuna);
		Assert.Equal(1, Pc.setelit);
		Aja("click ContinueNappi", "wait 6", "send PeliController VideoMainosLuottokorttiinWrapper", "wait 0.2");
		// The sixth video this hour is refused; katsotut counts only the one watched in this run.
		Assert.Equal("There's no video ad\navailable at this time :(", Ikkuna);
		Assert.Equal(1, Palvelu<VideoMainokset>().katsotut);
		Assert.Contains("Analytics: video ad type 0", Host.Output);
	}

	[Fact]
	public void Videolla_ohitetaan_tyontekijan_lepo_ja_tuplataan_palkka()
	{
		YritysTestit.Tyontekija(0, 1, 0, 1, 5);
		// LepoJaljella0 gives Tyo0 300 seconds of rest, which the video skips.
		Tallennettu(12, 0, 0, "LepoJaljella0=300");
		Aja("wait 5");
		Mene("Tyot");
		Aja("click Huone1", "wait 1", "click VideoLepoNappi", "wait 0.2");
		Assert.Equal("Watch a short video\nand skip Tyo0's rest\nfor free?", Ikkuna);
		Aja("click YNappi", "wait 0.2");
		Assert.Equal("Thanks for watching,\nTyo0 is now fully rested!", Ikkuna);
		// Room 1's state becomes 2 once the rest is skipped.
		Assert.Equal(2, Skene.tc.HaeHuoneenTila(1));

		Aja("click ContinueNappi", "wait 6", "click SarasvuoMain", "wait 1", "click TuplapalkkaNappi", "wait 0.2", "click YNappi", "wait 0.2");
		Assert.Equal(2f, Kentta<float>(Pc, "bonusPalkkaKerroin"));
		// The doubled pay lasts 7200 seconds.
		Assert.Equal(7200, PlayerPrefs.GetInt("TuplapalkkaJaljella"));
		Assert.Contains("Video ad: watched to the end", Host.Output);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Valimainos_tulee_ajallaan_vasta_elokuvan_jalkeen_eika_mainoksettomalle()
	{
		Tallennettu(12, 100000, 0, "paivapelattu=1", "AikaSeurMainokseen=10");
		Aja("click ShopNappi", "click KauppaKategoria2", "wait 2");
		Osta(2, 2);
		// Seven seconds after the purchase no interstitial has shown. By nineteen seconds one has,
		// logged after the achievement line.
		Aja("wait 7");
		Assert.Equal(0, Palvelu<Mainokset>("Mainokset").naytetyt);
		Aja("wait 12");
		Assert.Equal(1, Palvelu<Mainokset>("Mainokset").naytetyt);
		Assert.True(Host.Output.IndexOf("Interstitial ad shown") > Host.Output.IndexOf("Google Play: Achievement unlocked: 5"));
		Sovelluskauppa.MerkitseMaksetuksi("virtual_cards_50");
		// Once a card pack is paid the game is ad-free, so 700 more seconds bring no second ad.
		Aja("click ContinueNappi", "wait 0.2", "send PeliController OstoPyyntoWrapper 1", "wait 0.2", "click ContinueNappi", "wait 700");
		Assert.Equal(1, Palvelu<Mainokset>("Mainokset").naytetyt);
	}

	[Fact]
	public void Kortit_ostetaan_kaupasta_vain_maksettuina()
	{
		Tallennettu(12, 0, 3);
		Aja("send PeliController OstoPyyntoWrapper 3", "wait 0.2");
		// An unpaid product gives no cards and ends the purchase.
		Assert.Contains("Store: virtual_cards_500_2 was not paid", Host.Output);
		Assert.Equal(3, Pc.setelit);
		Assert.False(Pc.ostetaanJotain);

		Sovelluskauppa.MerkitseMaksetuksi("virtual_cards_500_2");
		Aja("send PeliController OstoPyyntoWrapper 3", "wait 0.2");
		// Once paid, 500 cards are added to the 3 saved and AdFree is saved; no pending purchase
		// key is left.
		Assert.Equal(503, Pc.setelit);
		Assert.Equal("Thanks for your support!\n\nHere's\n500 Virtual Cards!", Ikkuna);
		Assert.True(PlayerPrefs.HasKey("AdFree"));
		Assert.False(PlayerPrefs.HasKey("TehtyInAppOsto"));
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Lahetys_ei_anna_kortteja_eika_poista_mainoksia()
	{
		Tallennettu(12, 0, 3, "paivapelattu=1", "AikaSeurMainokseen=10");
		Aja("send PeliController OstaVC 5", "send Mainokset AsetaAdFree", "wait 12");
		// send reaches only methods some button calls, so both calls are refused and logged. The
		// cards stay at 3, AdFree is not set, and the ad still shows.
		Assert.Equal(new[] { "send: no button of the scene calls PeliController.OstaVC", "send: no button of the scene calls Mainokset.AsetaAdFree" }, Virheet());
		Assert.Equal(3, Pc.setelit);
		Assert.False(PlayerPrefs.HasKey("AdFree"));
		Assert.Equal(1, Palvelu<Mainokset>("Mainokset").naytetyt);
	}

	[Fact]
	public void Tallennettu_maksettu_osto_annetaan_seuraavassa_kaynnistyksessa()
	{
		// A paid purchase saved before the start is delivered on start, and its key is removed.
		PlayerPrefs.SetString("TehtyInAppOsto", "virtual_cards_50");
		Tallennettu(12, 0, 0);
		Assert.Equal(60, Pc.setelit);
		Assert.False(PlayerPrefs.HasKey("TehtyInAppOsto"));
	}

	[Fact]
	public void Saavutukset_ja_tulostaulut_kirjataan_ja_valikko_nayttaa_ne()
	{
		Tallennettu(12, 0, 0, "RahaaKaytetty=1000000");
		Aja("click MenuNappi", "wait 0.3", "send PeliController AvaaMenuNakyma 1", "wait 0.2");
		// The million spent fills leaderboard 0, one of nine, and unlocks achievement 17.
		Assert.Equal(1000000, Palvelu<GooglePlay>().tulostaulut[0]);
		Assert.Equal(9, Palvelu<GooglePlay>().tulostaulut.Count);
		Assert.Contains(17, Palvelu<GooglePlay>().saavutukset);
		Aja("send PeliController AvaaAchievementit", "wait 0.2");
		Assert.Equal("Connect to Google Play?", Ikkuna);
		Aja("click YNappi", "wait 0.2");
		Assert.True(Kentta<bool>(Pc, "yhdistetty"));
		Assert.Contains("Google Play: achievements 17", Host.Output);
		Aja("send PeliController AvaaLeaderboardit");
		Assert.StartsWith("Google Play: leaderboards 0: 1000000, 1: 0", Host.Output[Host.Output.Count - 1]);
	}

	[Fact]
	public void Kerjalaisen_kuva_jaetaan_ilmoitukset_asetetaan_ja_arvostelu_avaa_kaupan_sivun()
	{
		Tallennettu(12, 20000, 0);
		Aja("send PeliController AloitaBeggarScreenshot", "wait 0.2", "tap", "wait 0.2", "send PeliController JaaBeggar", "send PeliController TallennaBeggarKuva");
		Jakaminen jako = Palvelu<Jakaminen>();
		// One screenshot is taken, shared and saved.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { jako.otetut, jako.jaetut, jako.tallennetut });
		Assert.True(Pc.scrNappiKuvatOtettuObjt.activeSelf);

		Aja("send PeliController AsetaNotification1 0", "send PeliController AsetaNotification2 1");
		// The default of -1 tells a missing key apart from a stored 0.
		Assert.Equal(new[] { 0, 1 }, new[] { PlayerPrefs.GetInt("Notification1", -1), PlayerPrefs.GetInt("Notification2", -1) });

		Mene("Tyot");
		Aja("click upgradeTyopaikkaa", "wait 1", "click KerrosCoinsNappi", "wait 1", "click YNappi", "wait 3", "click YNappi", "wait 0.2");
		// The first Yes after the upgrade does not open the store page; the next Yes does.
		Assert.DoesNotContain(Host.Output, r => r.StartsWith("OpenURL market:"));
		Aja("click YNappi");
		Assert.Contains(Host.Output, r => r.StartsWith("OpenURL market://details?id="));
	}
}
