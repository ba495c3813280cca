/*
 * Coroutines that confirm and pay for actions on workers, rooms and floors: hiring, firing,
 * renaming, skipping work, rest or education, buying rooms and floors, and paid training. Each one
 * opens a yes/no prompt with AvaaIkkunaYN and checks YNVastaus once per frame while it stays 0. A
 * value of 1 cancels, and any other non-zero value goes ahead. Costs are paid from slices (coins,
 * tallied by LisaaRahaaKaytetty) or from setelit (virtual cards, tallied in vcKaytetty). A card
 * shortfall starts HankiLisaaVC with the price, and a coin shortfall shows a message. Each routine
 * reads prices and the current selection from tc before the prompt, then calls tc to apply the
 * change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Boo.Lang.Runtime;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

public partial class PeliController : MonoBehaviour
{
	private IEnumerator EvalRefreshTyontekijat()
	{
		// The price comes from refreshHinnat at the current ymparistolevel, with 8 used once the
		// level runs past the table. For example, with three entries and ymparistolevel 3, the
		// price is 8.
		int hinta = ((ymparistolevel >= refreshHinnat.Length) ? 8 : refreshHinnat[ymparistolevel]);
		AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Refresh Jobs for\n", hinta), " virtual cards?"));
		// A zero-second wait resumes on the next frame, so the prompt is polled once per frame
		// until it is answered.
		while (YNVastaus == 0)
		{
			yield return new WaitForSeconds(0f);
		}
		if (YNVastaus != 1)
		{
			if (setelit >= hinta)
			{
				setelit -= hinta;
				vcKaytetty += hinta;
				PaivitaTekstit();
				TallennaOleelliset();
				tc.TyontekijaRefresh();
			}
			else
			{
				StartCoroutine_Auto(HankiLisaaVC(hinta));
			}
			yield return 1;
		}
	}

	/// <summary>
	/// Nothing happens while kameraLiikkunut is set. The price, name, profession and gender of the
	/// worker in slot nro are all read before the prompt. palkkausHuoneeseen, set by
	/// KysyPalkkausHuoneeseen, is passed on to tc.PalkkaaTyontekija.
	/// </summary>
	private IEnumerator PalkkaaTyontekija(int nro)
	{
		if (!kameraLiikkunut)
		{
			if (!tc.OnkoVapaataHuonetta())
			{
				AvaaIkkuna("There are no empty\nrooms available...");
			}
			else
			{
				int hinta = tc.LaskeTyontekijanHinta(nro);
				string nimi = tc.HaeMyytavanNimi(nro);
				int ammatti = tc.HaeMyytavanAmmatti(nro);
				bool nainen = tc.OnkoMyytavaNainen(nro);
				// During tutorial step 9, only slot 0 can be hired. Its name is kept in
				// tutorialNimi and the tutorial advances, but only if the player accepts.
				if (tutorial == 9)
				{
					if (nro == 0)
					{
						AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Hire ", nimi), " for\n0 coins?"));
						tutorialNimi = nimi;
						while (YNVastaus == 0)
						{
							yield return new WaitForSeconds(0f);
						}
						if (YNVastaus == 1)
						{
							yield break;
						}
						// The tutorial hire is free. With hinta at 0, the slices check below always
						// passes.
						hinta = 0;
						SeuraavaVaihde();
						PlayerPrefs.SetInt("TutorialPalkattu", 1);
						tc.AsetaTutorialPalkattu();
					}
					else
					{
						AvaaIkkuna("Complete the tutorial first!");
						yield break;
					}
				}
				else
				{
					// Profession 8 is priced in virtual cards. Every other profession is priced in
					// coins, so the prompt wording and the payment branch below both depend on it.
					if (ammatti != 8)
					{
						AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Hire ", nimi), " for\n"), MuotoileRaha(hinta)), " coins?"));
					}
					else
					{
						AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Hire ", nimi), " for\n"), MuotoileRaha(hinta)), " Virtual Cards?"));
					}
					while (YNVastaus == 0)
					{
						yield return new WaitForSeconds(0f);
					}
					if (YNVastaus == 1)
					{
						yield break;
					}
				}
				if (ammatti != 8)
				{
					if (slices >= hinta)
					{
						slices -= hinta;
						LisaaRahaaKaytetty(hinta);
						PaivitaTekstit();
						tc.PalkkaaTyontekija(nro, palkkausHuoneeseen);
						// After a coin hire, AvaaVaate gets a "hattu" or "paita" category and an
						// index chosen by profession and gender. Professions 5 and 8, and any
						// value not listed, get no call. Profession 11 has a case only for men.
						if (!nainen)
						{
							switch (ammatti)
							{
							case 0:
								AvaaVaate("hattu", 0);
								break;
							case 1:
								AvaaVaate("hattu", 10);
								break;
							case 2:
								AvaaVaate("hattu", 9);
								break;
							case 3:
								AvaaVaate("hattu", 40);
								break;
							case 4:
								AvaaVaate("hattu", 36);
								break;
							case 6:
								AvaaVaate("hattu", 19);
								break;
							case 7:
								AvaaVaate("paita", 36);
								break;
							case 9:
								AvaaVaate("hattu", 43);
								break;
							case 10:
								AvaaVaate("paita", 66);
								break;
							case 11:
								AvaaVaate("paita", 30);
								break;
							case 12:
								AvaaVaate("hattu", 44);
								break;
							case 13:
								AvaaVaate("hattu", 46);
								break;
							}
						}
						else
						{
							switch (ammatti)
							{
							case 0:
								AvaaVaate("hattu", 26);
								break;
							case 1:
								AvaaVaate("hattu", 18);
								break;
							case 2:
								AvaaVaate("hattu", 30);
								break;
							case 3:
								AvaaVaate("hattu", 41);
								break;
							case 4:
								AvaaVaate("hattu", 37);
								break;
							case 6:
								AvaaVaate("hattu", 20);
								break;
							case 7:
								AvaaVaate("paita", 36);
								break;
							case 9:
								AvaaVaate("hattu", 42);
								break;
							case 10:
								AvaaVaate("paita", 66);
								break;
							case 12:
								AvaaVaate("hattu", 45);
								break;
							case 13:
								AvaaVaate("hattu", 47);
								break;
							}
						}
					}
					else
					{
						AvaaIkkuna("You don't have\nenough coins\nto do that.");
					}
				}
				else if (setelit >= hinta)
				{
					setelit -= hinta;
					vcKaytetty += hinta;
					PaivitaTekstit();
					TallennaOleelliset();
					AvaaVaate("hattu", 2);
					tc.PalkkaaTyontekija(nro, palkkausHuoneeseen);
					// The count is read after this hire, so the notice appears while at most one
					// such worker is held, including the one just hired.
					if (tc.HaeBusinessManienMaara() <= 1)
					{
						StartCoroutine_Auto(GeneerinenIkkuna.Viesti("Businessmen", "They are the only workers you can\nkeep after the ultimate donation", 5f));
					}
				}
				else
				{
					StartCoroutine_Auto(HankiLisaaVC(hinta));
				}
				yield return 1;
			}
		}
	}

	private IEnumerator EvalFireTyontekija()
	{
		// The selected worker comes from tc.nTyoNro. Only a worker whose room state is 2 or 5 can
		// be fired, and any other state shows the notice instead.
		int tyoOlio = tc.nTyoNro;
		int nro = tc.HaeTyontekijanHuone(tyoOlio);
		int tila = tc.HaeHuoneenTila(nro);
		string palkkaaNimi = tc.HaeHuoneenTyontekijanNimi(nro);
		if (tila == 2 || tila == 5)
		{
			AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Fire ", palkkaaNimi), "?"));
			while (YNVastaus == 0)
			{
				yield return new WaitForSeconds(0f);
			}
			if (YNVastaus == 1)
			{
				yield break;
			}
			// The worker view is closed before the worker is removed.
			AvaaTyo(false);
			tc.ErotaTyontekija(tyoOlio);
		}
		else
		{
			AvaaIkkuna("Worker must be ready\nin order you\ncan fire him/her.");
		}
		yield return 1;
	}

	private IEnumerator EvalNimeaTyontekija(string uusiNimi)
	{
		// An empty name exits without a prompt. The two exact strings below trigger ad actions
		// instead of a rename.
		if (uusiNimi == string.Empty)
		{
			yield break;
		}
		if (uusiNimi == "Mainostest")
		{
			// Invoke finds the method by its name string, so renaming NaytaIntersitialMainos would
			// silently stop this five-second delayed call.
			Invoke("NaytaIntersitialMainos", 5f);
			yield break;
		}
		if (uusiNimi == "Mainosload")
		{
			LataaIntersitial();
			yield break;
		}
		int tyoOlio = tc.nTyoNro;
		int nro = tc.HaeTyontekijanHuone(tyoOlio);
		string palkkaaNimi = tc.HaeHuoneenTyontekijanNimi(nro);
		// A rename always costs one virtual card.
		AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Rename ", palkkaaNimi), " to\n"), uusiNimi), "\n for 1 virtual card?"));
		while (YNVastaus == 0)
		{
			yield return new WaitForSeconds(0f);
		}
		if (YNVastaus != 1)
		{
			if (setelit >= 1)
			{
				setelit--;
				vcKaytetty++;
				PaivitaTekstit();
				// The name is changed on the owned entry at tyoOlio, then saved, and then the work
				// views are reopened so they show the new name.
				tc.iOmat[tyoOlio].tyo.NimeaTyontekija(uusiNimi);
				TallennaOleelliset();
				AvaaTyoNakyma(0);
				AvaaTyo(false);
				AvaaSubGUI1(true);
			}
			else
			{
				StartCoroutine_Auto(HankiLisaaVC(1));
			}
			yield return 1;
		}
	}

	private IEnumerator EvalSkipTyo()
	{
		int tyoAika = tc.HaeTyontekijanJaljellaOlevaTyoaika();
		// The work-skip price comes from AikaSeteleiksi2, with the remaining work time and the
		// flag true. The rest and education skips below use AikaSeteleiksi and AikaSeteleiksi3.
		// HaeMonikkopaate adds the plural ending to "Virtual Card".
		int hinta = AikaSeteleiksi2(tyoAika, true);
		string palkkaaNimi = tc.HaeHuoneenTyontekijanNimi();
		AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Skip ", palkkaaNimi), "'s work\n for "), hinta), " Virtual Card"), HaeMonikkopaate(hinta)), "?"));
		while (YNVastaus == 0)
		{
			yield return new WaitForSeconds(0f);
		}
		if (YNVastaus != 1)
		{
			if (setelit >= hinta)
			{
				setelit -= hinta;
				vcKaytetty += hinta;
				PaivitaTekstit();
				TallennaOleelliset();
				// The price paid is passed on to SkippaaTyot.
				tc.SkippaaTyot(hinta);
				// At tutorial step 11, the tutorial arrow is moved to the Default layer at order
				// -500, which hides it behind other sprites once the skip is bought.
				if (tutorial == 11)
				{
					tutNuoli.AsetaSortingLayer("Default");
					tutNuoli.sr.sortingOrder = -500;
				}
			}
			else
			{
				StartCoroutine_Auto(HankiLisaaVC(hinta));
			}
			yield return 1;
		}
	}

	private IEnumerator EvalSkipLepo()
	{
		int lepoAika = tc.HaeHuoneenTyontekijanJaljellaOlevaLepoaika();
		int hinta = AikaSeteleiksi(lepoAika);
		string palkkaaNimi = tc.HaeHuoneenTyontekijanNimi();
		AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Skip ", palkkaaNimi), "'s rest\n for "), hinta), " Virtual Card"), HaeMonikkopaate(hinta)), "?"));
		while (YNVastaus == 0)
		{
			yield return new WaitForSeconds(0f);
		}
		if (YNVastaus != 1)
		{
			if (setelit >= hinta)
			{
				setelit -= hinta;
				vcKaytetty += hinta;
				PaivitaTekstit();
				TallennaOleelliset();
				tc.SkippaaLepo();
			}
			else
			{
				StartCoroutine_Auto(HankiLisaaVC(hinta));
			}
			yield return 1;
		}
	}

	private IEnumerator EvalSkipKoulutus()
	{
		int koulutusAika = tc.HaeJaljellaOlevaKoulutusAika();
		int hinta = AikaSeteleiksi3(koulutusAika);
		AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Skip education\n for ", hinta), " Virtual Card"), HaeMonikkopaate(hinta)), "?"));
		while (YNVastaus == 0)
		{
			yield return new WaitForSeconds(0f);
		}
		if (YNVastaus != 1)
		{
			if (setelit >= hinta)
			{
				setelit -= hinta;
				vcKaytetty += hinta;
				PaivitaTekstit();
				TallennaOleelliset();
				tc.SkippaaKoulutus();
			}
			else
			{
				StartCoroutine_Auto(HankiLisaaVC(hinta));
			}
			yield return 1;
		}
	}

	private IEnumerator FadeHuoneObjektit(bool avaa, int viive)
	{
		// viive is a whole number of seconds to wait before the room objects are shown or hidden.
		yield return new WaitForSeconds(viive);
		AvaaHuoneObjektit(avaa);
		yield return 1;
	}

	private IEnumerator KysyPalkkausHuoneeseen()
	{
		AvaaIkkunaYN("Hire a worker\ninto this room?");
		while (YNVastaus == 0)
		{
			yield return new WaitForSeconds(0f);
		}
		// Both answers hide the room objects. Only a yes opens work view 0 and sets the flag that
		// PalkkaaTyontekija later passes to tc.
		if (YNVastaus == 1)
		{
			AvaaHuoneObjektit(false);
		}
		else
		{
			AvaaHuoneObjektit(false);
			AvaaTyoNakyma(0);
			AsetaPalkkausHuoneeseen(true);
			yield return 1;
		}
	}

	private IEnumerator OstaHuone()
	{
		// The room price is truncated to int. The room number is captured before the prompt, so
		// the room that gets bought is the one selected when the prompt opened.
		int nHuoneenHinta = (int)tc.LaskeHuoneenHinta();
		int nHuoneNro = tc.nHuoneNro;
		AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Buy a room for\n", MuotoileRaha(nHuoneenHinta)), " coins?"));
		while (YNVastaus == 0)
		{
			yield return new WaitForSeconds(0f);
		}
		if (YNVastaus != 1)
		{
			if (slices >= nHuoneenHinta)
			{
				slices -= nHuoneenHinta;
				LisaaRahaaKaytetty(nHuoneenHinta);
				PaivitaTekstit();
				tc.OstaHuone(nHuoneNro);
				// The bought-room count is written to PlayerPrefs straight away under
				// "OstetutHuoneet".
				ostetutHuoneet++;
				PlayerPrefs.SetInt("OstetutHuoneet", ostetutHuoneet);
			}
			else
			{
				AvaaIkkuna("You don't have\nenough coins\nto do that.");
				AvaaHuoneObjektit(false);
			}
			yield return 1;
		}
		else
		{
			AvaaHuoneObjektit(false);
		}
	}

	private IEnumerator OstaKerros(bool vclla)
	{
		int hinta;
		string kysTeksti;
		// vclla chooses both the price source and the currency: tc.HaeKerrosHinta for cards,
		// tc.HaeKerrosHintaCoins for coins.
		if (vclla)
		{
			hinta = tc.HaeKerrosHinta();
			kysTeksti = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Build a new floor for\n", MuotoileRaha(hinta)), " Virtual Cards?");
		}
		else
		{
			hinta = tc.HaeKerrosHintaCoins();
			kysTeksti = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Build a new floor for\n", MuotoileRaha(hinta)), " Coins?");
		}
		AvaaIkkunaYN(kysTeksti);
		while (YNVastaus == 0)
		{
			yield return new WaitForSeconds(0f);
		}
		if (YNVastaus != 1)
		{
			if (vclla)
			{
				if (setelit >= hinta)
				{
					setelit -= hinta;
					vcKaytetty += hinta;
					// The experience reward uses tc.kerrokset from before tc.OstaKerros runs. With
					// 2 floors, the reward is 3000 × 3 = 9000.
					LisaaExp(3000 * (tc.kerrokset + 1));
					PaivitaTekstit();
					TallennaOleelliset();
					tc.OstaKerros();
					AvaaKerrosNakyma();
					// When peliRatettu is 1, RateIkkuna is started with a two-second argument
					// after a successful floor purchase.
					if (peliRatettu == 1)
					{
						StartCoroutine_Auto(RateIkkuna(2f));
					}
				}
				else
				{
					StartCoroutine_Auto(HankiLisaaVC(hinta));
				}
			}
			else if (slices >= hinta)
			{
				slices -= hinta;
				LisaaRahaaKaytetty(hinta);
				LisaaExp(3000 * (tc.kerrokset + 1));
				PaivitaTekstit();
				TallennaOleelliset();
				tc.OstaKerros();
				AvaaKerrosNakyma();
				if (peliRatettu == 1)
				{
					StartCoroutine_Auto(RateIkkuna(2f));
				}
			}
			else
			{
				AvaaIkkuna("You don't have\nenough coins\nto do that.");
			}
			yield return 1;
		}
	}

	private IEnumerator EvalKoulutustehtavaRaha(int koulutustehtava)
	{
		// Task 3 has a fixed price of 7018. Every other task is priced by tc. A task number
		// without a case leaves the text empty.
		int dynHinta = ((koulutustehtava != 3) ? tc.LaskeKoulutuksenHerollaHintaRaha(koulutustehtava) : 7018);
		string koulutusteksti = string.Empty;
		switch (koulutustehtava)
		{
		case 0:
			koulutusteksti = "motivation training";
			break;
		case 1:
			koulutusteksti = "carrier management";
			break;
		case 2:
			koulutusteksti = "traits training";
			break;
		case 3:
			koulutusteksti = "an apprentice";
			break;
		case 4:
			koulutusteksti = "a day off";
			break;
		case 5:
			koulutusteksti = "motivation training\nof all employees";
			break;
		}
		// The prompt also shows the running total of coins put into training. With 1000 already
		// invested and a price of 500, it shows 1500.
		AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Give " + koulutusteksti + " for\n", MuotoileRaha(dynHinta)), " coins?"), "\nIn total investment of\n" + MuotoileRaha(koulutuksenInvestoidutSliicit + dynHinta) + " coins"));
		while (YNVastaus == 0)
		{
			yield return new WaitForSeconds(0f);
		}
		if (YNVastaus != 1)
		{
			bool palkkaaTyontekijaVaihde = false;
			if (slices >= dynHinta)
			{
				slices -= dynHinta;
				LisaaRahaaKaytetty(dynHinta);
				// The tutorial advances only at step 16 or 17, when the first owned worker's
				// palkkauspaiva differs from the date part of today's invariant date string, a
				// free window exists, and the task is not 3.
				if (tutorial >= 16 && tutorial < 18 && tc.iOmat[0].tyo.palkkauspaiva != DateTime.Today.ToString(CultureInfo.InvariantCulture).Substring(0, 10) && tc.HaeVapaaIkkuna() != -1 && koulutustehtava != 3)
				{
					palkkaaTyontekijaVaihde = true;
				}
				if (koulutustehtava != 4)
				{
					// Task 3 adds 4 to nPrimaattiKoulutus and replaces the invested total with
					// 7018. Other training tasks add 1 and add their price to the total.
					if (koulutustehtava == 3)
					{
						nPrimaattiKoulutus += 4;
						koulutuksenInvestoidutSliicit = 7018;
					}
					else
					{
						nPrimaattiKoulutus++;
						koulutuksenInvestoidutSliicit += dynHinta;
					}
					AvaaKaynnistysAika(1);
					AvaaIkkunaKanssa();
					if (tutorial == 22)
					{
						tutNuoli.AsetaSortingLayer("Default");
						tutNuoli.sr.sortingOrder = -500;
					}
					PaivitaTekstit();
					TallennaOleelliset();
					// Once training is paid, tc recomputes every room's speed share and sets the
					// first work end.
					tc.AsetaKaikkienHuoneennanopeusOsuus(true);
					tc.AsetaEkaTyoloppu();
				}
				else
				{
					// Task 4 instead removes rest. lepomonikko moves from an even value to the
					// next odd value, showing the milestone for 1, 40, 200 or 1000 uses. The even
					// steps are not set in this file.
					tc.SkippaaLepo();
					if (lepomonikko == 0)
					{
						UnityEngine.PlayerPrefs.SetInt("Lepomonikko", 1);
						lepomonikko = 1;
						AvaaIkkuna("Achievement!\n\nYou have removed\nrests this way 1\ntime. Do 39 more");
					}
					else if (lepomonikko == 2)
					{
						UnityEngine.PlayerPrefs.SetInt("Lepomonikko", 3);
						lepomonikko = 3;
						AvaaIkkuna("Achievement!\n\nYou have removed\nrests this way 40\ntimes. Do 160 more");
					}
					else if (lepomonikko == 4)
					{
						UnityEngine.PlayerPrefs.SetInt("Lepomonikko", 5);
						lepomonikko = 5;
						AvaaIkkuna("Achievement!\n\nYou have removed\nrests this way 200\ntimes. Do 800 more");
					}
					else if (lepomonikko == 6)
					{
						UnityEngine.PlayerPrefs.SetInt("Lepomonikko", 7);
						lepomonikko = 7;
						AvaaIkkuna("Achievement!\n\nYou have removed\nrests this way 1000\ntimes. GGWP!");
						// LepomonikkoBonus ensures that the 2000 experience for the last milestone
						// is granted only once.
						if (lepomonikkoBonus != 1)
						{
							UnityEngine.PlayerPrefs.SetInt("LepomonikkoBonus", 1);
							lepomonikkoBonus = 1;
							LisaaExp(2000);
						}
					}
				}
			}
			else
			{
				AvaaIkkuna("You don't have\nenough coins\nto do that.");
			}
			yield return 1;
			// The tutorial step advances only after the coroutine resumes from yield return 1,
			// which is one frame later.
			if (palkkaaTyontekijaVaihde)
			{
				SeuraavaVaihde();
			}
		}
	}
}
