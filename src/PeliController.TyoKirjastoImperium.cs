/*
 * Runs the library training, floor view, "Change on tour" (Imperium) purchase, map, journeys,
 * prize collection, upgrade shop and tutorial, and the warehouse views for PeliController. The
 * purchase coroutines follow one pattern: open a yes/no window with AvaaIkkunaYN, poll YNVastaus
 * until it is nonzero, stop on 1, then check the balance (slices for coins, setelit for Virtual
 * Cards), deduct it, record spending, refresh the texts and save before applying the effect
 * through tc or imperium. The panel toggles mostly swap a panel with subGUI1 and set the matching
 * IkkunaTilat state, so the two never show together. Progress flags, tutorial steps and upgrade
 * levels persist in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public partial class PeliController : MonoBehaviour {

	/// <summary>
	/// Toggles the floor view: closing restores subGUI1 and sets cc.tila to 1, opening hides
	/// subGUI1, sets cc.tila to 0, places the view near the camera and fills in the two floor
	/// prices. The whole toggle is skipped while kameraLiikkunut is true.
	/// </summary>
	public virtual void AvaaKerrosNakyma ()
	{
		if (kameraLiikkunut) return;
		if (kerrosNakyma.activeInHierarchy) {
			kerrosNakyma.SetActive(false);
			AvaaSubGUI1(true);
			cc.tila = 1;
			VaihdaIkkunaTila(IkkunaTilat.eiMikaan);
		} else {
			AvaaSubGUI1(false);
			kerrosNakyma.SetActive(true);
			cc.tila = 0;
			
			// Asetetaan ikkuna Huoneen kohdalle
			float kohtaY = cc.HaeKameranPaikkaY();
			// The view sits 3.5 units below the camera's Y, e.g. camera Y 10 puts it at 6.5; only
			// Y changes, X and Z are kept.
			kohtaY -= 3.5f;
			Vector3 noPos = kerrosNakyma.transform.position;
			noPos.y = kohtaY;
			kerrosNakyma.transform.position = noPos;
			
			// GameObject.Find returns only active objects, so a renamed or inactive text object
			// makes GetComponent fail here with a null reference.
			GameObject.Find("KerrosVCTeksti").GetComponent<TextMesh>().text = MuotoileRaha(tc.HaeKerrosHinta());
			GameObject.Find("KerrosCoinsTeksti").GetComponent<TextMesh>().text = MuotoileRaha(tc.HaeKerrosHintaCoins());
			VaihdaIkkunaTila(IkkunaTilat.TyoUpgrade);
		}
	}
	
	public virtual void AloitaTyot (int tehtavaNro)
	{
		// Tutorial step 10 is advanced by starting work.
		if (tutorial == 10) SeuraavaVaihde();
		AvaaHuoneObjektit(false);
		tc.AloitaTyot(tehtavaNro);
	}
	
	public virtual void HuonevaloPainettu ()
	{
		float kCamX = cc.HaeKameranPaikkaX();
		
		// Exact float comparisons: the camera moves to "Tyot" only when its X is none of -120, 120
		// or 40 and neither the shop nor the library objects are active.
		if (kCamX != -120.0f && kCamX != 120.0f && kCamX != 40.0f && !kauppaObject.activeInHierarchy && !kirjastoObject.activeInHierarchy)
			SiirraKamera ("Tyot");
	}
	
	public virtual IEnumerator AloitaKoulutus (int koulutustehtava) // 1 - 3
	{
		// The room is looked up from the worker currently held in tc.nTyoNro, and the per-room
		// "Koulutettu" key gates training; nothing here clears that key.
		int tyoNro = tc.nTyoNro;
		int huoneNro = tc.HaeTyontekijanHuone(tyoNro);
		string tyoNimi = tc.HaeHuoneenTyontekijanNimi(huoneNro);
		if (PlayerPrefs.HasKey("Koulutettu" + huoneNro) && PlayerPrefs.GetInt("Koulutettu" + huoneNro) == 1) {
			AvaaIkkuna(""+tyoNimi+" is exhausted\nfrom studying too\nmuch today.");
			yield break;
		}
		
		// koulutustehtava is 1-based, so 1–3 map to entries 0–2; any other value throws.
		int hinta = tc.koulutustehtavat[koulutustehtava - 1].hinta;
		if (koulutustehtava == 1) AvaaIkkunaYN("Study for\n"+MuotoileRaha(hinta)+" coins?");
		else if (koulutustehtava == 2) AvaaIkkunaYN ("Study hard for\n"+MuotoileRaha(hinta)+" coins?");
		else AvaaIkkunaYN("Start book marathon for\n"+MuotoileRaha(hinta)+" coins?");
		// YNVastaus 0 means no answer yet; WaitForSeconds(0) resumes on a later frame, so this
		// polls without blocking.
		while(YNVastaus == 0)
			yield return new WaitForSeconds(0);
		// 1 cancels; any other nonzero answer proceeds to payment.
		if (YNVastaus == 1) yield break;
		// An exact balance is enough: 500 slices pays a 500 price and leaves 0.
		if (slices >= hinta) {
			slices -= hinta;
			LisaaRahaaKaytetty(hinta);
			PaivitaTekstit();
			tc.AloitaKoulutus(koulutustehtava);
			// The flag is written only after a successful payment, so cancelling or lacking coins
			// leaves the worker free to try again.
			PlayerPrefs.SetInt("Koulutettu" + huoneNro,1);
		}
		else AvaaIkkuna("You don't have\nenough coins\nto do that.");
	}
	
	//---------------- PUBLIC -------------------

	public virtual void AvaaKirjastoObjektitJosVoiKirjastossa ()
	{
		// On the first visit the library minigame is marked played and its marker object is
		// destroyed; later calls skip this.
		if (!PlayerPrefs.HasKey ("MinipeliPelattu" + (int)MiniPeliTyypit.Kirjasto)) {
			PlayerPrefs.SetInt ("MinipeliPelattu" + (int)MiniPeliTyypit.Kirjasto, 1);
			Destroy (GameObject.Find ("pongmerkki" + (int)MiniPeliTyypit.Kirjasto));
		}

		// With training under way the library options are shown and kept updated; otherwise the
		// player is sent to the work view to pick a worker.
		if (tc.OnkoKoulutuksessa()) { 			// Näytetään optiot jos joku opiskelee kirjastossa
			AvaaKirjastoObjektit(true);
			StartCoroutine(tc.PaivitaKoulutuksessa());
		} else {										// Ei opiskella, siirretään kamera ja aloitetaan valinta
			koulutusValintaPaalla = true;
			AvaaKirjastoObjektit(false);
			SiirraKamera("Tyot");
			AvaaTyoNakyma(1);
			AvaaIkkuna("Choose a worker\nyou want to upgrade.");
			subGUI1.SetActive(false);
		}
	}
	
		/// <summary>
		/// The checks run in order, so the tutorial message wins over the busy-library message,
		/// which wins over the room-state check; only room state 2 lets the library open.
		/// </summary>
		public virtual void AvaaKirjastoObjektitJosVoi()
	{
		// The room lookup runs before every check, even when the tutorial message is what gets
		// shown.
		int huoneNro = tc.HaeTyontekijanHuone(tc.nTyoNro);
		if (tutorial < 50) AvaaIkkuna("Complete the tutorial first!");
			else if (tc.OnkoKoulutuksessa ()) AvaaIkkuna ("Someone is already\nstudying in the library!");
			else if (tc.huoneet[huoneNro].huonetila != 2) { AvaaIkkuna("Worker must be ready\nin order he/she\ncan study."); return; }
			else {
				AvaaTyoNakyma(0); 
				AvaaKirjastoNakyma(0);
			}
	}

	/// <summary>
	/// Opening moves the camera to the library and disables swipe control and subGUI1; closing only
	/// re-enables them and resets the window state, without moving the camera back.
	/// </summary>
	public virtual void AvaaKirjastoObjektit (bool avaa)
	{
		kirjastoObject.SetActive(avaa);
		if (avaa) {
			SiirraKamera("Kirjasto");
			AvaaHuoneObjektit(false);
			AvaaTyo(false);
			cc.tila = 0;
			swipeControl.paalla = false;
			subGUI1.SetActive(false);
			VaihdaIkkunaTila(IkkunaTilat.TyontekijaOpiskelee);
		} else {
			swipeControl.paalla = true;
			subGUI1.SetActive(true);
			VaihdaIkkunaTila(IkkunaTilat.eiMikaan);
		}
	}
	
	/// <summary>
	/// Every library subview is deactivated before the chosen one is enabled, so exactly one shows;
	/// an index past kirjastoNakymat throws.
	/// </summary>
	public virtual void AvaaKirjastoNakyma (int uusiNakyma)
	{
		AvaaKirjastoObjektit(true);
		for(int i = 0; i < kirjastoNakymat.Length; i++) kirjastoNakymat[i].SetActive(false);
		kirjastoNakymat[uusiNakyma].SetActive(true);
		nKirjastoNakyma = uusiNakyma;
		
		// Subview 0 prepares a new training setup, subview 1 starts the running-training update
		// coroutine; other indices are only shown.
		if (uusiNakyma == 0) {
			AvaaTyo(false);
			tc.PaivitaAsetetaanKoulutus();
			cc.tila = 0;
		} else if (uusiNakyma == 1) {
			cc.tila = 0;
			StartCoroutine(tc.PaivitaKoulutuksessa());
		}
	}
	
	/// <summary>
	/// Endurance is paid in Virtual Cards; the balance is saved before tc.NostaEndurance runs, and
	/// a shortfall starts HankiLisaaVC with the full price instead.
	/// </summary>
	public virtual IEnumerator EndrKoulutus()
	{
		int hinta = tc.LaskeTyontekijanEndrHinta ();
		string nimi = tc.HaeHuoneenTyontekijanNimi();
		AvaaIkkunaYN("Upgrade "+nimi+"'s endurance\nfor "+MuotoileRaha(hinta)+" Virtual Cards?");
		while(YNVastaus == 0)
			yield return new WaitForSeconds(0);
		if (YNVastaus == 1) yield break;
		if (setelit >= hinta) {
			setelit -= hinta;
			vcKaytetty += hinta;
			PaivitaTekstit();
			TallennaOleelliset();
			tc.NostaEndurance();
			AvaaKirjastoObjektit(false);
		} else 	StartCoroutine(HankiLisaaVC(hinta));

	}
	
	public virtual IEnumerator OstaImperium(bool seteleilla)
	{
		// The feature has fixed prices: 35 Virtual Cards or 3,000,000 coins, chosen by seteleilla.
		int hintaVc = 35;
		int hintaCoins = 3000000;
		
		if (seteleilla) AvaaIkkunaYN("Buy Change on tour\nfor " + MuotoileRaha(hintaVc) + " Virtual Cards?");
		else AvaaIkkunaYN("Buy Change on tour\nfor " + MuotoileRaha(hintaCoins) + " Coins?");

		while(YNVastaus == 0)
			yield return new WaitForSeconds(0);
		if (YNVastaus == 1) yield break;

		if (!seteleilla) {
			if (slices >= hintaCoins) {
				slices -= hintaCoins;
				LisaaRahaaKaytetty(hintaCoins);
				PaivitaTekstit();
				TallennaOleelliset();
			} else {
				AvaaIkkuna("You don't have\nenough coins\nto buy that.");
				yield break;
			}
		} else {
			if (setelit >= hintaVc) {
				setelit -= hintaVc;
				vcKaytetty += hintaVc;
				PaivitaTekstit();
				TallennaOleelliset();
			} else {
				StartCoroutine(HankiLisaaVC(hintaVc));
				yield break;
			}
		}
		
		// Reached only after payment; both failure branches above leave through yield break.
		imperium.OstaImperium();
		imperiumLukittuUI.SetActive(false);
		SoitaAani(17);
		AvaaImperiumKauppa(false);

		// When the feature was owned before a prestige, the tutorial is marked finished (50) and
		// the beggar upgrade is restored instead of starting a fresh selection.
		if (PlayerPrefs.GetInt("ImperiumOstettuEnnenPrestigea",0) == 1) {
			imperiumTutorial = 50;
			PlayerPrefs.SetInt("ImperiumTutorial", imperiumTutorial);
			
			int kerjMaara = PlayerPrefs.GetInt("KerjalaistenMaaraEnnenPrestigea",0);
			if (kerjMaara >= 1) {
				// The restored level is the saved beggar count minus one, e.g. 3 beggars store
				// level 2 under the same key OstaImperiumTavara writes for upgrade 1.
				PlayerPrefs.SetInt("ImperiumUpgrade"+1, kerjMaara - 1);
				PlayerPrefs.Save();
				imperium.KasittelePrestigenJalkeen();
			}
		}
		else {	
			AvaaImperiumValinta(true);
			imperium.SpawnaaValittavat();
			ImperiumTutorialSeuraavaVaihde();
		}
		
		// Achievement 37 is granted on both paths.
		AsetaAchievement(37);		
	}
		
	
	public virtual void AvaaOstaImperium (bool avaa)
	{
		imperiumOstaUI.SetActive(avaa);
		subGUI1.SetActive(!avaa);
		if (avaa) VaihdaIkkunaTila(IkkunaTilat.ImperiumOstetaan);
		else VaihdaIkkunaTila(IkkunaTilat.eiMikaan);
	}
		
	/// <summary>
	/// Each call moves the tutorial one step and saves it. In this file step 1 advances on choosing
	/// a beggar, step 2 on opening the map, step 4 on starting the journey to place 0 and step 8 on
	/// taking the prize.
	/// </summary>
	public virtual void ImperiumTutorialSeuraavaVaihde()
	{
		imperiumTutorial += 1;
		tutBoksiObj.SetActive(true);
		GameObject.Find("tutTekstia").GetComponent<TextMesh>().text = "";
		tutBoksi.SiirraAlas();
		SoitaAani(7);
		
		switch (imperiumTutorial)
		{
		case 1:
			tutTeksti2.text = "Choose your first beggar\nof change on tour";
			break;
		case 2:
			tutTeksti2.text = "Open the map to see the destinations";
			break;
		case 3:
			tutTeksti2.text = "Select Penny Village";
			break;
		case 4:
			tutTeksti2.text = "Start your journey\nto Penny Village";
			break;
		case 5:
			tutTeksti2.text = "You've just sent your crew\nto beg some money!";
			break;
		case 6:
			tutTeksti2.text = "Now open the map and skip\nthe journey to Penny Village!";
			break;
		case 7:
			tutTeksti2.text = "Wait for the bus\nto arrive";
			break;
		case 8:
			tutTeksti2.text = "Collect your prize!";
			break;
		case 9:
			tutBoksiObj.SetActive(false);
			break;
		case 10:
			tutTeksti2.text = "Penny Village is running low on\nresources since your crew recently\nwas there. Fill the resources";
			// Step 10 hides its box at once when place 0 is already fully recovered (palautumisPr
			// at least 1).
			if (imperium.paikka[0].palautumisPr >= 1) tutBoksiObj.SetActive(false);
			break;
		case 11:
			tutBoksiObj.SetActive(false);
			// Step 11 jumps straight to 50, the same value the prestige path uses for a finished
			// tutorial.
			imperiumTutorial = 50;
			break;
		}
		
		PlayerPrefs.SetInt("ImperiumTutorial",imperiumTutorial); 
		PlayerPrefs.Save();
	}
	
	public virtual int HaeImperiumTutorial()
	{
		return imperiumTutorial;
	}
	
	public virtual void AvaaImperiumKartta(bool avaa)
	{
		// Nothing opens while the prize object is waiting to be taken.
		if (imperium.palkintoObj.activeInHierarchy) return;
		
		// During a journey the map button opens the travelling panel instead of the map.
		if (imperium.matkalla) AvaaImperiumMatkalla(avaa);
		else {
			karttaUI.SetActive(avaa);
			subGUI1.SetActive(!avaa);
			if (avaa) {
				VaihdaIkkunaTila(IkkunaTilat.ImperiumKartta);
				imperium.PaivitaKarttaIkkuna();
				
				if (imperiumTutorial == 2) ImperiumTutorialSeuraavaVaihde();
			}
			else VaihdaIkkunaTila(IkkunaTilat.eiMikaan);
		}
	}
	
	public virtual void AvaaImperiumMatkalla(bool avaa)
	{
		matkallaUI.SetActive(avaa);
		subGUI1.SetActive(!avaa);
		if (avaa) {
			StartCoroutine(imperium.PaivitaMatkallaIkkuna());
			// The travelling panel shares the ImperiumKartta window state with the map.
			VaihdaIkkunaTila(IkkunaTilat.ImperiumKartta);
		}
		else VaihdaIkkunaTila(IkkunaTilat.eiMikaan);
	}
	
	public virtual void AvaaImperiumPaikka(bool avaa, int imperiumPaikka)
	{
		// The level check also runs on close, so closing with an index whose unlockLvl exceeds
		// level shows the lock message instead of closing.
		int unlockLvl = imperium.paikka[imperiumPaikka].unlockLvl;
		if (level < unlockLvl)  AvaaIkkuna("Unlocked at\nlevel "+unlockLvl);
		else {
			paikkaImperiumUI.SetActive(avaa);
			if (avaa) {
				valittuImperiumPaikka = imperiumPaikka;
				StartCoroutine(imperium.PaivitaPaikkaIkkuna(imperiumPaikka));
				VaihdaIkkunaTila(IkkunaTilat.ImperiumPaikkaValinta);
			}
			else VaihdaIkkunaTila(IkkunaTilat.ImperiumKartta);
		}
		
	}
	
	public virtual IEnumerator AloitaImperiumMatka()
	{	
		ImperiumPaikka nPaikka = imperium.paikka[valittuImperiumPaikka];
		// A place below full recovery still starts, but the prompt warns that it gives no Virtual
		// Cards.
		if (nPaikka.palautumisPr >= 1) AvaaIkkunaYN("Start your journey\nto "+nPaikka.nimi + "?");
		else AvaaIkkunaYN("Start your journey\nto "+ nPaikka.nimi + "?" + "\n\n" + "You won't get any\nVirtual Cards since the place\nisn't fully recovered.");
		while(YNVastaus == 0)
			yield return new WaitForSeconds(0);
		if (YNVastaus == 1) yield break;
		
		// Closing passes place 0, so it relies on place 0 being unlocked at the current level.
		AvaaImperiumPaikka(false,0);
		AvaaImperiumKartta(false);
		imperium.AloitaMatka(valittuImperiumPaikka);
				
		// At step 4 only place 0 advances the tutorial; choosing another place at step 3 or 4 just
		// hides the box without advancing.
		if (imperiumTutorial == 4 && valittuImperiumPaikka == 0) ImperiumTutorialSeuraavaVaihde();
		else if (imperiumTutorial == 4 || imperiumTutorial == 3) if (valittuImperiumPaikka != 0) tutBoksiObj.SetActive(false);
	}
	
	public virtual IEnumerator SkippaaImperiumPalautuminen()
	{
		int hinta = imperium.LaskeSkipMaara(valittuImperiumPaikka);
		// Filling place 0 is free during tutorial step 10; with a price of 0 the balance check
		// always passes for a non-negative balance.
		if (imperiumTutorial == 10 && valittuImperiumPaikka == 0) hinta = 0;
		AvaaIkkunaYN("Fill " + imperium.paikka[valittuImperiumPaikka].nimi + "'s\nResources for\n" + MuotoileRaha(hinta) + " Virtual Card" + HaeMonikkopaate(hinta) + "?");
		while(YNVastaus == 0)
			yield return new WaitForSeconds(0);
		if (YNVastaus == 1) yield break;
		if (setelit >= hinta) {
			setelit -= hinta;
			vcKaytetty += hinta;
			PaivitaTekstit();
			imperium.SkippaaPalautuminen(valittuImperiumPaikka);
			TallennaOleelliset();
			SoitaAani(1);
		} else {
			StartCoroutine(HankiLisaaVC(hinta));
			yield break;
		}
		
		
		
	}
	
	public virtual IEnumerator SkippaaImperiumMatka()
	{
		int hinta = imperium.LaskeMatkanSkipMaara();
		int nMatkaPaikka = imperium.HaeNMatkaPaikka();
		// Skipping the journey is free during tutorial steps 5 and 6.
		if (imperiumTutorial == 5 || imperiumTutorial == 6) hinta = 0;
		AvaaIkkunaYN("Skip journey to\n" + imperium.paikka[nMatkaPaikka].nimi + "\nfor "+MuotoileRaha(hinta) + " Virtual Card" + HaeMonikkopaate(hinta) + "?");
		while(YNVastaus == 0)
			yield return new WaitForSeconds(0);
		if (YNVastaus == 1) yield break;
		
		if (setelit >= hinta) {
			setelit -= hinta;
			vcKaytetty += hinta;
			PaivitaTekstit();
			imperium.SkippaaMatka();
			AvaaImperiumMatkalla(false);
			TallennaOleelliset();
			SoitaAani(1);
		} else {
			StartCoroutine(HankiLisaaVC(hinta));
			yield break;
		}
	}
	
	public virtual void OtaImperiumPalkinto()
	{
		// Runs only while the prize object is shown, so a second tap cannot start a second reward
		// screen.
		if (!imperium.palkintoObj.activeInHierarchy) return;
		imperium.palkintoObj.SetActive(false);
		imperium.bussi.TyhjennaBussinSisalto();
		AvaaImperiumPalkintoUI(true);
		// Started by name so PysaytaPalkintoAnimaatiot can stop it with StopCoroutine(string),
		// which in Unity works only for coroutines started by name.
		StartCoroutine("PalkintoUIAnimaatio");
		PlayerPrefs.SetInt("ImperiumPalkintoSaatavilla", 0);
		PlayerPrefs.Save();
		SoitaAani(18);
		
		if (imperiumTutorial == 8) ImperiumTutorialSeuraavaVaihde();
	}
	
	public virtual void AvaaImperiumPalkintoUI(bool avaa)
	{
		imperiumPalkintoUI.SetActive(avaa);
		subGUI1.SetActive(!avaa);
	}
	
	public virtual IEnumerator PalkintoUIAnimaatio()
	{
		int palkintoCoins = imperium.HaeNPalkintoCoins();
		int palkintoVC = imperium.HaeNPalkintoVC();
		
		TekstiIncrement palkintoCoinsTeksti = GameObject.Find("PalkintoCoinsTeksti").GetComponent<TekstiIncrement>();
		TekstiIncrement palkintoVCTeksti = GameObject.Find("PalkintoVCTeksti").GetComponent<TekstiIncrement>();
		palkintoCoinsTeksti.AsetaTeksti("");
		palkintoVCTeksti.AsetaTeksti("");
		
		GameObject.Find("PalkintoPaikkaKuva").GetComponent<SpriteRenderer>().sprite = imperium.HaeDestinationKuva();
		GameObject.Find("PalkintoDestination").GetComponent<TextMesh>().text = "" + imperium.HaeDestination();
		
		GameObject.Find("PalkintoDistance").GetComponent<TextMesh>().text = "" + imperium.HaePXDistance() + "px";
		GameObject.Find("PalkintoPassengers").GetComponent<TextMesh>().text = "" + imperium.HaeKerjalaistenMaara();
		
		// The travelled distance is added before the animation, so skipping the animation still
		// counts it.
		PlayerPrefs.SetInt("BussimatkaYhteensa",PlayerPrefs.GetInt("BussimatkaYhteensa",0) + imperium.HaePXDistance());
		
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine(palkintoCoinsTeksti.AloitaAnimaatio2(palkintoCoins));
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine(palkintoVCTeksti.AloitaAnimaatio2(palkintoVC));
		// Collection is allowed only after both counters finish or the animation is stopped.
		voidaanKerataImperiumPalkinto = true;
	}
	
	public virtual void PysaytaPalkintoAnimaatiot()
	{
		// Once collection is allowed the animation is already over, so nothing is stopped twice.
		if (voidaanKerataImperiumPalkinto) return;
		StopCoroutine("PalkintoUIAnimaatio");
		GameObject.Find("PalkintoCoinsTeksti").GetComponent<TekstiIncrement>().PysaytaAnimaatio(imperium.HaeNPalkintoCoins());
		GameObject.Find("PalkintoVCTeksti").GetComponent<TekstiIncrement>().PysaytaAnimaatio(imperium.HaeNPalkintoVC());
		voidaanKerataImperiumPalkinto = true;
	}
	
	public virtual void KeraaImperiumPalkinto()
	{
		// The first tap during the animation only jumps the counters to their final values; a
		// second tap collects.
		if (!voidaanKerataImperiumPalkinto) {
			PysaytaPalkintoAnimaatiot();
			return;
		}
		// Cleared first so repeated taps cannot pay the prize twice.
		voidaanKerataImperiumPalkinto = false;
		
		int palkintoCoins = imperium.HaeNPalkintoCoins();
		int palkintoVC = imperium.HaeNPalkintoVC();
		StartCoroutine(LisaaSiivuAnimaatio(palkintoCoins, 4));
		if (palkintoVC > 0) LisaaSeteli(palkintoVC);
		AvaaImperiumPalkintoUI(false);
		
		int matkaPaikka = imperium.HaeNMatkaPaikka();
		// Experience per beggar depends on the journey's place index 0–3, e.g. place 2 with 3
		// beggars gives 4000 × 3 = 12000; a higher index throws.
		int[] lisaaExp = {1500, 2500, 4000, 8000};
		LisaaExp(lisaaExp[matkaPaikka] * imperium.HaeKerjalaistenMaara());
		// Sound 12 plays only when no Virtual Cards were won.
		if (palkintoVC == 0) SoitaAani(12);
		TallennaOleelliset();
	}
	
	public virtual void AvaaImperiumKauppa()
	{
		if (imperiumKauppaUI.activeInHierarchy) AvaaImperiumKauppa(false);
		else AvaaImperiumKauppa(true);
	}
	
	public virtual void AvaaImperiumKauppa(bool avaa)
	{
		// Only opening is gated: first by unlock, then by purchase; closing always goes through.
		if (avaa && !imperium.OnkoAvattu()) {
			AvaaIkkuna("Change on Tour is unlocked\nat level 25!");
			return;
		}
		
		if (avaa && !imperium.OnkoOstettu()) {
			AvaaIkkuna("You have to buy the\n'change on tour' first!");
			return;
		}
		
		imperiumKauppaUI.SetActive(avaa);
		subGUI1.SetActive(!avaa);
		if (avaa) {
			imperium.PaivitaKauppa();
			// cc.tila is 8 while the shop is open and returns to 0 on close.
			cc.tila = 8;
			VaihdaIkkunaTila(IkkunaTilat.ImperiumKauppa);
		}
		else {
			cc.tila = 0;
			VaihdaIkkunaTila(IkkunaTilat.eiMikaan);
		}
	}
	
	public virtual IEnumerator OstaImperiumTavara(int nro)
	{
		if (kameraLiikkunut) yield break;
		ImperiumUpgrade nUpgrade = imperium.HaeUpgrade(nro);
		
		// Max-level and level-locked upgrades only print to the log, without a window for the
		// player.
		if (nUpgrade.OnkoMaxLevel()) {
			print ("Tavara on max level!");
			yield break;
		}
		
		if (nUpgrade.unlockLvl > level) {
			print ("Upgrade on lukittu!");
			yield break;
		}
		
		// Upgrade 1 cannot be bought while the bus is on a journey.
		if (nro == 1 && imperium.matkalla) { // Ei varastossa upgradettaessa
			AvaaIkkuna("You have to wait until the bus\nis at the waiting area!");
			yield break;
		}
		
		// Price and currency come from the current level's data, read before LevelUp.
		int hinta = nUpgrade.HaeNLvlTiedot().hinta;
		bool onkoVC = nUpgrade.HaeNLvlTiedot().onkoVC;
		bool onkoTilaUpgrade = nro == 1;
		if (!onkoVC) AvaaIkkunaYN("Upgrade " + nUpgrade.nimi + "\nfor "+MuotoileRaha(hinta) + " coins?");
		else if (!onkoTilaUpgrade) AvaaIkkunaYN("Upgrade " + nUpgrade.nimi + "\nfor "+MuotoileRaha(hinta) + " Virtual Card" + HaeMonikkopaate(hinta) + "?");
		else AvaaIkkunaYN("Buy a " + nUpgrade.nimi + "\nfor "+MuotoileRaha(hinta) + " Virtual Card" + HaeMonikkopaate(hinta) + "?");
		while(YNVastaus == 0)
			yield return new WaitForSeconds(0);
		if (YNVastaus == 1) yield break;
		
		if (!onkoVC) {
			if (slices >= hinta) {
				slices -= hinta;
				LisaaRahaaKaytetty(hinta);
				PaivitaTekstit();
				TallennaOleelliset();
			} else {
				AvaaIkkuna("You don't have\nenough coins\nto buy that.");
				yield break;
			}
		} else {
			if (setelit >= hinta) {
				setelit -= hinta;
				vcKaytetty += hinta;
				PaivitaTekstit();
				TallennaOleelliset();
			} else {
				StartCoroutine(HankiLisaaVC(hinta));
				yield break;
			}
		}

		nUpgrade.LevelUp();		
		imperium.PaivitaKauppa();
		// The new level is saved under "ImperiumUpgrade" plus the upgrade number, the key the
		// prestige restore also writes.
		PlayerPrefs.SetInt("ImperiumUpgrade"+nro, nUpgrade.level);
		PlayerPrefs.Save();
		
		SoitaAani(1);
		
		// Buying upgrade 1 additionally closes the shop and opens a beggar choice with new
		// candidates.
		if (nro == 1) {	
			AvaaImperiumKauppa(false);
			AvaaImperiumValinta(true);
			imperium.SpawnaaValittavat();
		}
	}
	
	public virtual void AvaaImperiumValinta(bool avaa)
	{
		imperiumValintaUI.SetActive(avaa);
		subGUI1.SetActive(!avaa);
		if (avaa) VaihdaIkkunaTila(IkkunaTilat.ImperiumValinta);
		else VaihdaIkkunaTila(IkkunaTilat.eiMikaan);
	}
	
	public virtual void ValitseImperiumKerjalainen(int nro)
	{
		imperium.ValitseKerjalainen(nro);
		AvaaImperiumValinta(false);
		// Choosing a beggar at tutorial step 1 moves it to step 2.
		if (imperiumTutorial == 1) ImperiumTutorialSeuraavaVaihde();
	}
	
	public virtual void ImperiumViesti()
	{
		StartCoroutine(tc.ImperiumViesti());
	}
	
	public virtual ImperiumPrestigeTiedot HaeImperiumTiedot()
	{
		// Without the feature an empty result is returned without reading PlayerPrefs.
		if (!imperium.OnkoOstettu()) return new ImperiumPrestigeTiedot();
		
		int kerjalainenCount = imperium.HaeKerjalaistenMaara();
		
		ImperiumPrestigeTiedot palautettavaYksikko = new ImperiumPrestigeTiedot();
		palautettavaYksikko.Init(kerjalainenCount);
		// Each index reads four keys; missing keys give PlayerPrefs' defaults, 0 for ints and an
		// empty string for the code.
		for (int i = 0; i < palautettavaYksikko.kerjalaiset.Length; i++)
		{
			palautettavaYksikko.kerjalaiset[i].imperiumSukupuoli = PlayerPrefs.GetInt("ImperiumSukupuoli" + i);
			palautettavaYksikko.kerjalaiset[i].imperiumVKoodi = PlayerPrefs.GetString("ImperiumVKoodi" + i);
			palautettavaYksikko.kerjalaiset[i].imperiumPaita = PlayerPrefs.GetInt("ImperiumPaita" + i);
			palautettavaYksikko.kerjalaiset[i].imperiumJalka = PlayerPrefs.GetInt("ImperiumJalka" + i);
		}
		return palautettavaYksikko;
	}
	
	public virtual void AvaaVarasto()
	{
		// The warehouse model is dressed with the current beggar's clothing code before the camera
		// moves there.
		string vaateKoodi = iKerjalainen.HaeVaateKoodi();
		GameObject.Find("VarastoMalli").GetComponent<Ihminen>().VaihdaVaatteetKoodilla(vaateKoodi);
		SiirraKamera("Varasto");
		VaihdaPaikkaTila(PaikkaTilat.Varasto);
		
		if (varastoTutorial == 1) VarastoTutorial();
	}
	
	public virtual void AvaaVarastoMenusta()
	{
		StartCoroutine(AvaaMenu());
		subGUI1.SetActive(false);
		// These calls are delayed by string name, so renaming AvaaVarasto or VarmistaNapit
		// silently stops them; VarmistaNapit runs twice, at 0.15 s and 0.2 s.
		Invoke("AvaaVarasto",0.11f);
		Invoke("VarmistaNapit",0.15f);
		Invoke("VarmistaNapit",0.2f);
	}
	
	public virtual void AvaaVarastoBegchatista(bool omaVarasto)
	{
		print ("Vaihdettiin begchat varasto, omaVarasto == " + omaVarasto);
		string vaateKoodi = iKerjalainen.HaeVaateKoodi();
		GameObject.Find("VarastoMalli").GetComponent<Ihminen>().VaihdaVaatteetKoodilla(vaateKoodi);
		// The stranger's stored code is applied only when viewing someone else's warehouse, but
		// the stranger model is built in both cases.
		if (!omaVarasto)varasto.RakennaArvoilla(strangerinVarastoKoodi);
		varasto.RakennaStrangerMalli();
		// The gift button is enabled only while giftLahetetty is false.
		if (!giftLahetetty) GameObject.Find("VRGiftVarasto").GetComponent<OnMouseGift>().SaaPainaa();
		SiirraKamera("VarastoBegChat");
		TaskObjPaalle(false);
		AsetaIkkunanLayer(151);
	}
	
	public virtual void PoistuVarastosta()
	{
		SiirraKamera("Home");
		subGUI1.SetActive(true);
		VaihdaPaikkaTila(PaikkaTilat.Kerjays);
		
		// Warehouse tutorial step 1 continues on entering and step 2 on leaving.
		if (varastoTutorial == 2) VarastoTutorial();
	}
}
