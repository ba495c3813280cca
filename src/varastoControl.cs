/*
 * Manages the furnishing store. Unlocked items and the current choice per category are loaded from
 * PlayerPrefs and applied to each category's display. A preview window steps through one
 * category's items so the player can buy or switch. A per-second countdown gates the car trip.
 * Loading waits for pc to report an elapsed-time difference, subtracts it, then either starts the
 * tick or ends the countdown. inited turns true only when loading is done. Car stats come from
 * tables indexed by the current choice in category 0.
 */
using UnityEngine;
using System.Collections;
using System;


[Serializable]
public class VarastoControl : MonoBehaviour 
{
	/// <summary>
	/// The array index is the category index. RakennaVarasto indexes the five-entry
	/// nykyisetSisustukset per category, so more than five categories would run past it.
	/// </summary>
	public Sisustukset[] kategoriat;

	// muut
	[Header("Muut")]
	public PeliController pc;
	public SpriteRenderer decorateValintaKuva;
	public TextMesh decorateValintaTeksti;
	public TextMesh decorateValintaDescription;
	public TextMesh decorateValintaLocked;
	public TextMesh decorateValintaHinta;
	public SpriteRenderer decorateHintaKuva;
	public GameObject lukkoObj;
	public GameObject buynappi;
	public GameObject vaihtoNappi;
	public BoxCollider2D autoGoBc;
	public GameObject tuplaklikkiObj;
	public GameObject strangerMalliObj;
	public GameObject begChatObjt;

	// autoaika
	private int autoaikaJaljella;

	// muut
	private int[] nykyisetSisustukset = new int[5];

	// varasto
	private int nTarkasteltavaInd;
	/// <summary>
	/// Starts at category 0.
	/// </summary>
	private int nKategoriaInd;

	// muut
	private bool inited;
	/// <summary>
	/// Used for prices above 2000; vcVari is used for 2000 and below.
	/// </summary>
	private Color32 kolikkoVari = new Color32(255,219,98,255);
	private Color32 vcVari = new Color32(105,140,163,255);
	/// <summary>
	/// These tables are indexed by the current choice in category 0. For example, choice 2 gives
	/// speed 6, top speed 140 and reward 10000.
	/// </summary>
	private float[] autonopeudet = new float[] {4,5,6,7,8,9,10,11,12,12};
	private int[] autohuippunopeudet = new int[] {80,100,140,170,190,220,240,260,280};
	private int[] autopalkinto = new int[]{1000,5000,10000,100000,200000, 300000, 450000, 1250000, 2000000};

	/// <summary>
	/// Each category is given its index before Init runs. Init reaches kategoriat[4].valinnat[4],
	/// so it needs at least five categories and five items in the fifth.
	/// </summary>
	public virtual void Awake()
	{
		for(int i=0;i<kategoriat.Length;i++)
			kategoriat[i].Init(i);
		
		Init();
	}

	public virtual void Init()
	{		
		kategoriat[4].valinnat[4].nimi = "Blue striped\nwallpaper";
	}

	public virtual void Start()
	{
		StartCoroutine(LataaTiedot());
	}

	/// <summary>
	/// A stored 1 under "Sisustus_i_j" marks item j of category i unlocked, and a missing key reads
	/// as 0. Current choices default to item 0.
	/// </summary>
	public virtual IEnumerator LataaTiedot()
	{
		for(int i=0;i<kategoriat.Length;i++)
			for(int j=0;j<kategoriat[i].valinnat.Length;j++)
				if (PlayerPrefs.GetInt("Sisustus_"+i+"_"+j,0) == 1)
					kategoriat[i].valinnat[j].avattu = true;

		for(int i=0;i<nykyisetSisustukset.Length;i++)
			nykyisetSisustukset[i] = PlayerPrefs.GetInt("NykyinenSisustus_"+i,0);
		
		autoaikaJaljella = PlayerPrefs.GetInt("AutoaikaJaljella",0);

		// odotellaan tietojen lataantumista
		while(pc.HaeAikaEro() == -1)
			yield return null;

		// Example: 100 seconds saved and a reported difference of 30 leaves 70 and starts the
		// tick. A difference of 150 clamps to 0 and calls AutoValmis instead.
		autoaikaJaljella -= pc.HaeAikaEro();
		if (autoaikaJaljella < 0)
			autoaikaJaljella = 0;

		if (autoaikaJaljella > 0)
			InvokeRepeating("TarkistaAutoaikaJaljella",1,1);
		else
			AutoValmis();

		// Runs after the saved choices are read so each display shows them.
		RakennaVarasto();

		inited = true;
	}

