/*
 * Main game controller: it holds the player's progress, currencies, tutorial steps, tasks, shop
 * lists, imperium and storage settings, and the links to the scene objects that the rest of the
 * partial class works with. Awake restores level and exp from PlayerPrefs, looks up and caches
 * scene objects by name, and hides the panels that start closed. Start loads the save first, then
 * queues two delayed setup steps at 0.2 s and 1 s, and picks either the reset path, the fresh
 * tutorial path or the returning-player path. Update sends Escape to BackNappi, which closes
 * whatever window the current ikkunatila and paikkatila point to. The holiday helpers check the
 * system date to turn on seasonal sales and show one-time gifts.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public partial class PeliController : MonoBehaviour {
    /// <summary>
    /// Read together with ikkunatila by Update and BackNappi: with no window open, Escape only does
    /// something when this is Vaatevaihto.
    /// </summary>
    public PaikkaTilat paikkatila = PaikkaTilat.Kerjays;
    /// <summary>
    /// Current overlay window; eiMikaan means none is open. BackNappi checks this value to decide
    /// which window to close.
    /// </summary>
    public IkkunaTilat ikkunatila = IkkunaTilat.eiMikaan;

    //Kaikki muuttujat jotka muuttavat muiden muuttujien relevanssia

    public bool testiversio;
    /// <summary>
    /// Stays 1 unless Awake finds the "Level" key in PlayerPrefs.
    /// </summary>
    public int level = 1;
    /// <summary>
    /// Awake adds the saved "Exp" onto this value, and testiversio raises it to at least 200000000
    /// in Start.
    /// </summary>
    public int exp;
    /// <summary>
    /// Start sets this to 1000000000 when testiversio is on.
    /// </summary>
    public int slices;
    /// <summary>
    /// Start sets this to 99000 when testiversio is on; HyvaaJoulua adds 2 through LisaaSeteli.
    /// </summary>
    public int setelit = 0;
    public float slicesMin;
    public float cpmUpgradeSpm;
    public float palkatMin;

    public int ymparistolevel;
    public int elainlevel;

    /// <summary>
    /// Three slots, the same count as the three-entry prestige tables prestigeElain, prestigePalkka
    /// and prestigeHeittokolikko.
    /// </summary>
    public int[] prestiget = new int[3];

    private int kolikkoKerroin = 1;
    public int maxKolikkoKerroin = 2;
    /// <summary>
    /// Loaded from "Tutorial" at the very end of Awake, and 0 when the key is missing. Start treats
    /// 50 and above as past the tutorial: tutorial objects are removed and random tasks are
    /// scheduled.
    /// </summary>
    public int tutorial;
    public int subTutorial;
    private float kCPM;
    /// <summary>
    /// Ten slots; cpmListaIndeksi starts at 0.
    /// </summary>
    private float[] CPMLista = new float[10];//random määrä 
    private float saadutKolikot;
    private GameObject mainGUI;
    private GameObject subGUI1;

    //Kaikki nappi gameobjectit
    public GameObject tyoIkkunaNappi;
    public GameObject kauppaIkkunaNappi;
    public GameObject imperiumIkkunaNappi;

    //Kaikki First seen -screeni gameobjectit
    public GameObject menuObject;

    //Kaupan näkymähommat

    public GameObject kauppaObject;
    public GameObject[] kauppaNakymat;

    public GameObject tyoObject;
    public GameObject[] tyoNakymat;
    public GameObject[] tyonapit;

    public GameObject huoneObject;
    public GameObject[] huoneNakymat;

    public GameObject kirjastoObject;
    public GameObject[] kirjastoNakymat;

    public GameObject kerrosNakyma;

    //Kaikki PelaajaController tyyppisciä hommia

    public GameObject ikkuna;
    public GameObject Arpa;
    public GameObject Arpa2;

    public GameObject[] spawnTekstit;

    //Kaikki PowerupController tyyppisciä hommia

    public int powerUpAika = 60;//Vastaa powerup kertoimen aktiivista aikaa
    public int cMaaraPowerUp = 20;//vastaa kolikoiden määrää joka henkilöllä tippuu kun kerrointa on 8

    //kauppatavara
    public KauppaTavara[] cpmUpgrades;
    public KauppaTavara[] powerupUpgrades;
    public KauppaTavara[] ymparistoUpgrades;
    public KauppaTavara[] specials;

    public Paikat[] paikka;

    public GameObject scrollMenuObj;

    //Ostetut huoneet määrää peliä yleisesti
    private int ostetutHuoneet = 2;//Olettaa että käyttäjällä on vain kolme ensimmäistä huonetta

    private int ennatysCPM = 0; 
    private int kolikoitaHeitetty = 0;
    private int rahaaKaytetty = 0;
    private int vcKaytetty = 0;
    /// <summary>
    /// Set to true only by LopetaPelinAlustus, which runs 1 s after Start.
    /// </summary>
    private bool peliAlustettu;

    public FaderV2[] rahapinot;
    public Sprite[] sakkiMaassaSpritet;
    public Sprite[] rndSpritet;
    public Sprite[] valuuttaSpritet;

    private bool palkkaBoost;
    private bool expBoost;

    private SpriteAnimaatio ylaKolikko;
    private SpriteAnimaatio alaKolikko;
    private ParticleSystem kolikkoAnim;
    private Transform kolikkoAnimTr;
    private TextMesh slicesText;
    private SeteliTeksti seteliTeksti;
    private TextMesh slicesMinText;
    private TextMesh expMaaraText;
    private GUIText cTeksti;
    private GameObject kamera;
    private StatsBar LevelBar;
    private GameObject kerjalainen;
    private Ihminen iKerjalainen;
    private PelaajaController pec;
    private Spawner spawner;
    private SpawnIhmiset sIhmiset;
    private TyontekijaController tc;
    private CameraControl cc;
    private SwipeControl swipeControl;
    private PowerupControl puc;
    private MusicManager musicManager;

    public JouluMuutokset jouluScript;
    private bool alePaalla;

    private bool tiedotLadattu;

    private int tutorialKeratyt = 0;
    private TextMesh tutTeksti2;
    private TutorialNuoli tutNuoli;
    private Vector2 tutShopPos;
    private Vector2 tutWorkPos;
    private Vector2 tutNavigatePos;
    private string tutorialNimi;
    private TutorialBoksi tutBoksi;
    public GameObject tutBoksiObj;
    public GameObject tutorialKauppaObjt;

    public GameObject heittoKolikko;
    public GameObject taskPalkintoUI;

    /// <summary>
    /// Starts at -1, the same as tyoTaskAmmatti and tyoTaskTehtava.
    /// </summary>
    public int nTask = -1;
    private int nTaskPisteet = 0;
    private int arvottuTask = 0;
    private int tyoTaskAmmatti = -1;
    private int tyoTaskTehtava = -1;
    private int edellisetTaskPisteet = 0;
    private int taskVastaus;
    private int taskPalkinto;
    private GameObject taskObj;
    private GameObject taskGrafiikat;
    private GameObject taskMittariObj;
    private StatsBar taskMittari;
    private GameObject taskMalli;
    private TextMesh taskTeksti;
    private SpriteRenderer taskSprite;
    private SpriteRenderer taskMittariTausta;
    private SpriteRenderer taskMittariSisus;

    public Taskit[] task;

    private float tarkkaMaara;
    private int cpmListaIndeksi = 0;
    /// <summary>
    /// Starts at -2, outside the range of any array index.
    /// </summary>
    public int kolikkoKerroinInd = -2;
    private int edellinenMaara;

    public GameObject yoSiivu;
    public GameObject[] yoObjt;
    private bool onYo;
    private int aikaEro = -1;
    private bool jatketaankoPelia;

    private int paiviaPelattuPutkeen;
    private GameObject RewardsLaatikko;
    private bool saaPainaaReward;

    private int rahapinoInd;
    private int edellinenPinoMaara;
    /// <summary>
    /// Six counts, the last one 0; rahapinoInd and edellinenPinoMaara start at 0 next to it.
    /// </summary>
    private int[] pinoMaarat = {20,35,50,65,80,0};

    public bool ymparistoNotificationNaytetty;

    private bool juuriHeitetty;
    private float juuriHeitettyAika;

    private int edellinenTarkastusMaara = 0;
    private int tarkastusMaara = 0;

    public LevelUnlock[] lvlUnlock;
    /// <summary>
    /// 56 entries: ascending from 300 to 250000000, with 1 at both ends. Every value fits in int,
    /// whose maximum is about 2.1 billion. aiempienExpSumma is worked out from this table by
    /// LaskeAiempienExpSumma, which Awake calls after restoring level.
    /// </summary>
    private int[] expTaulukko = new int[] {1,300,800,1500,2750,4500,6500,8900,11700,14800,18300,24200,31500,39000,
        47500,57000,68100,80000,93800,107400,128000,147500,180000,275000,380000,525000,720000,970000,1160000,
        1450000,1800000,2350000,2820000,3420000,3700000,4250000,4900000,5500000,6105000,7200000,9500000,13500000,
        20000000,30000000,45000000,65000000,90000000,120000000,150000000,200000000,210000000,220000000,230000000,
        240000000,250000000,1};
    private int aiempienExpSumma;

    private int kauppaNakyma = 0;
    public OnMouseKategoria kauppaKategoriaObj0;
    /// <summary>
    /// Four slots, the same count as the four KauppaTavara arrays and the four locked-object lists
    /// below.
    /// </summary>
    private int[] kauppaPaivitetty = new int[4];
    private List<GameObject> CPMLockedObjektit = new List<GameObject>();
    private List<GameObject> powerupLockedObjektit = new List<GameObject>();
    private List<GameObject> ymparistoLockedObjektit = new List<GameObject>();
    private List<GameObject> specialLockedObjektit = new List<GameObject>();

    private bool rewardArpa = false;
    public GameObject onnenPyora;
    public GameObject pong;
    private int pongPanos = 0;
    public GameObject stacker;
    public GameObject pongline;

    private bool giftLahetetty;
    /// <summary>
    /// The three prestige tables each start with 1 (1, 1f, 1), so the first entry is a neutral
    /// multiplier; prestigeHeittoKerroin also starts at 1.
    /// </summary>
    private float[] prestigeElain = new float[] { 1, 3, 5 };
    private float[] prestigePalkka = new float[] { 1f, 1.1f, 1.15f };
    private int[] prestigeHeittokolikko = new int[] { 1, 2, 3 };
    private int prestigeHeittoKerroin = 1;

    private List<float> begchatajat = new List<float>();
    private bool begChatCooldown;
    private bool avattuHuoneesta;
    private bool koulutusValintaPaalla;
    /// <summary>
    /// Six rising prices, 3 to 8.
    /// </summary>
    private int[] refreshHinnat = { 3, 4, 5, 6, 7, 8 };
    private bool palkkausHuoneeseen;
    private int nKirjastoNakyma = 0;
    private bool fbObjPoistettu = false;
    private bool uudetTyontekijat=false;

    [Header("Imperium")]
    //Imperium-kaluja
    public GameObject karttaUI;
    public GameObject matkallaUI;
    public GameObject paikkaImperiumUI;
    public GameObject imperiumKauppaUI;
    public GameObject imperiumValintaUI;
    public GameObject imperiumPalkintoUI;
    public GameObject imperiumOstaUI;
    public GameObject imperiumLukittuUI;
    private Imperium imperium;
    private int valittuImperiumPaikka=-1;
    private int imperiumTutorial=0;
    private bool voidaanKerataImperiumPalkinto;
    /// <summary>
    /// Seven entries with 0 at index 0, aligned index for index with vaihtoMaaratVC (for example,
    /// index 2 is 18000 coins and 5 VC). vaihtoCoinsKertoimet has six entries.
    /// </summary>
    private int[] vaihtoMaaratCoins = { 0, 3000, 18000, 90000, 300000, 700000, 4000000 };
    private int[] vaihtoMaaratVC = { 0, 1, 5, 20, 50, 100, 500 };
    private int[] vaihtoCoinsKertoimet = { 1, 2, 6, 14, 25, 50 };
    /// <summary>
    /// Six amounts starting with 0. tuoteSKUIOS also has six entries with a placeholder at index 0,
    /// so indices 1 to 5 line up. oikeatHinnat has only five entries and no slot for index 0.
    /// </summary>
    private int[] ostettavatVC = {0, 60,200, 500, 1600, 4000};
    private string[] oikeatHinnat = { "$1.99", "$4.99", "$9.99", "$24.99", "$49.99" };
    private string[] tuoteSKUIOS = {"tyhja",  "virtual_cards_50",  "virtual_cards_180", "virtual_cards_500_2", "virtual_cards_1600", "virtual_cards_4000"  };

    [Header("Varasto")]
    public VarastoControl varasto;
    public GameObject tarkasteluIkkunaUI;
    public GameObject ajeluPrefab;
    public GameObject decoratePreviewObj;
    public GameObject varastoPoistuObj;
    public GameObject varastoAloitaTarkasteluObj;
    public GameObject varastoAutoIkkunaObj;
    public BoxCollider2D varastomenuBc;
    public Sprite varastomenuSprite;
    /// <summary>
    /// -1 is also the default Start uses when reading "VarastoTutorial", so a missing key and this
    /// initial value agree.
    /// </summary>
    private int varastoTutorial = -1;
    private int[] strangerinVarastoKoodi;

    private LoopClamp ikkunaLC;
    private MehustusSuurennos ikkunaMehustus;
    private Transform ikTr;
    private TextMesh ikTeksti;
    private TextMesh ikNappi;
    private TextMesh yTeksti;
    private TextMesh nTeksti;
    private SpriteRenderer ikSprite;
    private bool ikkunaAuki = false;
    private int YNVastaus;
    public GameObject continueNappi;
    public GameObject YNNapit;

    public GameObject isoCollider;

    public IkkunaScript ikkunaScript;
    private IkkunaTilat tempIkkunatila = IkkunaTilat.eiMikaan;

    public GameObject[] alaMenut;
    private LoopClamp menuClamp;
    private bool scrollMenuLiikkuu = false;
    private int swYmparistoIndeksi;
    private int swElainIndeksi;
    private bool tekstiPaalla;
    public GeneerinenIkkuna GeneerinenIkkuna;

    private bool kameraJaadytetty;
    private float kameranEdellinenY;
    private int nKuvaKulma = 1;
    /// <summary>
    /// Four slots; nKuvaKulma starts at 1.
    /// </summary>
    private string[] kuvaKulmat = new string[4];
    private bool kameraLiikkunut = true;

    private float edAikaOikealle = 0;
    public SpriteRenderer nuoliOikeaSr;
    private bool kerranKlikattu = false;
    private bool tuplaKlikkauksenEsto;
    private float bonusPalkkaKerroin = 1;
    private bool rateRahasakki=false;
    public GameObject prestigeUI;
    public GameObject[] prestigetSivut;

    private LoopClamp expandKyltti;

    public Elokuvat[] elokuva;

    private bool elokuvaKaynnissa;
    private bool oliMutellaAlussa;
    private bool yhdistetty;

    public GameObject scrKamera, scrObj, scrNappiOtaKuvaObjt, scrNappiKuvatOtettuObjt;//Screenshot kamera
    private int nVideoTyyppi;
    /// <summary>
    /// Allows 6; videoSaatavilla starts false.
    /// </summary>
    private int sallitutTunninVideot = 6;
    private bool videoSaatavilla = false;
    public GameObject sarasvuoMainObj;
    public GameObject sarasvuoIkkunaObj;
    public SarasvuoScript sarasvuoScript;

    private int aikaSeurMainokseen;

    public bool ostetaanJotain = false;
    
    private int peliRatettu;
    private UnityEngine.UI.Image nakyma2Image;
    public GameObject ruokaListaObj;
    public GameObject topWorkerObj;
    public GameObject uiBlockPanel;


    /// <summary>
    /// Runs before Start. It restores level and exp, starts the stats refresh, and caches
    /// components by object name so that Start and the delayed setup steps can use them.
    /// </summary>
    private void Awake()
    {
        // An existing "Level" key marks an existing save; Start checks the same key to choose the
        // reset path.
        if (PlayerPrefs.HasKey("Level"))
        {
            level = PlayerPrefs.GetInt("Level");
            exp += PlayerPrefs.GetInt("Exp");
            // Called only after level and exp are loaded, because the sum depends on the loaded
            // level.
            LaskeAiempienExpSumma();
        }
        // PaivitaTilastot is called by name every 0.5 s, starting after 0.5 s; renaming that
        // method would silently stop it.
        InvokeRepeating("PaivitaTilastot", 0.5f, 0.5f);

        // GameObject.Find only finds active objects and returns null otherwise, so each of these
        // names must exist and be active at Awake or the GetComponent call throws.
        slicesText = GameObject.Find("sText").GetComponent(typeof(TextMesh)) as TextMesh;
        seteliTeksti = GameObject.Find("seteliText").GetComponent(typeof(SeteliTeksti)) as SeteliTeksti;
        slicesMinText = GameObject.Find("sMinText").GetComponent(typeof(TextMesh)) as TextMesh;
        expMaaraText = GameObject.Find("ExpMaarat").GetComponent(typeof(TextMesh)) as TextMesh;
        cTeksti = GameObject.Find("CenterText").GetComponent(typeof(GUIText)) as GUIText;

        isoCollider.SetActive(false);
        ikkunaLC = ikkuna.GetComponent(typeof(LoopClamp)) as LoopClamp;
        ikTr = GameObject.Find("tausta_teksti").GetComponent(typeof(Transform)) as Transform;
        ikTeksti = GameObject.Find("tausta_teksti").GetComponent(typeof(TextMesh)) as TextMesh;
        ikNappi = GameObject.Find("Continue_teksti").GetComponent(typeof(TextMesh)) as TextMesh;
        yTeksti = GameObject.Find("Y_teksti").GetComponent(typeof(TextMesh)) as TextMesh;
        nTeksti = GameObject.Find("N_teksti").GetComponent(typeof(TextMesh)) as TextMesh;
        ikSprite = GameObject.Find("Ikkuna_Sprite").GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
        // The window texts get sortingOrder 3 so they draw above renderers with a lower order in
        // the same sorting layer.
        ikTeksti.GetComponent<Renderer>().sortingOrder = 3;
        ikNappi.GetComponent<Renderer>().sortingOrder = 3;
        yTeksti.GetComponent<Renderer>().sortingOrder = 3;
        nTeksti.GetComponent<Renderer>().sortingOrder = 3;

        mainGUI = GameObject.Find("MainGUI");
        subGUI1 = GameObject.Find("SubGUI1");

        // The menu is switched on only long enough for Find to reach MenuIkkuna inside it, then
        // hidden again.
        scrollMenuObj.SetActive(true);
        menuClamp = GameObject.Find("MenuIkkuna").GetComponent(typeof(LoopClamp)) as LoopClamp;
        scrollMenuObj.SetActive(false);

        LevelBar = GameObject.Find("LevelBar").GetComponent(typeof(StatsBar)) as StatsBar;

        kerjalainen = GameObject.Find("Kerjalainen");//Hakee kerjäläisen transformin vertailua varten
        iKerjalainen = kerjalainen.GetComponent(typeof(Ihminen)) as Ihminen;
        pec = this.GetComponent(typeof(PelaajaController)) as PelaajaController;
        taskObj = GameObject.Find("Taskvalo");
        taskMalli = GameObject.Find("TaskMalli");
        taskMittariObj = GameObject.Find("TaskMittariObj");
        taskGrafiikat = GameObject.Find("TaskGrafiikat");
        taskMittariSisus = GameObject.Find("TaskMittariSisus").GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
        taskMittariTausta = GameObject.Find("TaskMittariTausta").GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
        taskSprite = taskObj.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
        taskMittari = taskMittariObj.GetComponentInChildren(typeof(StatsBar)) as StatsBar;
        taskTeksti = taskMalli.GetComponentInChildren(typeof(TextMesh)) as TextMesh;
        // The task objects are cached above before they are deactivated here; once inactive, Find
        // can no longer reach them.
        taskGrafiikat.SetActive(false);
        taskMalli.SetActive(false);
        taskMittariObj.SetActive(false);
        taskObj.SetActive(false);
        ylaKolikko = GameObject.Find("ylakolikkoGUI").GetComponent(typeof(SpriteAnimaatio)) as SpriteAnimaatio;
        alaKolikko = GameObject.Find("coinsmin").GetComponent(typeof(SpriteAnimaatio)) as SpriteAnimaatio;
        kolikkoAnim = GameObject.Find("Kolikkoanim").GetComponent(typeof(ParticleSystem)) as ParticleSystem;
        kolikkoAnimTr = GameObject.Find("Kolikkoanim").GetComponent(typeof(Transform)) as Transform;
        spawner = GameObject.Find("Spawner").GetComponent(typeof(Spawner)) as Spawner;
        sIhmiset = GameObject.Find("Spawner").GetComponent(typeof(SpawnIhmiset)) as SpawnIhmiset;
        tc = GameObject.Find("TyoController").GetComponent(typeof(TyontekijaController)) as TyontekijaController;
        cc = GameObject.Find("Main Camera").GetComponent(typeof(CameraControl)) as CameraControl;
        swipeControl = GameObject.Find("Main Camera").GetComponent(typeof(SwipeControl)) as SwipeControl;
        puc = GameObject.Find("powerup").GetComponent(typeof(PowerupControl)) as PowerupControl;
        musicManager = GameObject.Find("MusicManager").GetComponent(typeof(MusicManager)) as MusicManager;
        kamera = GameObject.Find("Main Camera");

        // expandKyltti holds the LoopClamp found on "upgradeTyopaikkaa".
        expandKyltti = GameObject.Find("upgradeTyopaikkaa").GetComponent(typeof(LoopClamp)) as LoopClamp;


        imperium = GameObject.Find("Imperium").GetComponent(typeof(Imperium)) as Imperium;

        Aika();
        PaivitaTekstit();
        ikkuna.SetActive(false);
        // The reference is kept before hiding, because Find cannot find the rewards box after it
        // is deactivated.
        RewardsLaatikko = GameObject.Find("DailyRewards");
        RewardsLaatikko.SetActive(false);
        // huoneNakymat needs at least five elements, or this index throws.
        huoneNakymat[4].SetActive(true);

        
        tutorial = PlayerPrefs.GetInt("Tutorial");
    }

    void Start()
    {
        // Runs first so that saved values are in place before the setup steps and tutorial checks
        // that follow.
        LataaTiedot();//Lataa ekaks
        // LopetaAlustus runs at 0.2 s and LopetaPelinAlustus at 1 s. Both are called by name and
        // keep this order, and both still run if Start returns early below.
        Invoke("LopetaAlustus", 0.2f); //Alustetaan kaikki lopuksi 0.2s viiveellä jotta kaikki muuttujat on ladattu
        Invoke("LopetaPelinAlustus", 1f);
        KauppaAlustus();

        AlustaKauppaObjektit();

        SiirraKamera("Home");

        menuObject.SetActive(true);

        InvokeRepeating("TarkastaOnkoHeitetty", 0.2f, 0.2f);

        // A tutorial value below 50 together with an existing save sends the game to
        // ResetGameSuoraan and returns. That skips the imperium and storage tutorials, test
        // overrides, task scheduling, autosave and the delayed checks below.
        if (tutorial < 50) {
            if (PlayerPrefs.HasKey("Level"))
            {
                ResetGameSuoraan();
                return;
            }
               
            else {

                // Only this fresh path looks up TutorialSormi; the returning-player branch
                // destroys it instead.
                tutTeksti2 = GameObject.Find("tutTekstia2").GetComponent(typeof(TextMesh)) as TextMesh;
                tutNuoli = GameObject.Find("TutorialSormi").GetComponent(typeof(TutorialNuoli)) as TutorialNuoli;
                tutBoksi = GameObject.Find("TutorialTausta").GetComponent(typeof(TutorialBoksi)) as TutorialBoksi;
                

                SeuraavaVaihde();
                // The December and February date ranges never overlap, so at most one seasonal
                // setup runs.
                if (OnkoJouluAika())
                    AsetaJouluHinnatjaObjektit();
                else if (OnkoYstavanpaivanAika())
                    AsetaYstavanpaivaHinnatjaObjektit();

            }
            
        }
        else
        {
            // Past the tutorial: the text and box are still cached, the box is hidden, and the
            // tutorial-only scene objects are destroyed.
            tutTeksti2 = GameObject.Find("tutTekstia2").GetComponent(typeof(TextMesh)) as TextMesh;
            tutBoksi = GameObject.Find("TutorialTausta").GetComponent(typeof(TutorialBoksi)) as TutorialBoksi;
            tutBoksiObj.SetActive(false);
            Destroy(GameObject.Find("TyopaikkaMyytavana"));
            Destroy(GameObject.Find("TutorialSormi"));
        }


        imperiumTutorial=PlayerPrefs.GetInt("ImperiumTutorial",0);
        // Saved steps 1 to 49 are resumed. Steps other than 1 and 5 are lowered by one before
        // ImperiumTutorialSeuraavaVaihde runs; for example, saved 3 becomes 2, while saved 5 stays
        // 5.
        if (imperiumTutorial > 0 && imperiumTutorial < 50)
        {
            if (imperiumTutorial != 1 && imperiumTutorial != 5)
                imperiumTutorial--;
            ImperiumTutorialSeuraavaVaihde();
        }

        varastoTutorial = PlayerPrefs.GetInt("VarastoTutorial", -1);

        // This only applies with ymparistolevel 1 or more and no prestige. Traces: -1 stays -1 and
        // starts VarastoTutorial; 0 becomes -1 and starts it; 1 becomes 0 and starts it; 2 becomes
        // 1, which is then stored as 50 and saved.
        if (varastoTutorial < 50 && ymparistolevel >= 1 &&  HaePrestigeKerrat()==0)
        {
            if (varastoTutorial >= 0)
                varastoTutorial--;

            if (varastoTutorial <= 0)
                VarastoTutorial();
            else
            {
                varastoTutorial = 50;
                PlayerPrefs.SetInt("VarastoTutorial", varastoTutorial);
                PlayerPrefs.Save();

            }
        }
        else if (HaePrestigeKerrat() > 0 && varastoTutorial<50)
        {
            varastoTutorial = 50;
            PlayerPrefs.SetInt("VarastoTutorial", varastoTutorial);
            PlayerPrefs.Save();
        }

        // Sets the renderer of the particle object "Kolikkoanim2" to sortingOrder -150.
        GameObject.Find("Kolikkoanim2").GetComponent(typeof(ParticleSystem)).GetComponent<Renderer>().sortingOrder = -150;

        // Applied after LataaTiedot, so these test values override the loaded save for this
        // session; tutorial 50 also enables the task scheduling below.
        if (testiversio)
        {
            slices = 1000000000;
            setelit = 99000;
            if (exp < 200000000)
                exp = 200000000;
            tutorial = 50;
        }

        if (tutorial >= 50)
        {
            // If "PaivanTaskit" is 0 or missing, the first task draw comes at a random 10 to 750
            // seconds; otherwise ArvoTaskinAika decides the delay.
            if(PlayerPrefs.GetInt("PaivanTaskit",0)==0)
                Invoke("ArvoTask", UnityEngine.Random.Range(10f, 750f));
            else
                Invoke("ArvoTask", ArvoTaskinAika());
        }

        // AutoSave first runs after 120 s and then every 120 s.
        InvokeRepeating("AutoSave",
        (120),//Autosave-taajuus
        (120));//Autosave-taajuus
        // Both calls wait one second after Start.
        Invoke("TarkistaFBTykkays", 1);
        Invoke("RecoverMahdollinenTehtyOsto", 1f);

    }

    void Update () {
        // KeyCode.Escape is also what Unity reports for the Android back button. The press is
        // ignored when no window is open and paikkatila is not Vaatevaihto.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ikkunatila != IkkunaTilat.eiMikaan)
                BackNappi();
            else if (ikkunatila == IkkunaTilat.eiMikaan && paikkatila == PaikkaTilat.Vaatevaihto)
                BackNappi();
        }
    }
    
    

    //Kun pelaaja painaa backbuttonia.
    public void BackNappi()
    {
        // The first matching state wins. The shop is closed this way only during Kerjays, and
        // MenuNakyma only while scrObj is inactive. A modal window is answered "no" and a quest
        // window gets answer 1.
        if (ikkunatila == IkkunaTilat.Kauppa && paikkatila == PaikkaTilat.Kerjays)
            AvaaKauppa(false); //Asettaa ikkunatilan eimikäänksi
        else if (ikkunatila == IkkunaTilat.Tyo)
            AvaaTyo(false);
        else if (ikkunatila == IkkunaTilat.Tyohuone)
            AvaaHuoneObjektit(false);
        else if (ikkunatila == IkkunaTilat.Menu)
            StartCoroutine(AvaaMenu());
        else if (ikkunatila == IkkunaTilat.MenuNakyma && scrObj.activeInHierarchy==false)
            AvaaMenuNakyma(0);
        else if (ikkunatila == IkkunaTilat.TyoUpgrade)
            AvaaKerrosNakyma();
        else if (ikkunatila == IkkunaTilat.TopWorkerStats)
            AvaaTopWorkers();
        else if (ikkunatila == IkkunaTilat.SarasvuoIkkuna)
            AvaaSarasvuoIkkuna(false);
        else if (ikkunatila == IkkunaTilat.TyontekijaOpiskelee)
            AvaaKirjastoObjektit(false);
        else if (ikkunatila == IkkunaTilat.eiMikaan && paikkatila == PaikkaTilat.Vaatevaihto)
            LopetaVaatevaihto();
        else if (ikkunatila == IkkunaTilat.ModalWindow)
            AsetaYNVastaus(false);
        else if (ikkunatila == IkkunaTilat.QuestIkkuna)
            AsetaTaskVastaus(1);
        else if (ikkunatila == IkkunaTilat.ImperiumKauppa)
            AvaaImperiumKauppa(false);
        else if (ikkunatila == IkkunaTilat.ImperiumKartta)
            AvaaImperiumKartta(false);
        else if (ikkunatila == IkkunaTilat.ImperiumPaikkaValinta)
            AvaaImperiumPaikka(false,0);
        else if (ikkunatila == IkkunaTilat.ImperiumOstetaan)
            AvaaOstaImperium(false);
        else if (ikkunatila == IkkunaTilat.VarastoAutoIkkuna)
            AvaaAutoIkkuna(false);
        else if (ikkunatila == IkkunaTilat.VarastoKauppa)
            AvaaTarkasteluIkkuna(false);


        // Plays whether or not any branch above matched.
        SoitaAani(3);
    }

    public void HyvaaJoulua()
    {
        // Runs once per install: the "JouluToivotus" flag is set at the end. The player gets hat
        // 35 and 2 setelit, and from the 25th day of the month the greeting text changes.
        if (!PlayerPrefs.HasKey("JouluToivotus"))
        {
            Sprite spr = pec.HaeVaatteenSprite("hattu", 35);
            AvaaVaate("hattu", 35, true);
            LisaaSeteli(2);
            string tstr = "Christmas is coming!\n\nHere's a little\npresent for you.";


            if (DateTime.Now.Day >= 25)
                tstr = "Christmas is here!\n\nHere's a little\npresent for you.";
            AvaaIkkuna(tstr,rndSpritet[16]);

            AvaaIkkuna("Virtual Cards are\nnow on sale for\nthe holiday season!", rndSpritet[18]);


            PlayerPrefs.SetInt("JouluToivotus",1);


        }
        
       

    }

    /// <summary>
    /// Runs once per "YstavanpaivaToivotus" flag. Shirt 96 is unlocked only on day 13 or 14; any
    /// other day only shows the sale message.
    /// </summary>
    public void HyvaaYstavanpaivaa()
    {
        if (!PlayerPrefs.HasKey("YstavanpaivaToivotus"))
        {

            Sprite spr = pec.HaeVaatteenSprite("paita", 96);
            if (DateTime.Now.Day == 13)
            {
                AvaaIkkuna("Valentine's day is coming!\n\nYou've unlocked\na new shirt!", spr);
                AvaaIkkuna("Virtual Cards are\nnow on sale for\na limited time!", rndSpritet[18]);

                AvaaVaate("paita", 96, true);
            }
            else if (DateTime.Now.Day == 14)
            {
                AvaaIkkuna("Happy Valentine's Day!\n\nYou've unlocked\na new shirt!", spr);
                AvaaIkkuna("Virtual Cards are\nnow on sale for\na limited time!", rndSpritet[18]);
                AvaaVaate("paita", 96, true);
            }

            else
                AvaaIkkuna("Valentine's day sale\nis still on\nfor a limited time!", rndSpritet[18]);

            PlayerPrefs.SetInt("YstavanpaivaToivotus", 1);
        }
    }


    /// <summary>
    /// Both seasonal setups set alePaalla and then pass the actual price and object changes to
    /// jouluScript.
    /// </summary>
    public void AsetaJouluHinnatjaObjektit()
    {

        alePaalla = true;
        jouluScript.MuutaJoulu();
    }

    public void AsetaYstavanpaivaHinnatjaObjektit()
    {
        alePaalla = true;//Alennus päällä tässä tapauksessa
        jouluScript.MuutaAle(Alennukset.Ystavanpaiva);
    }

    public bool OnkoJouluAika()
    {
        // True from 18 December to 31 December inclusive; for example, 17 December gives false and
        // 18 December gives true.
        if(DateTime.Now.Month== 12 && DateTime.Now.Day >= 18)
            return true;
        else
            return false;
    }

    public bool OnkoYstavanpaivanAika()
    {
        // True from 13 to 19 February inclusive; 12 and 20 February give false.
        if (DateTime.Now.Month == 2 && DateTime.Now.Day >= 13 && DateTime.Now.Day <= 19)
            return true;
        else
            return false;

    }

    /// <summary>
    /// Invoked 0.2 s after Start. Closing the room objects resets how they show after loading,
    /// camera state is set to 0, and a pending level-up is then checked.
    /// </summary>
    public void LopetaAlustus()//Kaikki hommat jotka pitää tehdä vasta kun tallennustiedostot on ladattu
    {
        
        AvaaHuoneObjektit(false);//Avataan huoneet koska ne aukeavat muuten väärin lataustiedostojen myötä
        cc.tila = 0;
        TarkastaLevelUp();


    }

    public void LopetaPelinAlustus()//Kun peli on alustettu kokonaan
    {
        // Any code that waits for full setup checks this flag.
        peliAlustettu = true;

        // subGUI1 is shown only when the camera sits at x 0 and neither the shop nor the scroll
        // menu is open, so it does not cover an open screen.
        if (subGUI1.activeInHierarchy == false && cc.HaeKameranPaikkaX()==0  && kauppaObject.activeInHierarchy == false
            && scrollMenuObj.activeInHierarchy == false)
            subGUI1.SetActive(true);
    }
}
