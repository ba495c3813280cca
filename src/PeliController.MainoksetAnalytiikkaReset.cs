/*
 * Gathers many of PeliController's behaviours: menu and window toggles, rewarded and interstitial
 * ad flows, a stats snapshot, save helpers, game reset, replies to the Network object and
 * tutorial-arrow steering. Most confirmation coroutines use one pattern: AvaaIkkunaYN opens a
 * dialog, the coroutine polls YNVastaus every frame until it leaves 0, and a value of 1 counts as
 * a decline. A rewarded offer writes its kind into nVideoTyyppi before VideoMainos sends the show
 * message, and VideoMainosLopussa reads that field later to pay the matching reward. The hourly
 * video cap is kept in PlayerPrefs and refreshed by TarkistaTunninKatsotut. Interstitials loop:
 * ArvoUusiMainos draws a delay, AloitaMainosOdottelu counts it down, waits for a quiet moment,
 * shows the ad and calls ArvoUusiMainos again.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;
 
public partial class PeliController : MonoBehaviour
{
	public virtual IEnumerator AvaaRuokalista()
	{
		if (!ruokaListaObj.activeInHierarchy) {
			ruokaListaObj.SetActive(true);
			
			// The randomiser is found by object name on every open, so the text is rebuilt each
			// time the menu appears.
			string ruokalista = ((Satunnaisuutta)GameObject.Find("Satunnaisuutta").GetComponent(typeof(Satunnaisuutta))).HaeRuokalista();
			TextMesh ruokaListaTeksti = (TextMesh)ruokaListaObj.GetComponentInChildren(typeof(TextMesh));
			// Concatenating with an empty string turns a null menu into an empty text instead of a
			// null.
			ruokaListaTeksti.text = (""+ruokalista);
			
			((LoopClamp)ruokaListaObj.GetComponent(typeof(LoopClamp))).Kaynnista();
		} else {
			((LoopClamp)ruokaListaObj.GetComponent(typeof(LoopClamp))).Takaisin();
			// The close animation gets 0.125 seconds to play before the object is deactivated.
			yield return new WaitForSeconds(0.125f);
			ruokaListaObj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Toggles the top-workers panel and hides subGUI1 while it is open; cc.tila is set to 0 while
	/// the panel is open and back to 1 on close, the same pair AvaaSarasvuoIkkuna uses.
	/// </summary>
	public virtual void  AvaaTopWorkers()
	{
		if (topWorkerObj.activeInHierarchy) {
			topWorkerObj.SetActive(false);
			subGUI1.SetActive(true);
			cc.tila = 1;
			
			VaihdaIkkunaTila(IkkunaTilat.eiMikaan);
		} else {
			topWorkerObj.SetActive(true);
			subGUI1.SetActive(false);
			cc.tila = 0;
			
			// Only the Y of the panel follows the camera, so it appears in view wherever the
			// camera is scrolled; X and Z stay as placed.
			float cPaikka= cc.HaeKameranPaikkaY();
			Vector3 nakymaPaikka = topWorkerObj.transform.position;
			nakymaPaikka.y = cPaikka;
			topWorkerObj.transform.position = nakymaPaikka;
			
			// The list is refreshed before the panel becomes the active window.
			tc.PaivitaTopWorkers();
			
			VaihdaIkkunaTila(IkkunaTilat.TopWorkerStats);
		}
	}
	
	/// <summary>
	/// Builds the snapshot from counters kept in fields and from totals kept in PlayerPrefs, which
	/// read as 0 when never written; only the first three prestige entries are copied.
	/// </summary>
	public virtual Statsit HaeStatsit()
	{
		Statsit stat = new Statsit();
		stat.kolikoitaHeitetty = kolikoitaHeitetty;
		stat.rahaaKaytetty = rahaaKaytetty;
		stat.vcKaytetty = vcKaytetty;
		stat.ennatysCPM = ennatysCPM;
		stat.suoritetutTaskit = PlayerPrefs.GetInt("Taskeja", 0);
		stat.pongVoitot = PlayerPrefs.GetInt("PongVoitot", 0);
		stat.bussimatka = PlayerPrefs.GetInt("BussimatkaYhteensa", 0);
		stat.prestiget[0] = prestiget[0];
		stat.prestiget[1] = prestiget[1];
		stat.prestiget[2] = prestiget[2];
		
		return stat;
	}
	
	public virtual void  VideoMainos()
	{
		// SendMessage goes to components on this same GameObject; NaytaVideoMainos must exist on
		// one of them.
		SendMessage("NaytaVideoMainos");
	}
	
	public virtual IEnumerator VideoMainosLuottokorttiin()
	{
		// Refreshing first lets a new hour clear the count before the cap is tested.
		TarkistaTunninKatsotut();
		
		if (PlayerPrefs.GetInt("TunninKatsotutVideot") >= sallitutTunninVideot) {
			AvaaIkkuna("There's no video ad" + 
  "\n" + 
						"available at this time :(");
			yield break;
		}
		
		AvaaIkkunaYN("Watch a short video" + 
  "\n" + 
					"and get 1 free Virtual Card?", rndSpritet[15]);
		// WaitForSeconds(0) resumes on a later frame, so this polls until the dialog writes an
		// answer.
		while (YNVastaus == 0) {
			yield return new WaitForSeconds(0);
		}
		if (YNVastaus == 1) {
			yield break;
		}
		
		// Type 0 tells VideoMainosLopussa to pay one card.
		nVideoTyyppi = 0;
		VideoMainos();
	}
	
	public virtual IEnumerator VideoMainosLepoon()
	{
		TarkistaTunninKatsotut();
		
		if (PlayerPrefs.GetInt("TunninKatsotutVideot") >= sallitutTunninVideot) {
			AvaaIkkuna("There's no video ad" + 
  "\n" + 
						"available at this time :(");
			yield break;
		}
		// The name is read here for the question and read again in VideoMainosLopussa for the
		// thank-you text.
		string tyoNimi = tc.HaeHuoneenTyontekijanNimi();
		AvaaIkkunaYN("Watch a short video" + 
  "\n" + 
					"and skip " + tyoNimi + "'s rest" + 
  "\n" + 
					"for free?");
		while (YNVastaus == 0) {
			yield return new WaitForSeconds(0);
		}
		if (YNVastaus == 1) {
			yield break;
		}
		
		nVideoTyyppi = 1;
		VideoMainos();
	}
	
	/// <summary>
	/// Unlike the other two offers, this one goes straight to the dialog with no hourly-cap check.
	/// </summary>
	public virtual IEnumerator VideoMainosTuplapalkka()
	{
		AvaaIkkunaYN("Double the profit of your" + 
  "\n" + 
					"workers by watching" + 
  "\n" + 
					"a short video?", rndSpritet[17]);
		while (YNVastaus == 0) {
			yield return new WaitForSeconds(0);
		}
		if (YNVastaus == 1) {
			yield break;
		}
		
		nVideoTyyppi = 2;
		VideoMainos();
	}
	
	/// <summary>
	/// Pays out only on success: type 0 gives a card, 1 skips the worker's rest, 2 starts double
	/// pay; any other type pays nothing but is still counted against the hourly cap.
	/// </summary>
	public virtual void VideoMainosLopussa(bool onnistui)
	{
		if (onnistui) {
			if (nVideoTyyppi == 0) {
				AvaaIkkuna("Thanks for watching," + 
  "\n" + 
							"You earned a free virtual card!");
				LisaaSeteli(1);
			} else if (nVideoTyyppi == 1) {
				AvaaIkkuna("Thanks for watching," + 
  "\n" + 
							tc.HaeHuoneenTyontekijanNimi() + " is now fully rested!");
				tc.SkippaaLepo();
			} else if (nVideoTyyppi == 2) {
				AloitaTuplaPalkka();
			}
			PlayerPrefs.SetInt("TunninKatsotutVideot", PlayerPrefs.GetInt("TunninKatsotutVideot") + 1);
			videoSaatavilla = false;
			// Only the view-2 marker is refreshed here; view 0 updates on the next VideoSaatavilla
			// call.
			PaivitaVideoSprite(2);
			// The analytics call reads nVideoTyyppi 0.7 seconds later, so it reports whatever type
			// is set at that moment.
			Invoke("LahetaAnalyticsMainosTyyppi", 0.7f);
		}
	}
	
	public virtual void  VideoMainosEpaonnistui()
	{
		AvaaIkkuna("There's no video ad" + 
  "\n" + 
					"available at this time :(");
	}
	
	/// <summary>
	/// Example: a first video at 14:10 on day 40 stores day 40, hour 14; a check at 14:50 keeps the
	/// count, while a check at 15:05 or on day 41 resets it to 0.
	/// </summary>
	public virtual void  TarkistaTunninKatsotut()
	{
		int viimePaiva = DateTime.Now.DayOfYear;
		int viimeTunti = DateTime.Now.Hour;
		if (viimeTunti > PlayerPrefs.GetInt("ViimeTunti") || 
							viimePaiva != PlayerPrefs.GetInt("ViimePaiva")) {
			PlayerPrefs.SetInt("TunninKatsotutVideot", 0);
		}
		// The stamp is rewritten only while the count is 0, so after the first video it stays on
		// the hour that video was watched.
		if (PlayerPrefs.GetInt("TunninKatsotutVideot") == 0) {
			PlayerPrefs.SetInt("ViimePaiva", viimePaiva);
			PlayerPrefs.SetInt("ViimeTunti", viimeTunti);
		}
	}
	
	public virtual void  VideoSaatavilla(bool saatavilla)
	{
		// The reported availability is overridden to false once the hourly cap is reached, and
		// both markers are redrawn.
		videoSaatavilla = saatavilla;
		if (PlayerPrefs.GetInt("TunninKatsotutVideot") >= sallitutTunninVideot) {
			videoSaatavilla = false;
		}
		PaivitaVideoSprite(0);
		PaivitaVideoSprite(2);
	}
	
	/// <summary>
	/// View 0 uses a SpriteRenderer and view 2 a UI Image cached in nakyma2Image on first use; any
	/// other number only passes the existence check.
	/// </summary>
	public virtual void  PaivitaVideoSprite(int nakyma)
	{
		// Returns quietly when the marker object is not in the scene.
		if (GameObject.Find("Menu_OnkoVideoita"+nakyma) == null) { return; }
		
		if (nakyma == 2 && nakyma2Image == null) {
			nakyma2Image = (Image)GameObject.Find("Menu_OnkoVideoita"+nakyma).GetComponent(typeof(Image));
		}
		
		if (videoSaatavilla) {
			if (nakyma == 0) {
				// While alePaalla is set, the available sprite is not applied to view 0, although
				// the unavailable case still clears it.
				if (!alePaalla) {
					((SpriteRenderer)GameObject.Find("Menu_OnkoVideoita"+nakyma).GetComponent(typeof(SpriteRenderer))).sprite = rndSpritet[3];
				}
			} else if (nakyma == 2) {
				nakyma2Image.enabled = true;
			}
		} else {
			if (nakyma == 0) {
				((SpriteRenderer)GameObject.Find("Menu_OnkoVideoita"+nakyma).GetComponent(typeof(SpriteRenderer))).sprite = null;
			} else if (nakyma == 2) {
				nakyma2Image.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Opens or closes the double-pay window, swapping it with subGUI1 and setting cc.tila and the
	/// window state the same way as AvaaTopWorkers.
	/// </summary>
	public virtual void  AvaaSarasvuoIkkuna(bool avaa)
	{
		sarasvuoIkkunaObj.SetActive(avaa);
		subGUI1.SetActive(!avaa);
		
		if (avaa) {
			cc.tila = 0;
			float cPaikka= cc.HaeKameranPaikkaY();
			Vector3 nakymaPaikka = sarasvuoIkkunaObj.transform.position;
			nakymaPaikka.y = cPaikka;
			sarasvuoIkkunaObj.transform.position = nakymaPaikka;
			VaihdaIkkunaTila(IkkunaTilat.SarasvuoIkkuna);
			
			// On the first open the minigame is marked as played and its hint bubble is destroyed;
			// HasKey keeps this to once until PlayerPrefs are wiped.
			if (!PlayerPrefs.HasKey("MinipeliPelattu"+(int)MiniPeliTyypit.Tuplapalkka)) {
				PlayerPrefs.SetInt("MinipeliPelattu"+(int)MiniPeliTyypit.Tuplapalkka, 1);
				Destroy(GameObject.Find("SarasvuoKupla"));
			}
		} else {
			cc.tila = 1;
			VaihdaIkkunaTila(IkkunaTilat.eiMikaan);
		}
	}
	
	public virtual void  AloitaTuplaPalkka()
	{
		// The window closes before the script starts, and the multiplier of 2 stays until
		// OnTuplapalkkaLoppu sets it back to 1.
		AvaaSarasvuoIkkuna(false);
		sarasvuoScript.Aloita();
		bonusPalkkaKerroin = 2;
	}
	
	public virtual void  JatkaTuplaPalkkaa()
	{
		// Restores the multiplier without starting the script again.
		bonusPalkkaKerroin = 2;
	}
	
	public virtual void  OnTuplapalkkaLoppu()
	{
		bonusPalkkaKerroin = 1;
	}
	
	public virtual void  SarasvuoObjPaalle()
	{
		sarasvuoMainObj.SetActive(true);
	}
	
	public virtual void  ArvoUusiMainos()
	{
		// While the stored interstitial count is below 2 the delay is 90 to 599 seconds, otherwise
		// 300 to 899, since Unity's integer Random.Range excludes its maximum.
		int kok = PlayerPrefs.GetInt("PaivanIntersitial");
		if (kok < 2) {
			aikaSeurMainokseen = UnityEngine.Random.Range(90, 600);
		} else {
			aikaSeurMainokseen = UnityEngine.Random.Range(300, 900);
		}
		
		StartCoroutine(AloitaMainosOdottelu());
	}
	
	public virtual IEnumerator AloitaMainosOdottelu()
	{
		// Loading starts before the countdown so the ad has the whole delay to arrive.
		LataaIntersitial();
		
		while (aikaSeurMainokseen > 0) {
			aikaSeurMainokseen--;
			yield return new WaitForSeconds(1);
		}
		
		// The ad is put off while the player is throwing, buying, watching a film, in BegChat, or
		// while the camera X is exactly -120 or 120; each recheck waits 3 to 9 seconds.
		while (juuriHeitetty || ostetaanJotain || elokuvaKaynnissa || cc.HaeKameranPaikkaX() == -120 || 
									cc.HaeKameranPaikkaX() == 120 || paikkatila == PaikkaTilat.BegChat) {
			yield return new WaitForSeconds(UnityEngine.Random.Range(3, 10));
		}
		
		NaytaIntersitialMainos();
		
		// Each pass starts a fresh coroutine and this one then ends, so a second call from
		// elsewhere would run a parallel loop.
		ArvoUusiMainos();
	}
	
	public virtual void  NaytaIntersitialMainos()
	{
		// The count rises when the show is requested, whether or not an ad is actually shown.
		PlayerPrefs.SetInt("PaivanIntersitial", PlayerPrefs.GetInt("PaivanIntersitial")+1);
		GameObject.Find("Mainokset").SendMessage("ShowAdMobIntersitial");
	}
	
	public virtual void  LataaIntersitial()
	{
		GameObject.Find("Mainokset").SendMessage("LoadAdMobIntersitial");
	}
	
	public virtual void  LisaaRahaaKaytetty(int lisays)
	{
		// Example: 1,999,999,990 plus 20 passes the Abs test and becomes 2,000,000,000.
		if (Mathf.Abs(rahaaKaytetty+lisays) > 2000000000) {
			rahaaKaytetty = 2000000000;
		} else {
			rahaaKaytetty = rahaaKaytetty + lisays;
		}
		// A negative total, such as 100 plus -500, is also set to the cap.
		if (rahaaKaytetty < 0) { rahaaKaytetty = 2000000000; }
	}
	
	/// <summary>
	/// PlayerPrefs has no long type, so the eight bytes of the value are stored as a Base64 string
	/// in machine byte order.
	/// </summary>
	public virtual void  Tallenna64Tietoa(string tallennusnimi, long tieto)
	{
		byte[] bytes = BitConverter.GetBytes(tieto);
		PlayerPrefs.SetString(tallennusnimi, Convert.ToBase64String(bytes));
	}
	
	public virtual long Hae64Tietoa(string tallennusnimi)
	{
		// Expects the key to hold a string written by Tallenna64Tietoa.
		byte[] bytes = Convert.FromBase64String(PlayerPrefs.GetString(tallennusnimi)); 
		return(BitConverter.ToInt64(bytes, 0));
	}
	
	public virtual IEnumerator RateIkkuna(float delay)
	{
		yield return new WaitForSeconds(delay);
		AvaaIkkunaYN("Enjoy playing" + 
  "\n" + 
					"Virtual Beggar?", rndSpritet[10]);
		// The prompt is marked as shown before any answer, so declining still counts as asked.
		PlayerPrefs.SetInt("PeliRatettu", 2);
		peliRatettu = 2;
		while (YNVastaus == 0) {
			yield return new WaitForSeconds(0);
		}
		if (YNVastaus == 1) {
			yield break;
		}
		AvaaIkkunaYN("Would you like to" + 
  "\n" + 
					"leave a rating?" + 
  "\n" + 
					"\n" + 
					"It would help us a lot.", rndSpritet[11]);
		while (YNVastaus == 0) {
			yield return new WaitForSeconds(0);
		}
		if (YNVastaus == 1) {
			yield break;
		}
		// Two yes answers in a row open the store page for the game.
		Application.OpenURL("market://details?id=com.PellaNo.VirtualBeggar");
	}
	
	public virtual void  LahetaAnalyticsPaikka()
	{
		// Nothing is reported until the AloitettuV20 key exists.
		if (!PlayerPrefs.HasKey("AloitettuV20")) { return; }
		
		// Tutorial below 10 reports -1; above 10 with level 0 reports 0; tutorial exactly 10 falls
		// to the last branch and reports the level itself.
		if (tutorial < 10) {
			SendMessage("AnalyticsPaikka", -1);
		} else if (tutorial > 10 && ymparistolevel == 0) {
			SendMessage("AnalyticsPaikka", 0);
		} else {
			SendMessage("AnalyticsPaikka", ymparistolevel);
		}
	}
	
	public virtual void  LahetaAnalyticsMainosTyyppi()
	{
		SendMessage("AnalyticsMainosTyyppi", nVideoTyyppi);
	}
	
	/// <summary>
	/// Needs two confirmations; PlayerPrefs is wiped and flushed to disk before PoistaKaikkiTiedot
	/// runs, whereas ResetGameSuoraan skips both.
	/// </summary>
	public virtual IEnumerator ResetGame()
	{
		AvaaIkkunaYN("Reset Game?");
		while (YNVastaus == 0) {
			yield return new WaitForSeconds(0);
		}
		if (YNVastaus == 1) {
			yield break;
		}
		AvaaIkkunaYN("Are you" + 
  "\n" + 
					"really sure?");
		while (YNVastaus == 0) {
			yield return new WaitForSeconds(0);
		}
		if (YNVastaus == 1) {
			yield break;
		}
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		ResetGameSuoraan();
	}
	
	public virtual void  ResetGameSuoraan()
	{
		SendMessage("PoistaKaikkiTiedot");
	}

	/// <summary>
	/// Data is saved and flushed when the app pauses; on resume the check runs one second later.
	/// </summary>
	public virtual void  OnApplicationPause(bool pause) {
		if (pause) {
			TallennaTiedot();
			PlayerPrefs.Save();
		} else {
			Invoke("TarkistaFBTykkays", 1);
		}
	}
	
	public virtual void  OnApplicationQuit() {
		TallennaTiedot();
		PlayerPrefs.Save();
	}
				
	public virtual void  KauppaAlustus()
	{
		// Both calls set up powerupUpgrades[0], levels 0 and 1.
		powerupUpgrades[0].Alusta(0, "+50% duration", 1000);
		powerupUpgrades[0].Alusta(1, "+25% duration", 2500);
	}

	public virtual void  VaihdaPaikkaTila(PaikkaTilat _paikkatila)
	{
		paikkatila = _paikkatila;
	}
	
	/// <summary>
	/// While varastoTutorial is 1, the double-click hint is shown only when no window is open; code
	/// that writes ikkunatila directly bypasses this.
	/// </summary>
	public virtual void  VaihdaIkkunaTila(IkkunaTilat _ikkunatila)
	{
		ikkunatila = _ikkunatila;
		if (varastoTutorial == 1) {
			if (ikkunatila == IkkunaTilat.eiMikaan) {
				varasto.tuplaklikkiObj.SetActive(true);
			} else {
				varasto.tuplaklikkiObj.SetActive(false);
			}
		}
	}
	
	public virtual float HaeKerjalaisenX()
	{
		return iKerjalainen.myTransform.position.x;
	}
	
	public virtual float HaeKerjalaisenY()
	{
		return iKerjalainen.myTransform.position.y;
	}
	
	/// <summary>
	/// Each wrapper runs its action and plays sound 4 from a single call.
	/// </summary>
	public virtual void VaihtorahaWrapper(int nro)
	{
		StartCoroutine(Vaihtoraha(nro));
		SoitaAani(4);
	}
	
	public virtual void OstoPyyntoWrapper(int nro)
	{
		OstoPyynto(nro);
		SoitaAani(4);
	}
	
	public virtual void VideoMainosLuottokorttiinWrapper()
	{
		StartCoroutine(VideoMainosLuottokorttiin());
		SoitaAani(4);
	}
	
	public virtual void CHaePrestigeKerrat()
	{
		// Each C-prefixed method answers the Network object by SendMessage with the requested
		// value.
		GameObject.Find("Network").SendMessage("VastaanotaOmatPrestigeKerrat", HaePrestigeKerrat());
	}
	
	public virtual void CHaeVarastokoodi()
	{
		int[] sisustukset = varasto.HaeNykyisetSisustukset();
		string varastokoodi = Tietoja.RakennaStrTaulukko(sisustukset);
		GameObject.Find("Network").SendMessage("VastaanotaOmaVarasto", varastokoodi);
	}
	
	public virtual void CHaeOnkoVarastoAvattu()
	{
		bool varastoAvattu;
		// The storage counts as opened once ymparistolevel is above 0.
		if (ymparistolevel <= 0) {
			varastoAvattu =false;
		} else {
			varastoAvattu =true;
		}
		GameObject.Find("Network").SendMessage("VastaanotaVarastoAvattu", varastoAvattu);
	}
	
	public virtual void AvaaUIBlockPanel(bool avaa)
	{
		uiBlockPanel.SetActive(avaa);
	}
	
	public virtual IEnumerator AsetaGooglePlaytakaisin()
	{
		AvaaIkkunaYN("Connect to Google Play?");
		while (YNVastaus == 0) {
			yield return new WaitForSeconds(0);
		}
		if (YNVastaus == 1) {
			yield break;
		}
		
		SendMessage("MuutaGooglePlayPaalle");
	}
	
	public virtual void  Main()
	{
		kuvaKulmat = new string[] {"tyo", "main"};
	}
	
	public virtual IEnumerator TarkistaFBTykatCoro()
	{
		AvaaIkkunaYN("Found Change Inc." + 
  "\n" + 
					"for 99 coins?");
		while (YNVastaus == 0) {
			yield return new WaitForSeconds(0);
		}
		if (YNVastaus == 1) {
			yield break;
		}
		
		// Coins are checked only after the player accepts; on success 99 are spent, the blinking
		// stops, the for-sale sign is hidden and play moves to the next phase.
		if (slices >= 99) {
			slices = slices-99;
			LisaaRahaaKaytetty(99);
			PaivitaTekstit();
			((OnMouse)GameObject.Find("perustayritys").GetComponent(typeof(OnMouse))).StopCoroutine("Vilkuta");
			GameObject.Find("TyopaikkaMyytavana").SetActive(false);
			SeuraavaVaihde();
			SoitaAani(17);
		} else {
			AvaaIkkuna("You don't have" + 
  "\n" + 
							"enough Coins" + 
  "\n" + 
							"to do that.");
		}
	}
	
	/// <summary>
	/// Stage loops run in the fixed order 11, 10, 9, 4 with sub-step 0, 6, 7, 3, 1, each while its
	/// stage holds; a stage reached after the coroutine has passed its loop gets no arrow, and
	/// position (0, 100) parks the arrow out of view.
	/// </summary>
	public virtual IEnumerator TutorialNuoli()
	{
		while (tutorial == 11) {
			if (ikkunatila == IkkunaTilat.eiMikaan) {
				tutNuoli.Siirra(new Vector3(-41.606f, 0.384f, -2));
			} else if (ikkunatila == IkkunaTilat.Tyohuone) {
				tutNuoli.Siirra(new Vector2(-39.187f, -1.569f+cc.HaeKameranPaikkaY()));
			} else if (ikkunatila == IkkunaTilat.ModalWindow) {
				tutNuoli.Siirra(new Vector2(-41.194f, -1.9f+cc.HaeKameranPaikkaY()));
			} else {
				tutNuoli.Siirra(new Vector2(0, 100));
			}
			yield return new WaitForSeconds(0);
		}
		
		while (tutorial == 10) {
			if (ikkunatila == IkkunaTilat.eiMikaan) {
				tutNuoli.Siirra(new Vector3(-41.606f, 0.384f, -2));
			} else if (ikkunatila == IkkunaTilat.Tyohuone) {
				// In the work room at stage 10 the transform is set directly, with Z of -10.53,
				// instead of through Siirra.
				float cPaikka= cc.HaeKameranPaikkaY();
				((Transform)tutNuoli.gameObject.GetComponent(typeof(Transform))).position = new Vector3(-40, -0.53f+cPaikka, -10.53f);
			}
			yield return new WaitForSeconds(0);
		}
		
		while (tutorial == 9) {
			if (ikkunatila == IkkunaTilat.ModalWindow) {
				tutNuoli.Siirra(new Vector2(-41.194f, -1.9f));
				tutNuoli.AsetaSortingLayer("Layer1");
			} else if (tutNuoli.HaeSortingLayer() == "Layer1") {
				tutNuoli.Siirra(new Vector2(0, 100));
			}
			yield return new WaitForSeconds(0);
		}
		
		while (tutorial == 4 && subTutorial == 0) {
			if (ikkunatila == IkkunaTilat.eiMikaan) {
				tutNuoli.Siirra(new Vector2(0, 100));
			} else if (ikkunatila == IkkunaTilat.Kauppa) {
				tutNuoli.Siirra(new Vector2(-0.45f, -0.95f));
			} else if (ikkunatila == IkkunaTilat.ModalWindow) {
				tutNuoli.Siirra(new Vector2(-1.194f, -1.9f));
			}
			yield return new WaitForSeconds(0);
		}
		
		while (tutorial == 6) {
			if (ikkunatila == IkkunaTilat.eiMikaan) {
				tutNuoli.Siirra(tutNavigatePos);
			} else {
				tutNuoli.Siirra(new Vector2(0, 100));
			}
			yield return new WaitForSeconds(0);
		}
		
		while (tutorial == 7) {
			if (ikkunatila == IkkunaTilat.eiMikaan) {
				tutNuoli.Siirra(new Vector2(-40, -0.221f));
			} else if (ikkunatila == IkkunaTilat.ModalWindow) {
				tutNuoli.Siirra(new Vector2(-41.194f, -1.9f));
			} else {
				tutNuoli.Siirra(new Vector2(0, 100));
			}
			yield return new WaitForSeconds(0);
		}
		
		while (tutorial == 3) {
			if (ikkunatila == IkkunaTilat.eiMikaan) {
				tutNuoli.Siirra(tutShopPos, 180);
			} else {
				tutNuoli.Siirra(new Vector2(0, 100));
			}
			yield return new WaitForSeconds(0);
		}
		
		while (tutorial == 1) {
			if (ikkunatila == IkkunaTilat.eiMikaan) {
				tutNuoli.Siirra(new Vector2(0.52f, -2.48f));
			} else {
				tutNuoli.Siirra(new Vector2(0, 100));
			}
			// The last stage polls every half second rather than every frame.
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	public virtual IEnumerator ClearMouse()
	{
		// Waits half a second first, so a release in that time does not count, then waits for a
		// left-button release.
		yield return new WaitForSeconds(0.5f);
		while (!Input.GetMouseButtonUp(0)) {
			yield return null;
		}
		SeuraavaVaihde();
	}
	
	public virtual IEnumerator AvaaTaskNaiskaMis()
	{
		Invoke("VaihdaTaskMalliAjastuksella", 0.01f);
		// The previous window state is kept and later written straight back to ikkunatila, without
		// going through VaihdaIkkunaTila.
		tempIkkunatila = ikkunatila;
		VaihdaIkkunaTila(IkkunaTilat.QuestIkkuna);
		taskGrafiikat.SetActive(true);
		taskVastaus = 0;
		while (taskVastaus == 0) {
			yield return new WaitForSeconds(0);
		}
		ikkunatila = tempIkkunatila;
		// Answer 1 closes the quest and counts it as failed; any other answer only closes it.
		if (taskVastaus == 1) {
			taskGrafiikat.SetActive(false);
			taskMalli.SetActive(false);
			taskTeksti.text = string.Empty;
			TaskEpaonnistui();
		} else {
			taskGrafiikat.SetActive(false);
			taskMalli.SetActive(false);
			taskTeksti.text = string.Empty;
		}
	}
	
	public virtual IEnumerator AvaaTaskMittari()
	{
		Invoke("VaihdaTaskMalliAjastuksella", 0.01f);
		tempIkkunatila = ikkunatila;
		VaihdaIkkunaTila(IkkunaTilat.QuestIkkuna);
		taskGrafiikat.SetActive(true);
		taskVastaus = 0;
		while (taskVastaus == 0) {
			yield return new WaitForSeconds(0);
		}
		ikkunatila = tempIkkunatila;
		// Answer 1 hides the task and draws the next one after ArvoTaskinAika seconds; any other
		// answer accepts it.
		if (taskVastaus == 1) {
			taskMalli.SetActive(false);
			taskTeksti.text = string.Empty;
			taskMittariObj.SetActive(false);
			taskGrafiikat.SetActive(false);
			taskObj.SetActive(false);
			Invoke("ArvoTask", ArvoTaskinAika());
		} else {
			taskMalli.SetActive(false);
			taskGrafiikat.SetActive(false);
			taskTeksti.text = string.Empty;
			taskMittariObj.SetActive(true);
			taskSprite.sprite = rndSpritet[5];
			nTask = arvottuTask;
			nTaskPisteet = 0;
			// Progress is measured from coins plus money spent at this moment, with the gauge
			// reset to 0.
			edellisetTaskPisteet = rahaaKaytetty+slices;
			taskMittari.AsetaPituus(0);
		}
	}
}
