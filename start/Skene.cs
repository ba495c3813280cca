/*
 * Scene 0 is built by a fixed chain of static builders that create objects in code and wire them
 * into PeliController's fields, and Rekisteroi hands these builders to Host by scene index. Ydin
 * runs first because it fills the shared fields pc, pcObj, kamera and kameraGui, which the
 * builders in the other Skene files read. GUI parts are children of kameraGui, so they move with
 * the camera, while the scene's places sit at their own camera x offsets.
 */
using UnityEngine;
using UnityEngine.UI;
using static Rakentaja;

/// <summary>
/// The game's scenes as the Unity project holds them: scene 0 is the game, scene 1 clears every
/// saved value (ResetScript), scene 2 is where the ultimate donation rewrites the save. Scene 0 is
/// built in parts: this file holds the camera, PeliController's object, the GUI, the message window,
/// the menu and the tutorial; the other Skene files hold the street, the shop, the company, the
/// clothes, the minigames, the tour, the garage and the outside services.
/// </summary>
public static partial class Skene {
	
	/// <summary>
	/// Null until Ydin runs inside Rakenna; every later builder relies on them being set.
	/// </summary>
	public static PeliController pc;
	public static GameObject pcObj;
	public static GameObject kamera;
	public static GameObject kameraGui;
	
	/// <summary>
	/// Program calls this before Host.LoadScene(0), so loading index 0 runs Rakenna and 1 runs
	/// RakennaNollaus.
	/// </summary>
	public static void Rekisteroi() {
		Host.Scenes[0] = Rakenna;
		Host.Scenes[1] = RakennaNollaus;
		Host.Scenes[2] = RakennaPrestige;
	}
	
	/// <summary>
	/// The order matters: Ydin sets the shared fields first, and Vaatteet reads the
	/// PelaajaController on pcObj. Minipelit looks up "Kirjasto" and the "pongmerkki" objects by
	/// name, so they must already exist when it runs.
	/// </summary>
	public static void Rakenna() {
		Ydin();
		Katu();
		Kauppa();
		Tyo();
		Vaatteet();
		Minipelit();
		Imperium();
		Varasto();
		Palvelut();
	}
	
	public static void RakennaNollaus() {
		O("ResetScript").AddComponent<ResetScript>();
	}
	
	/// <summary>
	/// Builds no objects, so scene 2 starts empty.
	/// </summary>
	public static void RakennaPrestige() {
	}
	
	private static void Ydin() {
		kamera = O("Main Camera", null, 0, 0);
		kamera.tag = "MainCamera";
		Vector3 kp = kamera.transform.localPosition;
		// The camera sits at z -10, so objects at z 0 and at the GUI's small negative z values lie
		// in front of it.
		kp.z = -10;
		kamera.transform.localPosition = kp;
		// A size of 5 gives a view 10 units tall (y -5 to 5), so the GUI rows at y 4.2 and -4.3
		// sit near the top and bottom edges.
		kamera.AddComponent<Camera>().orthographicSize = 5;
		kamera.AddComponent<CameraControl>();
		kamera.AddComponent<SwipeControl>();
		// As a child of the camera, everything under kameraGui follows the camera's moves.
		kameraGui = O("KameranGUI", kamera, 0, 0);
		
		pcObj = O("PeliController");
		pc = pcObj.AddComponent<PeliController>();
		pcObj.AddComponent<PelaajaController>();
		// UNBAika finds PeliController with GetComponent in its Awake, so both must be on this
		// same object.
		pcObj.AddComponent<UNBAika>();
		
		O("MusicManager").AddComponent<MusicManager>();
		O("Satunnaisuutta").AddComponent<Satunnaisuutta>();
		pc.menuObject = O("MenuObject", kameraGui);
		
		Gui();
		Ikkuna();
		Menu();
		Tutorial();
		
		pc.rndSpritet = Sarja("rnd", 20);
		pc.valuuttaSpritet = new Sprite[] { S("valuutta_vc"), S("valuutta_coins") };
		pc.sakkiMaassaSpritet = Sarja("sakkiMaassa", 2);
	}
	