	public virtual void RakennaVarasto()
	{
		for(int i=0;i<kategoriat.Length;i++)
			kategoriat[i].VaihdaSisustus(nykyisetSisustukset[i]);

		// The viewed item resets to the active category's current choice.
		nTarkasteltavaInd = nykyisetSisustukset[nKategoriaInd];
	}

	/// <summary>
	/// Equips the viewed item, which also stores it as current. The unlock itself is stored under
	/// the same key format LataaTiedot reads.
	/// </summary>
	public virtual void OnSisustusOstettu()
	{
		HaeTarkasteltavaSisustus().avattu = true;
		VaihdaSisustus();
		buynappi.SetActive(false);

		PlayerPrefs.SetInt("Sisustus_"+nKategoriaInd+"_"+nTarkasteltavaInd,1);
	}

	/// <summary>
	/// Unlocks without equipping or changing the window.
	/// </summary>
	public virtual void AvaaSisustus(int kategoriaInd, int nro)
	{
		HaeSisustus(kategoriaInd,nro).avattu = true;

		PlayerPrefs.SetInt("Sisustus_"+kategoriaInd+"_"+nro,1);
	}

	public virtual void VaihdaSisustus()	{	VaihdaSisustus(nKategoriaInd, nTarkasteltavaInd);	}
	/// <summary>
	/// The viewed index follows the change only for the active category. PlayerPrefs keeps the
	/// value in memory until Save is called.
	/// </summary>
	public virtual void VaihdaSisustus(int kategoriaInd, int nro)
	{
		kategoriat[kategoriaInd].VaihdaSisustus(nro);

		nykyisetSisustukset[kategoriaInd] = nro;
		if (kategoriaInd == nKategoriaInd)
			nTarkasteltavaInd = nro;

		if (vaihtoNappi.activeInHierarchy)
			vaihtoNappi.SetActive(false);

		PlayerPrefs.SetInt("NykyinenSisustus_"+kategoriaInd,nro);		
	}

	/// <summary>
	/// Previews on the category's display without touching nykyisetSisustukset. LopetaTarkastelu or
	/// a category change puts the current choice back.
	/// </summary>
	public virtual void VaihdaTarkasteltavaSisustus(int kategoriaInd, int nro)
	{
		kategoriat[kategoriaInd].VaihdaSisustus(nro);

		// ja tähän ikkunat
		RakennaTarkasteluIkkuna(kategoriaInd, nro);
	}

	public virtual void VaihdatarkasteltavaTavara(bool eteenpain)
	{
		nTarkasteltavaInd = Tietoja.SeuraavanIndeksi(kategoriat[nKategoriaInd].valinnat.Length, nTarkasteltavaInd, eteenpain );

		VaihdaTarkasteltavaSisustus(nKategoriaInd, nTarkasteltavaInd);
	}

	/// <summary>
	/// The old category is first restored to its equipped item, so a previewed item does not stay
	/// on display after leaving.
	/// </summary>
	public virtual void VaihdatarkasteltavaKategoria(int uusiKInd)
	{
		kategoriat[nKategoriaInd].VaihdaSisustus(nykyisetSisustukset[nKategoriaInd]);
		nTarkasteltavaInd = nykyisetSisustukset[nKategoriaInd];

		nKategoriaInd = uusiKInd;
		nTarkasteltavaInd = nykyisetSisustukset[nKategoriaInd];

		// ja tähän ikkunat
		RakennaTarkasteluIkkuna();
	}



