/*
 * Checks the library, the workplace and the skip prices in the company scenes, using helpers
 * imported statically from YritysTestit. The saved game starts with 100,000 coins and 50 cards, as
 * the assertions show. Kirjastoon marks the library as visited, starts the game, enters the
 * Kirjasto scene and picks a worker. Tc reads Skene.tc, whose room states, study state and
 * candidate names are checked alongside Pc's coins and cards.
 */
using System;
using UnityEngine;
using Xunit;
using static YritysTestit;

/// <summary>The library and the rest of the company; then the skip prices (the once-a-day study and
/// the endurance's level limit have tests of their own).</summary>
public class KirjastoTestit : PeliPohja
{
	private static TyontekijaController Tc => Skene.tc;

	private void Kirjastoon(int tyoNro)
	{
		// Set before Kaynnista so that start-up reads it.
		PlayerPrefs.SetInt("KirjastossaVierailtu", 1);
		Kaynnista();
		Aja("wait 1");
		Mene("Kirjasto");
		Napit("KirjastoNappi", "ContinueNappi", "OmaTyontekija" + tyoNro);
	}

	[Fact]
	public void Opiskelu_antaa_expaa_ohitetaan_korteilla_ja_kerran_paivassa()
	{
		Tallennettu();
		Tyontekija(0, 1, 0);
		Kirjastoon(0);
		Assert.Contains("Tyo0, Chef", Teksti("KirjastoTeksti"));
		Napit("Koulutus1");
		Aja("click YNappi", "wait 2");
		// Study 1 costs 1,000 coins, and room 1 is at state 6 while the worker studies.
		Assert.Equal(100000 - 1000, Pc.slices);
		Assert.Equal(6, Tc.HaeHuoneenTila(1));
		Assert.StartsWith("Tyo0 is studying\n9m 5", Teksti("KoulutusAikaTeksti"));
		Napit("SkipKoulutusNappi", "YNappi");
		// Skipping costs 3 of the 50 cards and gives level 2 with 100 exp, with the room back at
		// state 2.
		Assert.Equal(50 - 3, Pc.setelit);
		Assert.Equal(2, Tyo(0).level);
		Assert.Equal(100, Tyo(0).exp);
		Assert.Equal(2, Tc.HaeHuoneenTila(1));

		Napit("KirjastoSulje", "KirjastoNappi", "ContinueNappi", "OmaTyontekija0", "Koulutus1");
		Assert.Equal("Tyo0 is exhausted\nfrom studying too\nmuch today.", Teksti("tausta_teksti"));
		Aja("click ContinueNappi");
		// Without this reset the second study of the same day is refused, as shown above;
		// Koulutus2 then costs 5,000, and 1,800 seconds finish it.
		Pc.NollaaKirjastoTiedot(); // the new day's reset
		Napit("Koulutus2", "YNappi");
		Assert.Equal(99000 - 5000, Pc.slices);
		Aja("wait 1800");
		Assert.False(Tc.OnkoKoulutuksessa());
		Assert.Empty(OmatVirheet());
	}

	[Fact]
	public void Kestavyys_nousee_korteilla_vasta_tasolta_kymmenen()
	{
		Tallennettu();
		// Worker 0 at 9 and worker 1 at 10: the endurance button shows only from level 10.
		Tyontekija(0, 1, 0, 9);
		Tyontekija(1, 2, 0, 10);
		Kirjastoon(0);
		Assert.Null(GameObject.Find("EnduranceNappi"));
		Napit("KirjastoSulje", "KirjastoNappi", "ContinueNappi", "OmaTyontekija1");
		Assert.Equal("Endurance\n10 VC", Teksti("EnduranceTeksti"));
		Napit("EnduranceNappi", "YNappi");
		// Endurance costs 10 of 50 cards and brings kerratLepoon to 2, and the rest after the
		// skipped work is then 55 to 60.
		Assert.Equal(40, Pc.setelit);
		Assert.Equal(2, Tyo(1).kerratLepoon);
		Mene("Tyot");
		Napit("Huone2");
		Aja("click Tehtava0", "wait 4");
		Napit("Huone2", "SkipTyoNappi", "YNappi");
		Assert.InRange(Tyo(1).lepoJaljella, 55, 60);
		Assert.Empty(OmatVirheet());
	}

	[Fact]
	public void Parhaat_tyontekijat_tehtyjen_toiden_mukaan()
	{
		Tallennettu();
		int[] tyot = { 5, 9, 1 };
		for (int i = 0; i < 3; i++) {
			// Works done 5, 9 and 1 put worker 1 first and worker 2 third; the fourth line stays
			// empty.
			Tyontekija(i, i + 1, i);
			PlayerPrefs.SetInt("TopWorker" + i, tyot[i]);
		}
		Tyopaikalla();
		Napit("TopWorkersNappi");
		Assert.Equal("1. Tyo1, Doctor\nLevel 1, 9 works done", Teksti("TopWorkerTeksti0"));
		Assert.StartsWith("3. Tyo2", Teksti("TopWorkerTeksti2"));
		Assert.Equal("", Teksti("TopWorkerTeksti3"));
	}

