using UnityEngine;
using static Rakentaja;

/// <summary>The minigames: the scratch cards and the wheel of fortune (at camera x 120), pong, the
/// stacker and BegChat (at x -120), and the billiards of the library.</summary>
public static partial class Skene {
	
	private static void Minipelit() {
		pc.Arpa = Arpa("Arpa", "Scratch Card", "arpasymboli", new int[] { 1000, 5000, 20000, 1, 3, 10 }, 0.3f);
		pc.Arpa2 = Arpa("Arpa2", "Animal Fever", "elainsymboli", new int[] { 50000, 100000, 250000, 5, 10, 25 }, 0.35f);
		
		GameObject pyora = O("OnnenPyoraPrefab");
		OnnenPyoraManager opm = O("OnnenPyoraManager", pyora).AddComponent<OnnenPyoraManager>();
		opm.palkinnot = new int[] { 5000, -2, 10000, -5, 20000, -3, 50000, -10 };
		opm.tekstit = new TextMesh[opm.palkinnot.Length];
		opm.pyora = Nappi("Pyora", pyora, 0, 0, "Pyorita").transform;
		opm.pyora.GetComponent<OnMouse>().kohde = opm.gameObject;
		for (int i = 0; i < opm.tekstit.Length; i++)
			opm.tekstit[i] = T("PyoraSektori" + i, opm.pyora.gameObject, 1.2f * Mathf.Sin(i * Mathf.PI / 4), 1.2f * Mathf.Cos(i * Mathf.PI / 4));
		T("PyoraOhje", pyora, 0, 3, "Every spin wins!");
		pc.onnenPyora = Prefab(pyora);
		
		GameObject pong = O("pong");
		PongPeli pp = pong.AddComponent<PongPeli>();
		pp.pallo = K("PongPallo", pong, 0, 0, "pongpallo").transform;
		pp.pelaaja = K("PongPelaaja", pong, 0, -3.6f, "pongmaila").transform;
		pp.stranger = K("PongStranger", pong, 0, 3.6f, "pongmaila").transform;
		pp.pisteTeksti = T("PongPisteet", pong, 2, 0, "0 - 0");
		pc.pong = Prefab(pong);
		
		GameObject stacker = O("StackerPrefab");
		GameObject sm = O("StackerManager", stacker, -120, 0);
		StackerManager stm = sm.AddComponent<StackerManager>();
		stm.palaSprite = S("stackerpala");
		T("StackerOtsikko", sm, 0, 4.3f, "Virtual-Stack");
		stm.majorTeksti = T("StackerMajor", sm, 0, 3.8f);
		stm.minorTeksti = T("StackerMinor", sm, 0, 3.4f);
		stm.valintaObj = O("StackerValinta", sm, 0, 0, false);
		T("StackerValintaTeksti", stm.valintaObj, 0, 1, "Take the minor prize\nor go for the major prize?");
		Nappi("StackerOta", stm.valintaObj, -1, 0, "OtaMinorVoitto").kohde = sm;
		Nappi("StackerJatka", stm.valintaObj, 1, 0, "Jatka").kohde = sm;
		pc.stacker = Prefab(stacker);
		
		pc.pongline = Pongline();
		Biljardi();
		
		// The library's minigame buttons, each under the "new" marker that is shown until the game
		// is first played (the fourth marker is the studies').
		GameObject kirjasto = GameObject.Find("Kirjasto");
		string[] napit = { "PongNappi", "BegChatNappi", "StackerNappi" };
		string[] viestit = { "LataaPong", "AvaaPonglineIkkuna", "AloitaStacker" };
		string[] nimet = { "Pong", "BegChat", "Virtual-Stack" };
		for (int i = 0; i < napit.Length; i++)
			T(napit[i] + "_teksti", Nappi(napit[i], kirjasto, -1.5f + i, 0.8f, viestit[i]).gameObject, 0, 0, nimet[i]);
		for (int i = 0; i < 4; i++)
			if (PlayerPrefs.HasKey("MinipeliPelattu" + i))
				GameObject.Find("pongmerkki" + i).SetActive(false);
	}
	