	private static void Gui() {
		GameObject main = O("MainGUI", kameraGui, 0, 4.2f);
		T("sText", main, -1.5f, 0, "0");
		T("seteliText", main, 1.5f, 0, "0").gameObject.AddComponent<SeteliTeksti>();
		T("sMinText", main, -1.5f, -0.4f, "0");
		T("LevelTeksti", main, 0, 0.3f, "1");
		T("ExpMaarat", main, 0, -0.3f, "0");
		// A tap on the level bar shows the level's progress.
		GameObject bar = Nappi("LevelBar", main, 0, -0.5f, "LevelTarkastelu").gameObject;
		bar.AddComponent<StatsBar>().tayte = K("LevelBarTayte", bar, 0, 0, "levelbar").transform;
		foreach (string nimi in new string[] { "ylakolikkoGUI", "coinsmin", "ylaSeteli" }) {
			SpriteAnimaatio sa = K(nimi, main, 0, 0, nimi + "0").gameObject.AddComponent<SpriteAnimaatio>();
			sa.spritet = Sarja(nimi, 4);
			// Only ylaSeteli waits to be started and has kierrokset 1; the two coin icons start at
			// load with 0.
			sa.aloitaAlussa = nimi != "ylaSeteli";
			sa.kierrokset = nimi == "ylaSeteli" ? 1 : 0;
		}
		
		GameObject sub = O("SubGUI1", kameraGui, 0, -4.3f);
		// The shop's button also closes the shop, which hides SubGUI1: it stays outside it, in SubGUI1's place.
		pc.kauppaIkkunaNappi = Nappi("ShopNappi", kameraGui, 1.6f, -4.3f, "AvaaKauppa").gameObject;
		pc.tyoIkkunaNappi = Nappi("TyoNappi", sub, 1.6f, 0, "AvaaTyo", "true").gameObject;
		pc.imperiumIkkunaNappi = Nappi("ImperiumNappi", sub, 1.6f, 0, "AvaaImperiumKartta", "true").gameObject;
		// Both buttons sit at the same place (1.6, 0) in SubGUI1 and start hidden.
		pc.tyoIkkunaNappi.SetActive(false);
		pc.imperiumIkkunaNappi.SetActive(false);
		Nappi("MenuNappi", sub, -1.6f, 0, "AvaaMenu");
		Nappi("NuoliVasen", kameraGui, -2.4f, 0, "MuutaKuvakulma", "false");
		OnMouse oikea = Nappi("NuoliOikea", kameraGui, 2.4f, 0, "MuutaKuvakulma", "true");
		pc.nuoliOikeaSr = (SpriteRenderer)oikea.GetComponent(typeof(SpriteRenderer));
		
		GameObject center = O("CenterText", kameraGui, 0, 1);
		center.AddComponent<GUIText>();
		center.AddComponent<TekstiFader>();
		
		GameObject gi = O("GeneerinenIkkuna", kameraGui, 0, 3);
		GeneerinenIkkuna g = gi.AddComponent<GeneerinenIkkuna>();
		g.paneeli = O("GeneerinenPaneeli", gi, 0, 0, false);
		g.otsikkoTeksti = T("GeneerinenOtsikko", g.paneeli, 0, 0.3f);
		g.sisaltoTeksti = T("GeneerinenTeksti", g.paneeli, 0, -0.2f);
		pc.GeneerinenIkkuna = g;
	}
	
