/*
 * Checks what a start or resume does, depending on the saved last day and pause time, for the
 * streak, the day's counters, the daily reward and quests. Kaynnista writes the last played date
 * and streak before starting, and Aika writes a pause time in the saved format. Hyvaksy forces the
 * kind of quest drawn and accepts it, and Valolla waits for the quest light. A new day shows as an
 * output line starting with jatketaankopelia, which Uusi looks for.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The day: the time away, a new day and its streak, the daily rewards and the quests.</summary>
public class PaivaTestit : PeliPohja
{
	/// <summary>A saved game after the tutorial, last played the given days (and years) ago.</summary>
	private void Kaynnista(int paiviaSitten, int putki = 0, int vuosiaSitten = 0)
	{
		PlayerPrefs.SetInt("Tutorial", 50);
		PlayerPrefs.SetInt("Level", 5);
		// Days and years are both taken off today, so paiviaSitten 0 with vuosiaSitten 1 gives
		// today's day of year one year earlier.
		DateTime paiva = DateTime.Now.AddDays(-paiviaSitten).AddYears(-vuosiaSitten);
		PlayerPrefs.SetInt("edellinenPaiva", paiva.DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", paiva.Year);
		PlayerPrefs.SetInt("paivatPutkeen", putki);
		Kaynnista();
		Aja("wait 1");
	}

	/// <summary>The time kept at pause or quit, as Tallenna64Tietoa writes it.</summary>
	private static void Aika(int sekunnitSitten) =>
		PlayerPrefs.SetString("UNBAika", Convert.ToBase64String(BitConverter.GetBytes(DateTime.Now.AddSeconds(-sekunnitSitten).Ticks)));

	/// <summary>The quest of that kind is drawn, shown and accepted.</summary>
	private static void Hyvaksy(int laji)
	{
		// ArvoTask runs first, and the kind it drew is then overwritten, so the light offers the
		// kind the test wants.
		Pc.ArvoTask();
		Aseta("arvottuTask", laji);
		Aja("click Taskvalo", "wait 0.2", "click TaskKylla", "wait 0.2");
	}

	/// <summary>
	/// Writes a private instance field of PeliController by name; a wrong name makes GetField
	/// return null and the call throw.
	/// </summary>
	private static void Aseta(string kentta, int arvo) =>
		typeof(PeliController).GetField(kentta, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(Pc, arvo);

	/// <summary>The game runs until the quest light is lit (at most the longest draw), then the commands.</summary>
	private static void Valolla(params string[] komennot)
	{
		// At most 140 waits of ten seconds, 1400 seconds of game time, before the commands run
		// anyway.
		for (int s = 0; s < 140 && GameObject.Find("Taskvalo") == null; s++)
			Aja("wait 10");
		Aja(komennot);
	}

	private static bool Uusi() => Host.Output.Exists(r => r.StartsWith("jatketaankopelia"));

	[Fact]
	public void Poissaolo_lasketaan_kaynnistyksessa_ja_jatkaessa()
	{
		PlayerPrefs.SetInt("TuplapalkkaJaljella", 7200);
		PlayerPrefs.SetInt("AutoaikaJaljella", 3000);
		Aika(1000);
		Kaynnista(0);
		// The start sees the 1000 seconds away, but JatketaankoPelia is false because this is a
		// start, not a resume.
		Assert.Equal(1000, Pc.HaeAikaEro());
		Assert.False(Pc.JatketaankoPelia());
		// TuplapalkkaJaljella drops from 7200 by the 1000 seconds away and about two seconds of
		// running, hence 6198 to 6200. AutoaikaJaljella drops from 3000 to 2000.
		Assert.InRange(Pc.sarasvuoScript.jaljella, 6198, 6200);
		Assert.Equal(2f, Kentta<float>(Pc, "bonusPalkkaKerroin"));
		Assert.Equal(2000, Pc.varasto.HaeAutoaikaJaljella());

		Aja("pause");
		// Pausing stores the current time in UNBAika, which Aika then replaces with 500 seconds
		// ago.
		Assert.InRange(new DateTime(Pc.Hae64Tietoa("UNBAika")), DateTime.Now.AddSeconds(-2), DateTime.Now.AddSeconds(2));
		Aika(500);
		Aja("resume", "wait 0.1");
		Assert.Equal(500, Pc.HaeAikaEro());
		Assert.True(Pc.JatketaankoPelia());
		// On resume the 500 seconds come off again: 6200 - 500 = 5700, less the time run since.
		Assert.InRange(Pc.sarasvuoScript.jaljella, 5697, 5700);
		Assert.Empty(Virheet());

		Aja("wait 100");
		Application.LoadLevel(0);
		Aja("wait 1");
		Assert.InRange(((UNBAika)Pc.GetComponent(typeof(UNBAika))).HaeAika(), DateTime.Now.AddSeconds(-2), DateTime.Now.AddSeconds(2));
	}

	[Fact]
	public void Uusi_paiva_nostaa_putken_ja_nollaa_paivan_asiat()
	{
		PlayerPrefs.SetInt("PongKerrat", 3);
		PlayerPrefs.SetInt("PaivanTaskit", 2);
		PlayerPrefs.SetInt("Minorvoitot0", 1);
		PlayerPrefs.SetInt("Koulutettu1", 1);
		// One day ago with a streak of 6: the new day raises the streak to 7 and clears the day's
		// counters.
		Kaynnista(1, 6);
		Assert.Equal(7, PlayerPrefs.GetInt("paivatPutkeen"));
		Assert.Equal(DateTime.Now.DayOfYear, PlayerPrefs.GetInt("edellinenPaiva"));
		Assert.Equal("There are new workers\nlooking for a job!", Teksti("tausta_teksti"));
		// The three counters sum to zero; Minorvoitot0 is deleted rather than zeroed.
		Assert.Equal(0, PlayerPrefs.GetInt("PongKerrat") + PlayerPrefs.GetInt("PaivanTaskit") + PlayerPrefs.GetInt("Koulutettu1"));
		Assert.False(PlayerPrefs.HasKey("Minorvoitot0"));
		Assert.True(PlayerPrefs.HasKey("rLista0"));
		Aja("wait 11");
		Assert.Contains(Host.Output, r => r.Contains("Achievement"));

		KaynnistaUudelleen();
		Aja("wait 1");
		// A restart on the same day is not a new day and keeps the streak at 7.
		Assert.False(Uusi());
		Assert.Equal(7, PlayerPrefs.GetInt("paivatPutkeen"));
		PlayerPrefs.SetInt("PongKerrat", 2);
		Pc.UusiPaivaDM(); // midnight's invoke, sixteen hours of the game's time away
		Aja("wait 1");
		// Calling UusiPaivaDM directly acts as midnight: the streak goes to 8 and the pong count
		// is reset again.
		Assert.Equal(8, PlayerPrefs.GetInt("paivatPutkeen"));
		Assert.Equal(0, PlayerPrefs.GetInt("PongKerrat"));
	}

	[Fact]
	public void Paivan_palkinto_laatikosta_kerran()
	{
		Kaynnista(1, 2);
		Aja("click ContinueNappi", "wait 1");
		// A streak of 2 from one day ago becomes 3, which is shown as Day 4.
		Assert.Equal("Day 4", Teksti("RewardsNPaiva"));
		int kortit = Pc.setelit;
		// Two clicks on the box pay once, one or two cards. The box is then gone, and a restart
		// today does not bring it back.
		Aja("click DailyRewards", "wait 0.2", "click DailyRewards", "wait 2");
		Assert.InRange(Pc.setelit - kortit, 1, 2);
		Assert.StartsWith("Congratulations,\nyou received", Teksti("tausta_teksti"));
		Assert.Null(GameObject.Find("DailyRewards"));
		KaynnistaUudelleen();
		Aja("wait 2");
		Assert.Null(GameObject.Find("DailyRewards"));
	}

	[Fact]
	public void Tehtava_tulee_hyvaksytaan_suoritetaan_palkitaan_ja_luovutetaan()
	{
		// Seed 8 makes the first quest drawn kind 0 or 5, the two kinds this test completes.
		UnityEngine.Random.InitState(8);
		Kaynnista(0);
		Valolla("click Taskvalo", "wait 0.2");
		int laji = Kentta<int>(Pc, "arvottuTask");
		TextMesh puhe = (TextMesh)GameObject.Find("TaskMalli").transform.Find("Puhe").GetComponent(typeof(TextMesh));
		Assert.Equal(Pc.task[laji].kysymys, puhe.text);
		Aja("click TaskKylla", "wait 0.2");
		Assert.Equal(laji, Pc.nTask);
		Assert.Contains(laji, new[] { 0, 5 });
		// Kind 5 is completed by adding its goal in coins, and kind 0 by tapping its goal number
		// of times.
		if (laji == 5)
			Pc.slices += Pc.task[5].paaty;
		else
			for (int i = 0; i < Pc.task[0].paaty; i++)
				Aja("tap 0 0.5");
		Aja("wait 1");
		Assert.Equal(-1, Pc.nTask);
		Assert.NotNull(GameObject.Find("TaskPalkintoUI"));
		int kortit = Pc.setelit, kolikot = Pc.slices;
		Aja("click TaskPalkintoNappi", "wait 3");
		Assert.True(Pc.setelit > kortit || Pc.slices >= kolikot + 15000);
		Assert.Equal(1, PlayerPrefs.GetInt("Taskeja"));

		// Declining removes the light. Accepting the next quest shows the meter, and the light's
		// No then gives that quest up.
		Valolla("click Taskvalo", "wait 0.2", "click TaskEi", "wait 0.2");
		Assert.Null(GameObject.Find("Taskvalo"));
		Valolla("click Taskvalo", "wait 0.2", "click TaskKylla", "wait 0.2");
		Assert.NotNull(GameObject.Find("TaskMittariObj"));
		Aja("click Taskvalo", "wait 0.2", "click TaskEi", "wait 0.2");
		Assert.Equal(-1, Pc.nTask);
		Assert.Null(GameObject.Find("TaskMittariObj"));
	}

	[Theory]
	[InlineData(0, 0, 4, 4, false)]
	[InlineData(1, 0, 4, 5, true)]
	[InlineData(2, 0, 4, 0, true)]
	[InlineData(0, 1, 4, 0, true)]
	public void Putki_jatkuu_kasvaa_tai_nollautuu(int paiviaSitten, int vuosiaSitten, int putki, int odotettu, bool uusi)
	{
		// Same day keeps streak 4 with no new day, and one day later adds 1. A two-day gap resets
		// the streak to 0, and so does the same day of year one year ago.
		Kaynnista(paiviaSitten, putki, vuosiaSitten);
		Assert.Equal(odotettu, PlayerPrefs.GetInt("paivatPutkeen"));
		Assert.Equal(uusi, Uusi());
	}

	[Fact]
	public void Ensimmainen_kaynnistys_aloittaa_putken_nollasta()
	{
		Kaynnista();
		Aja("wait 1");
		Assert.True(Uusi());
		Assert.Equal(0, PlayerPrefs.GetInt("paivatPutkeen"));
		Assert.Equal(DateTime.Now.Year, PlayerPrefs.GetInt("edellinenVuosi"));
	}

	[Theory]
	[InlineData(1, 0, "Day 1", "7,000 coins!")]
	[InlineData(0, 0, "Day 2", "a free Scratch Card!")]
	[InlineData(0, 2, "Day 4", "Virtual Cards!")]
	[InlineData(0, 3, "Day 5", "Virtual Cards!")]
	[InlineData(0, 6, "Day 3", " coins!")]
	public void Paivan_palkinto_putken_mukaan(int lisaPaivia, int putkiEnnen, string paiva, string palkinto)
	{
		UnityEngine.Random.InitState(1);
		// The rows' labels fit streak % 5 + 1 after the new day. A streak of 6 becomes 7 and shows
		// Day 3; a two-day gap resets to 0, which shows Day 1.
		Kaynnista(1 + lisaPaivia, putkiEnnen);
		Aja("click ContinueNappi", "wait 1");
		Assert.Equal(paiva, Teksti("RewardsNPaiva"));
		Aja("click DailyRewards", "wait 2");
		Assert.EndsWith(palkinto, Teksti("tausta_teksti"));
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(1, 40)]
	[InlineData(2, 1)]
	[InlineData(3, 1)]
	[InlineData(4, 0)]
	[InlineData(5, 41)]
	public void Tehtavan_laji_laskee_vain_omat_pisteensa(int laji, int pisteet)
	{
		Kaynnista(0);
		Hyvaksy(laji);
		// Every scoring event then fires once: a coin arriving, 40 coins added, a finished scratch
		// card and a won pong game. The expected points show which events each kind counts; kind 4
		// counts none of them.
		Pc.KolikkoPerilla();
		Pc.LisaaSiivu(40, Vector3.zero, 3);
		Pc.StartCoroutine(Pc.ArpaValmis(3, true));
		Pc.StartCoroutine(Pc.LopetaPong(true));
		Aja("wait 6");
		Assert.Equal(pisteet, Kentta<int>(Pc, "nTaskPisteet"));
	}

	[Fact]
	public void Palvelutehtavaan_lasketaan_vain_pyydetyn_ammatin_pyydetty_tyo()
	{
		// Two hired workers, with professions 2 and 3, in rooms 1 and 2.
		PlayerPrefs.SetInt("OmatTyontekijat", 2);
		for (int i = 0; i < 2; i++) {
			PlayerPrefs.SetInt("Palkattu" + i, i + 1);
			PlayerPrefs.SetString("Nimi" + i, "Tyo" + i);
			PlayerPrefs.SetInt("AmmattiNro" + i, 2 + i);
			PlayerPrefs.SetInt("TyontekijaLevel" + i, 1);
			PlayerPrefs.SetInt("Huonetila" + (i + 1), 2);
			PlayerPrefs.SetInt("HuoneenTyontekija" + (i + 1), i);
		}
		Kaynnista(0);
		Hyvaksy(4);
		Assert.Contains(Kentta<int>(Pc, "tyoTaskAmmatti"), new[] { 2, 3 });
		Assert.Contains(Pc.task[4].nimi, Pc.task[4].kysymys);
		// The company asks for the police officer's first task; the start's own draw of the next
		// quest, which would draw the asked task again, is put off.
		Pc.CancelInvoke("ArvoTask");
		Aseta("tyoTaskAmmatti", 2);
		Aseta("tyoTaskTehtava", 0);
		Mene("Tyot");
		// Both workers are given task 0, but only the profession-2 worker matches the asked task,
		// so one point is scored after 125 seconds.
		foreach (int huone in new[] { 1, 2 })
			Aja("click Huone" + huone, "wait 1", "click Tehtava0", "wait 1", "key escape", "wait 1");
		Aja("wait 125");
		Assert.Equal(1, Kentta<int>(Pc, "nTaskPisteet"));
	}
}