	/// <summary>
	/// Shows the active category's equipped item.
	/// </summary>
	public virtual void RakennaTarkasteluIkkuna()	{	RakennaTarkasteluIkkuna(nKategoriaInd,nykyisetSisustukset[nKategoriaInd]);	}
	public virtual void RakennaTarkasteluIkkuna(int kategoriaInd, int nro)
	{
		VarastoSisustus VS = HaeSisustus(kategoriaInd,nro);

		decorateValintaKuva.sprite = VS.kuva;
		decorateValintaTeksti.text = string.Empty + VS.nimi;

		decorateValintaDescription.text = string.Empty + VS.desc;
		decorateValintaHinta.text = (VS.avattu == false) ? ""+Tietoja.MuotoileRahamaara(VS.hinta) : string.Empty;

		// An item stays blocked only while it is not unlocked, its ymparistolevel is above 1, and
		// pc's level is lower. The image is then greyed, the lock is shown, both buttons are
		// hidden, and the place needed is named from pc.paikka.
		if (!VS.avattu && VS.ymparistolevel > 1 && pc.ymparistolevel < VS.ymparistolevel)
		{
			decorateValintaDescription.text = "You need a " + pc.paikka[VS.ymparistolevel].nimi + " to\nunlock this";
			decorateValintaLocked.text = string.Empty;
			lukkoObj.SetActive(true);
			decorateValintaKuva.color = new Color(.67f,.67f,.67f,1);
			buynappi.SetActive(false);
			vaihtoNappi.SetActive(false);
			decorateHintaKuva.sprite = null;
			decorateValintaHinta.text = string.Empty;
		}
		else
		{
			decorateValintaLocked.text = string.Empty;

			if (VS.avattu)
				decorateHintaKuva.sprite = null;
			else
			{
				// Example: price 2500 shows rndSpritet[1] in the coin colour, while price 2000
				// shows rndSpritet[2] in vcVari.
				decorateHintaKuva.sprite = (VS.hinta > 2000) ? pc.rndSpritet[1] : pc.rndSpritet[2];
				decorateValintaHinta.color = (VS.hinta > 2000) ? kolikkoVari : vcVari;
			}

			buynappi.SetActive(VS.avattu == false);

			// The switch button appears only for an unlocked item other than the equipped one.
			if (nTarkasteltavaInd != nykyisetSisustukset[kategoriaInd])
				vaihtoNappi.SetActive(VS.avattu);
			else
				vaihtoNappi.SetActive(false);

			lukkoObj.SetActive(false);
			decorateValintaKuva.color = new Color(1,1,1,1);
		}
	}

	public virtual void LopetaTarkastelu()
	{
		// asetetaan nykyiseksi sisustukseksi
		kategoriat[nKategoriaInd].VaihdaSisustus(nykyisetSisustukset[nKategoriaInd]);
		nTarkasteltavaInd = nykyisetSisustukset[nKategoriaInd];
	}



	public virtual int[,] HaeAvatutSisustukset()
	{
		// Each row is a category and each column an item, with 1 marking unlocked. A category with
		// more than 30 items would index past the second dimension.
		int[,] avatut = (int[,])Array.CreateInstance(typeof(int), kategoriat.Length, 30);

		for (int i=0;i<kategoriat.Length;i++)
		{
			for(int j=0;j<kategoriat[i].valinnat.Length;j++)
				if (kategoriat[i].valinnat[j].avattu)
					avatut[i,j] = 1;
		}

		return avatut;
	}

	public virtual VarastoSisustus HaeTarkasteltavaSisustus()	{	return kategoriat[nKategoriaInd].valinnat[nTarkasteltavaInd];	}
	public virtual VarastoSisustus HaeSisustus(int kategoriaInd, int nro) {	return kategoriat[kategoriaInd].valinnat[nro];	}
	public virtual VarastoSisustus HaeNykyinenSisustus(int kategoriaInd) {	return kategoriat[kategoriaInd].valinnat[ (nykyisetSisustukset[kategoriaInd]) ];	}
	/// <summary>
	/// Returns the field itself, so callers share and can change it.
	/// </summary>
	public virtual int[] HaeNykyisetSisustukset() { return nykyisetSisustukset; }

	public virtual IEnumerator RakennaAutoIkkuna()
	{
		TextMesh aikaTeksti = (TextMesh)GameObject.Find("AutoAika").GetComponent(typeof(TextMesh));
		((TextMesh)GameObject.Find("AutoNimi").GetComponent(typeof(TextMesh))).text = string.Empty + HaeNykyinenSisustus(0).nimi;
		((SpriteRenderer)GameObject.Find("AutoIkkunaKuva").GetComponent(typeof(SpriteRenderer))).sprite = HaeNykyinenSisustus(0).kuva;
		((TextMesh)GameObject.Find("AutoHuippunopeus").GetComponent(typeof(TextMesh))).text = "top speed: " + HaeNAutonHuippunopeus() + " mph";

		// The go button is clickable and fully coloured only when no time remains.
		autoGoBc.enabled = VoidaankoAloittaaAutomatka();

		if (!VoidaankoAloittaaAutomatka())
			((SpriteRenderer)autoGoBc.gameObject.GetComponent(typeof(SpriteRenderer))).color = new Color(.63f,.63f,.63f,1);

		// Refreshes the countdown twice a second while time remains and the window is active.
		while(autoaikaJaljella > 0 && pc.varastoAutoIkkunaObj.activeInHierarchy)
		{
			aikaTeksti.text = Tietoja.HaeMuotoiltuAikaCustom(autoaikaJaljella, "5E86A6FF");
			yield return new WaitForSeconds(.5f);
		}

		aikaTeksti.text = "Ready!";
		autoGoBc.enabled = true;
		((SpriteRenderer)autoGoBc.gameObject.GetComponent(typeof(SpriteRenderer))).color = new Color(1,1,1,1);
	}