	private static void Ikkuna() {
		// The window lies in front of IsoCollider, which covers the screen and catches the taps on what is behind.
		GameObject ik = O("Ikkuna", kameraGui, 0, 0);
		// The z value is set after O, which would otherwise leave it at 0.
		ik.transform.localPosition = new Vector3(0, 0, -2);
		LoopClamp lc = ik.AddComponent<LoopClamp>();
		lc.alfa1 = 0.5f;
		pc.ikkunaScript = ik.AddComponent<IkkunaScript>();
		ik.AddComponent<MehustusSuurennos>();
		K("Ikkuna_Sprite", ik, 0, 1);
		T("tausta_teksti", ik, 0, 0.4f);
		pc.continueNappi = Nappi("ContinueNappi", ik, 0, -1.9f, "SuljeIkkuna").gameObject;
		T("Continue_teksti", pc.continueNappi, 0, 0, "Continue");
		pc.YNNapit = O("YNNapit", ik, 0, -1.9f);
		pc.ikkunaScript.napit = pc.YNNapit;
		GameObject y = Nappi("YNappi", pc.YNNapit, -0.7f, 0, "AsetaYNVastaus", "true").gameObject;
		T("Y_teksti", y, 0, 0, "Yes");
		GameObject n = Nappi("NNappi", pc.YNNapit, 0.7f, 0, "AsetaYNVastaus", "false").gameObject;
		T("N_teksti", n, 0, 0, "No");
		pc.ikkuna = ik;
		pc.isoCollider = O("IsoCollider", kameraGui);
		pc.isoCollider.transform.localPosition = new Vector3(0, 0, -1);
		// A 100 by 100 box far exceeds the 10-unit-high view, so it catches taps anywhere on the
		// screen.
		pc.isoCollider.AddComponent<BoxCollider2D>().size = new Vector2(100, 100);
		pc.uiBlockPanel = O("UIBlockPanel", kameraGui, 0, 0, false);
		pc.uiBlockPanel.AddComponent<Image>();
	}
	
	private static void Menu() {
		pc.scrollMenuObj = O("ScrollMenu", kameraGui, 0, 0, false);
		GameObject menu = O("MenuIkkuna", pc.scrollMenuObj, 0, 0);
		LoopClamp lc = menu.AddComponent<LoopClamp>();
		lc.siirto = new Vector3(0, -1, 0);
		lc.aika = 0.05f;
		Nappi("MenuSuljeNappi", menu, 2, 4, "AvaaMenu");
		// Nine pages, indexes 0 to 8, all hidden at first; the code below fills pages 0, 1, 2, 4,
		// 6, 7 and 8 and leaves pages 3 and 5 empty.
		pc.alaMenut = new GameObject[9];
		for (int i = 0; i < 9; i++)
			pc.alaMenut[i] = O("MenuSivu" + i, menu, 0, 0, false);
		K("Menu_OnkoVideoita0", pc.alaMenut[0], 1, 1);
		Nappi("VaatteetNappi", pc.alaMenut[0], -1, 1, "SiirraKamera", "Vaatevaihto");
		pc.varastomenuBc = Nappi("VarastoMenuNappi", pc.alaMenut[0], 0, 1, "AvaaVarastoMenusta").GetComponent<BoxCollider2D>();
		// The garage's menu button is built with its collider disabled.
		pc.varastomenuBc.enabled = false;
		pc.varastomenuSprite = S("varastomenu");
		// The menu's UI buttons: its pages, the places and animals, Google Play, the beggar's picture,
		// the settings, the help, the breakfast menu, the card offers, the shop and the donation.
		Host.Button(pcObj, "AvaaMenuNakyma", "AvaaKokonaanNakyma", "MenuBack", "MenuSubBack", "SwVaihdaYmparistoa", "SwVaihdaElainta",
			"SwHyvaksyValinta", "AvaaLeaderboardit", "AvaaAchievementit", "AloitaBeggarScreenshot", "JaaBeggar", "TallennaBeggarKuva",
			"AsetaMusiikki", "AsetaSfx", "AsetaNotification1", "AsetaNotification2", "ResetGame", "InfoIkkuna", "AvaaHelp",
			"AvaaRuokalista", "VaihtorahaWrapper", "OstoPyyntoWrapper", "VideoMainosLuottokorttiinWrapper", "AvaaKauppaMenusta",
			"AvaaPrestigeSivu", "OtaPrestige");
		
		string[] tilastot = { "ennatysCPM", "KolikoitaHeitetty", "ennatysHuoneet", "ennatysRahaaTienattu", "ennatysRahaaKaytetty",
			"ennatysVCKaytetty", "ennatysTasks", "ennatysPong", "ennatysBussimatka", "ennatysPrestige" };
		// The ten stats texts step down by 0.4 from y 2; for example the last, i = 9, lands at 2 -
		// 3.6 = -1.6.
		for (int i = 0; i < tilastot.Length; i++)
			UT(tilastot[i], pc.alaMenut[1], 0, 2 - i * 0.4f);
		
		// Starting at i = 1 gives five texts at y 1.4, 0.8, 0.2, -0.4 and -1.0.
		for (int i = 1; i < 6; i++)
			T("OstoTekstia" + i, pc.alaMenut[2], 0, 2 - i * 0.6f).gameObject.AddComponent<TekstiSkaalaaja>();
		O("Menu_OnkoVideoita2", pc.alaMenut[2], 1, -2).AddComponent<Image>().raycastTarget = false;
		
		// Six texts at y 1.4 down to -1.6 in steps of 0.6.
		for (int i = 1; i < 7; i++)
			UT("VaihtoCoinsTekstia" + i, pc.alaMenut[4], 0, 2 - i * 0.6f);
		
		T("MenuInfotekstia", pc.alaMenut[6]);
		
		K("VaihtuvaYmparistoKuva", pc.alaMenut[7], 0, 1);
		K("VaihtuvaElainKuva", pc.alaMenut[7], 0, -1);
		
		pc.scrNappiOtaKuvaObjt = O("ScrOtaKuva", pc.alaMenut[8]);
		pc.scrNappiKuvatOtettuObjt = O("ScrKuvaOtettu", pc.alaMenut[8], 0, 0, false);
		pc.scrObj = O("ScrObj", kameraGui, 0, 0, false);
		pc.scrKamera = O("ScrKamera");
		pc.scrKamera.AddComponent<Camera>();
		
		pc.ruokaListaObj = O("Ruokalista", kameraGui, 0, 1, false);
		// Setting siirto straight on the new LoopClamp keeps its other values as they are.
		pc.ruokaListaObj.AddComponent<LoopClamp>().siirto = new Vector3(0, -1, 0);
		T("RuokalistaTeksti", pc.ruokaListaObj);
		
		pc.prestigeUI = O("PrestigeUI", kameraGui, 0, 0, false);
		pc.prestigetSivut = new GameObject[2];
		for (int i = 0; i < 2; i++)
			pc.prestigetSivut[i] = O("PrestigeSivu" + i, pc.prestigeUI, 0, 0, i == 0);
		for (int i = 0; i < 3; i++)
			T("PrestigeTeksti" + i, pc.prestigetSivut[1], 0, 1 - i);
	}
	
