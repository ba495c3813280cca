/*
 * Handles the shop's purchases and the minigames it opens: the lottery, the wheel, pong,
 * Virtual-Stack and BegChat, plus the Facebook reward and powerup start and stop. Most entry
 * coroutines open a yes/no window and poll YNVastaus until it is nonzero, where 1 means no. They
 * then charge coins (slices) or virtual cards (setelit), spawn a prefab, hide subGUI1 and move the
 * camera. The matching end methods find that prefab by the name it was given, destroy it, pay any
 * prize and move the camera back. PlayerPrefs keys hold daily counters, first-play flags and shop
 * levels between sessions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PeliController : MonoBehaviour 
{
	//---Kauppa-UI	
	public IEnumerator OstaTavara(int nro, int tyyppiNro)
	{
		// Any purchase is ignored while kameraLiikkunut is set, before any window opens.
		if(kameraLiikkunut)
			yield break;
		// Powerup item 3 maps to powerup index 2 (PayDay in AsetaPowerUpLevel), so its level
		// cannot change while that boost is running.
		if(palkkaBoost && nro==3 && tyyppiNro==1)
		{
			AvaaIkkuna("You can't\nupgrade that\nduring the payday");
			yield break;
		}
		
		// Special item 4 is never bought here; it only opens the prestige UI, and only once
		// ymparistolevel is at least 5.
		if(nro==4 && tyyppiNro==3)
		{
			if(ymparistolevel>=5)
				AvaaPrestigeUI(true);
			yield break;
		}
		
		
		
		KauppaTavara nTavara = null;
		// tyyppiNro picks the shop list (0 cpm, 1 powerup, 2 ymparisto, 3 specials) and nro
		// indexes into it.
		if(tyyppiNro==0)
			nTavara = cpmUpgrades[nro];
		else if(tyyppiNro==1)
			nTavara = powerupUpgrades[nro];
		else if(tyyppiNro==2)
			nTavara = ymparistoUpgrades[nro];
		else if(tyyppiNro==3)
			nTavara = specials[nro];
		
		//jos taso maxattu, ostolaatikon voi avata, mutta ei voi ostaa
		if(nTavara.OnkoMaxLevel())
			yield break;
		
		// The price is read before LevelUp, so the player pays for the level being bought, not the
		// one after it.
		int hinta = nTavara.HaeHinta();
		string nimi = nTavara.nimi;
		bool luottokortteina = nTavara.luottokortteina;
		
		if(nro==1 && tyyppiNro==2)	//work stationille vaihdetaan nimi, koska sillä on monta eri tasoa.
			nimi = nTavara.HaeNimi();
		if(nro==0 && tyyppiNro==2 && elainlevel>=6)	//ja keskusteravit sai luottokorti -kauppaan.
			luottokortteina=true;
		
		//--esikysymys ikkuna, koska näillä on eri teksti. "buy a" tai "upgrade"
		string teksinAlku="Buy a";
		// Cpm items read "Buy", powerups "Upgrade", and environment and special items keep "Buy
		// a".
		if(tyyppiNro==0)
			teksinAlku = "Buy";
		else if(tyyppiNro==1)
			teksinAlku = "Upgrade";
		
		// A price of exactly 1 card gets the singular "Virtual Card".
		if(!luottokortteina)
			AvaaIkkunaYN(teksinAlku+" "+nimi+"\nfor "+MuotoileRaha(hinta)+" coins?");
		else if(hinta==1)
			AvaaIkkunaYN(teksinAlku+" "+nimi+" for\n"+MuotoileRaha(hinta)+" Virtual Card?");
		else
			AvaaIkkunaYN(teksinAlku+" "+nimi+" for\n"+MuotoileRaha(hinta)+" Virtual Cards?");
		//---
		while(YNVastaus==0)
			yield return new WaitForSeconds(0);
		// Any nonzero answer other than 1 counts as yes and continues to the charge.
		if(YNVastaus==1)	// 1 = ei
			yield break;
		
		
		//---veloitus
		if(!luottokortteina && slices >= hinta)
		{
			// Coins are only taken after a yes, and the amount is also passed to
			// LisaaRahaaKaytetty as spent money.
			slices = slices - hinta;
			LisaaRahaaKaytetty(hinta);
		}
		else if(!luottokortteina && slices < hinta)
		{
			// Nothing is charged or changed when coins fall short.
			AvaaIkkuna("You don't have\nenough coins\nto buy that");
			yield break;
		}
		
		if(luottokortteina && setelit >= hinta)
		{
			// Card payments are saved at once with TallennaOleelliset; the coin branch does not
			// save here.
			setelit = setelit - hinta;
			vcKaytetty += hinta;
			TallennaOleelliset();
		}
		else if( luottokortteina && setelit < hinta)
		{
			// When cards fall short, HankiLisaaVC is started with the price and this purchase
			// ends, so the player has to buy again afterwards.
			StartCoroutine( HankiLisaaVC(hinta) );
			yield break;
		}
		
		if(tyyppiNro==0)
		{
			if(nro==0)
			{
				// Item 0 replaces maxKolikkoKerroin with the item's value, while the other cpm
				// items add their value on top of the current rates.
				maxKolikkoKerroin = (int)nTavara.HaeLisa();
			}
			else if(nro==9)
			{
				// The coin toss level is set to the new level, one above the stored one, before
				// LevelUp runs.
				AsetaCoinTossLevel((nTavara.level+1)); 	//level on 0, kun ostetaan ensimmäistä levelupia ==> (nTavara.level+1) antaa tosiarvon.
			}
			else
			{
				// With slicesMin at 10 and HaeLisa returning 2, slicesMin becomes 12, and
				// cpmUpgradeSpm grows by the same 2. HaeLisa is read before LevelUp, so the bonus
				// is the one for the level being bought.
				slicesMin = slicesMin + nTavara.HaeLisa();
				cpmUpgradeSpm = cpmUpgradeSpm + nTavara.HaeLisa();		//päivitetään kauppa- ja vakiomuuttujan lukemat
			}
			// Buying cpm item 1 during tutorial step 4, sub-step 0 moves the tutorial on.
			if(tutorial==4 && subTutorial==0 && nro==1)
				SeuraavaVaihde();
			
			nTavara.LevelUp();
			
			// The new level is stored per item under "KauppaCPM" plus nro, and the achievement is
			// set once that item reaches its top level.
			PlayerPrefs.SetInt("KauppaCPM"+nro, nTavara.level);
			if(nTavara.OnkoMaxLevel())
				AsetaAchievement(26);
		}
		else if(tyyppiNro==1)
		{
			// Unlike cpm items, powerups level up first, so the new level is what gets passed on.
			nTavara.LevelUp();
			if(nro==0)
				puc.AsetaPowerupYleisLevel(nTavara.level);
			else
			{
				// Item 0 sets the general powerup level; items 1 and up map to powerup index nro-1
				// on both puc and this controller.
				puc.AsetaPowerupLevel((nro-1), nTavara.level);
				AsetaPowerUpLevel((nro-1), nTavara.level);
			}
			PlayerPrefs.SetInt("KauppaPowerup"+nro, nTavara.level);
			if(nTavara.OnkoMaxLevel())
				AsetaAchievement(27);
		}
		else if(tyyppiNro==2)
		{
			// Only environment items 0 and 1 gain levels and are saved; items 2 to 4 each start an
			// AloitaElokuva coroutine with their own argument.
			if(nro==0 || nro==1)
				nTavara.LevelUp();
			if(nro==0)
			{
				ElainUpgrade();
			}
			else if(nro==1)
			{
				StartCoroutine( OstaYmparisto() );
				// Index 2 of kauppaPaivitetty is left untouched.
				kauppaPaivitetty[0] = 0;	//kaupan esineiden päivitykset pitää tyhjentää, 
				kauppaPaivitetty[1] = 0;
				kauppaPaivitetty[3] = 0;
			}
			else if(nro==2)
				StartCoroutine( AloitaElokuva(1) );
			else if(nro==3)
				StartCoroutine( AloitaElokuva(0) );
			else if(nro==4)
				StartCoroutine( AloitaElokuva(2) );
			
			
			if(nro==0 || nro==1)
			{
					// Saving happens after the level change so the stored "KauppaYmparisto" value
					// matches the new level.
					TallennaTiedot();			
					PlayerPrefs.SetInt("KauppaYmparisto"+nro, nTavara.level);
					PlayerPrefs.Save();
			}
		}
		else if(tyyppiNro==3)
		{
			// Special 0 loads the normal lottery, 2 the animal fever lottery and 3 the wheel; any
			// other nro only pays and plays the sound.
			if(nro==0)
				LataaArpa(false);
			else if(nro==2)
				LataaArpa(true);
			else if(nro==3)
				StartCoroutine( LataaOnnenPyora() );
		}
		musicManager.SoitaAani(1);	//1 = ostaminen, 2 = upseta, 3 = virhe, 4 = virtualcard?, 5 = helistin, 6 = voitto, 7 = hitam1, 8 = hitam2
		// Only the list that was bought from is refreshed, and the counters are redrawn.
		PaivitaKauppa(tyyppiNro);
		PaivitaTekstit();
	}
	//---
	
	//---Arpa
	public void LataaArpa(bool animalFever)
	{
		// The shop is hidden while the ticket is shown; the ticket is named "Arpa1" so other
		// scripts can find it by name.
		kauppaObject.SetActive(false);
		GameObject arv;
		if(!animalFever)
			arv = Instantiate(Arpa, new Vector3(118.85f, -0.5f, -1), transform.rotation);
		else
			arv = Instantiate(Arpa2, new Vector3(118.85f, -0.5f, -1), transform.rotation);
		SiirraKamera("Arpa");
		arv.gameObject.name = "Arpa1";
		subGUI1.SetActive(false);
	}
	
	/// <summary>
	/// A prize of 0 shows the consolation text. A negative prize leaves the text null and pays
	/// nothing.
	/// </summary>
	public IEnumerator ArpaValmis(int voitto, bool voittoOnSeteli)	//voitto==0, niin häviö. voitto>0 ==> voitto
	{
		string voittoTeksti = null;
		if(voitto==0)
			voittoTeksti = "Better luck next time!";
		else if(voitto>0)
		{
			if(voittoOnSeteli)
				voittoTeksti = "You won " + voitto + " virtual cards!";
			else
				voittoTeksti = "You won\n" + voitto + " coins!";
		}
		
		// The result text appears 1.5 s after the draw, and the payout follows 3 s later.
		yield return new WaitForSeconds(1.5f);
		SpawnTeksti(voittoTeksti, new Vector3(120, -3.5f, -2), 2);
		yield return new WaitForSeconds(3);
		
		
		if(voitto>0)
		{
			if(voittoOnSeteli)
			{
				// Cards are added straight to setelit, while coins go through the
				// LisaaSiivuAnimaatio coroutine.
				setelit = setelit + voitto;
				if(voitto==1)
					AvaaIkkuna("Congratulations,\n\nyou won "+MuotoileRaha(voitto)+"\nvirtual card!");
				else
					AvaaIkkuna("Congratulations,\n\nyou won "+MuotoileRaha(voitto)+"\nvirtual cards!");
			}
			else
			{
				StartCoroutine(LisaaSiivuAnimaatio(voitto, 4));
				AvaaIkkuna("Congratulations,\n\nyou won\n"+MuotoileRaha(voitto)+" Coins!");
			}
			SoitaAani(6);
			// A win scores a point for task 2 when that task is active.
			if(nTask==2)
				TaskPiste();
		}
		PaivitaTekstit();
		// A reward lottery returns to the sub GUI instead of the shop, and the flag is cleared so
		// the next lottery goes back to the shop.
		if(!rewardArpa)
			kauppaObject.SetActive(true);
		else
			AvaaSubGUI1(true);
		SiirraKamera("Home");
		rewardArpa=false;
	}
	//---
	
	//--- Onnen Pyörä	
	public IEnumerator LataaOnnenPyora()
	{
		kauppaObject.SetActive(false);
		// The wheel is spawned under a fixed name so LopetaOnnenPyora can find and destroy it.
		GameObject op = Instantiate(onnenPyora, new Vector3(120, 0, -1), transform.rotation);
		op.name="OnnenPyora";
		// A frame passes before the wheel's manager is found and sent the coin multiplier for the
		// current ymparistolevel.
		yield return null;
		
		GameObject.Find("OnnenPyoraManager").SendMessage("AlustaTekstit", vaihtoCoinsKertoimet[ymparistolevel]);
		SiirraKamera("Arpa");
		subGUI1.SetActive(false);
	}
	
	/// <summary>
	/// The sign carries the prize kind: -3 pays 3 virtual cards, 3 pays 3 coins.
	/// </summary>
	public IEnumerator LopetaOnnenPyora(int voitto)	//negatiivinen voitto ==> vc, muuten coineja
	{
		bool onkoVC=false;
		if(voitto<0)
			onkoVC=true;
		if(onkoVC)
			voitto = voitto*-1;
		
		yield return new WaitForSeconds(1.5f);
		// The camera returns home before the prize window opens, and the wheel is destroyed only
		// at the end.
		SiirraKamera("Home");
		if(onkoVC)
		{
			setelit = setelit+voitto;
			AvaaIkkuna("Congratulations,\n\nyou won "+MuotoileRaha(voitto)+"\nvirtual cards!");
		}
		else
		{
			StartCoroutine(LisaaSiivuAnimaatio(voitto, 4));
			AvaaIkkuna("Congratulations,\n\nyou won\n"+MuotoileRaha(voitto)+" Coins!");
		}
		PaivitaTekstit();
		SoitaAani(6);	
		kauppaObject.SetActive(true);
		
		Destroy(GameObject.Find("OnnenPyora"));
	}
	//---
	
	//--- Pong
	public IEnumerator LataaPong()
	{
		
	//------hinta
		int hinta = (int)( 150*Mathf.Pow(level, 1.58f) );
		// The stake is 150 × level^1.58 rounded up to a multiple of 100; at level 1 that is 150,
		// raised to 200.
		while(hinta % 100 != 0)
			hinta++;
		// The stake is kept so LopetaPong can pay back double.
		pongPanos = hinta;
	//-------
		
		if( PlayerPrefs.GetInt("PongKerrat", 0) >= 3 )
		{
			// Three plays are allowed while PongKerrat stays at 3 or less; nothing in these
			// methods resets the counter.
			AvaaIkkuna("Come back tomorrow\nfor more challenges!");
			yield break;
		}
		
		AvaaIkkunaYN("Challenge stranger\nin pong for\n"+MuotoileRaha(hinta)+" coins?", rndSpritet[6]);
		while(YNVastaus==0)
			yield return new WaitForSeconds(0);
		if(YNVastaus==1)
			yield break;
		
		if(slices >= hinta)
		{
			slices -= hinta;
			LisaaRahaaKaytetty(hinta);
		}
		else
		{
			AvaaIkkuna("You don't have\nenough coins\nto play pong.");
			yield break;
		}
		PaivitaTekstit();
		
		// The play counter only grows after the coins have been taken.
		int pongKerrat = PlayerPrefs.GetInt("PongKerrat");
		PlayerPrefs.SetInt("PongKerrat", (pongKerrat+1));
		
		// On the first pong play the flag is stored and the "pongmerkki" marker object for pong is
		// destroyed.
		if(!PlayerPrefs.HasKey("MinipeliPelattu"+(int)MiniPeliTyypit.Pong))	// ei avainta ==> minipeliä ei ole pelattu aiemmin.
		{
			PlayerPrefs.SetInt("MinipeliPelattu"+(int)MiniPeliTyypit.Pong, 1);
			Destroy( GameObject.Find("pongmerkki"+(int)MiniPeliTyypit.Pong) );
		}
		
		
		GameObject pongobj = Instantiate(pong, new Vector3(-120,0,0), transform.rotation);
		pongobj.gameObject.name = "PongPeli";
		subGUI1.SetActive(false);
		SiirraKamera("Pong");
		
		yield return new WaitForSeconds(1);
		// The countdown shows 3, 2, 1, GO one second apart after the game spawns.
		SpawnTeksti("3", new Vector3(-120,1,-1), 3);
		yield return new WaitForSeconds(1);
		SpawnTeksti("2", new Vector3(-120,1,-1), 3);
		yield return new WaitForSeconds(1);
		SpawnTeksti("1", new Vector3(-120,1,-1), 3);
		yield return new WaitForSeconds(1);
		SpawnTeksti("GO", new Vector3(-120,1,-1), 3);
	}
	
	/// <summary>
	/// The result shows for 4 s before the game is torn down and the camera returns to "Kirjasto".
	/// </summary>
	public IEnumerator LopetaPong(bool voitto)
	{
		
		if(voitto)
		{
			SpawnTeksti("You won!", new Vector3(-120,0,-1), 1);
		}
		else
		{
			SpawnTeksti("Stranger\nwon!", new Vector3(-120,0,-1), 1);
		}
		yield return new WaitForSeconds(4);
		subGUI1.SetActive(true);
		SiirraKamera("Kirjasto");
		Destroy(GameObject.Find("PongPeli"));
		
		if(voitto)
		{
			// A win pays double the stake, so a 200 stake returns 400, and adds to PongVoitot.
			AvaaIkkuna("Congratulations,\nyou won\n"+MuotoileRaha(pongPanos*2)+" coins!");
			StartCoroutine(LisaaSiivuAnimaatio(pongPanos*2,2));
			SoitaAani(6);
			if(nTask==3)		//taski 3 = challenge...
				TaskPiste();
			PlayerPrefs.SetInt("PongVoitot", PlayerPrefs.GetInt("PongVoitot", 0) + 1);
		}
		else if( nTask==3 && (PlayerPrefs.GetInt("PongKerrat") >= 3) )
			TaskEpaonnistui();
	}
	//--
	
	//--- Stacker
	public IEnumerator AloitaStacker()
	{
		// Virtual-Stack costs 5 virtual cards after the first free play.
		int hinta = 5;
		
		// Below level 20 the game is locked, unless the free first play has already been taken.
		if(level < 20 && !PlayerPrefs.HasKey("StackerEkaKerta"))
		{
			AvaaIkkuna("Stacker is unlocked\nat level 20");
			yield break;
		}
		
		// The daily limit is reached once all three "Majorvoitot" keys exist; PoistaStackerKeyt
		// deletes them.
		if(OnkoKaikkiStackeritPelattu())
		{			
			AvaaIkkuna("Come back tomorrow\nfor more challenges!");
			yield break;
		}
		// Once "StackerEkaKerta" exists every play costs cards; before that the single free play
		// sets the key.
		if(PlayerPrefs.HasKey("StackerEkaKerta"))
		{
			AvaaIkkunaYN("Play Virtual-Stack for\n"+MuotoileRaha(hinta)+" Virtual Cards?", rndSpritet[9]);
			while(YNVastaus==0)
				yield return new WaitForSeconds(0);
			if(YNVastaus==1)
				yield break;
			if(setelit >= hinta)
			{
				setelit = setelit - hinta;
				vcKaytetty += hinta;
			}
			else
			{
				// With too few cards, HankiLisaaVC is started and the game does not open.
				StartCoroutine(HankiLisaaVC(hinta));
				yield break;
			}
		}
		else
		{
			AvaaIkkunaYN("Play Virtual-Stack\nfor FREE?", rndSpritet[9]);
			while(YNVastaus==0)
				yield return new WaitForSeconds(0);
			if(YNVastaus==1)		//1 = ei
				yield break;
			
			PlayerPrefs.SetInt("StackerEkaKerta",1);
		}
		PaivitaTekstit();
		
		
		int stockerKerrat = PlayerPrefs.GetInt("StackerKerrat");
		PlayerPrefs.SetInt("StackerKerrat", (stockerKerrat+1));
		
		if(!PlayerPrefs.HasKey("MinipeliPelattu"+(int)MiniPeliTyypit.Stacker))	// ei avainta ==> minipeliä ei ole pelattu aiemmin.
		{
			PlayerPrefs.SetInt("MinipeliPelattu"+(int)MiniPeliTyypit.Stacker, 1);
			Destroy( GameObject.Find("pongmerkki"+(int)MiniPeliTyypit.Stacker) );
		}
		
		GameObject stackerobj = Instantiate(stacker, new Vector3(0,0,-20), transform.rotation);
		stackerobj.gameObject.name = "StackerPeli";
		subGUI1.SetActive(false);
		SiirraKamera("Stacker");
		
		// The environment level reaches the stacker 3 s after it spawns, through
		// LahetaStackeriinViesti.
		StartCoroutine( LahetaStackeriinViesti() );
	}
	
	
	public void LopetaStacker(int voitto)
	{		
		subGUI1.SetActive(true);
		SiirraKamera("Kirjasto");
		Destroy(GameObject.Find("StackerPeli"));
		
		if(voitto>0)
		{
			// The prize size sets its kind: above 500 it is paid as coins, 500 or less as virtual
			// cards, so 600 pays coins and 10 pays cards.
			if(voitto>500)
			{
				AvaaIkkuna("Congratulations,\nyou won\n"+MuotoileRaha(voitto)+" Coins!");
				StartCoroutine(LisaaSiivuAnimaatio(voitto,2));
			}
			else
			{
				AvaaIkkuna("Congratulations,\nyou won\n"+voitto+" Virtual Cards!");
				LisaaSeteli(voitto);
			}
			SoitaAani(6);
		}
	}
	
	public void StackerMinorPrize()
	{
		
	}
	public void StackerMajorPrze()
	{
		
	}
	public void PoistaStackerKeyt()
	{
		PlayerPrefs.DeleteKey("Minorvoitot"+0);
		PlayerPrefs.DeleteKey("Minorvoitot"+1);
		PlayerPrefs.DeleteKey("Minorvoitot"+2);
		PlayerPrefs.DeleteKey("Majorvoitot"+0);
		PlayerPrefs.DeleteKey("Majorvoitot"+1);
		PlayerPrefs.DeleteKey("Majorvoitot"+2);
	}
	public bool OnkoKaikkiStackeritPelattu()
	{
		if(PlayerPrefs.HasKey("Majorvoitot"+0) && PlayerPrefs.HasKey("Majorvoitot"+1) && PlayerPrefs.HasKey("Majorvoitot"+2) )
			return true;
		else
			return false;
	}
	
	public IEnumerator LahetaStackeriinViesti()
	{
		yield return new WaitForSeconds(3);
		GameObject.Find("StackerManager").SendMessage("AsetaYmparistoLevel", ymparistolevel);
	}
	//---
	
	//--- BegChat
	public IEnumerator AvaaPonglineIkkuna()
	{
		// The safety warning is only shown until it has been accepted once.
		if(!PlayerPrefs.HasKey("BegChatVaroitus"))
		{
			AvaaIkkunaYN("In BegChat, you're talking\nwith real people.\n\nDo not share any private\ninformation and please\nbe polite!");
			while(YNVastaus==0)
				yield return new WaitForSeconds(0);
			if(YNVastaus==1)	//1 = ei
				yield break;
			PlayerPrefs.SetInt("BegChatVaroitus", 1);
		}
		
		// The cooldown is checked before asking, and LataaPongline checks it again after counting
		// the entry.
		if(begChatCooldown)
		{
			AvaaIkkuna("Please wait a few seconds\nbefore entering the begchat\nagain!");
			yield break;
		}
		AvaaIkkunaYN("Chat with\nstrangers?", rndSpritet[7]);
		
		while(YNVastaus==0)
			yield return new WaitForSeconds(0);
		if(YNVastaus==1)	//1 = ei
			yield break;
		
		LataaPongline();
	}
			
	//vaa LopetaPongline ja IkkunaScript.StrangerinIkkunat
	public void LataaPongline()
	{
		// The entry is counted before the cooldown check. StartCoroutine runs BegChatCooldown up
		// to its first wait, so an entry that starts the cooldown is refused at once.
		LisaaBegchatKerta();
		
		if(begChatCooldown)
		{
			LopetaPongline(false);
			AvaaIkkuna("Please wait a few seconds\nbefore entering the begchat\nagain!");
		}
		else
		{	
			if(!PlayerPrefs.HasKey("MinipeliPelattu"+(int)MiniPeliTyypit.BegChat))	// ei avainta ==> minipeliä ei ole pelattu aiemmin.
			{
				PlayerPrefs.SetInt("MinipeliPelattu"+(int)MiniPeliTyypit.BegChat, 1);
				Destroy( GameObject.Find("pongmerkki"+(int)MiniPeliTyypit.BegChat) );
			}
			
			GameObject ponglineobj = Instantiate(pongline, new Vector3(-120,0,0), transform.rotation);
			ponglineobj.gameObject.name = "Pongline";
			subGUI1.SetActive(false);
			SiirraKamera("BegChat");
			// Clearing giftLahetetty allows one gift per chat session.
			giftLahetetty=false;
		}
	}
	
	//jos lopetetty varastosta, tarvitsee takaisin normaaliksi muuttaa...
	public void LopetaPongline(bool lopetettuVarastosta)
	{
		Destroy(GameObject.Find("Pongline"));
		// Leaving from the storage view also resets the storage, task objects and window layers.
		if(lopetettuVarastosta)
		{
			varasto.MuutaTakaisinNormaaliksi();
			TaskObjPaalle(true);
			
			ikkunaScript.MuutaLayeritAlkuun();
		}
		
		SiirraKamera("Kirjasto");
		AvaaSubGUI1(true);
	}
	
	public IEnumerator SeuraavaPongline()		//stranger iconia painettaessa, siirrytään seuraavaan...
	{
		// Moving to the next stranger destroys the chat, waits a second and reloads, which counts
		// as another entry toward the cooldown.
		Destroy(GameObject.Find("Pongline"));
		yield return new WaitForSeconds(1);
		LataaPongline();
	}
	
	public IEnumerator LopetaPongLineVarmistus()
	{
		AvaaIkkunaYN("Quit BegChat?");
		while(YNVastaus==0)
			yield return new WaitForSeconds(0);
		if(YNVastaus==1)	//1 = ei
			yield break;
		
		// Quitting only sends AloitaLopetaPeli to the "Network" object; no local teardown happens
		// here.
		GameObject.Find("Network").SendMessage("AloitaLopetaPeli");
	}
	
	
	public void PongLineEpaonnistui()
	{
		AvaaIkkuna("Failed to connect.\n\nPlease check your\ninternet connection\nand try again.");
		// A failed connection closes the chat the normal way, without the storage reset.
		LopetaPongline(false);
	}
	
	public void LahetaGift()
	{
		// A gift needs at least one card and is sent once per session. The card is spent and saved
		// even when no "Network" object is found.
		if(setelit>0 && !giftLahetetty)
		{
			giftLahetetty=true;
			setelit--;
			TallennaOleelliset();
			if( GameObject.Find("Network") != null)		//jos laittaa chatin päälle ja poistaa sen, kun gift lähetetty...
				GameObject.Find("Network").SendMessage("LahetaGift");
			
			AsetaAchievement(35);
		}
			
	}
	
	public void GiftVastaanotettu()
	{
		// A received gift adds one card and saves at once.
		LisaaSeteli(1);
		TallennaOleelliset();
	}
	
	//asettaa flood-ajat listaan aina kun startin-yhteyden aloittava ihminen menee BegChatiin ja asettaa cooldownin, jos on liikaa yhteyksiä.
	public void LisaaBegchatKerta()
	{
		begchatajat.Add(Time.time);
		
		// The list is a sliding window of recent entry times. If five entries span under 20 s (for
		// example 0, 3, 6, 9 and 12 s, a span of 12), a 15 s cooldown starts. The oldest time is
		// then dropped so at most four stay.
		if( begchatajat.Count == 5 && !( (begchatajat[4]-begchatajat[0]) >= 20) )
			StartCoroutine(BegChatCooldown());
		
		if( begchatajat.Count >= 5 )
			begchatajat.RemoveAt(0);
	}
	
	public IEnumerator BegChatCooldown()
	{
		print("COOLDOWN!");
		// The flag blocks BegChat entry for 15 s and then clears itself.
		begChatCooldown = true;
		yield return new WaitForSeconds(15);
		begChatCooldown = false;
	}
	
	
	//---varasto
	public void BegChatOmaInviteHyvaksytty()
	{
		// Accepting one's own invite opens storage from BegChat with true; a stranger's invite
		// uses false.
		AvaaVarastoBegchatista(true);
	}
	
	//Stranger-pyynnöt menee ensin Network.Update otettu() ja sieltä tänne. Est tulikin tosin tarpeettomaksi...
	public void BegchatInviteHyvaksytty(string strangerinVarastoStr)
	{
		// The stranger's storage string is unpacked into strangerinVarastoKoodi before the storage
		// view opens.
		strangerinVarastoKoodi = Tietoja.PuraStrTaulukko(strangerinVarastoStr);		//BegChat.iValmiina menee ihmiselle.
		AvaaVarastoBegchatista(false);
	}
	
	
	//facebook	
	public IEnumerator FacebookTykkays()
	{
		// The question is asked only while "FBTykkays" is unset. Value 1 marks the page as opened,
		// and TarkistaFBTykkays moves it to 2 when it pays, so the 2 cards are given once.
		if(PlayerPrefs.HasKey("FBTykkays"))
			yield break;
		
		AvaaIkkunaYN("Like Virtual Beggar\non facebook and receive\n2 virtual cards?");
		while(YNVastaus==0)
			yield return new WaitForSeconds(0);
		
		if(YNVastaus==1)
			yield break;
		
		PlayerPrefs.SetInt("FBTykkays", 1);
		Application.OpenURL ("http://facebook.com/examplepage/");
	}
	
	public void TarkistaFBTykkays()
	{
		if(PlayerPrefs.HasKey("FBTykkays") && (PlayerPrefs.GetInt("FBTykkays") == 1) )
		{
			PlayerPrefs.SetInt("FBTykkays", 2);
			AvaaIkkuna("Thanks for\nliking us!\n\nHere are\n2 virtual cards.");
			LisaaSeteli(2);
		}
	}
	//--- Coingame PowerUp ja Kauppaobjektit
	public void AsetaCoinTossLevel(int uusiLevel)
	{
		((CoinDetector)GameObject.Find("Bansku").GetComponent(typeof(CoinDetector))).AsetaCoinComboLevel(uusiLevel);
	}
	
	/// <summary>
	/// Index 0 is RushHour, 1 CoinCannon, 2 PayDay and 3 Xp-boost. The palkkaBoost and expBoost
	/// flags mirror the running boosts, and OstaTavara reads palkkaBoost.
	/// </summary>
	public void AloitaPowerup(int pUpNro)
	{
		if(pUpNro==0)	//RushHour
			sIhmiset.AloitaRushHour();
		else if(pUpNro==1)	//CoinCannon
			StartCoroutine( ((CoinDetector)GameObject.Find("Bansku").GetComponent(typeof(CoinDetector))).AloitaCoinCannon() );
		else if(pUpNro==2)	//PayDay
		{
			tc.AloitaPalkkaBoost();
			palkkaBoost = true;
		}
		else if(pUpNro==3)	//Xp-boost
		{
			tc.AloitaExpBoost();
			expBoost = true;
		}	
		
		
		// Each powerup's help message shows only on its first start. RushHour has no message but
		// is still marked as seen.
		if(!PlayerPrefs.HasKey("PowerupNahty"+pUpNro))
		{
			if(pUpNro==1)
				StartCoroutine( GeneerinenIkkuna.Viesti("Coin Cannon", "Tap and hold the screen to\nrapidly shoot coins to the beggar!", 10) );
			else if(pUpNro==2)
				StartCoroutine( GeneerinenIkkuna.Viesti("PayDay", "Workers will make more money\nduring the payday!", 7.5f) );
			else if(pUpNro==3)
				StartCoroutine( GeneerinenIkkuna.Viesti("Xp-boost", "Boosts your workers'\nand beggar's experience!", 7.5f) );
				
			PlayerPrefs.SetInt("PowerupNahty"+pUpNro, 1);
		}
		
		
		
	}
	
	/// <summary>
	/// Each stop mirrors AloitaPowerup for the same index and clears the matching flag.
	/// </summary>
	public void LopetaPowerup(int pUpNro)
	{
		if(pUpNro==0)	//RushHour
			sIhmiset.LopetaRushHour();
		else if(pUpNro==1)	//CoinCannon
			((CoinDetector)GameObject.Find("Bansku").GetComponent(typeof(CoinDetector))).LopetaCoinCannon();
		else if(pUpNro==2)	//PayDay
		{
			tc.LopetaPalkkaBoost();
			palkkaBoost = false;
		}
		else if(pUpNro==3)	//Xp-boost
		{
			tc.LopetaExpBoost();
			expBoost = false;
		}
	}
	
	public void AsetaPowerUpLevel(int pUpNro, int puLevel)
	{
		if(pUpNro==0)	//RushHour
			sIhmiset.AsetaLevel(puLevel);
		else if(pUpNro==1)	//CoinCannon
			((CoinDetector)GameObject.Find("Bansku").GetComponent(typeof(CoinDetector))).AsetaLevel(puLevel);
		else if(pUpNro==2)	//PayDay
			tc.AsetaPalkkaBoostLevel(puLevel);
		else if(pUpNro==3)	//Xp-boost
			tc.AsetaExpBoostLevel(puLevel);
	}
	
	public void ElainUpgrade()
	{
		// The level is raised first, then passed to sIhmiset, both save keys, swElainIndeksi and
		// the pet swap, so all of them get the same new value.
		elainlevel++;
		sIhmiset.ElainUpgrade(elainlevel);	//uutta töitsijän ikonia ei haluta, sen sijaan työsysteemejä
		
		PlayerPrefs.SetInt("ElainLevel", elainlevel);
		
		swElainIndeksi=elainlevel;
		
		PlayerPrefs.SetInt("SWIndeksi2", elainlevel);	//tämä on tarkistuksia varten (tax reduction), koska elainlevelia voidaan muuttaa
		
		VaihdaElain(elainlevel);	//keskeltä fyssa-animaalin vaihto
		
		// Levels 6 and 12 award achievements, and reaching 7 shows the golden animals message.
		if(elainlevel==6)
			AsetaAchievement(3);	//Golden dog
		if(elainlevel==12)
			AsetaAchievement(34);	//Golden Scorpion
		
		if(elainlevel==7)
			StartCoroutine( GeneerinenIkkuna.Viesti("Golden Animals", "You can keep the purchased golden\nanimals after the ultimate donation", 5) );
	}
	
	public void VaihdaElain(int uusiElain)	//Lemmikki.cs
	{
		((Lemmikki)GameObject.Find("elainpaa").GetComponent(typeof(Lemmikki))).VaihdaLemmikki(uusiElain);
	}
	//---
}
