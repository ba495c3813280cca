/*
 * Coroutines for PeliController that open modal windows, open and close the scroll menu over the
 * camera, freeze the camera for a while, and run yes/no confirmations for donating everything and
 * exchanging Virtual Cards for coins. The confirmation flows poll the shared YNVastaus field every
 * frame until it is nonzero: an answer of 1 stops without acting, and any other nonzero answer
 * goes ahead. The flags scrollMenuLiikkuu and kameraJaadytetty stop overlapping runs of the menu
 * and freeze coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class PeliController : MonoBehaviour{

	
	IEnumerator Ikkuna2(string teksti, string nappiTeksti, bool YN, Sprite iSprite){
		// Polls every 0.2 s while room state is 3, the camera sits at X -40 and the room object is
		// active, so the window waits for that view to close.
		while(tc.HaeNHuoneTila() == 3 && cc.HaeKameranPaikkaX() == -40 && huoneObject.activeInHierarchy){
			yield return new WaitForSeconds(0.2f);
		}
		
		// The next two loops wait one frame at a time until the camera is at X -110 or more and
		// both the task graphics and the rewards box are hidden.
		while(cc.HaeKameranPaikkaX() < -110){		
			yield return new WaitForSeconds(0);
		}
		while(taskGrafiikat.activeInHierarchy || RewardsLaatikko.activeInHierarchy){
			yield return new WaitForSeconds(0);
		}
		
		
		if(tutorial == 4 && subTutorial == 0){
			tutNuoli.Siirra(new Vector2(-1.194f, -1.9f), 0);
		} else if(tutorial == 7 || tutorial == 9 || tutorial == 11){
			tutNuoli.Siirra(new Vector2(-41.194f, -1.9f), 0);
		}

		isoCollider.SetActive(true);
		AvaaUIBlockPanel(true);
		// Keeps the current window state in tempIkkunatila before switching to the modal state.
		tempIkkunatila = ikkunatila;	
		VaihdaIkkunaTila(IkkunaTilat.ModalWindow);	
		ikkunaAuki = true;
		ikkuna.SetActive(true);
		ikTeksti.text = teksti;
		ikSprite.sprite = iSprite;	
		// Without a sprite the text moves down to y 0.4; with one it stays at y 1.02266, leaving
		// room for the image.
		if(iSprite == null){
			var tekstinPaikka = ikTr.localPosition;
			tekstinPaikka.y = 0.4f;
			ikTr.localPosition = tekstinPaikka;
		} else {
			var tekstinPaikka = ikTr.localPosition;
			tekstinPaikka.y = 1.02266f;
			ikTr.localPosition = tekstinPaikka;		
		}
		
		if(YN == false){
			YNNapit.SetActive(false);
			continueNappi.SetActive(true);
			ikNappi.text = nappiTeksti;
		} else {
			// Clears the answer so that coroutines polling YNVastaus wait for a new choice.
			YNVastaus = 0;		
			continueNappi.SetActive(false);
			YNNapit.SetActive(true);
		}
		
		ikkunaLC.Kaynnista();
	}
	
	
	IEnumerator LiikutaCanvaKameraa(){
	
		// Returns at once while a menu move is under way, because that flag stays set through the
		// 0.1 s or 0.05 s wait below.
		if(scrollMenuLiikkuu){
			yield break;
		}
		
		var kameraX = cc.HaeKameranPaikkaX();
		// Nothing toggles at camera X 120 or -120, or at X 40 while the menu is hidden.
		if(kameraX == 120 || kameraX == -120){
			yield break;
		}
			
		if(kameraX == 40 && scrollMenuObj.activeInHierarchy == false){		
			yield break;
		}

		// An open menu is closed and swiping turned back on; otherwise the menu opens at view 0
		// and swiping is turned off.
		if(scrollMenuObj.activeInHierarchy == true){
			swipeControl.paalla = true;
			SuljeMenuNakymat();
			VaihdaIkkunaTila(IkkunaTilat.eiMikaan);
			
			if(paikkatila == PaikkaTilat.Tyopaikka){
				cc.tila = 1;
			}
			
			scrollMenuLiikkuu = true;	
			menuClamp.Jatka();	
			yield return new WaitForSeconds(0.1f);
			scrollMenuObj.SetActive(false);
			scrollMenuLiikkuu = false;
			subGUI1.SetActive(true);			
		} else {
		
			if(tutorial == 12 && subTutorial == 0){
				SeuraavaVaihde();
			}

			swipeControl.paalla = false;
			scrollMenuLiikkuu = true;	
			scrollMenuObj.SetActive(true);
			AvaaMenuNakyma(0);
			menuClamp.Kaynnista();	
			yield return new WaitForSeconds(0.05f);
			scrollMenuLiikkuu = false;
			subGUI1.SetActive(false);
			VaihdaIkkunaTila(IkkunaTilat.Menu);
			
			if(paikkatila == PaikkaTilat.Tyopaikka){
				cc.tila = 0;
			}
		}
		
	}
	
	IEnumerator LukitseKameraHetkeksi(float aika){
	
		// While a freeze is running, a second call returns at once without adding to its duration.
		if(kameraJaadytetty == false){
			kameraJaadytetty = true;
			isoCollider.SetActive(true);
		
			StartCoroutine(cc.JaadytaLiikkuminen());
							
			yield return new WaitForSeconds(aika);
			
			cc.JatkaLiiketta();
			isoCollider.SetActive(false);		
			kameraJaadytetty = false;
		}
	}

	
	IEnumerator OdotaKunkameraPysahtyy(){
		kameraLiikkunut = false;
		cc.AloitaPaikallaanTarkistus();
		
		// Loops while the camera reports it is still; kameraLiikkunut turns true only after it has
		// moved.
		while(cc.OllaankoPaikallaan() == true){
			yield return new WaitForSeconds(0);
		}
		
		kameraLiikkunut = true;
	}
	

	
	IEnumerator LupausKeraus(int achievementNro){
		var odotettu = 0.0f;
		
		// Exits only when connected and more than 10 s have passed, for example connected from the
		// start it leaves after 10.5 s; if never connected it keeps waiting.
		while(!yhdistetty || odotettu <= 10){
			yield return new WaitForSeconds(0.5f);
			odotettu += 0.5f;
		}
		
		AsetaAchievement(achievementNro);
	}
	
	

	
	IEnumerator Prestigen(int prestigeTyyppi){
		AsetaIkkunanLayer(200);
		ikkunaScript.AsetaNapitEteen(true);
		
		string charityKohde = null;
		
		if(prestigeTyyppi == 0){ charityKohde = "Animal Shelter"; } 
		else if(prestigeTyyppi == 1){ charityKohde = "Workers' Union"; } 
		else if(prestigeTyyppi == 2){ charityKohde = "Coin Rights"; }

		AvaaIkkunaYN("Donate everything\nto " + charityKohde + "?");

		// The ResetGamePrestige process starts only after two answers that are not 1.
		while(YNVastaus == 0){
			yield return new WaitForSeconds(0);
		}
		if(YNVastaus == 1){
			ikkunaScript.MuutaLayeritAlkuun();
			ikkunaScript.AsetaNapitEteen(false);
			
		} else {
			AvaaIkkunaYN("Are you\nreally sure?");
			
			while(YNVastaus == 0){
				yield return new WaitForSeconds(0);
			}
			if(YNVastaus == 1){
				ikkunaScript.MuutaLayeritAlkuun();
				ikkunaScript.AsetaNapitEteen(false);
			} else {
				((ResetGamePrestige) GameObject.Find("PrestigeObj").GetComponent(typeof(ResetGamePrestige))).AloitaProsessi(prestigeTyyppi);
			}
		}
		
	}
	

	
	IEnumerator OtaBeggarKuva(){
		AsetaShareBeggarKamera();
		scrObj.SetActive(true);
	
		// Polls every frame until the primary mouse button is pressed, then takes the screenshot.
		while(!Input.GetMouseButtonDown(0)){
			yield return new WaitForSeconds(0);
		}
		
		OtaBeggarScreenshot();
		scrNappiOtaKuvaObjt.SetActive(false);
		scrNappiKuvatOtettuObjt.SetActive(true);
	}
	
	IEnumerator OstaVCTiskiin(int nro){
		// Coin price is the coin amount for this option times the multiplier for the current
		// environment level, for example 100 × 3 = 300.
		var hinta = vaihtoMaaratCoins[nro] * vaihtoCoinsKertoimet[ymparistolevel];
		var maara = vaihtoMaaratVC[nro];
		
		AvaaIkkunaYN("Change " + maara + " Virtual Cards\nto " + MuotoileRaha(hinta) + " coins?" );

		while(YNVastaus == 0){
			yield return new WaitForSeconds(0);
		}
		if(YNVastaus == 1){
			
		} else {
		
			// With too few Virtual Cards nothing is deducted and HankiLisaaVC is started for the
			// full amount.
			if(setelit < maara){
				   
				StartCoroutine(HankiLisaaVC(maara));

			}
			else
			{
				setelit -= maara;
				StartCoroutine(LisaaSiivuAnimaatio(hinta, 4));
				vcKaytetty = vcKaytetty + maara;
				PaivitaTekstit();
				TallennaOleelliset();
	
			}
		}
	
	}
	

	
	IEnumerator PaivitaTekstiTiheammin(){
		// Toggles the food list: a hidden list is shown and filled from Satunnaisuutta; a shown
		// list is clamped back and hidden after 0.125 s.
		if(ruokaListaObj.activeInHierarchy == false){
			ruokaListaObj.SetActive(true);
			var lista = ((Satunnaisuutta) GameObject.Find("Satunnaisuutta").GetComponent(typeof(Satunnaisuutta))).HaeRuokalista();
			var ruokaListaTeksti = (TextMesh) ruokaListaObj.GetComponentInChildren(typeof(TextMesh));
			ruokaListaTeksti.text = string.Empty + lista; 
			
			((LoopClamp) ruokaListaObj.GetComponent(typeof(LoopClamp))).Kaynnista();
		} else {
			((LoopClamp) ruokaListaObj.GetComponent(typeof(LoopClamp))).Takaisin();
			
			yield return new WaitForSeconds(0.125f);
			
			ruokaListaObj.SetActive(false);
		}
	}
}