	[Fact]
	public void Uusi_paiva_ja_korteilla_paivitys_tuovat_uudet_ehdokkaat()
	{
		Tallennettu();
		// Yesterday as the last play date makes start-up a new day, and the candidates are not
		// named Ehdokas.
		PlayerPrefs.SetInt("edellinenPaiva", DateTime.Now.AddDays(-1).DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", DateTime.Now.AddDays(-1).Year);
		Kaynnista();
		Aja("wait 1");
		Assert.DoesNotContain("Ehdokas", PlayerPrefs.GetString("MyytavaNimi0"));
		KaynnistaUudelleen();
		Aja("wait 1");
		Mene("Tyot");
		Napit("TyoNappi");
		// The refresh countdown reads as hh:mm:ss.
		Assert.Matches(@"^\d\d:\d\d:\d\d$", Teksti("RefreshAikaTeksti"));
		string ennen = Tc.HaeMyytavanNimi(0) + Tc.HaeMyytavanNimi(1) + Tc.HaeMyytavanNimi(2);
		// Seed 3 fixes the refresh's draw; the refresh costs 3 cards and changes the names.
		UnityEngine.Random.InitState(3);
		Napit("RefreshNappi", "YNappi");
		Assert.Equal(47, Pc.setelit);
		Assert.NotEqual(ennen, Tc.HaeMyytavanNimi(0) + Tc.HaeMyytavanNimi(1) + Tc.HaeMyytavanNimi(2));
	}

	[Fact]
	public void Tuplapalkka_jatkuu_uudelleenkaynnistyksen_yli_ja_loppuu_ajallaan()
	{
		Tallennettu();
		Tyopaikalla();
		Napit("SarasvuoMain");
		Assert.NotNull(GameObject.Find("TuplapalkkaNappi"));
		Aja("wait 5", "click TuplapalkkaNappi", "wait 1", "click YNappi", "wait 10");
		// Double pay sets the multiplier to 2, and it survives a restart with 7,185 to 7,191
		// seconds left.
		Assert.Equal(2f, Kentta<float>(Pc, "bonusPalkkaKerroin"));
		KaynnistaUudelleen();
		Aja("wait 2");
		Assert.Equal(2f, Kentta<float>(Pc, "bonusPalkkaKerroin"));
		Assert.InRange(Pc.sarasvuoScript.jaljella, 7185, 7191);
		// With jaljella at 2, double pay ends within 3 seconds and TuplapalkkaJaljella is cleared.
		Pc.sarasvuoScript.jaljella = 2;
		Aja("wait 3");
		Assert.Equal(1f, Kentta<float>(Pc, "bonusPalkkaKerroin"));
		Assert.Equal(0, PlayerPrefs.GetInt("TuplapalkkaJaljella"));
		Assert.Empty(OmatVirheet());
	}

	[Fact]
	public void Xp_boost_tuplaa_expan_ja_tasot_ja_saavutukset_kerrotaan()
	{
		Tallennettu();
		PlayerPrefs.SetInt("Level", 9);
		PlayerPrefs.SetInt("Exp", 51000);
		Tyontekija(0, 1, 0, 10);
		Tyopaikalla();
		// Powerup 3 doubles experience, so the task gives worker 0 40 exp.
		Pc.AloitaPowerup(3);
		Napit("Huone1");
		Aja("click Tehtava0", "wait 125");
		Assert.Equal(40, Tyo(0).exp);
		Pc.LisaaExp(1000);
		Aja("wait 3");
		Assert.Equal("Businessman\nis now available for hire!", Teksti("GeneerinenTeksti"));
		// The level's window closed, signing in to Google Play; then the statistics page checks the achievements.
		Aja("click ContinueNappi", "wait 0.5", "click MenuNappi", "wait 0.5", "send PeliController AvaaAchievementit", "wait 0.2",
			"click YNappi", "wait 0.2", "send PeliController AvaaMenuNakyma 1", "wait 3");
		string saatu = "Google Play: Achievement unlocked: ";
		// Achievements 4 and 13 are reported, 14 is not.
		Assert.Contains(saatu + 4, Host.Output);
		Assert.Contains(saatu + 13, Host.Output);
		Assert.DoesNotContain(saatu + 14, Host.Output);
		Assert.Empty(OmatVirheet());
	}

	[Fact]
	public void Koulutus_kolikoilla_lopettaa_ensimmaisen_tyon_ja_puolittaa_seuraavat()
	{
		Tallennettu();
		Tyontekija(0, 1, 0);
		Tyontekija(1, 2, 0);
		Tyopaikalla();
		Napit("Huone1", "Tehtava1");
		// Paying coins for training task 0 finishes the first work: coins net of the pay drop by
		// about 3,000, room 1 is at state 5, and worker 1's next work takes 60.
		Aja("send PeliController EvalKoulutustehtavaRaha 0", "wait 1");
		Napit("YNappi");
		Assert.InRange(Pc.slices - Tyo(0).palkka, 100000 - 3005, 100000 - 2995);
		Assert.Equal(5, Tc.HaeHuoneenTila(1));
		Napit("ContinueNappi", "Huone2", "Tehtava0");
		Assert.Equal(60, Tyo(1).tyoAika);
		Assert.Empty(OmatVirheet());
	}

	[Fact]
	public void Ohitusten_hinnat_tulevat_jaljella_olevasta_palkasta_ja_ajasta()
	{
		Tallennettu();
		Tyontekija(0, 1, 8, 11);
		Tyopaikalla();
		Napit("Huone1");
		Aja("click Tehtava2", "wait 5");
		Napit("Huone1", "SkipTyoNappi");
		// At level 11, five seconds into task 2, skipping the work costs 17 cards and skipping the
		// rest costs 4.
		Assert.Equal("Skip Tyo0's work\n for 17 Virtual Cards?", Teksti("tausta_teksti"));
		Napit("YNappi", "SkipLepoNappi");
		Assert.Equal("Skip Tyo0's rest\n for 4 Virtual Cards?", Teksti("tausta_teksti"));
	}
}