	// timer
	public virtual void TarkistaAutoaikaJaljella()
	{
		// Called once a second by InvokeRepeating. Reaching zero cancels the repeat.
		autoaikaJaljella--;

		if (autoaikaJaljella <= 0)
			AutoValmis();
	}

	public virtual void AutoValmis()
	{ 
		CancelInvoke("TarkistaAutoaikaJaljella");
		Debug.Log ("Auto valmis!");
	}

	public virtual void AutomatkaValmis()
	{
		// The next trip waits 21600 ticks of one second, which is six hours.
		autoaikaJaljella = 21600;
		InvokeRepeating("TarkistaAutoaikaJaljella",1,1);
	}

	public virtual void PaivitaAikaEro(int ero, bool jatketaankoPelia)
	{
		// Clamping here does not call AutoValmis. The still-running tick takes the value to -1 on
		// its next call, which triggers it.
		if (jatketaankoPelia && autoaikaJaljella > 0)
		{
			autoaikaJaljella -= ero;

			if (autoaikaJaljella < 0)
				autoaikaJaljella = 0;
		}
	}

	public virtual int HaeAutoaikaJaljella() { return autoaikaJaljella; }
	public virtual bool VoidaankoAloittaaAutomatka() { return autoaikaJaljella <= 0; }

	
	/// <summary>
	/// Changes only what is shown, not nykyisetSisustukset. RakennaVarasto, called from
	/// MuutaTakaisinNormaaliksi, restores the equipped items.
	/// </summary>
	public virtual void RakennaArvoilla(int[] _sisustukset)
	{
		for(int i=0;i<_sisustukset.Length;i++)
			kategoriat[i].VaihdaSisustus(_sisustukset[i]);
	}

	public virtual void RakennaStrangerMalli()
	{
		begChatObjt.SetActive(true);
		strangerMalliObj.SetActive(true);
		// Copies VRStranger's clothing code onto the model, then lifts it to local height .82.
		int[] vaatekoodi = ((Ihminen)GameObject.Find("VRStranger").GetComponent(typeof(Ihminen))).HaeVaateKoodiInt();
		((Ihminen)strangerMalliObj.GetComponent(typeof(Ihminen))).VaihdaVaatteetKoodilla(vaatekoodi);

		Vector3 sijainti = ((Transform)strangerMalliObj.GetComponent(typeof(Transform))).localPosition;
		sijainti.y = .82f;
		((Transform)strangerMalliObj.GetComponent(typeof(Transform))).localPosition = sijainti;
	}

	public virtual void MuutaTakaisinNormaaliksi()
	{
		strangerMalliObj.SetActive(false);
		begChatObjt.SetActive(false);
		RakennaVarasto();
	}

	public virtual void TallennaTiedot()
	{
		// Only the timer is written here, since the other keys are set as they change.
		PlayerPrefs.SetInt("AutoaikaJaljella",autoaikaJaljella);
	}

	public virtual void OnApplicationQuit()
	{
		TallennaTiedot();
		PlayerPrefs.Save();
	}

	public virtual void OnApplicationPause(bool pause)
	{
		// On mobile a paused app may be killed without OnApplicationQuit, so the remaining time is
		// stored and everything written to disk on pause as well.
		if (pause)
		{
			TallennaTiedot();
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// The car stats read the tables with category 0's current choice.
	/// </summary>
	public virtual float HaeNAutonNopeus() { return autonopeudet[nykyisetSisustukset[0]]; }
	public virtual int HaeNAutonHuippunopeus() { return autohuippunopeudet[nykyisetSisustukset[0]]; }
	public virtual int HaeNPalkinto() { return autopalkinto[nykyisetSisustukset[0]]; }
	
}
