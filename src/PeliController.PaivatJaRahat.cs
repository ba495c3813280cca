/*
 * Part of the main game controller that handles timed tasks, day changes and the daily-rewards
 * streak, and routes every coin credit through one LisaaSiivu entry point. A finished task picks a
 * reward, waits for a free screen, shows it and schedules the next task. OtaTaskPalkinto then pays
 * it out. A day change resets per-day PlayerPrefs counters, re-arms the next-day timer and may
 * open the streak reward box, which DailyRewards pays when tapped. PaivitaTilastot turns passive
 * income into credits and keeps the coins-per-minute display, while two timer-driven ladders raise
 * or drop the coin multiplier and the visible coin piles by how much was collected.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;

public partial class PeliController : MonoBehaviour {
	/// <summary>
	/// Coroutine run when a task is completed. Random.Range(0, 3) &lt; 2 makes the reward Virtual
	/// Cards two times in three and coins otherwise. The int Range maximum is exclusive, so level 2
	/// gives 2–3 cards and level 5 or above gives 3–5. Coins come from the table by environment
	/// level, e.g. level 2 gives 200000.
	/// </summary>
	public IEnumerator TaskSuoritettu() {
		taskMittariObj.SetActive(false);
		taskObj.SetActive(false);
		nTask = -1;
		int[] palkintoKTaulukko = new int[] {15000, 50000, 200000, 500000, 1000000, 2500000};
		bool palkintoOnVC = false;
		if (UnityEngine.Random.Range(0, 3) < 2) {
			palkintoOnVC = true;
		}
		if (palkintoOnVC) {
			taskPalkinto = 2;
			if (ymparistolevel == 2) {
				taskPalkinto = UnityEngine.Random.Range(2, 4);
			} else if (ymparistolevel == 3) {
				taskPalkinto = UnityEngine.Random.Range(2, 5);
			} else if (ymparistolevel == 4) {
				taskPalkinto = UnityEngine.Random.Range(2, 6);
			} else if (ymparistolevel >= 5) {
				taskPalkinto = UnityEngine.Random.Range(3, 6);
			} 
		} else {
			if (ymparistolevel < palkintoKTaulukko.Length) {
				taskPalkinto = palkintoKTaulukko[ymparistolevel];
			} else {
				// Beyond the table the coin reward stays at the table's last amount.
				taskPalkinto = palkintoKTaulukko[palkintoKTaulukko.Length - 1];
			} 
		}
		// Holds the reward popup until the player is in one of the three listed places and no
		// window is open, checking once per frame.
		while (((paikkatila == PaikkaTilat.Kerjays || paikkatila == PaikkaTilat.Tyopaikka || paikkatila == PaikkaTilat.Kirjasto) && ikkunatila == IkkunaTilat.eiMikaan) == false) {
			yield return null;
		}
		taskPalkintoUI.SetActive(true);
		TextMesh tPalkintoTeksti = (TextMesh)GameObject.Find("TaskPalkintoTeksti").GetComponent(typeof(TextMesh));
		SpriteRenderer tPalkintoSRend = (SpriteRenderer)GameObject.Find("TaskValuuttaKuva").GetComponent(typeof(SpriteRenderer));
		// Cards and coins share one text; only the colour and the currency sprite set below tell
		// them apart.
		tPalkintoTeksti.text = String.Empty+MuotoileRaha(taskPalkinto);
		if (palkintoOnVC) {
			tPalkintoTeksti.color = new Color32(135, 161, 178, 255);
			tPalkintoSRend.sprite = rndSpritet[2];
		} else {
			tPalkintoTeksti.color = new Color32(233, 199, 84, 255);
			tPalkintoSRend.sprite = rndSpritet[1];
		}
		SoitaAani(6);
		// Taskeja is the lifetime count used for the 1 and 20 achievements. PaivanTaskit is the
		// per-day count that UusiPaiva resets and ArvoTaskinAika reads.
		PlayerPrefs.SetInt("Taskeja", PlayerPrefs.GetInt("Taskeja")+1);
		PlayerPrefs.SetInt("PaivanTaskit", PlayerPrefs.GetInt("PaivanTaskit")+1);
		int taskejaVedetty = PlayerPrefs.GetInt("Taskeja");
		if (taskejaVedetty == 1) {
			AsetaAchievement(AchisKeys.TASK_1);
		} else if (taskejaVedetty == 20) {
			AsetaAchievement(AchisKeys.TASK_2);
		} 
		// The next task is drawn after a random delay, so completing a task is what keeps the task
		// cycle going.
		Invoke("ArvoTask", ArvoTaskinAika());
		yield break;
	}

	/// <summary>
	/// Pays the reward chosen in TaskSuoritettu. Card rewards are at most 5 and the smallest coin
	/// reward is 15000, so the value alone tells the two apart. Card rewards under 20 go to
	/// LisaaSeteli, while coins are counted in over time. Experience is 300 per level step, e.g.
	/// level 3 gives 1200.
	/// </summary>
	public void OtaTaskPalkinto() {
		taskPalkintoUI.SetActive(false);
		LisaaExp(300 * (ymparistolevel + 1));
		if (taskPalkinto < 20) {
			LisaaSeteli(taskPalkinto);
		} else {
			StartCoroutine(LisaaSiivuAnimaatio(taskPalkinto, 4));
		} 
		if (tiedotLadattu) {
			TallennaOleelliset();
		} 
	}

	/// <summary>
	/// Delay in seconds before the next task. It is 30–840 normally and 30–1400 once two tasks have
	/// been done today, which spaces out later tasks.
	/// </summary>
	public float ArvoTaskinAika() {
		if (PlayerPrefs.GetInt("PaivanTaskit") >= 2) {
			return UnityEngine.Random.Range(30f, 1400f);
		}
		return UnityEngine.Random.Range(30f, 840f);
	}

	public void AsetaTaskVastaus(int vastaus) {
		taskVastaus = vastaus;
	}

	/// <summary>
	/// True only when both the profession and the task number match the stored work task.
	/// </summary>
	public bool OnkoTyoTaskSuoritettu(int suorittavaAmmatti, int suoritettuTehtava) {
		return tyoTaskAmmatti == suorittavaAmmatti && tyoTaskTehtava == suoritettuTehtava;
	}

	/// <summary>
	/// Hiding moves both meter renderers to sorting order -5 instead of disabling them, and showing
	/// puts them back to 0.
	/// </summary>
	public void TaskObjPaalle(bool paalle) {
		if (!paalle) {
			taskSprite.enabled = false;
			taskMittariSisus.sortingOrder = -5;
			taskMittariTausta.sortingOrder = -5;
		} else {
			taskSprite.enabled = true;
			taskMittariSisus.sortingOrder = 0;
			taskMittariTausta.sortingOrder = 0;
		} 
	}

	/// <summary>
	/// Night is local device time before 06:00 or from 19:00 on, since hour 18 still counts as day.
	/// The environment is re-applied only after initialisation and in a continued game, so it can
	/// switch to its night look.
	/// </summary>
	public void Aika() {
		int aika = DateTime.Now.Hour;
		if (aika < 6 || aika > 18) {
			onYo = true;
		} else {
			onYo = false;
		} 
		AsetaYoObjektit(onYo);
		if (peliAlustettu && jatketaankoPelia) {
			VaihdaYmparisto(swYmparistoIndeksi);
		} 
	}

	public bool OnkoYo() {
		return onYo;
	}

	public void AsetaYoObjektit(bool paalle) {
		for (int i = 0; i < yoObjt.Length; i++) {
			yoObjt[i].SetActive(paalle);
		}
	}

	/// <summary>
	/// Places the night overlay for a floor number that starts at 1. After the decrement, floor 1
	/// sits at y 8.011 and each floor above is 3.4 higher and 0.1 further in z. Floor 3 becomes
	/// index 2, lands at y 14.811 and z 0.2, and is mirrored because even indices are flipped. Each
	/// piece is parented under the first night object, so AsetaYoObjektit toggles it with the rest.
	/// </summary>
	public void LisaaYoSiivu(int _kerrosmaara) {
		_kerrosmaara--;
		GameObject instance = Instantiate(yoSiivu);
		Transform itr = (Transform)instance.GetComponent(typeof(Transform));
		itr.position = new Vector3(-40, 8.011f + _kerrosmaara * 3.4f, _kerrosmaara * 0.1f);
		if (_kerrosmaara % 2 == 0) {
			itr.localScale = new Vector2(-itr.localScale.x, itr.localScale.y);
		} 
		itr.parent = (Transform)yoObjt[0].GetComponent(typeof(Transform));
	}

	/// <summary>
	/// Stores the time offset and passes it, with the continue flag, to the three systems that
	/// track time.
	/// </summary>
	public void AsetaAikaEro(int ero) {
		aikaEro = ero;
		imperium.PaivitaAikaEro(ero, jatketaankoPelia);
		varasto.PaivitaAikaEro(ero, jatketaankoPelia);
		sarasvuoScript.PaivitaAikaEro(ero, jatketaankoPelia);
	}

	public int HaeAikaEro() {
		return aikaEro;
	}

	/// <summary>
	/// Schedules UusiPaivaDM for when the next day starts. Callers cancel any earlier pending call
	/// first so only one is queued.
	/// </summary>
	public void TarkastaAikaSeuraavaanPaivaan() {
		Invoke("UusiPaivaDM", LaskeAikaSeuraavaanPaivaan());
	}

	/// <summary>
	/// Day rollover reached while the game is running. The streak is increased and the current day
	/// of year and year are saved. jatketaankoPelia is set before UusiPaiva so that it takes the
	/// continued-game branches.
	/// </summary>
	public void UusiPaivaDM() {
		UNBAika unbAika = (UNBAika)GetComponent(typeof(UNBAika));
		int paivatPutkeen = PlayerPrefs.GetInt("paivatPutkeen")+1;
		PlayerPrefs.SetInt("paivatPutkeen", paivatPutkeen);
		PlayerPrefs.SetInt("edellinenPaiva", unbAika.HaeAika().DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", unbAika.HaeAika().Year);
		jatketaankoPelia = true;
		UusiPaiva(paivatPutkeen);
	}

	public bool JatketaankoPelia() {
		return jatketaankoPelia;
	}

	public void AsetaJatketaankoPelia() {
		print("ASETETAAN jatketaankoPelia");
		jatketaankoPelia = true;
	}

	/// <summary>
	/// Shared new-day handling. A streak of 0 announces new workers only when a Level save already
	/// exists. In a fresh session work objects are drawn and own units spawned, while a continued
	/// game only flags uudetTyontekijat.
	/// </summary>
	public void UusiPaiva(int paivatPutkeen) {
		if (paivatPutkeen == 0 && PlayerPrefs.HasKey("Level")) {
			AvaaIkkuna("There are new workers\nlooking for a job!");
		} else if (paivatPutkeen > 0) {
			AvaaIkkuna("There are new workers\nlooking for a job!");
		} 
		if (paivatPutkeen >= 7) {
			StartCoroutine(AsetaAchievementKunYhdistetty(AchisKeys.SEVEN));
		} 
		if (!jatketaankoPelia) {
			tc.ArvoTyoObjektit();
		} else {
			uudetTyontekijat = true;
		} 
		if (!jatketaankoPelia && PlayerPrefs.HasKey("Level")) {
			tc.SpawnaaOmat();
		} 
		// Cancelling before re-arming keeps exactly one next-day timer pending.
		CancelInvoke("UusiPaivaDM");
		TarkastaAikaSeuraavaanPaivaan();
		// Per-day counters are reset here: the Pong plays, the task count that ArvoTaskinAika
		// reads, the stacker keys and the interstitial count.
		PlayerPrefs.SetInt("PongKerrat", 0);
		PlayerPrefs.SetInt("PaivanTaskit", 0);
		PoistaStackerKeyt();
		// paivapelattu is set once and never cleared in this code, so this branch runs at most
		// once per save.
		if (!PlayerPrefs.HasKey("paivapelattu") && paivatPutkeen > 0) {
			PlayerPrefs.SetInt("paivapelattu", 1);
			ArvoUusiMainos();
		} 
		PlayerPrefs.SetInt("PaivanIntersitial", 0);
		if (PlayerPrefs.HasKey("ACHITarkistettu")) {
			PlayerPrefs.DeleteKey("ACHITarkistettu");
		} 
		// Delayed half a second after the new-day setup.
		Invoke("NollaaKirjastoTiedot", 0.5f);
		((Satunnaisuutta)GameObject.Find("Satunnaisuutta").GetComponent(typeof(Satunnaisuutta))).ArvoRuokalista();
		// Daily rewards are offered only once tutorial progress is past 40.
		if (tutorial > 40) {
			StartCoroutine(AvaaDailyRewards(paivatPutkeen));
		} 
		print(String.Empty+"jatketaankopelia "+jatketaankoPelia);
		if (jatketaankoPelia) {
			tc.JatkaOmienPelia();
		} 
		if (jatketaankoPelia) {
			Aika();
		} 
	}

	/// <summary>
	/// Called when the same day is continued rather than a new one starting. It re-arms the
	/// next-day timer the same way UusiPaiva does. A prestige flagged by PrestigeOtettuAsken is
	/// applied once and the key removed.
	/// </summary>
	public void PaivaJatkuu(bool peliaJatketaan) {
		CancelInvoke("UusiPaivaDM");
		TarkastaAikaSeuraavaanPaivaan();
		jatketaankoPelia = peliaJatketaan;
		tc.TarkistaSpawnataankoArvotut();
		print(String.Empty+"PaivaJatkuu jatketaankopelia "+jatketaankoPelia);
		if (peliaJatketaan) {
			tc.JatkaOmienPelia();
		} 
		if (peliaJatketaan) {
			Aika();
		} 
		if (PlayerPrefs.HasKey("PrestigeOtettuAsken")) {
			PrestigeOtettu();
			PlayerPrefs.DeleteKey("PrestigeOtettuAsken");
		} 
	}

	/// <summary>
	/// Clears the training flags Koulutettu1 through (kerrokset + 1) * 3. For example, kerrokset 2
	/// clears keys 1 to 9.
	/// </summary>
	public void NollaaKirjastoTiedot() {
		int maxKoulutusTaso = (tc.kerrokset + 1) * 3;
		for (int i = 1; i < maxKoulutusTaso + 1; i++) {
			PlayerPrefs.SetInt(String.Empty+"Koulutettu"+i, 0);
		}
	}

	/// <summary>
	/// Opens the streak reward box once no other window or mini-game is showing. Rewards cycle over
	/// six boxes: streaks above 5 map to 1–5, so 7 becomes 2 and 10 becomes 5. Boxes before the
	/// current one are drawn as already opened, and the arrow and "Day N" label mark the current
	/// one, e.g. streak 12 gives index 2 and "Day 3".
	/// </summary>
	public IEnumerator AvaaDailyRewards(int paivatPutkeen) {
		paiviaPelattuPutkeen = paivatPutkeen;
		saaPainaaReward = false;
		while (ikkunaAuki || (paikkatila  == PaikkaTilat.BegChat || paikkatila  == PaikkaTilat.Stacker || paikkatila  == PaikkaTilat.Pong || paikkatila  == PaikkaTilat.Arpa || elokuvaKaynnissa)) {
			yield return new WaitForSeconds(0f);
		}
		// Claiming the window flag here keeps other windows from opening until DailyRewards clears
		// it.
		ikkunaAuki = true;
		RewardsLaatikko.SetActive(true);
		if (paiviaPelattuPutkeen > 5) {
			if (paiviaPelattuPutkeen % 5 == 0) {
				paiviaPelattuPutkeen = 5;
			} else {
				paiviaPelattuPutkeen %= 5;
			} 
		} 
		int i = 0;
		while (i < paiviaPelattuPutkeen) {
			LoopClamp nLC = (LoopClamp)GameObject.Find(String.Empty+"palkinto"+i).GetComponent(typeof(LoopClamp));
			nLC.AsetaVariA(0f);
			SpriteAnimaatio sAnimaatio = (SpriteAnimaatio)GameObject.Find(String.Empty+"rewardboksi"+i).GetComponent(typeof(SpriteAnimaatio));
			sAnimaatio.AsetaSprite(1);
			i++;
		}
		Transform nRewardTr = (Transform)GameObject.Find(String.Empty+"rewardboksi"+paiviaPelattuPutkeen).GetComponent(typeof(Transform));
		Vector3 nuoliPaikka = ((Transform)GameObject.Find("rewardsnuoli").GetComponent(typeof(Transform))).position;
		nuoliPaikka.x = nRewardTr.position.x;
		((Transform)GameObject.Find("rewardsnuoli").GetComponent(typeof(Transform))).position = nuoliPaikka;
		((TextMesh)GameObject.Find("RewardsNPaiva").GetComponent(typeof(TextMesh))).text = String.Empty+"Day "+(paiviaPelattuPutkeen+1);
		LoopClamp dlt = (LoopClamp)GameObject.Find("dailyrewardsteksti").GetComponent(typeof(LoopClamp));
		dlt.Kaynnista();
		yield return new WaitForSeconds(0.5f);
		// Taps are ignored until half a second after the box appears.
		saaPainaaReward = true;
	}

	/// <summary>
	/// Pays the reward for the box index set by AvaaDailyRewards. Clearing saaPainaaReward at the
	/// start makes a second tap do nothing.
	/// </summary>
	public IEnumerator DailyRewards() {
		if (!(saaPainaaReward)) {
			yield break;
		}
		saaPainaaReward = false;
		LoopClamp dlt = (LoopClamp)GameObject.Find("dailyrewardsteksti").GetComponent(typeof(LoopClamp));
		dlt.Pysayta();
		dlt.AsetaVariA(0f);
		GameObject nPalkintoObj = GameObject.Find(String.Empty+"palkinto"+paiviaPelattuPutkeen);
		LoopClamp nLC = (LoopClamp)nPalkintoObj.GetComponent(typeof(LoopClamp));
		nLC.Kaynnista();
		SoitaAani(18);
		int[] kolikkoPalkinnot = new int[] {10000, 20000, 30000, 50000, 100000, 200000};
		int[] seteliPalkinnot = new int[] {1, 2, 3, 5, 7, 8, 9, 10};
		// Coin rewards are scaled by this multiplier, while card and scratch-card rewards are not.
		int ymparistoKKerroin = HaeVaihtocoinsKerroin();
		int kolikkoPalkinto = 0;
		int seteliPalkinto = 0;
		bool arpaPalkinto = false;
		switch (paiviaPelattuPutkeen) {
			case 0:
				kolikkoPalkinto = 7000 * ymparistoKKerroin;
				StartCoroutine(LisaaSiivuAnimaatio(kolikkoPalkinto, 4));
				break;

			case 1:
				arpaPalkinto = true;
				rewardArpa = true;
				break;

			case 2:
				// Random.Range(0, 4) picks one of the first four coin amounts, 10000 to 50000
				// before the multiplier.
				kolikkoPalkinto = kolikkoPalkinnot[UnityEngine.Random.Range(0, 4)] * ymparistoKKerroin;
				StartCoroutine(LisaaSiivuAnimaatio(kolikkoPalkinto, 4));
				break;

			case 3:
				// Either 1 or 2 cards.
				seteliPalkinto = seteliPalkinnot[UnityEngine.Random.Range(0, 2)];
				LisaaSeteli(seteliPalkinto);
				break;

			case 4:
				// 30000 or 50000 coins before the multiplier, plus one card.
				kolikkoPalkinto = kolikkoPalkinnot[UnityEngine.Random.Range(2, 4)] * ymparistoKKerroin;
				seteliPalkinto = 1;
				StartCoroutine(LisaaSiivuAnimaatio(kolikkoPalkinto, 4));
				LisaaSeteli(seteliPalkinto);
				break;

			case 5:
				// On the sixth box, each outcome has a one-in-three chance: large coins only, 3–8
				// cards, or coins and cards together.
				int rndNro = UnityEngine.Random.Range(0, 3);
				if (rndNro == 0) {
					kolikkoPalkinto = kolikkoPalkinnot[UnityEngine.Random.Range(3, kolikkoPalkinnot.Length)] * ymparistoKKerroin;
					StartCoroutine(LisaaSiivuAnimaatio(kolikkoPalkinto, 4));
				} else if (rndNro == 1) {
					seteliPalkinto = seteliPalkinnot[UnityEngine.Random.Range(2, 6)];
					LisaaSeteli(seteliPalkinto);
				} else {
					kolikkoPalkinto = kolikkoPalkinnot[UnityEngine.Random.Range(1, 5)] * ymparistoKKerroin;
					seteliPalkinto = seteliPalkinnot[UnityEngine.Random.Range(0, 3)];
					StartCoroutine(LisaaSiivuAnimaatio(kolikkoPalkinto, 4));
					LisaaSeteli(seteliPalkinto);
				} 
				break;

		}
		Sprite palkintoKuva = ((SpriteRenderer)nPalkintoObj.GetComponent(typeof(SpriteRenderer))).sprite;
		// The message follows which amounts ended up non-zero. A scratch-card day leaves both
		// amounts at 0 and falls through to the last branch.
		if (kolikkoPalkinto > 0 && seteliPalkinto == 0 && !arpaPalkinto) {
			AvaaIkkuna(String.Empty+"Congratulations,\nyou received "+MuotoileRaha(kolikkoPalkinto)+" coins!", palkintoKuva);
		} else if (kolikkoPalkinto == 0 && seteliPalkinto > 0 && !arpaPalkinto) {
			AvaaIkkuna(String.Empty+"Congratulations,\nyou received "+seteliPalkinto+" Virtual Cards!", palkintoKuva);
		} else if (kolikkoPalkinto > 0 && seteliPalkinto > 0) {
			AvaaIkkuna(String.Empty+"Congratulations,\nyou received "+MuotoileRaha(kolikkoPalkinto)+" coins\nand "+seteliPalkinto+" Virtual Cards!", palkintoKuva);
		} else if (arpaPalkinto) {
			AvaaIkkuna("Congratulations,\nyou received\na free Scratch Card!");
		} 
		yield return new WaitForSeconds(0.8f);
		SpriteAnimaatio sAnimaatio = (SpriteAnimaatio)GameObject.Find(String.Empty+"rewardboksi"+paiviaPelattuPutkeen).GetComponent(typeof(SpriteAnimaatio));
		sAnimaatio.AsetaSprite(1);
		yield return new WaitForSeconds(0.6f);
		RewardsLaatikko.SetActive(false);
		ikkunaAuki = false;
		// The free scratch card opens after the box closes, unless the camera is at x 120 or
		// beyond.
		if (arpaPalkinto && !(cc.HaeKameranPaikkaX() >= 120f)) {
			LataaArpa(false);
		} 
		yield break;
	}

	/// <summary>
	/// Adds the fractional share of slicesMin plus boosted wages to tarkkaMaara. Only whole coins
	/// are credited, through the tNro 2 path, and the remainder carries over to the next call.
	/// Coins gathered since the last call are then pushed into the ring.
	/// </summary>
	public void PaivitaTilastot() {
		tarkkaMaara += (slicesMin + (palkatMin * bonusPalkkaKerroin)) / 120;
		if (tarkkaMaara >= 1) {
			LisaaSiivu(Mathf.FloorToInt(tarkkaMaara), Vector3.zero, 2);
			tarkkaMaara -= Mathf.FloorToInt(tarkkaMaara);
		} 
		float pelaajaCPMLisays = saadutKolikot;
		saadutKolikot = 0;
		// CPMLista is a 10-slot ring indexed by cpmListaIndeksi. kCPM is kept as a running total
		// by subtracting the slot after the current one, wrapping from 9 to 0, before the current
		// slot is overwritten.
		if (cpmListaIndeksi != 9) {
			kCPM += pelaajaCPMLisays - CPMLista[cpmListaIndeksi + 1];
		} else {
			kCPM += pelaajaCPMLisays - CPMLista[0];
		} 
		CPMLista[cpmListaIndeksi] = pelaajaCPMLisays;
		// The shown rate is the ring total times 12 plus the passive rate.
		float cpm = kCPM * 12 + (slicesMin + (palkatMin * bonusPalkkaKerroin));
		slicesMinText.text = String.Empty+String.Format("{0:#,###0}", cpm);
		if (cpm > ennatysCPM) {
			ennatysCPM = (int)cpm;
		} 
		// The rate sets how often the bottom coin drops. Higher rates give shorter delays, from 50
		// at zero down to 0.4 at 50000 or more. For example, 2000 falls in the under-3000 band and
		// gives 2.
		if (cpm == 0) {
			alaKolikko.delayPaadyssa = 50f;
		} else if (cpm < 100) {
			alaKolikko.delayPaadyssa = 5f;
		} else if (cpm < 500) {
			alaKolikko.delayPaadyssa = 4f;
		} else if (cpm < 1000) {
			alaKolikko.delayPaadyssa = 3f;
		} else if (cpm < 1500) {
			alaKolikko.delayPaadyssa = 2.5f;
		} else if (cpm < 3000) {
			alaKolikko.delayPaadyssa = 2f;
		} else if (cpm < 6000) {
			alaKolikko.delayPaadyssa = 1.5f;
		} else if (cpm < 10000) {
			alaKolikko.delayPaadyssa = 1f;
		} else if (cpm < 15000) {
			alaKolikko.delayPaadyssa = 0.85f;
		} else if (cpm < 25000) {
			alaKolikko.delayPaadyssa = 0.7f;
		} else if (cpm < 50000) {
			alaKolikko.delayPaadyssa = 0.5f;
		} else {
			alaKolikko.delayPaadyssa = 0.4f;
		} 
		cpmListaIndeksi++;
		if (cpmListaIndeksi == 10) {
			cpmListaIndeksi = 0;
		} 
		// For task 5, points are the growth of coins spent plus coins held since the last call.
		if (nTask == 5) {
			TaskPiste(rahaaKaytetty + slices - edellisetTaskPisteet);
			edellisetTaskPisteet = rahaaKaytetty + slices;
		} 
	}

	/// <summary>
	/// Below 10,000,000 coins the full number is shown with group separators. Larger amounts are
	/// shown in millions with three decimals below 100,000,000 and two above, e.g. 12,345,678 shows
	/// as 12.346m.
	/// </summary>
	public void PaivitaTekstit() {
		if (slices < 10000000) {
			slicesText.text = String.Empty+String.Format("{0:#,###0}", slices);
		} else if (slices < 100000000) {
			slicesText.text = String.Empty+(slices / 1000000f).ToString("F3")+"m";
		} else {
			slicesText.text = String.Empty+(slices / 1000000f).ToString("F2")+"m";
		} 
		seteliTeksti.AsetaTeksti(setelit);
	}

	/// <summary>
	/// edellinenMaara counts hits since the last check, and the first hit starts a 5-second check.
	/// The target to go up is 10 times the multiplier up to x3, then 30. Going up resets the count
	/// and stops the timer. The recursive call then restarts the timer, since the count is 0 again.
	/// </summary>
	public void TarkistaKerroin() {
		if (edellinenMaara == 0) {
			// Started by name so StopCoroutine with the same string can cancel it.
			StartCoroutine("KaynnistaKerroinAjastin");
		} 
		int kerroinRaja;
		if (kolikkoKerroin < 4) {
			kerroinRaja = 10 * kolikkoKerroin;
		} else {
			kerroinRaja = 30;
		} 
		if (edellinenMaara >= kerroinRaja && kolikkoKerroin < maxKolikkoKerroin) {
			// Index -1 maps to x2 and lower to x1. From index 0 up, values come from the first CPM
			// upgrade's table.
			kolikkoKerroinInd++;
			if (kolikkoKerroinInd >= 0) {
				kolikkoKerroin = (int)cpmUpgrades[0].HaeLisaIndeksilta(kolikkoKerroinInd);
			} else if (kolikkoKerroinInd == -1) {
				kolikkoKerroin = 2;
			} else {
				kolikkoKerroin = 1;
			} 
			edellinenMaara = 0;
			StopCoroutine("KaynnistaKerroinAjastin");
			TarkistaKerroin();
			SpawnTeksti(String.Empty+"x"+kolikkoKerroin, new Vector2(UnityEngine.Random.Range(-0.8f, 0.8f), UnityEngine.Random.Range(1.25f, 2.5f)), 1);
		} 
	}

	/// <summary>
	/// Runs when the 5-second window ends. At x1 it only stops the cycle. Otherwise the multiplier
	/// steps down one index if the window had at most 5 times the multiplier hits, capped at 25.
	/// The cycle then restarts through TarkistaKerroin.
	/// </summary>
	public void TarkistaPutoaakoKerroin() {
		if (kolikkoKerroin == 1) {
			StopCoroutine("KaynnistaKerroinAjastin");
			edellinenMaara = 0;
		} else {
			int kerroinLaskuRaja;
			if (kolikkoKerroin < 5) {
				kerroinLaskuRaja = 5 * kolikkoKerroin;
			} else {
				kerroinLaskuRaja = 25;
			} 
			if (edellinenMaara <= kerroinLaskuRaja && kolikkoKerroin > 1) {
				kolikkoKerroinInd--;
				if (kolikkoKerroinInd >= 0) {
					kolikkoKerroin = (int)cpmUpgrades[0].HaeLisaIndeksilta(kolikkoKerroinInd);
				} else if (kolikkoKerroinInd == -1) {
					kolikkoKerroin = 2;
				} else {
					kolikkoKerroin = 1;
				} 
				SpawnTeksti(String.Empty+"x"+kolikkoKerroin, new Vector2(UnityEngine.Random.Range(-0.8f, 0.8f), UnityEngine.Random.Range(1.25f, 2.5f)), 1);
			} 
			edellinenMaara = 0;
			StopCoroutine("KaynnistaKerroinAjastin");
			TarkistaKerroin();
		} 
	}

	public int HaeKolikkoKerroin() {
		return kolikkoKerroin;
	}

	/// <summary>
	/// Multiplier including the prestige factor.
	/// </summary>
	public int HaeOikeaKolikkoKerroin() {
		return kolikkoKerroin * prestigeHeittoKerroin;
	}

	public IEnumerator KaynnistaKerroinAjastin() {
		yield return new WaitForSeconds(5f);
		TarkistaPutoaakoKerroin();
		yield break;
	}

	/// <summary>
	/// Same counting pattern for the visible coin piles, with per-level targets from pinoMaarat and
	/// a 14-second window. The index stops at 5, and reaching a level fades in the pile below the
	/// new index.
	/// </summary>
	public void TarkistaRahapino() {
		if (edellinenPinoMaara == 0) {
			StartCoroutine("KaynnistaPinoAjastin");
		} 
		if (edellinenPinoMaara >= pinoMaarat[rahapinoInd] && rahapinoInd < 5) {
			rahapinoInd++;
			edellinenPinoMaara = 0;
			StopCoroutine("KaynnistaPinoAjastin");
			TarkistaRahapino();
			rahapinot[rahapinoInd - 1].FadeIn();
		} 
	}

	/// <summary>
	/// The top pile fades out when the window had at most 2 × index + 2 hits, e.g. 6 at index 2.
	/// </summary>
	public void TarkistaPutoaakoPino() {
		if (rahapinoInd == 0) {
			StopCoroutine("KaynnistaPinoAjastin");
			edellinenPinoMaara = 0;
		} else {
			if (edellinenPinoMaara <= 2 * rahapinoInd + 2 && rahapinoInd > 0) {
				rahapinoInd--;
				StartCoroutine(rahapinot[rahapinoInd].Fade());
			} 
			edellinenPinoMaara = 0;
			StopCoroutine("KaynnistaPinoAjastin");
			TarkistaRahapino();
		} 
	}

	public IEnumerator KaynnistaPinoAjastin() {
		yield return new WaitForSeconds(14f);
		TarkistaPutoaakoPino();
		yield break;
	}

	/// <summary>
	/// Makes a pile invisible after two seconds by setting its alpha to 0.
	/// </summary>
	public IEnumerator PinoPoisPaalta(int pinoNro) {
		yield return new WaitForSeconds(2f);
		rahapinot[pinoNro].aVari(0f);
		yield break;
	}

	/// <summary>
	/// tNro selects the kind of credit. 1 only spawns physical coins and counts them for the
	/// multiplier, without changing the balance. 2 is passive income, clamped at 0 or above. 3 and
	/// 5 are collected coins that also count toward CPM, the tutorial step and task 1. 4 is a
	/// reward credit, with text shown near the camera. 6 adds coins that count toward CPM.
	/// </summary>
	public void LisaaSiivu(int maara, Vector3 koord, int tNro) {
		int cMaara = 0;
		if (tNro == 1) {
			spawner.Spawnaa(maara, koord);
			edellinenTarkastusMaara++;
			kolikkoAnimTr.position = koord;
			kolikkoAnim.Play();
			if (maara == 1) {
				musicManager.SoitaAani(MUD.Kolikko);
			} else {
				musicManager.SoitaAani(MUD.Kolikko, 2f);
			} 
		} else if (tNro == 2) {
			if (maara < 0) {
				maara = 0;
			} 
			cMaara += maara;
			slices += cMaara;
			// A sum past the int range wraps to a large negative, so that case is also capped at
			// the top value.
			if (slices > 2000000000 || slices < -1000000000) {
				slices = 2000000000;
			} 
			PaivitaTekstit();
			LisaaExp(cMaara / 4);
		} else if (tNro == 3) {
			if (tutorial == 2) {
				if (tutorialKeratyt < 2) {
					tutorialKeratyt++;
					if (tutorialKeratyt == 2) {
						SeuraavaVaihdeViiveella(0.5f);
					} 
				} 
			} 
			cMaara += maara;
			saadutKolikot += cMaara;
			slices += cMaara;
			if (slices > 2000000000) {
				slices = 2000000000;
			} 
			PaivitaTekstit();
			SpawnTeksti(String.Empty+"+"+MuotoileRaha(maara), koord);
			musicManager.SoitaAani(MUD.Tyonkatkeila);
			if (tutorial > 49) {
				LisaaExp(cMaara / 2);
			} else {
				LisaaExp(cMaara / 4);
			} 
			if (nTask == 1) {
				TaskPiste(cMaara);
			} 
		} else if (tNro == 4) {
			cMaara += maara;
			slices += cMaara;
			if (slices > 2000000000) {
				slices = 2000000000;
			} 
			PaivitaTekstit();
			Vector3 spawnKoord = new Vector3(-2 + cc.HaeKameranPaikkaX(), 4.2f, -14.8f);
			SpawnTeksti(String.Empty+"+"+maara, spawnKoord, 0);
		} else if (tNro == 5) {
			if (tutorial == 2) {
				if (tutorialKeratyt < 2) {
					tutorialKeratyt++;
					if (tutorialKeratyt == 2) {
						SeuraavaVaihdeViiveella(0.5f);
					} 
				} 
			} 
			cMaara += maara;
			saadutKolikot += cMaara;
			slices += cMaara;
			if (slices > 2000000000) {
				slices = 2000000000;
			} 
			PaivitaTekstit();
			SpawnTeksti(String.Empty+"+"+MuotoileRaha(maara), koord);
			musicManager.SoitaAani(MUD.Tyonkatkeila2);
			if (tutorial > 49) {
				LisaaExp(cMaara / 6);
			} else {
				LisaaExp(cMaara / 10);
			} 
			if (nTask == 1) {
				TaskPiste(cMaara);
			} 
			if (rateRahasakki) {
				rateRahasakki = false;
				StartCoroutine(RateIkkuna(1f));
			} 
		} else if (tNro == 6) {
			cMaara += maara;
			slices += cMaara;
			saadutKolikot += cMaara;
			if (slices > 2000000000) {
				slices = 2000000000;
			} 
			PaivitaTekstit();
			LisaaExp(cMaara / 5);
		} 
		// The motel hint appears once, when level-0 coins first exceed the price of the first
		// environment upgrade level.
		if (ymparistolevel == 0 && slices > ymparistoUpgrades[1].lvlTiedot[0].hinta && !ymparistoNotificationNaytetty && peliAlustettu) {
			StartCoroutine(GeneerinenIkkuna.Viesti("Upgrade to the motel", "You have now enough coins\nto buy the motel!", 6f));
			ymparistoNotificationNaytetty = true;
		} 
	}

	/// <summary>
	/// Shorthand overloads use tNro 1, the physical coin spawn.
	/// </summary>
	public void LisaaSiivu(int maara, Vector3 koord) {
		LisaaSiivu(maara, koord, 1);
	}

	public void LisaaSiivu(int maara) {
		LisaaSiivu(maara, Vector3.zero, 1);
	}

	/// <summary>
	/// Counts an amount in over 1.5 seconds in steps of 1/30 s, each adding floor(maara / 45). The
	/// final call adds whatever the loop did not, so the total always equals maara. For example, 30
	/// gives 0 per step and all 30 at the end.
	/// </summary>
	public IEnumerator LisaaSiivuAnimaatio(int maara, int tNro) {
		float kesto = 1.5f;
		float intervalFPS = 30f;
		float t = 0;
		int asetetut = 0;
		float interval = 1f / intervalFPS;
		float intervalienMaara = kesto / interval;
		int intervalLisays = Mathf.FloorToInt((1f * maara) / intervalienMaara);
		while (t < kesto - interval) {
			LisaaSiivu(intervalLisays, Vector3.zero, tNro);
			asetetut += intervalLisays;
			yield return new WaitForSeconds(interval);
			t += interval;
		}
		int virhe = maara - asetetut;
		if (virhe != 0) {
			LisaaSiivu(virhe, Vector3.zero, tNro);
		} 
		yield break;
	}
}