	/// <summary>A person with a renderer for the body and for each type of clothes, and a speech bubble.</summary>
	public static Ihminen Ihmishahmo(string nimi, GameObject vanhempi, float x, float y) {
		GameObject go = O(nimi, vanhempi, x, y);
		K("vartalo", go, 0, 0, "vartalo");
		// The child names are the seven clothes types in the same order as vaatetyypit in
		// Skene.Vaatteet.
		foreach (string osa in new string[] { "paita", "housut", "kengat", "hattu", "lasit", "parta", "hiukset" })
			K(osa, go);
		T("Puhe", go, 0, 1.2f);
		go.AddComponent<BoxCollider2D>();
		// The collider covers the whole person, so a tap anywhere on the figure reaches it, as
		// BegChat's stranger uses.
		return go.AddComponent<Ihminen>();
	}
	
	private static void Tutorial() {
		GameObject boksi = O("TutorialTausta", kameraGui, 0, 3.2f);
		boksi.AddComponent<TutorialBoksi>();
		T("tutTekstia2", boksi, 0, 0);
		T("tutTekstia", boksi, 1.8f, 0.5f);
		pc.tutBoksiObj = boksi;
		
		// With no parent, the finger lies in world space at y 100, far outside the view.
		SpriteRenderer sormi = K("TutorialSormi", null, 0, 100, "tutorialsormi");
		sormi.gameObject.AddComponent<TutorialNuoli>().sr = sormi;
		
		pc.tutorialKauppaObjt = O("TutorialKauppa", kameraGui, 0, 0, false);
	}
	
}
