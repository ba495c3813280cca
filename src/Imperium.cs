/*
 * Runs a timed bus trip: the player sends the characters in kerjalaiset to one paikka, a countdown
 * ticks once per second, and when the bus arrives a reward is offered and that place starts a
 * recovery timer. Upgrade levels index fixed multiplier tables that scale trip time, coin and VC
 * loot, and how far recovery has already progressed when it starts. PlayerPrefs carries all of
 * this across sessions: LataaTiedot reads the purchase, levels, trip and timers and subtracts the
 * elapsed time from pc.HaeAikaEro, and TallennaTiedot writes them back on pause or quit. Window
 * coroutines poll every frame while their UI object is active, and pc's tutorial step gates
 * several branches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable] public class Imperium:MonoBehaviour
{
	/// <summary>
	/// When set, Start cuts paikka[0].perusmatka to 5 and calls bussi.AsetaTestiversio.
	/// </summary>
	public bool testiversio;
	public ImperiumPaikka[] paikka;
	public ImperiumUpgrade[] upgrade;
	/// <summary>
	/// True from AloitaMatka until BussiTaysinPerilla. It blocks a second trip and pauses the map
	/// refresh and the waiting comments.
	/// </summary>
	public bool matkalla;
	public PeliController pc;
	public Bussi bussi;
	public KerjalaisVaatteet kerjalaisVaatteet;
	
	//DisplayStuff
	public TextMesh paikkaNimi;
	public TextMesh paikkaMatka;
	public TextMesh paikkaCoinsMaara;
	public GameObject palkintoObj;
	public StatsBar paikkaBar;
	public GameObject skipPalautuminenObj;
	
	public GameObject kerjalaisInstance;
	public TextMesh kylttiAikaTeksti;
	
	//ImperiumLukittuUI
	public GameObject lukittuObjt;
	public GameObject ostettavaObjt;
	
	/// <summary>
	/// Index into paikka of the current or last trip. It is -1 until a trip is started or loaded,
	/// and HaeDestination, HaeDestinationKuva and HaePXDistance index with it.
	/// </summary>
	private int nMatkaPaikka=-1;
	/// <summary>
	/// Seconds left on the trip, lowered by TarkistaMatkaaJaljella once per second and by elapsed
	/// time on load or resume.
	/// </summary>
	private int matkaaJaljella;
	
	/// <summary>
	/// Owned characters. Position i in this list matches the "ImperiumVKoodi"+i, "ImperiumPaita"+i,
	/// "ImperiumJalka"+i and "ImperiumSukupuoli"+i keys.
	/// </summary>
	private List<GameObject> kerjalaiset=new List<GameObject>();
	/// <summary>
	/// The three candidates from SpawnaaValittavat. ValitseKerjalainen moves one into kerjalaiset
	/// and destroys the others.
	/// </summary>
	private List<GameObject> valittavatKerjalaiset=new List<GameObject>();
	/// <summary>
	/// At most one running timer per place is expected. PoistaAjastin and HaePaikanAikaaJaljella
	/// act on the first match only.
	/// </summary>
	private List<PalautumisAjastin> pAjastimet=new List<PalautumisAjastin>();

	/// <summary>
	/// Player level that turns the locked view into the purchasable one in PaivitaLukittuIkkuna.
	/// </summary>
	private int vaadittavaLvl=25;
	private bool ostettu; 
	private bool inited;

	/// <summary>
	/// Speaker for BussiOdotusKommentti, cached from kerjalaiset[0] on its first call.
	/// </summary>
	private Ihminen iScript;
	
	//UpgradeStuff
	
	private float[] matkaNopeusKertoimet={1f,1.2f,1.5f,1.8f,2.2f,2.6f};
	/// <summary>
	/// Indexed by upgrade 1's level in 0..4. That same level also sets the extra character count.
	/// </summary>
	private float[] lootCoinsKertoimet={1f,2f,4f,8f,16f};
	private float[] lootVCKertoimet={1f,1.1f,1.2f,1.4f,1.6f}; 
	/// <summary>
	/// Indexed by upgrade[2+paikkaNro].level. Recovery time is the base time times (1 - value), so
	/// higher levels leave less of the recovery to run.
	/// </summary>
	private float[] palautumisenAloitusKertoimet={0.1f,0.3f,0.5f,0.7f,0.85f,0.95f};

	public virtual void Awake()
	{
	}
	public virtual void Start()
	{
		// StartCoroutine runs LataaTiedot at once up to its first yield, so descriptions,
		// purchase, levels and characters are in place before the rest of Start continues.
		Init();
		StartCoroutine("LataaTiedot");
		
		// The random interval is drawn once, so comments repeat at one fixed period of 7 to 25
		// whole seconds.
		InvokeRepeating("BussiOdotusKommentti",2f,UnityEngine.Random.Range(7,26));
		
		if(testiversio)
		{
			paikka[0].perusmatka=5;
			bussi.AsetaTestiversio();
		}
	}
	
	public virtual void Init()
	{
		// These writes assume upgrade[1] has at least four tiedot and upgrades 2 to 5 have five
		// each. Upgrades 2 to 5 belong to places 0 to 3, matching the 2+paikkaNro index in
		// LaskePalautumisAika.
		upgrade[1].tiedot[0].description="x2 more coins\n+10% more Virtual Cards";
		upgrade[1].tiedot[1].description="x4 more coins\n+20% more Virtual Cards";
		upgrade[1].tiedot[2].description="x8 more coins,\n+40% more Virtual Cards";
		upgrade[1].tiedot[3].description="x16 more coins,\n+60% more Virtual Cards";
		
		upgrade[2].tiedot[0].description="Penny Village recovery\nstarts at 30%";
		upgrade[2].tiedot[1].description="Penny Village recovery\nstarts at 50%";
		upgrade[2].tiedot[2].description="Penny Village recovery\nstarts at 70%";
		upgrade[2].tiedot[3].description="Penny Village recovery\nstarts at 85%";
		upgrade[2].tiedot[4].description="Penny Village recovery\nstarts at 95%";

		upgrade[3].tiedot[0].description="NickelTown recovery\nstarts at 30%";
		upgrade[3].tiedot[1].description="NickelTown recovery\nstarts at 50%";
		upgrade[3].tiedot[2].description="NickelTown recovery\nstarts at 70%";
		upgrade[3].tiedot[3].description="NickelTown recovery\nstarts at 85%";
		upgrade[3].tiedot[4].description="NickelTown recovery\nstarts at 95%";

		upgrade[4].tiedot[0].description="Dollar City recovery\nstarts at 30%";
		upgrade[4].tiedot[1].description="Dollar City recovery\nstarts at 50%";
		upgrade[4].tiedot[2].description="Dollar City recovery\nstarts at 70%";
		upgrade[4].tiedot[3].description="Dollar City recovery\nstarts at 85%";
		upgrade[4].tiedot[4].description="Dollar City recovery\nstarts at 95%";

		upgrade[5].tiedot[0].description="Creditpolis recovery\nstarts at 30%";
		upgrade[5].tiedot[1].description="Creditpolis recovery\nstarts at 50%";
		upgrade[5].tiedot[2].description="Creditpolis recovery\nstarts at 70%";
		upgrade[5].tiedot[3].description="Creditpolis recovery\nstarts at 85%";
		upgrade[5].tiedot[4].description="Creditpolis recovery\nstarts at 95%";
	}
	
	/// <summary>
	/// Order matters here. Levels are read before the character count is built, and clothes are
	/// loaded after spawning because LataaKerjalaistenVaatteet walks kerjalaiset.
	/// </summary>
	public virtual IEnumerator LataaTiedot()
	{
		if(PlayerPrefs.GetInt("ImperiumOstettu",0)==1)
		{
			ostettu=true;
		}
		for(int i=0;i<upgrade.Length;i++)
		{
			upgrade[i].level=PlayerPrefs.GetInt("ImperiumUpgrade"+i,0);
		}
		
		// The count is one for the purchase plus upgrade 1's level. For example, bought at level 2
		// gives 3 characters.
		int kerjalaistenMaara=0;
		if(ostettu)
		{
			kerjalaistenMaara++;
		}
		kerjalaistenMaara+=upgrade[1].level;
		
		SpawnaaKerjalaiset(kerjalaistenMaara);
		LataaKerjalaistenVaatteet();
		
		if(PlayerPrefs.GetInt("Matkalla",0)==1)
		{
			matkalla=true;
		}
		else
		{
			matkalla=false;
		}
		
		matkaaJaljella=PlayerPrefs.GetInt("MatkaaJaljella",0);
		nMatkaPaikka=PlayerPrefs.GetInt("nMatkaPaikka",-1);
		
		// HaeAikaEro returns -1 until the elapsed time is known. Waiting one frame at a time keeps
		// that -1 from being subtracted from the trip or the timers.
		while(pc.HaeAikaEro()==-1)
		{
			yield return null;
		}
		if(matkalla)
		{
			// For example, 300 seconds saved and 120 elapsed leave 180. The trip then resumes with
			// the characters in the bus, the bus off the road and the one-second ticker restarted.
			matkaaJaljella-=pc.HaeAikaEro();
			if(matkaaJaljella<=0)
			{
				LopetaMatka(false);
			}
			else
			{
				StartCoroutine("SiirraKerjalaisetBussiin",false);
				bussi.SiirraBussiPoisTielta();
				InvokeRepeating("TarkistaMatkaaJaljella",1f,1f);
			}
		}
		
		// A reward that was waiting but not collected before the save is shown again, its loot
		// tiers rolled from the stored coin and card amounts.
		if(!matkalla&&PlayerPrefs.GetInt("ImperiumPalkintoSaatavilla",0)==1)//Back
		{
			palkintoObj.SetActive(true);
			bussi.RakennaBussinSisalto(HaeKerjalaistenMaara(),HaePalkintojenTaso());
		}
		
		for(int i=0;i<paikka.Length;i++)
		{
			// A stored value of 0 means the place has no recovery running. PoistaAjastin writes
			// that 0 when a timer ends or is skipped, and this load when it ended while away.
			if(PlayerPrefs.GetInt("PalautumisAjastin"+i,0)>0)
			{
				// The saved value is the remaining seconds at save time. For example, 900 saved
				// and 1000 elapsed give -100, so the key is reset to 0 and no timer is made.
				int nJaljellaOlevaAika=PlayerPrefs.GetInt("PalautumisAjastin"+i)-pc.HaeAikaEro();
				if(nJaljellaOlevaAika>0)
				{
					PalautumisAjastin uusiAjastin=(PalautumisAjastin)gameObject.AddComponent(typeof(PalautumisAjastin));
					// The timer receives the place, the remaining seconds and the full base
					// duration.
					uusiAjastin.Init(i,nJaljellaOlevaAika,(int)LaskeAlkuperainenPalautumisAika(i));
					uusiAjastin.AloitaPalautuminen();
					pAjastimet.Add(uusiAjastin);
				}
				else
					PlayerPrefs.SetInt("PalautumisAjastin"+i,0);
			}
		}
		
		// inited is set only after every step above, including the wait for the time difference.
		PaivitaLukittuIkkuna();
		inited=true;
	}
	
	/// <summary>
	/// Only sets and saves the flag. It spawns no character and does not refresh the lock window
	/// itself.
	/// </summary>
	public virtual void OstaImperium()
	{
		ostettu=true;
		PlayerPrefs.SetInt("ImperiumOstettu",1);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// There are three states: bought hides the whole lock UI, a high enough level shows the buy
	/// view, and otherwise the lock view is shown.
	/// </summary>
	public virtual void PaivitaLukittuIkkuna()
	{
		if(ostettu)
		{
			pc.imperiumLukittuUI.SetActive(false);
		}
		else if(pc.level>=vaadittavaLvl)
		{
			lukittuObjt.SetActive(false);
			ostettavaObjt.SetActive(true);
		}
		else
		{
			lukittuObjt.SetActive(true);
			ostettavaObjt.SetActive(false);
		}
	}

	/// <summary>
	/// Skipped during a trip. Each place is locked while pc.level is below its unlockLvl.
	/// </summary>
	public virtual void PaivitaKarttaIkkuna()
	{
		if(matkalla)return;
		for(int i=0;i<paikka.Length;i++)
		{
			ImperiumKarttaObj obj=paikka[i].karttaObj;
			if(pc.level<paikka[i].unlockLvl)
			{
				obj.AsetaLukko(true);
			}
			else
			{
				obj.AsetaLukko(false);
			}
		}
	}
	
	/// <summary>
	/// Labels are looked up by GameObject name on each call. The loop ends when the window closes
	/// or the trip reaches 0, and either way pc.AvaaImperiumMatkalla(false) follows.
	/// </summary>
	public virtual IEnumerator PaivitaMatkallaIkkuna()
	{
		TextMesh matkallaTeksti=((TextMesh)GameObject.Find("ImperiumMatkallaTeksti").GetComponent(typeof(TextMesh)));
		TextMesh matkallaSkipTeksti=((TextMesh)GameObject.Find("ImperiumMatkallaSkipTeksti").GetComponent(typeof(TextMesh)));
		
		while(pc.matkallaUI.activeInHierarchy&&matkaaJaljella>0)
		{
			matkallaTeksti.text=""+Tietoja.HaeMuotoiltuAikaKulta(matkaaJaljella);
			matkallaSkipTeksti.text=""+LaskeMatkanSkipMaara();
			yield return null;
		}
		pc.AvaaImperiumMatkalla(false);
	}
	
	/// <summary>
	/// Refreshes the bar, coins, VC text and skip price every frame until paikkaImperiumUI is
	/// inactive. Once recovery reaches 1, the skip object is hidden and this run does not show it
	/// again.
	/// </summary>
	public virtual IEnumerator PaivitaPaikkaIkkuna(int paikkaNro)
	{
		skipPalautuminenObj.SetActive(true);
		TextMesh paikkaSkipTeksti=((TextMesh)GameObject.Find("PaikkaSkipVCMaara").GetComponent(typeof(TextMesh)));
		TextMesh paikkaVCTeksti=((TextMesh)GameObject.Find("PaikkaVCMaara").GetComponent(typeof(TextMesh)));
		paikkaNimi.text=""+paikka[paikkaNro].nimi;
		paikkaMatka.text=""+Tietoja.HaeMuotoiltuAikaKulta(LaskeMatkaAika(paikkaNro));

		((SpriteRenderer)GameObject.Find("PaikkaPikkuKuva").GetComponent(typeof(SpriteRenderer))).sprite=paikka[paikkaNro].pikkuSprite;

		if(paikkaNro==0&&pc.HaeImperiumTutorial()==3)
		{
			pc.ImperiumTutorialSeuraavaVaihde();
		}
		// Step 9 advances only while place 0 is not fully recovered.
		if(paikkaNro==0&&pc.HaeImperiumTutorial()==9&&!(paikka[0].palautumisPr>=1f))
		{
			pc.ImperiumTutorialSeuraavaVaihde();
		}
		
		while(pc.paikkaImperiumUI.activeInHierarchy)
		{
			paikkaBar.AsetaPituus(paikka[paikkaNro].palautumisPr);
			paikkaCoinsMaara.text=""+Tietoja.MuotoilejaPyoristaRahamaara2((int)LaskeSaatavaRahaMaara(paikkaNro));
			paikkaVCTeksti.text=HaeVCPalkintoSTR(paikkaNro);
			
			if(paikka[paikkaNro].palautumisPr<1f)
			{
				paikkaSkipTeksti.text=""+pc.MuotoileRaha(LaskeSkipMaara(paikkaNro));
			}
			else
			{
				skipPalautuminenObj.SetActive(false);
			}

			yield return null;
		}
	}
	
	/// <summary>
	/// The reward is computed from the recovery at departure and stored in PlayerPrefs. Later
	/// changes in recovery do not alter this trip's payout, which HaeNPalkintoCoins and
	/// HaeNPalkintoVC read back.
	/// </summary>
	public virtual void AloitaMatka(int paikkaNro)
	{
		if(matkalla)return;
		matkalla=true;
		nMatkaPaikka=paikkaNro;
		matkaaJaljella=LaskeMatkaAika(paikkaNro);
		PlayerPrefs.SetInt("nSaatavaRahamaara",(int)LaskeSaatavaRahaMaara(paikkaNro));
		PlayerPrefs.SetInt("nSaatavaVC",(int)Mathf.Round(LaskeSaatavaVCMaara(paikkaNro)));
		if(pc.HaeImperiumTutorial()==4&&paikkaNro==0)
		{
			// Tutorial step 4 on place 0 overrides the card reward with a fixed 4.
			PlayerPrefs.SetInt("nSaatavaVC",4);
		}
		bussi.StartCoroutine("SiirraBussi");
		kylttiAikaTeksti.text=""+Tietoja.HaeMuotoiltuAikaKulta(matkaaJaljella);
		// This ticker is stopped only in LopetaMatka.
		InvokeRepeating("TarkistaMatkaaJaljella",1f,1f);
	}
	
	public virtual void TarkistaMatkaaJaljella()
	{
		// The value is clamped so a skip or a large elapsed time cannot go below 0. A value of 1
		// becomes 0 and ends the trip on this tick.
		matkaaJaljella--;
		if(matkaaJaljella<0)matkaaJaljella=0;
		kylttiAikaTeksti.text=""+Tietoja.HaeMuotoiltuAikaKulta(matkaaJaljella);
		if(matkaaJaljella<1) 
		{
			LopetaMatka(false);
		}
	}
	
	/// <summary>
	/// Stops the ticker, puts the characters in the bus, sends the bus back and fills it. matkalla
	/// stays true until BussiTaysinPerilla.
	/// </summary>
	public virtual void LopetaMatka(bool animaatio)
	{
		CancelInvoke("TarkistaMatkaaJaljella");
		StartCoroutine("SiirraKerjalaisetBussiin",false);
		StartCoroutine(bussi.SiirraAlkupaikkaan());
		bussi.RakennaBussinSisalto(HaeKerjalaistenMaara(),HaePalkintojenTaso());
		
		pc.ImperiumViesti();
		
		// Advances twice from step 5 and once from step 6.
		if(pc.HaeImperiumTutorial()==6||pc.HaeImperiumTutorial()==5)
		{
			if(pc.HaeImperiumTutorial()==5)
			{
				pc.ImperiumTutorialSeuraavaVaihde();
			}
			pc.ImperiumTutorialSeuraavaVaihde();
		}
	}
	
	/// <summary>
	/// Saving the reward flag lets LataaTiedot show palkintoObj after a restart. Any old timer for
	/// the place is removed before recovery restarts at 0.1. For example, peruspalautuminen 3600 at
	/// level 2 (0.5) gives a timer with 1800 seconds left out of 3600.
	/// </summary>
	public virtual void BussiTaysinPerilla()//Back
	{
		matkalla=false;
		palkintoObj.SetActive(true);
		PlayerPrefs.SetInt("ImperiumPalkintoSaatavilla",1);
		
		PoistaAjastin(nMatkaPaikka);
		paikka[nMatkaPaikka].palautumisPr=0.1f;

		PalautumisAjastin nAjastin=(PalautumisAjastin)gameObject.AddComponent(typeof(PalautumisAjastin));
		nAjastin.Init(nMatkaPaikka,(int)LaskePalautumisAika(nMatkaPaikka),(int)LaskeAlkuperainenPalautumisAika(nMatkaPaikka));
		nAjastin.AloitaPalautuminen();
		pAjastimet.Add(nAjastin);
		
		if(pc.HaeImperiumTutorial()==7)
		{
			pc.ImperiumTutorialSeuraavaVaihde();
		}
		else if(pc.HaeImperiumTutorial()==4||pc.HaeImperiumTutorial()==3)
		{
			pc.tutBoksiObj.SetActive(true);
		}
	}
	
	/// <summary>
	/// Removes the timer and zeroes its saved key. palautumisPr is not set here;
	/// SkippaaPalautuminen sets it to 1.
	/// </summary>
	public virtual void PalautuminenValmiina(int paikkaNro)
	{
		if(paikkaNro==0&&pc.HaeImperiumTutorial()==10)
		{
			pc.ImperiumTutorialSeuraavaVaihde();
		}
		PoistaAjastin(paikkaNro);
	}

	public virtual void SkippaaPalautuminen(int paikkaNro)
	{
		PalautuminenValmiina(paikkaNro);
		paikka[paikkaNro].palautumisPr=1f;
	}
	
	public virtual void SkippaaMatka()
	{
		// Setting 1 lets the next one-second tick finish the trip through LopetaMatka.
		// PaivitaAikaEro leaves a value of 1 untouched.
		matkaaJaljella=1;
	}
	
	/// <summary>
	/// Acts only on resume from a pause. Trip time is reduced only above 1 and is clamped at 0, so
	/// 500 left after 800 seconds away becomes 0 and the next tick ends the trip.
	/// </summary>
	public virtual void PaivitaAikaEro(int ero, bool onAppPausesta)
	{
		if(onAppPausesta)
		{
			for(int i=0;i<pAjastimet.Count;i++)
			{
				pAjastimet[i].VahennaAikaaJaljella(ero);
			}
			if(matkaaJaljella>1)
			{
				matkaaJaljella-=ero;
				if(matkaaJaljella<0)
				{
					matkaaJaljella=0;
				}
			}
		}
	}
	
	/// <summary>
	/// Calls LopetaAjastin before dropping the timer from the list. Writing 0 tells LataaTiedot
	/// that no recovery is running.
	/// </summary>
	public virtual void PoistaAjastin(int paikkaNro)
	{
		for(int i=0;i<pAjastimet.Count;i++)
		{
			if(pAjastimet[i].paikkaNro==paikkaNro)
			{
				pAjastimet[i].LopetaAjastin();
				pAjastimet.RemoveAt(i);
				PlayerPrefs.SetInt("PalautumisAjastin"+paikkaNro,0);
				break;
			}
		}
	}
	
	/// <summary>
	/// The three candidates go side by side at x -0.546, -0.019 and 0.508 under
	/// ValitseKerjalainenIkkuna. Their choices are saved under the Valittava keys for slots 0 to 2.
	/// </summary>
	public virtual void SpawnaaValittavat()
	{
		for(int i=0;i<3;i++)
		{
			GameObject nKerjalainen=Instantiate(kerjalaisInstance,new Vector3(0,0,0),Quaternion.identity);
			Transform nTr=(Transform)nKerjalainen.GetComponent(typeof(Transform));
			nKerjalainen.name="ValittavaKerjalainen"+i;
			
			ArvoVaatteet(nKerjalainen,i);
			
			nTr.parent=((Transform)GameObject.Find("ValitseKerjalaisetIkkuna").GetComponent(typeof(Transform)));
			nTr.localScale=new Vector3(0.1208762f,0.1208762f,nTr.localScale.z);
			nTr.localPosition=new Vector3(-0.546f+i*0.527f,0.0728f,0.1f);
			valittavatKerjalaiset.Add(nKerjalainen);
		}
	}
	
	public virtual void SpawnaaKerjalaiset(int maara)
	{
		for(int i=0;i<maara;i++)
		{
			// With anim false, SiirraKerjalaisetPysakille never yields, so it runs to the end
			// inside StartCoroutine and the (-80,-80) spawn spot is replaced at once.
			GameObject nKerjalainen=Instantiate(kerjalaisInstance,new Vector3(-80,-80,0),Quaternion.identity);
			nKerjalainen.name="ImperiumKerjalainen"+i;
			kerjalaiset.Add(nKerjalainen);
		}
		StartCoroutine("SiirraKerjalaisetPysakille",false);
	}
	
	public virtual void ArvoVaatteet(GameObject nKerjalainen, int nro)
	{
		Ihminen iScript=(Ihminen)nKerjalainen.GetComponent(typeof(Ihminen));
		// Range with int bounds returns 0 or 1, and the result is saved as the slot's gender.
		int nainenNro=UnityEngine.Random.Range(0,2);
		if(nainenNro==1)
		{
			iScript.nainen=true;
		}
		iScript.ArvoJaAsetaNimi();
		((TextMesh)GameObject.Find("ValittavanNimi"+nro).GetComponent(typeof(TextMesh))).text=""+iScript.tyo.nimi;
		PlayerPrefs.SetInt("ValittavanSukupuoli"+nro,nainenNro);
		iScript.ArvoVaatteet();
		
		PlayerPrefs.SetString("ValittavanVKoodi"+nro,iScript.HaeVaateKoodi());

		//Spawnaa ylimääräiset vaatteet
		int nPaita=UnityEngine.Random.Range(0,kerjalaisVaatteet.paidat.Length);
		int nYlajalat=UnityEngine.Random.Range(0,kerjalaisVaatteet.ylajalat.Length);
		
		Sprite vPaita=kerjalaisVaatteet.paidat[nPaita];
		Sprite vHousut=kerjalaisVaatteet.ylajalat[nYlajalat];
		// Trousers and shoes share one index, so jalat needs at least as many entries as ylajalat.
		Sprite vKengat=kerjalaisVaatteet.jalat[nYlajalat];
		
		((ImperiumKerjalainen)nKerjalainen.GetComponent(typeof(ImperiumKerjalainen))).AsetaVaatteet(vPaita,vHousut,vKengat);
		
		PlayerPrefs.SetInt("ValittavanPaita"+nro,nPaita);
		PlayerPrefs.SetInt("ValittavanJalka"+nro,nYlajalat);
	}
	
	public virtual void ValitseKerjalainen(int nro)
	{
		// After the Add, Count-1 is the new character's slot. The Valittava keys of candidate nro
		// are copied to the Imperium keys of that slot.
		kerjalaiset.Add(valittavatKerjalaiset[nro]);
		kerjalaiset[kerjalaiset.Count-1].name="ImperiumKerjalainen"+(kerjalaiset.Count-1);
		
		//Skaalaus
		kerjalaiset[kerjalaiset.Count-1].transform.localScale=new Vector3(0.1131498f,0.1131498f,0.3058104f);
		
		// The chosen object is not destroyed, and it stays alive through kerjalaiset after the
		// list is cleared.
		for(int i=0;i<valittavatKerjalaiset.Count;i++)
		{
			if(i!=nro)
			{
				Destroy(valittavatKerjalaiset[i]);
			}
		}
		valittavatKerjalaiset.Clear();
		StartCoroutine("SiirraKerjalaisetPysakille",false);

		//Tallennettava sukupuoli erikseen, koska syy ettei se tule automaattisesti tallennetuksi vaatteena on se että se karthugraafista muuttuu jommaksikummaksi
		//jolloin nainenNro'ssa olevaa kaavaa ei todennäköisesti käytetä...
		PlayerPrefs.SetInt("ImperiumSukupuoli"+(kerjalaiset.Count-1),PlayerPrefs.GetInt("ValittavanSukupuoli"+nro));

		//Tallennettava null-paita ja housut, koska muute aina tallentuu tietyille ihmiselle
		PlayerPrefs.SetString("ImperiumVKoodi"+(kerjalaiset.Count-1),PlayerPrefs.GetString("ValittavanVKoodi"+nro));
		PlayerPrefs.SetInt("ImperiumPaita"+(kerjalaiset.Count-1),PlayerPrefs.GetInt("ValittavanPaita"+nro));
		PlayerPrefs.SetInt("ImperiumJalka"+(kerjalaiset.Count-1),PlayerPrefs.GetInt("ValittavanJalka"+nro));
	}
	
	public virtual void LataaKerjalaistenVaatteet()
	{
		for(int i=0;i<kerjalaiset.Count;i++)
		{
			// A slot with no saved clothes copies candidate 0's saved values, so a character whose
			// pick was never stored still loads.
			if(!PlayerPrefs.HasKey("ImperiumVKoodi"+i))
			{
				print("Recoverataan valitsematon imperiumkerjalainen...");
				PlayerPrefs.SetString("ImperiumVKoodi"+i,PlayerPrefs.GetString("ValittavanVKoodi"+0));
				PlayerPrefs.SetInt("ImperiumPaita"+i,PlayerPrefs.GetInt("ValittavanPaita"+0));
				PlayerPrefs.SetInt("ImperiumJalka"+i,PlayerPrefs.GetInt("ValittavanJalka"+0));
				PlayerPrefs.SetInt("ImperiumSukupuoli"+i,PlayerPrefs.GetInt("ValittavanSukupuoli"+0));
			}
			Ihminen iScript=(Ihminen)kerjalaiset[i].GetComponent(typeof(Ihminen));
			// The flag is only ever set to true here, never to false.
			if(PlayerPrefs.GetInt("ImperiumSukupuoli"+i)==1)
			{
				iScript.nainen=true;
			}
			
			iScript.VaihdaVaatteetKoodilla(PlayerPrefs.GetString("ImperiumVKoodi"+i));
			
			int nPaita=PlayerPrefs.GetInt("ImperiumPaita"+i);
			int nYlajalat=PlayerPrefs.GetInt("ImperiumJalka"+i);
			
			// Saved indexes must still fit the clothing arrays.
			Sprite vPaita=kerjalaisVaatteet.paidat[nPaita];
			Sprite vHousut=kerjalaisVaatteet.ylajalat[nYlajalat];
			Sprite vKengat=kerjalaisVaatteet.jalat[nYlajalat];
			
			((ImperiumKerjalainen)kerjalaiset[i].GetComponent(typeof(ImperiumKerjalainen))).AsetaVaatteet(vPaita,vHousut,vKengat);
			
		}
	}
	
	public virtual void LisaaUusiKerjalainen(GameObject nKerjalainen)
	{
	}
	
	/// <summary>
	/// Rereads upgrade 1's level and uses the same count rule as LataaTiedot: one for the purchase
	/// plus that level.
	/// </summary>
	public virtual void KasittelePrestigenJalkeen()
	{
		upgrade[1].level=PlayerPrefs.GetInt("ImperiumUpgrade"+1);
		
		int kerjalaistenMaara=0;
		if(ostettu)
		{
			kerjalaistenMaara++;
		}
		kerjalaistenMaara+=upgrade[1].level;
		
		SpawnaaKerjalaiset(kerjalaistenMaara);
		LataaKerjalaistenVaatteet();
	}
	
	public virtual IEnumerator SiirraKerjalaisetBussiin(bool anim)
	{
		for(int i=0;i<kerjalaiset.Count;i++)
		{
			Transform nTr=(Transform)kerjalaiset[i].GetComponent(typeof(Transform));
			nTr.parent=bussi.runkoTr;
			// Each character sits 0.34 further left on bussi.runkoTr, so i=2 lands at x -0.02.
			// With anim set, there is a 0.2 second gap between placements.
			nTr.localPosition=new Vector3(0.66f-0.34f*i,-0.165f,0.55f);
			if(anim)
			{
				yield return new WaitForSeconds(0.2f);
			}
		}
	}
	public virtual IEnumerator SiirraKerjalaisetPysakille(bool anim)
	{
		Transform parentTr=(Transform)GameObject.Find("ImperiumKerjalaiset").GetComponent(typeof(Transform));
		for(int i=0;i<kerjalaiset.Count;i++)
		{
			Transform nTr=(Transform)kerjalaiset[i].GetComponent(typeof(Transform));
			nTr.parent=parentTr;
			// Stop spacing is 0.65 per character: x is 1.73 for i=0 and 1.08 for i=1.
			nTr.localPosition=new Vector3(1.73f-0.65f*i,-1.796f,-0.93f);
			if(anim)
			{
				yield return new WaitForSeconds(0.2f);
			}
		}
	}

	public virtual void BussiOdotusKommentti()
	{
		// Runs only while characters exist and no trip is running. The first character speaks with
		// a 5 passed as the duration.
		if(kerjalaiset.Count>0 && !matkalla)
		{
			if(iScript==null)
			{
				iScript=(Ihminen)kerjalaiset[0].GetComponent(typeof(Ihminen));
			}
			StartCoroutine(iScript.Puhu(Tietoja.ArvoBussiodotusKommentti(),5));
		}
	}

	public virtual void PaivitaKauppa()
	{
		for(int i=0;i<upgrade.Length;i++)
		{
			ImperiumUpgrade nUpgrade=upgrade[i];
			nUpgrade.kauppaObj.levelTeksti.text=""+nUpgrade.level;
			nUpgrade.kauppaObj.nimiTeksti.text=""+nUpgrade.nimi;

			// At max level, the price shown still comes from HaeNLvlTiedot.
			if(nUpgrade.OnkoMaxLevel())
			{
				nUpgrade.kauppaObj.descriptionTeksti.text="Max level!";
				nUpgrade.kauppaObj.hintaTeksti.text=""+pc.MuotoileRaha2(nUpgrade.HaeNLvlTiedot().hinta);
			}
			else
			{
				ImperiumUpgradeTiedot nTiedot=nUpgrade.HaeNLvlTiedot();
				nUpgrade.kauppaObj.descriptionTeksti.text=""+nTiedot.description;
				nUpgrade.kauppaObj.hintaTeksti.text=""+pc.MuotoileRaha2(nTiedot.hinta);
				if(nTiedot.onkoVC)
				{
					// valuuttaSpritet[0] marks a VC price and [1] marks the other currency.
					nUpgrade.kauppaObj.AsetaValuuttaKuva(pc.valuuttaSpritet[0]);
				}
				else
				{
					nUpgrade.kauppaObj.AsetaValuuttaKuva(pc.valuuttaSpritet[1]);
				}
				// Only upgrades 3 and above can show the level lock here.
				if(i>2)
				{
					if(pc.level<nUpgrade.unlockLvl)
					{
						nUpgrade.kauppaObj.AsetaLukko(true);
						nUpgrade.kauppaObj.descriptionTeksti.text="Unlocked at\nlevel "+nUpgrade.unlockLvl;
					}
					else
					{
						nUpgrade.kauppaObj.AsetaLukko(false);
					}
				}
				
			}
		}	
	}
	
	public virtual int LaskeMatkaAika(int paikkaNro)
	{
		// The result is truncated to an int. For example, 500/1.8 gives 277.
		return (int)(paikka[paikkaNro].perusmatka*1f/matkaNopeusKertoimet[HaeUpgrade(0).level]);
	}

	public virtual float LaskeSaatavaRahaMaara(int paikkaNro)//Recovery kasvattaa kaikkien rahapalkintoja
	{//Rahaloot, 0, 30, 50, 70, 85, 95%
		// Recovery is clamped to 0..1, so coins scale linearly. For example, 10000 at 0.5 recovery
		// and level 2 gives 10000*0.5*4 = 20000.
		float fLoot=paikka[paikkaNro].peruslootCoins*1f*Mathf.Clamp(paikka[paikkaNro].palautumisPr,0,1);
		fLoot*=lootCoinsKertoimet[HaeUpgrade(1).level];
		return fLoot;
	}

	public virtual float LaskeSaatavaVCMaara(int paikkaNro)
	{
		float fLootVC;
		// ArvoVCLoot is called only at full recovery; below that, the VC amount is 0.
		if(paikka[paikkaNro].palautumisPr<1)
		{
			fLootVC=0;
		}
		else
		{
			fLootVC=paikka[paikkaNro].ArvoVCLoot();
		}//Vc loot
		fLootVC*=lootVCKertoimet[HaeUpgrade(1).level];
		print(fLootVC);
		return fLootVC;
	}
	
	public virtual float LaskePalautumisAika(int paikkaNro)
	{
		return paikka[paikkaNro].peruspalautuminen*1f*(1-palautumisenAloitusKertoimet[HaeUpgrade(2+paikkaNro).level] );
	}
	
	public virtual float LaskeAlkuperainenPalautumisAika(int paikkaNro)
	{
		return paikka[paikkaNro].peruspalautuminen*1f;
	}
	
	/// <summary>
	/// Rounds down the time left over 1200 and adds one. For example, 3000 seconds left gives 3,
	/// and 0 left gives 1. The result is capped at 99, and tutorial step 10 makes place 0 free.
	/// </summary>
	public virtual int LaskeSkipMaara(int paikkaNro)
	{
		int jaljella=HaePaikanAikaaJaljella(paikkaNro);
		int vastaus=Mathf.FloorToInt(jaljella*1f/1200f+1);
		
		if(paikkaNro==0&&pc.HaeImperiumTutorial()==10)
		{
			vastaus=0;
		}
		if(vastaus>99)
		{
			vastaus=99;
		}
		return vastaus;
	}
	public virtual int LaskeMatkanSkipMaara()
	{
		// Uses 600-second steps. For example, 1500 seconds gives 3, capped at 99.
		int vastaus=Mathf.FloorToInt(matkaaJaljella*1f/600f+1);
		if(nMatkaPaikka==0)
		{
			if(pc.HaeImperiumTutorial()==6||pc.HaeImperiumTutorial()==5)
			{
				vastaus=0;
			}
		}
		if(vastaus>99)
		{
			vastaus=99;
		}
		return vastaus;
	}
	
	/// <summary>
	/// Returns 0 when the place has no running timer.
	/// </summary>
	public virtual int HaePaikanAikaaJaljella(int paikkaNro)
	{
		int nJaljella=0;
		for(int i=0;i<pAjastimet.Count;i++)
		{
			if(pAjastimet[i].paikkaNro==paikkaNro)
			{
				nJaljella=pAjastimet[i].aikaaJaljella;
				break;
			}
		}
		return nJaljella;
	}
	
	//GetScripts

	public virtual int HaeNPalkintoCoins()
	{
		return PlayerPrefs.GetInt("nSaatavaRahamaara");
	}
	public virtual int HaeNPalkintoVC()
	{
		return PlayerPrefs.GetInt("nSaatavaVC");
	}
	
	public virtual string HaeVCPalkintoSTR(int paikkaNro)
	{
		string vastaus;

		if(paikka[paikkaNro].palautumisPr<1)
		{
			vastaus="0";
		}
		else
		{
			string mjono=string.Empty;
			for(int j=0;j<paikka[paikkaNro].vcLoot.Length;j++)
			{
				// Each amount is scaled and rounded, and a colored rich-text bar separates the
				// amounts. For example, 5 and 10 at level 2 (1.2) give "6 | 12".
				mjono+=""+(Mathf.Round(paikka[paikkaNro].vcLoot[j].maara*lootVCKertoimet[HaeUpgrade(1).level]));
				if(j<paikka[paikkaNro].vcLoot.Length-1)
				{
					mjono+=" <color=#4586b6>|</color> ";
				}
			}
			vastaus=mjono;
		}
		return vastaus;
	}
	
	/// <summary>
	/// Rolls five tiers independently from the stored reward amounts.
	/// </summary>
	public virtual int[] HaePalkintojenTaso()
	{
		int nCoins=HaeNPalkintoCoins();
		int nVC=HaeNPalkintoVC();
		
		int[] paluu=new int[5];

		for(int i=0;i<paluu.Length;i++)
		{
			// Below 100k the tier is 0. From 100k to 200k a coin flip chooses 0 or 1. From 500k to
			// 1M it is 1 or 2, and from 1M up it is 2.
			if(nCoins<200000)
			{
				paluu[i]=0;
				if(nCoins>=100000)
				{
					if(UnityEngine.Random.Range(0,2)==0)
					{
						paluu[i]=1;
					}
				}
			}
			else if(nCoins<1000000)
			{
				paluu[i]=1;
				// Between 200k and 500k, tier 0 is more likely at lower amounts. For example, at
				// 250k the chance is 75000/250000, which is 30%.
				if(nCoins<500000 && UnityEngine.Random.Range(0,nCoins) < 75000)
				{
					paluu[i]=0;
				}
				if(nCoins>=500000)
				{
					if(UnityEngine.Random.Range(0,2)==0)
					{
						paluu[i]=2;
					}
				}				
			}
			else if(nCoins>=1000000)
			{
				paluu[i]=2;
			}
			
			
			// Range(0,nVC+1) returns 0..nVC, so with 4 VC the values 3 and 4 pass, a 2 in 5 chance
			// of tier 3.
			if(nVC>=3 && nCoins >= 500000 && UnityEngine.Random.Range(0,nVC+1) > 2)
			{
				paluu[i]=3;
			}

		}
		return paluu;
	}
	
	public virtual string HaeDestination()
	{
		return paikka[nMatkaPaikka].nimi;
	}
	
	public virtual Sprite HaeDestinationKuva()
	{
		return paikka[nMatkaPaikka].pikkuSprite;
	}
	
	public virtual int HaePXDistance()
	{
		// Truncated. For example, perusmatka 101 gives 252.
		return (int)(paikka[nMatkaPaikka].perusmatka*2.5f);
	}

	public virtual int HaeKerjalaistenMaara()
	{
		return upgrade[1].level+1;
	}
	
	public virtual bool OnkoAvattu()
	{
		// Depends only on level, not on the purchase.
		return (pc.level>=vaadittavaLvl);
	}
	public virtual bool OnkoOstettu()
	{
		return ostettu;
	}
	public virtual int HaeVaadittavaLevel()
	{
		return vaadittavaLvl;
	}
	public virtual int HaeNMatkaPaikka()
	{
		return nMatkaPaikka;
	}
	public virtual ImperiumUpgrade HaeUpgrade(int nro)
	{
		return upgrade[nro];
	}
	
	public virtual void HaeImperiumTiedot()
	{
	}
	//Essential stuff
	
	public virtual void TallennaTiedot()
	{
		// Only running timers write their keys. Ended timers were already zeroed by PoistaAjastin.
		if(matkalla)
		{
			PlayerPrefs.SetInt("Matkalla",1);
		}
		else
		{
			PlayerPrefs.SetInt("Matkalla",0);
		}
		PlayerPrefs.SetInt("MatkaaJaljella",matkaaJaljella);
		PlayerPrefs.SetInt("nMatkaPaikka",nMatkaPaikka);
		for(int i=0;i<pAjastimet.Count;i++)
		{
			// Stores the seconds left, which LataaTiedot later reduces by the elapsed time.
			PlayerPrefs.SetInt("PalautumisAjastin"+pAjastimet[i].paikkaNro,pAjastimet[i].aikaaJaljella);
		}
		PlayerPrefs.Save();
	}
	
	public virtual void OnApplicationQuit()
	{
		TallennaTiedot();
		PlayerPrefs.Save();
	}
	public virtual void OnApplicationPause(bool pause)
	{
		// Saves only when pausing. On resume, elapsed time is handled through PaivitaAikaEro.
		if(pause)
		{
			TallennaTiedot();
		}
	}
}
