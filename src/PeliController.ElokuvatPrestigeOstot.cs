/*
 * Adds the main controller's player-facing extras: camera swipes with a double tap that opens the
 * storage, the expanding work sign, films that pay exp, leaderboard and achievement reports, the
 * three prestige donations and their multipliers, trading Virtual Cards for coins, crediting
 * bought cards, money and time formatting, and help texts. Platform work goes out through
 * SendMessage to components on the same GameObject, so those receivers must exist there. Yes/no
 * flows are coroutines that poll YNVastaus every frame, and an answer of 1 stops them. Progress
 * such as films seen, the one-time achievement check and pending purchases is kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public partial class PeliController : MonoBehaviour {

	public virtual void MuutaKuvakulma ( bool oikealle  ) {
		// Before tutorial step 6 every swipe is refused. Until step 50, only a left swipe from the
		// leftmost view (camera x -40) is refused.
		if (tutorial < 50) {
			if (tutorial < 6) {
				AvaaIkkuna( "Complete the tutorial first!" );
				return;
			}
			if ( !oikealle && cc.HaeKameranPaikkaX() == -40 ) {
				AvaaIkkuna( "Complete the tutorial first!" );
				return;
			}
		}

		if ( oikealle ) {
			// A right press counts toward the storage double tap only after the environment has
			// been upgraded or a donation made, and only at the begging place.
			if ( ( ymparistolevel > 0 || HaePrestigeKerrat() > 0 ) && paikkatila == PaikkaTilat.Kerjays ) {
				// tuplaKlikkauksenEsto is set by a right press from the work place, so that press
				// cannot pair with the next one. A later press clears it only if more than 0.28 s
				// have passed since the previous right press. For example, presses at 10.00 and
				// 10.20 keep it set, and a press at 10.40 clears it and counts as a first tap.
				if ( tuplaKlikkauksenEsto ) {
					if ( Time.time - edAikaOikealle > 0.28f ) {
						tuplaKlikkauksenEsto = false;
						TuplaKlikkausVarastoon();
					}
				}
				else
					TuplaKlikkausVarastoon();
			}
			if ( paikkatila == PaikkaTilat.Tyopaikka )
				tuplaKlikkauksenEsto = true;
			// The time is stored after the check above, so the next press measures from this one.
			edAikaOikealle = Time.time;
			swipeControl.LisaaKuvakulma();
		}
		else {
			swipeControl.VahennaKuvakulma();
			// Tutorial step 6 is completed by swiping left.
			if ( tutorial == 6 )
				SeuraavaVaihde();
		}


	}

	public virtual void TuplaKlikkausVarastoon () {
		// Two taps within 0.45 s open the storage. The first tap sets the right arrow to sprite
		// 12, switches it to 13 after 0.35 s and clears kerranKlikattu after 0.45 s. A second tap
		// while the flag is still set opens the storage instead.
		if ( tuplaKlikkauksenEsto )
			return;
		if ( kerranKlikattu ) {
			AvaaVarasto();
		}
		else {
			nuoliOikeaSr.sprite = rndSpritet[12];
			kerranKlikattu = true;
			Invoke( "OnTuplaKlikkausAnimPaassa", 0.35f );
			Invoke( "OnTuplaKlikkausPaassa", 0.45f );
		}
	}

	public virtual void OnTuplaKlikkausAnimPaassa () {
		nuoliOikeaSr.sprite = rndSpritet[13];
	}

	public virtual void OnTuplaKlikkausPaassa () {
		kerranKlikattu = false;
	}

	public virtual void OnTuplaKlikkausenEstoPaassa () {
		// Clears the pairing block that MuutaKuvakulma sets.
		tuplaKlikkauksenEsto = false;
	}

	public virtual void AloitaNopeanKlikkauksenEsto () {
	}

	public virtual void TyopaikkaExpandAnim () {
		// At rest, the sign starts if it sits at or below y 0.38 and goes back otherwise. While it
		// moves in liikkuu1 it is sent back; in liikkuu2 it is left to finish. The floor view
		// opens in every case.
		if ( expandKyltti.plTila != plTilat.liikkuu1 && expandKyltti.plTila != plTilat.liikkuu2 ) {
			if ( expandKyltti.HaePaikkaY() <= 0.38f )
				expandKyltti.Kaynnista();
			else
				expandKyltti.Takaisin();
		}
		else {
			if ( expandKyltti.plTila == plTilat.liikkuu1 )
				expandKyltti.Takaisin();
		}

		AvaaKerrosNakyma();
	}

	public virtual void TyopaikkaExpandAnim ( bool ylos  ) {
		if ( ylos )
			expandKyltti.Kaynnista();
		else
			expandKyltti.Takaisin();
	}

	public virtual void TyopaikkaExpandAnimPidenna () {
		// Keeps at least 5 extra time on the sign. With 2 already added, it is started and
		// extended by 3. With 5 or more, nothing happens and the sign is not started either.
		float aikaLisays = expandKyltti.HaeAikaLisays();

		if ( aikaLisays < 5 ) {
			TyopaikkaExpandAnim( true );
			expandKyltti.PidennaAikaa( 5f - aikaLisays );
		}
	}

	public virtual void AvaaSubGUI1 ( bool avataan  ) {
		subGUI1.SetActive( avataan );
	}

	#region Elokuva

	public virtual IEnumerator AloitaElokuva ( int nro  ) {
		// Coroutine, run through StartCoroutine. The film is recorded as seen before it plays.
		// After 2 s the Main Camera moves to x -120, keeping y and z, and the task objects are
		// hidden.
		elokuvaKaynnissa = true;
		PlayerPrefs.SetInt( "ElokuvaKayty" + nro, 1 );

		GameObject instance = Instantiate( elokuva[ nro ].myPrefab, new Vector3( -160, 0, 0 ), transform.rotation );
		yield return( new WaitForSeconds( 2f ) );

		Vector3 paikka = GameObject.Find( "Main Camera" ).transform.position;
		paikka.x = -120;

		GameObject.Find( "Main Camera" ).transform.position = paikka;
		TaskObjPaalle( false );

		// For film 0 only, the mute state at the start is remembered. LopetaElokuva then restores
		// the music only if this call switched it.
		if ( nro == 0 && !musicManager.OnkoMutella() ) {
			oliMutellaAlussa = false;
			musicManager.AsetaMusiikki( 0 );
		}
		else if ( nro == 0 && musicManager.OnkoMutella() ) {
			oliMutellaAlussa = true;
		}
	}

	public virtual void LopetaElokuva ( int nro  ) {
		// Returns to the shop and the Home camera, shows the task objects again, grants and
		// announces the film's exp, and sends achievement 5.
		elokuvaKaynnissa = false;
		AvaaKauppa();
		SiirraKamera( "Home" );
		TaskObjPaalle( true );
		LisaaExp( elokuva[ nro ].palkintoExp );
		if ( nro == 0 && !oliMutellaAlussa ) {
			musicManager.OdotaJaAloitaMusiikkiAlusta();
			musicManager.AsetaMusiikki( 1 );
		}

		AsetaAchievement( 5 );

		// Achievement 28 needs an ElokuvaKayty key for every index. The loop stops at the first
		// missing one, so with three films keys 0, 1 and 2 must all exist. Only the key's presence
		// counts, not its value.
		for ( int i = 0;i < elokuva.Length;i++ ) {
			if ( !(PlayerPrefs.HasKey( "ElokuvaKayty" + i )) )
				break;
			if ( i == elokuva.Length - 1 )
				AsetaAchievement( 28 );
		}

		AvaaIkkuna( "You gained\n" + MuotoileRaha( elokuva[ nro ].palkintoExp ) + " xp!" );
	}

	#endregion

	#region Google Play Games
	//Settaa arvot eri leaderboardeille
	public virtual void LahetaLeaderboardille () {
		// Each value follows the message that selects its board index, 0 to 8. SendMessage calls
		// the receivers immediately, so each pair must stay together and in this order.
		SendMessage( "AsetaNLeaderboard", 0 );
		SendMessage( "AsetaLeaderboards", rahaaKaytetty );

		SendMessage( "AsetaNLeaderboard", 1 );
		SendMessage( "AsetaLeaderboards", vcKaytetty );

		SendMessage( "AsetaNLeaderboard", 2 );
		SendMessage( "AsetaLeaderboards", ostetutHuoneet );

		SendMessage( "AsetaNLeaderboard", 3 );
		SendMessage( "AsetaLeaderboards", ennatysCPM );

		SendMessage( "AsetaNLeaderboard", 4 );
		SendMessage( "AsetaLeaderboards", kolikoitaHeitetty );

		SendMessage( "AsetaNLeaderboard", 5 );
		SendMessage( "AsetaLeaderboards", PlayerPrefs.GetInt( "Taskeja", 0 ) );

		SendMessage( "AsetaNLeaderboard", 6 );
		SendMessage( "AsetaLeaderboards", PlayerPrefs.GetInt( "PongVoitot", 0 ) );

		SendMessage( "AsetaNLeaderboard", 7 );
		SendMessage( "AsetaLeaderboards", PlayerPrefs.GetInt( "BussimatkaYhteensa", 0 ) );

		SendMessage( "AsetaNLeaderboard", 8 );
		SendMessage( "AsetaLeaderboards", HaePrestigeKerrat() );
	}

	public virtual void AvaaLeaderboardit () {
		// Reconnection is started but not awaited; the open request goes out right away either
		// way.
		if ( !yhdistetty )
			StartCoroutine( AsetaGooglePlaytakaisin() );

		SendMessage( "AvaaLeaderboards" );
	}

	public virtual void AvaaAchievementit () {
		if ( !yhdistetty )
			StartCoroutine( AsetaGooglePlaytakaisin() );

		SendMessage( "NaytaAchievements" );
	}

	public virtual void AsetaAchievement ( int nro  ) {
		SendMessage( "Achievement", nro );
	}

	public virtual IEnumerator AsetaAchievementKunYhdistetty ( int nro  ) {
		// Polls every 0.5 s for a connection and sends the achievement anyway once the timer
		// passes 10 s. Because the test is <=, the longest wait is 21 polls, 10.5 s.
		float aikaMax = 10f;
		float kAika = 0;
		while ( !yhdistetty && kAika <= aikaMax ) {
			yield return( new WaitForSeconds( 0.5f ) );
			kAika += 0.5f;
		}
		AsetaAchievement( nro );
	}

	public virtual void AsetaYhdistetty ( bool uusiArvo  ) {
		yhdistetty = uusiArvo;
	}

	// Kerta kaikkiaan aukee achievementit
	public virtual IEnumerator TarkistaAchievementit () {
		// Runs only while connected, past tutorial step 50, and before ACHITarkistettu is stored.
		// The key is written at the very end, so a run stopped midway repeats on a later call.
		// Thresholds are cumulative: ymparistolevel 3 sends achievements 0, 1 and 2. The short
		// pauses space out the messages.
		if ( !yhdistetty )
			yield break;
		if ( tutorial < 50 || PlayerPrefs.HasKey( "ACHITarkistettu" ) )
			yield break;
		print( "Tarkistetaan statsit" );
		yield return( new WaitForSeconds( 0.5f ) );
		tc.TarkistaAchievementit();
		yield return( new WaitForSeconds( 0.5f ) );

		if ( HaePrestigeKerrat() >= 1 )
			AsetaAchievement( 42 );

		if ( ymparistolevel > 0 )
			AsetaAchievement( 0 );
		if ( ymparistolevel > 1 )
			AsetaAchievement( 1 );
		if ( ymparistolevel > 2 )
			AsetaAchievement( 2 );
		if ( ymparistolevel > 3 )
			AsetaAchievement( 38 );
		if ( ymparistolevel > 4 )
			AsetaAchievement( 39 );

		yield return( new WaitForSeconds( 0.2f ) );

		if ( elainlevel > 5 )
			AsetaAchievement( 3 );
		if ( elainlevel > 11 )
			AsetaAchievement( 34 );

		yield return( new WaitForSeconds( 0.2f ) );

		// Sent unconditionally whenever the check runs.
		AsetaAchievement( 6 );

		yield return( new WaitForSeconds( 0.2f ) );

		if ( kolikoitaHeitetty >= 1000 )
			AsetaAchievement( 7 );
		if ( kolikoitaHeitetty >= 10000 )
			AsetaAchievement( 8 );
		if ( kolikoitaHeitetty >= 50000 )
			AsetaAchievement( 9 );
		if ( kolikoitaHeitetty >= 250000 )
			AsetaAchievement( 10 );

		yield return( new WaitForSeconds( 0.2f ) );

		if ( tc.kerrokset > 0 )
			AsetaAchievement( 15 );
		if ( tc.kerrokset > 2 )
			AsetaAchievement( 16 );

		yield return( new WaitForSeconds( 0.2f ) );

		if ( rahaaKaytetty >= 1000000 )
			AsetaAchievement( 17 );
		if ( rahaaKaytetty >= 20000000 )
			AsetaAchievement( 18 );
		if ( rahaaKaytetty >= 100000000 )
			AsetaAchievement( 19 );

		yield return( new WaitForSeconds( 0.2f ) );

		if ( vcKaytetty >= 25 )
			AsetaAchievement( 20 );
		if ( vcKaytetty >= 1000 )
			AsetaAchievement( 21 );

		yield return( new WaitForSeconds( 0.2f ) );

		if ( level >= 10 )
			AsetaAchievement( 30 );
		if ( level >= 25 )
			AsetaAchievement( 31 );
		if ( level >= 40 )
			AsetaAchievement( 32 );
		if ( level >= 50 )
			AsetaAchievement( 36 );

		PlayerPrefs.SetInt( "ACHITarkistettu", 1 );
	}

	#endregion Google Play Games

	#region Prestige

	public virtual void AsetaPrestigeEdut () {
		//Elin
		float etuKerroin = HaePrestigeEtuKerroin( 0, prestiget[ 0 ] );
		sIhmiset.AsetaElainPrestigeKerroin( etuKerroin );
		sIhmiset.ElainUpgrade( elainlevel );
		//Worker
		etuKerroin = HaePrestigeEtuKerroin( 1, prestiget[ 1 ] );
		tc.prestigePalkkaKerroin = etuKerroin;
		//Coins
		etuKerroin = HaePrestigeEtuKerroin( 2, prestiget[ 2 ] );
		prestigeHeittoKerroin = ( int )etuKerroin;
	}

	public virtual float HaePrestigeEtuKerroin ( int prestigeTyyppi, int nPrestigeLevel  ) {
		// 0 = Elin, 1 = worker, 2 = Coins
		if ( prestigeTyyppi == 0 ) {
			if ( nPrestigeLevel < prestigeElain.Length ) {
				return prestigeElain[ nPrestigeLevel ];
			}
			else {
				return 5 + nPrestigeLevel - 2;
			}
		}
		else if ( prestigeTyyppi == 1 ) {
			if ( nPrestigeLevel < prestigePalkka.Length ) {
				return prestigePalkka[ nPrestigeLevel ];
			}
			else {
				return 1.15f + 0.03f * ( nPrestigeLevel - 2 );
			}
		}
		else if ( prestigeTyyppi == 2 ) {
			if ( nPrestigeLevel < prestigeHeittokolikko.Length ) {
				return prestigeHeittokolikko[ nPrestigeLevel ];
			}
			else {
				return 3 + nPrestigeLevel - 2;
			}
		}
		else
			return 0;
	}

	public virtual void AvaaPrestigeUI ( bool avaa  ) {
		prestigeUI.SetActive( avaa );

		// Opening sets cc.tila to 0, closing sets it to 7.
		if ( avaa )
			cc.tila = 0;
		else
			cc.tila = 7;
	}

	public virtual void AvaaPrestigeSivu ( int sivuNro  ) {
		// Only page sivuNro is shown, and an out-of-range number hides every page. Texts are
		// rebuilt only for page 1.
		for ( int i = 0; i < prestigetSivut.Length; i++ ) {
			if ( i == sivuNro ) {
				prestigetSivut[ i ].SetActive( true );
			}
			else {
				prestigetSivut[ i ].SetActive( false );
			}
		}
		// Tekstit
		if ( sivuNro == 1 ) {
			RakennaPrestigeSivu();
		}
	}

	// Antaa arvonsa prestigejen teksteille
	public virtual void RakennaPrestigeSivu () {
		// Each text shows the next level, the current count + 1. The worker line turns the
		// multiplier into a percent: 1.24 gives Round(124 - 100) = 24. GameObject.Find locates the
		// texts by name on every call, so PrestigeTeksti0 to 2 must be active.
		float seuraavaEtu = HaePrestigeEtuKerroin( 0, prestiget[ 0 ] + 1 );
		(( TextMesh ) GameObject.Find( "PrestigeTeksti0" ).GetComponent( typeof( TextMesh ) )).text =
			"x" + seuraavaEtu + " money from pets";
		seuraavaEtu = Mathf.Round( HaePrestigeEtuKerroin( 1, prestiget[ 1 ] + 1 ) * 100 - 100 );
		( ( TextMesh ) GameObject.Find( "PrestigeTeksti1" ).GetComponent( typeof( TextMesh ) ) ).text =
			"Workers will make " + seuraavaEtu + "% more profit";
		seuraavaEtu = HaePrestigeEtuKerroin( 2, prestiget[ 2 ] + 1 );
		( ( TextMesh ) GameObject.Find( "PrestigeTeksti2" ).GetComponent( typeof( TextMesh ) ) ).text =
			"x" + seuraavaEtu + " value for every coin thrown";
	}

	public virtual IEnumerator OtaPrestige ( int prestigeTyyppi  ) {
		// Two confirmations come before the donation. An answer of 1 to either one restores the
		// window layers and front buttons and stops. Each waiting loop resumes every frame.
		// Otherwise the ResetGamePrestige on PrestigeObj starts with the chosen type.
		AsetaIkkunanLayer( 200 );
		ikkunaScript.AsetaNapitEteen( true );
		string kohdeTeksti = null;

		if ( prestigeTyyppi == 0 )
			kohdeTeksti = "Animal Shelter";
		else if ( prestigeTyyppi == 1 )
			kohdeTeksti = "Workers' Union";
		else if ( prestigeTyyppi == 2 )
			kohdeTeksti = "Coin Rights";

		AvaaIkkunaYN( "Donate everything\nto " + kohdeTeksti + "?" );
		while ( YNVastaus == 0 ) {
			yield return new WaitForSeconds( 0f );
		}
		if ( YNVastaus == 1 ) {
			ikkunaScript.MuutaLayeritAlkuun();
			ikkunaScript.AsetaNapitEteen( false );
			yield break;
		}

		AvaaIkkunaYN( "Are you\nreally sure?" );
		while ( YNVastaus == 0 ) {
			yield return new WaitForSeconds( 0f );
		}
		if ( YNVastaus == 1 ) {
			ikkunaScript.MuutaLayeritAlkuun();
			ikkunaScript.AsetaNapitEteen( false );
			yield break;
		}

		( ( ResetGamePrestige ) GameObject.Find( "PrestigeObj" ).GetComponent( typeof( ResetGamePrestige ) ) ).AloitaProsessi( prestigeTyyppi );
	}

	public virtual void PrestigeOtettu () {
		// Follows a finished donation: new hire candidates, notices, a redraw of the menu, sound
		// 17 and achievement 42 once connected.
		tc.ArvoTyoObjektit();
		// Viesti ilmestyväksi
		StartCoroutine( GeneerinenIkkuna.Viesti( "The Ultimate Donation", "You've made the ultimate donation!", 5f ) );

		if ( HaePrestigeKerrat() == 1 )
			StartCoroutine( GeneerinenIkkuna.Viesti( "The Ultimate Donation", "You've unlocked a new badge\nthat will be displayed in begchat!", 5f ) );

		( ( Satunnaisuutta ) GameObject.Find( "Satunnaisuutta" ).GetComponent( typeof( Satunnaisuutta ) ) ).ArvoRuokalista();

		// The third argument to AvaaVaate is false only on the first donation overall.
		if ( HaePrestigeKerrat() == 1 )
			AvaaVaate( "paita", 95, false );
		else
			AvaaVaate( "paita", 95, true );

		SoitaAani( 17 );

		StartCoroutine( AsetaAchievementKunYhdistetty( 42 ) );
	}

	public virtual int HaePrestigeKerrat () {
		// Sums donations of every type: counts {1, 0, 2} give 3.
		int kerrat = 0;
		for ( int i = 0; i < prestiget.Length; i++ ) {
			kerrat += prestiget[ i ];
		}
		return( kerrat );
	}

	#endregion

	#region Beggar Share

	public virtual void AsetaShareBeggarKamera () {
		// The screenshot camera takes the position and orthographic size stored for
		// swYmparistoIndeksi, at a fixed z of -1.7.
		float posX = paikka[ swYmparistoIndeksi ].scKameraPaikka.x;
		float posY = paikka[ swYmparistoIndeksi ].scKameraPaikka.y;
		float size = paikka[ swYmparistoIndeksi ].scKameraSize;

		Vector3 scrKameraPaikka = new Vector3( posX, posY, -1.7f );
		scrKamera.transform.position = scrKameraPaikka;
		scrKamera.GetComponent<Camera>().orthographicSize = size;
	}

	public virtual IEnumerator AloitaBeggarScreenshot () {
		AsetaShareBeggarKamera();
		scrObj.SetActive( true );

		// Waits frame by frame for a new press of mouse button 0, then takes the picture and swaps
		// the buttons.
		while ( !Input.GetMouseButtonDown( 0 ) )
			yield return new WaitForSeconds( 0f );

		OtaBeggarScreenshot();
		scrNappiOtaKuvaObjt.SetActive( false );
		scrNappiKuvatOtettuObjt.SetActive( true );
	}

	public virtual void OtaBeggarScreenshot () {
		SendMessage( "OtaScr" );
	}

	public virtual void JaaBeggar () {
		SendMessage( "JaaKuva" );
	}

	public virtual void TallennaBeggarKuva () {
		SendMessage( "TallennaKuva" );
	}

	#endregion

	#region Rahan haku

	//Aika-funktio
	public virtual int AikaSeteleiksi ( int aika  ) {
		// One card per full 900 s plus one: 0 gives 1, 1800 gives 3.
		int seteleit = aika / 900;
		seteleit += 1;
		return seteleit;
	}
	//Aika-funktio jos jotain erikoista saatavilla
	public virtual int AikaSeteleiksi2 ( int aika  ) {
		// aika is not read. The result comes from the selected room's remaining wage: 15000 / 6000
		// = 2.5, truncated to 2, plus 1 = 3.
		int saatava = tc.LaskeHuoneenSaatavaPalkka();
		int seteleit = ( int )( saatava * 1.0f / ( 6000 ) );
		seteleit += 1;
		return seteleit;
	}
	//Aika-funktio jos jotain erikoista ja paikka vaikuttaa
	public virtual int AikaSeteleiksi2 ( int aika, bool paikanVaikutus ) {
		// With paikanVaikutus, the divisor is also multiplied by the rate for ymparistolevel:
		// 15000 with a rate of 2 gives 1.25, truncated to 1, plus 1 = 2.
		if ( !paikanVaikutus )
			return AikaSeteleiksi2( aika );

		int saatava = tc.LaskeHuoneenSaatavaPalkka();
		int seteleit = ( int )( saatava * 1.0f / ( 6000f * vaihtoCoinsKertoimet[ ymparistolevel ] ) );
		seteleit += 1;
		return seteleit;
	}
	//Vaihtorahojen aika
	public virtual int AikaSeteleiksi3 ( int aika  ) {
		// One per full 240 s plus one: 500 gives 3.
		int vaihtorahat = aika / 240;
		vaihtorahat += 1;
		return vaihtorahat;
	}
	// Rahojen aika
	public virtual int SetelitRahaksi ( int aika  ) {
		return 0;
	}
	//Laskee kuinka pitkä aika on seuraavan päivän alkuun
	public virtual int LaskeAikaSeuraavaanPaivaan () {
		// Seconds until midnight by UNBAika's clock. The seconds term counts 60 - s, so 10:30:15
		// gives 13*3600 + 29*60 + 45 = 48585, and 23:59:00 gives 60.
		UNBAika uNBAika = (UNBAika) GetComponent(typeof(UNBAika));
		int tuntiLkm = 23 - uNBAika.HaeAika().Hour;
		int minuuttiLkm = 59 - uNBAika.HaeAika().Minute;
		int sekuntiLkm = 60 - uNBAika.HaeAika().Second;

		return tuntiLkm * 3600 + minuuttiLkm * 60 + sekuntiLkm;
	}

	#endregion Rahan haku

	#region Vaihtoraha

	public virtual int HaeVaihtocoinsKerroin () {
		// Once ymparistolevel is past the table, the last entry is used.
		if ( ymparistolevel < vaihtoCoinsKertoimet.Length )
			return vaihtoCoinsKertoimet[ ymparistolevel ];
		else
			return vaihtoCoinsKertoimet[ vaihtoCoinsKertoimet.Length - 1 ];
	}

	public virtual IEnumerator Vaihtoraha ( int nro  ) {
		// Coins are the base amount times the environment rate, e.g. 500 * 3 = 1500. An answer of
		// 1 cancels. With too few cards, HankiLisaaVC starts with the needed count. Otherwise
		// cards are deducted, coins animated, vcKaytetty raised, texts refreshed and the state
		// saved.
		int vaihtoCoins = vaihtoMaaratCoins[ nro ] * vaihtoCoinsKertoimet[ ymparistolevel ];
		int vaihtoVC = vaihtoMaaratVC[ nro ];

		AvaaIkkunaYN( "Change " + vaihtoVC + " Virtual Cards\nto " + MuotoileRaha( vaihtoCoins ) + " coins?" );
		while ( YNVastaus == 0 ) {
			yield return new WaitForSeconds( 0f );
		}

		if ( YNVastaus == 1 )
			yield break;

		//Jos ei ole tarpeeksi virtual cardeja toiminto keskeytyy
		if ( setelit < vaihtoVC ) {
			StartCoroutine( HankiLisaaVC( vaihtoVC ) );
			yield break;
		}

		setelit -= vaihtoVC;
		StartCoroutine( LisaaSiivuAnimaatio( vaihtoCoins, 4 ) );
		vcKaytetty += vaihtoVC;
		PaivitaTekstit();
		TallennaOleelliset();
	}

	public virtual void OstaVC ( int nro  ) {
		// Credits ostettavatVC[nro] cards and marks a purchase. If there is no AdFree key, it asks
		// Mainokset to turn ads off.
		LisaaSeteli( ostettavatVC[ nro ], Vector3.zero, 3 );

		PlayerPrefs.SetInt( "OnOstettu", 1 );
		if ( !( PlayerPrefs.HasKey( "AdFree" ) ) )
			GameObject.Find( "Mainokset" ).SendMessage( "AsetaAdFree" );

		//Jos pelaaja on ostanut pelissä setelin niin ei tarvitse palauttamista tehdä
		PlayerPrefs.DeleteKey( "TehtyInAppOsto" );
		TallennaTiedot();
		PlayerPrefs.Save();

		AvaaIkkuna( "Thanks for your support!\n\nHere's\n" + ostettavatVC[ nro ] + " Virtual Cards!" );
	}

	public virtual void RecoverMahdollinenTehtyOsto () {
		// Maps a stored product name to OstaVC index 1 to 5. Other names leave the key in place.
		if ( PlayerPrefs.HasKey( "TehtyInAppOsto" ) ) {
			string nimi = PlayerPrefs.GetString( "TehtyInAppOsto" );
			if ( nimi == "virtual_cards_50" )
				OstaVC( 1 );
			else if ( nimi == "virtual_cards_180" )
				OstaVC( 2 );
			else if ( nimi == "virtual_cards_500_2" )
				OstaVC( 3 );
			else if ( nimi == "virtual_cards_1600" )
				OstaVC( 4 );
			else if ( nimi == "virtual_cards_4000" )
				OstaVC( 5 );
		}
	}

	public virtual void AloitaRecoverMahdollinenTehtyOsto () {
		// Runs 7 s later; Invoke takes the method name as a string.
		Invoke( "RecoverMahdollinenTehtyOsto", 7f );
	}

	#endregion Vaihtoraha

	#region In App
	public virtual void OstoPyynto ( int nro  ) {
		//Esti ostaminen ikunassa kunnes osto ei ole haettu
		ostetaanJotain = true;
		Invoke( "LopetaOsto", 60f );

		string tuote = null;
		tuote = tuoteSKUIOS[ nro ];

		if ( nro >= 1 )
			SendMessage( "OstaTavaraDM", tuote );
	}

	public virtual void LopetaOsto () {
		ostetaanJotain = false;
	}

	public virtual void PaivitaRealistisetOstoHinnat ( string[] _oikeatHinnat  ) {
		// oikeatHinnat must be at least as long as the input; entries past the input's length keep
		// their values.
		for ( int i = 0; i < _oikeatHinnat.Length; i++ ) {
			oikeatHinnat[ i ] = _oikeatHinnat[ i ];
		}
	}

	#endregion


	#region Oma money

	public virtual IEnumerator HankiLisaaVC ( int hinta  ) {
		AvaaIkkunaYN( "You don't have enough\nVirtual Cards to do that.\n\nGet Virtual Cards?" );
		while ( YNVastaus == 0 ) {
			yield return new WaitForSeconds( 0f );
		}
		if ( YNVastaus == 1 )
			yield break;

		// Chooses the offer by price: up to 200 asks for product 2, up to 500 for product 3, and
		// above that for product 4. A price of 350 asks for 3.
		if ( hinta <= 200 ) {
			OstoPyynto( 2 );
		}
		else if ( hinta <= 500 ) {
			OstoPyynto( 3 );
		}
		else {
			OstoPyynto( 4 );
		}
	}

	#endregion

	#region Muuta

	public virtual string MuotoileRaha ( int rahamaara  ) {
		// From 100,000,000 up, shows whole millions with "m": 123,456,789 becomes "123m". Below
		// that, digits are grouped with the current culture's separator, and 0 shows as "0".
		if ( rahamaara >= 100000000 ) {
			return string.Empty + ( rahamaara / 1000000 ) + "m";
		}
		else {
			return string.Empty + string.Format( "{0:#,###0}", rahamaara );
		}
	}

	public virtual string MuotoileRahaL ( long rahamaara  ) {
		// Same rules as MuotoileRaha, for a long.
		if ( rahamaara >= 100000000 ) {
			return string.Empty + ( rahamaara / 1000000 ) + "m";
		}
		else {
			return string.Empty + string.Format( "{0:#,###0}", rahamaara );
		}
	}

	public virtual string MuotoileRaha2 ( int rahamaara  ) {
		// Switches at 1,000,000 and keeps the fraction: 2,500,000 shows 2.5 before "m", with the
		// culture's decimal mark.
		if ( rahamaara >= 1000000 ) {
			return string.Empty + ( rahamaara / 1000000.0f ) + "m";
		}
		else {
			return string.Empty + string.Format( "{0:#,###0}", rahamaara );
		}
	}

	public virtual string HaeMonikkopaate ( int rahamaara  ) {
		// Empty only for exactly 1; 0 and every other count get "s".
		return rahamaara == 1 ? string.Empty : "s";
	}

	#endregion

	#region Musiikit ja äänitehosteet

	public virtual void SoitaAani ( int aaniNro  ) {
		musicManager.SoitaAani( aaniNro );
	}

	public virtual void AsetaMusiikki ( int paalla  ) {
		musicManager.AsetaMusiikki( paalla );
	}

	public virtual void AsetaSfx ( int paalla  ) {
		musicManager.AsetaSfx( paalla );
	}

	#endregion

	#region Push notifications
	//Lahetetaan notificationti mikali on paallatila tai poistetaan jos pois tila

	public virtual void AsetaNotification1 ( int paalla  )
	{
		// The int is passed on as the on/off value.
		SendMessage( "Notification1Paalle", paalla );
	}

	public virtual void AsetaNotification2 ( int paalla  )
	{
		SendMessage( "Notification2Paalle", paalla );
	}

	#endregion
	#region Teksti
	//Sis tekstit

	//Infoikkunat
	public virtual void InfoIkkuna ( int nro  ) {
		// Numbers outside 0 to 9 open nothing.
		if ( nro == 0 )
			AvaaIkkuna( "Multiplier-upgrade increases\nyour maximum multiplier,\nwhich affects every coin value\nyou throw" );
		else if ( nro == 1 )
			AvaaIkkuna( "Mighty Toss-upgrade\nincreases your chances\nto get Mighty Toss" );
		else if ( nro == 2 )
			AvaaIkkuna( "Coin|min-upgrades\nboost your passive income that\nyou receive\nwhile you're playing" );
		else if ( nro == 3 )
			AvaaIkkuna( "During the rush hour,\nlots of people move\naround the streets\n\nGreat chance to get\nsome nice loot" );
		else if ( nro == 4 )
			AvaaIkkuna( "During the Coin Cannon,\nyou can shoot coins\nrapidly to the beggar\nby tapping and\nholding the screen" );
		else if ( nro == 5 )
			AvaaIkkuna( "During the Payday,\nyour workers start\nto work harder\nwhich brings more\nprofit for you" );
		else if ( nro == 6 )
			AvaaIkkuna( "During the Xp-boost,\nyour Workers get more\nexperience from assignments\nthan normally" );
		else if ( nro == 7 )
			AvaaIkkuna( "Blimp ride gives\na small amount of\nexperience to\nthe beggar" );
		else if ( nro == 8 )
			AvaaIkkuna( "Caribbean trip gives\na medium amount of\nexperience to\nthe beggar" );
		else if ( nro == 9 )
			AvaaIkkuna( "Space travel gives\na huge amount of\nexperience to\nthe beggar" );
	}

	public virtual void AvaaHelp ( int nro  ) {
		// Swaps submenu 5 for submenu 6, then fills MenuInfotekstia. Numbers outside 0 to 5 leave
		// the previous text. The color tags are TextMesh rich text.
		alaMenut[ 5 ].SetActive( false );
		alaMenut[ 6 ].SetActive( true );
		TextMesh infoTeksti = ( TextMesh ) GameObject.Find( "MenuInfotekstia" ).GetComponent( typeof( TextMesh ) );
		if ( nro == 0 )
			infoTeksti.text =
				"<color=#958d85>Multiplier</color>\nMultiplier-upgrade increases your\nmaximum multiplier, which affects\nevery coin value you throw.\n\n<color=#958d85>Mighty toss</color>\nMighty toss-uprade increases your\nchances to get the mighty toss. If you\nthrow several coins in a row, you may get\na mighty toss, where multiple\ncoins are thrown in the air.\n\n<color=#958d85>Coin|min-upgrades</color>\nCoin|min-upgrades boosts your passive\nincome which you only receive\nwhile you're playing.";
		else if ( nro == 1 )
			infoTeksti.text =
				"You receive powerups from\nthe powerup-balloon." +
				"\n\n" +
				"<color=#958d85>Rush hour</color>" +
				"\n" +
				"During the rush hour, lots of\npeople move around the streets." +
				"\n" +
				"Great chance to get some nice loot." +
				"\n\n" +
				"<color=#958d85>Coin cannon</color>" +
				"\n" +
				"You can shoot coins rapidly to the beggar\nby tapping and holding the screen." +
				"\n\n" +
				"<color=#958d85>Payday</color>" +
				"\n" +
				"Your workers start to work harder,\nwhich brings more profit for you." +
				"\n\n" +
				"<color=#958d85>Xp-boost</color>" +
				"\n" +
				"Workers get more experience\nfrom assignments than normally." +
				"\n" +
				"Beggar always gets x2 exp.";
		else if ( nro == 2 )
			infoTeksti.text =
				"Workers have their own rooms (offices),\nwhere they can be sent to work at." +
				"\n" +
				"They'll get their work done even\nif you're away from this game." +
				"\n\n"
				+ "Every worker has three unique assignments\ndepending on his/her profession," +
				" first\nunlocked once you hire the worker." +
				"\n" +
				"You can unlock the second assignment\nwhen the worker reaches level 3," +
				"\n" +
				"and the last assignment at level 8." +
				"\n\n" +
				"Leveling up worker also gives\n+3.5% increase of the profit they make." +
				"\n\n" +
				"There are two ways to train your workers:" +
				"\n" +
				"1. Working the assignments (slow)" +
				"\n" +
				"2. Studying at library (fast but expensive)";
		else if ( nro == 3 )
			infoTeksti.text =
				"Sometimes workers get tired and\nthey need some time to recover." +
				"\n\n" +
				"Worker's endurance has a huge effect\non this; when lazy workers need rest\n"
				+ "really often, tireless workers\nnever get tired." +
				"\n\n" +
				"Worker endurance affects the money they\nmake and the time spent on every\nassignment." +
				" High endurance workers are\nhappier to come back to work -\nthey'll run to the office." +
				"" +
				"\n" +
				"Nevertheless workers with higher\nendurance take more time to train." +
				"\n\n" +
				"At worker level 10, there's\nan endurance-upgrade available.";
		else if ( nro == 4 )
			infoTeksti.text =
				"<color=#958d85>Beggar's place</color>" +
				"\n" +
				"Go to beggar's place to start\nbegging money." +
				" There you can also throw\ncoins to the beggar and visit the shop." +
				"\n\n" +
				"<color=#958d85>Working-view</color>" +
				"\n" +
				"You can expand your business in\nthe work-view by buying new rooms and\nfloors." +
				" You can also hire\nand manage your workers." +
				"\n\n" +
				"<color=#958d85>Library</color>" +
				"\n" +
				"You can train your workers in the library\nand play some minigames." +
				"\n\n" +
				"<color=#958d85>Clothes-store</color>" +
				"\n" +
				"Navigate to clothes-store from\nmain menu." +
				" There you can buy new clothes\n" +
				"and wear the clothes you already own.";
		else if ( nro == 5 )
			infoTeksti.text =
				"Play every day to receive a daily reward." +
				"\n\n" +
				"Play up to 6 days in a row\nto receive even better rewards.";
	}

	#endregion

}