	/// <summary>A scratch card of nine fields; the first three symbols pay coins, the others cards.</summary>
	private static GameObject Arpa(string nimi, string otsikko, string symboli, int[] voitot, float todennakoisyys) {
		GameObject arpa = O(nimi);
		K("ArpaTausta", arpa, 0, 0, nimi);
		T("ArpaOtsikko", arpa, 0, 2.6f, otsikko);
		T("ArpaOhje", arpa, 0, 2.1f, "Match 3 to win!");
		Raaputusarpa r = arpa.AddComponent<Raaputusarpa>();
		r.voitot = voitot;
		r.seteleina = new bool[] { false, false, false, true, true, true };
		r.symbolit = Sarja(symboli, voitot.Length);
		r.voittoTodennakoisyys = todennakoisyys;
		r.kentat = new SpriteRenderer[9];
		for (int i = 0; i < 9; i++) {
			OnMouse kentta = Nappi("Raaputus" + i, arpa, (i % 3 - 1) * 1.1f, 1 - (i / 3) * 1.1f, "Raaputa", "" + i);
			kentta.kohde = arpa;
			r.kentat[i] = kentta.GetComponent<SpriteRenderer>();
		}
		return Prefab(arpa);
	}
	
	/// <summary>BegChat: the stranger (a tap on it finds the next one), the chat, the buttons, and the
	/// server's stand-in on "Network".</summary>
	private static GameObject Pongline() {
		GameObject p = O("pongline");
		T("BegChatOtsikko", p, 0, 4.3f, "BegChat");
		Ihminen stranger = Ihmishahmo("VRStranger", p, 0, 0.5f);
		OnMouse seuraava = stranger.gameObject.AddComponent<OnMouse>();
		seuraava.viesti = "SeuraavaPongline";
		stranger.gameObject.SetActive(false);
		GameObject network = O("Network", p);
		BegChatPalvelin palvelin = network.AddComponent<BegChatPalvelin>();
		palvelin.chatTeksti = T("BegChatTeksti", p, 0, 3);
		palvelin.stranger = stranger.gameObject;
		T("VRGift_teksti", Nappi("VRGift", p, -1.6f, -3.5f, "LahetaGift").gameObject, 0, 0, "Gift");
		OnMouse kutsu = Nappi("VRKutsu", p, 0, -3.5f, "KutsuVarastoon");
		kutsu.kohde = network;
		T("VRKutsu_teksti", kutsu.gameObject, 0, 0, "Show my garage");
		OnMouse hyvaksy = Nappi("VRHyvaksy", p, 0, -2.5f, "HyvaksyKutsu");
		hyvaksy.kohde = network;
		T("VRHyvaksy_teksti", hyvaksy.gameObject, 0, 0, "Visit their garage");
		hyvaksy.gameObject.SetActive(false);
		palvelin.kutsuNappi = hyvaksy.gameObject;
		// Quitting the chat tells the server to end it; the garage's quit asks first (Skene.Varasto).
		OnMouse lopeta = Nappi("VRLopeta", p, 1.6f, -3.5f, "AloitaLopetaPeli");
		lopeta.kohde = network;
		T("VRLopeta_teksti", lopeta.gameObject, 0, 0, "Quit");
		return Prefab(p);
	}
	
	/// <summary>The billiards table of the library: five balls, a cue shown while the table waits.</summary>
	private static void Biljardi() {
		GameObject poyta = O("Biljardi", null, -80, -2.8f);
		poyta.AddComponent<SpriteRenderer>().sprite = S("biljardipoyta");
		poyta.AddComponent<BoxCollider2D>();
		BilisMaster bm = poyta.AddComponent<BilisMaster>();
		poyta.AddComponent<BilisOnMouse>().bm = bm;
		bm.maila = K("BilisMaila", poyta, -1.2f, 0, "bilismaila").gameObject;
		float[] x = { 0.6f, 0.85f, 0.85f, 1.1f, 1.1f };
		float[] y = { 0, 0.15f, -0.15f, 0.3f, 0 };
		bm.pallot = new BilisPainallus[x.Length];
		for (int i = 0; i < x.Length; i++) {
			bm.pallot[i] = K("BilisPallo" + i, poyta, x[i], y[i], "bilispallo" + i).gameObject.AddComponent<BilisPainallus>();
			bm.pallot[i].master = bm;
			bm.pallot[i].indeksi = i;
		}
	}
	
}
