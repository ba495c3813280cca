/*
 * Coroutines that run the game's side activities: a prize wheel, a paid pong match against a
 * stranger, entering and leaving BegChat, buying the next environment level, changing and buying
 * clothes, and a countdown to the next daily refresh. Most follow one pattern. They open a yes/no
 * window, poll YNVastaus every frame until it is nonzero, stop when it is 1, and otherwise charge
 * slices and refresh the texts. Pong is split across two calls: AloitaPong stores the stake in
 * pongPanos, and PongLoppui later pays out double that stake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.EventSystems;

public partial class PeliController : MonoBehaviour {

	public IEnumerator AvaaOnnenPyora() {
		kauppaObject.SetActive(false);
		GameObject pyora = Instantiate(onnenPyora, new Vector3(120, 0, -1f), transform.rotation);
		pyora.name = "OnnenPyora";
		// Waits one frame so the newly spawned wheel's scripts have started before its manager
		// receives AlustaTekstit.
		yield return null;
		GameObject.Find("OnnenPyoraManager").SendMessage("AlustaTekstit", vaihtoCoinsKertoimet[ymparistolevel]);
		SiirraKamera("Arpa");
		subGUI1.SetActive(false);
	}

	/// <summary>
	/// The sign of voitto picks the prize type. A negative value is virtual cards added to setelit,
	/// and a positive one is coins. For example, -50 becomes 50 cards.
	/// </summary>
	public IEnumerator OnnenPyoraVoitto(int voitto) {
		bool vcVoitto = false;
		if (voitto < 0) vcVoitto = true;
		if (vcVoitto) voitto *= -1;
		yield return new WaitForSeconds(1.5f);
		SiirraKamera("Home");
		if (vcVoitto) {
			setelit = setelit + voitto;
			AvaaIkkuna("Congratulations,\n\nyou won " + MuotoileRaha(voitto) + "\nvirtual cards!");
		} else {
			StartCoroutine(LisaaSiivuAnimaatio(voitto, 4));
			AvaaIkkuna("Congratulations,\n\nyou won\n" + MuotoileRaha(voitto) + " Coins!");
		}
		PaivitaTekstit();
		SoitaAani(6);
		kauppaObject.SetActive(true);
		Destroy(GameObject.Find("OnnenPyora"));
	}

	public IEnumerator AloitaPong() {
		// The stake is 150·level^1.58, truncated, then raised to the next multiple of 100. At
		// level 2 that is 448.4, truncated to 448, then raised to 500. Level 1 gives 150, raised
		// to 200.
		int panos = (int)(150 * Mathf.Pow(level, 1.58f));
		while (panos % 100 != 0) panos++;
		pongPanos = panos;
		// Once PongKerrat reaches 3, the game is refused before any question or charge.
		if (PlayerPrefs.GetInt("PongKerrat", 0) >= 3) {
			AvaaIkkuna("Come back tomorrow\nfor more challenges!");
			yield break;
		}
		AvaaIkkunaYN("Challenge stranger\nin pong for\n" + MuotoileRaha(panos) + " coins?", rndSpritet[6]);
		while (YNVastaus == 0) yield return new WaitForSeconds(0);
		// An answer of 1 means the player declined, so nothing is charged.
		if (YNVastaus == 1) yield break;
		// Coins are checked only after the player confirms. A short balance ends the coroutine
		// without counting a play.
		if (slices >= panos) {
			slices = slices - panos;
			LisaaRahaaKaytetty(panos);
		} else {
			AvaaIkkuna("You don't have\nenough coins\nto play pong.");
			yield break;
		}
		PaivitaTekstit();
		int kerrat = PlayerPrefs.GetInt("PongKerrat");
		PlayerPrefs.SetInt("PongKerrat", kerrat + 1);
		// On the first pong play a per-minigame key is saved, and the marker object named with the
		// pong index is destroyed.
		if (!PlayerPrefs.HasKey("MinipeliPelattu" + (int)MiniPeliTyypit.Pong)) {
			PlayerPrefs.SetInt("MinipeliPelattu" + (int)MiniPeliTyypit.Pong, 1);
			Destroy(GameObject.Find("pongmerkki" + (int)MiniPeliTyypit.Pong));
		}
		GameObject pongPeli = Instantiate(pong, new Vector3(-120f, 0, 0), transform.rotation);
		pongPeli.gameObject.name = "PongPeli";
		subGUI1.SetActive(false);
		SiirraKamera("Pong");
		// A 3, 2, 1, GO countdown is spawned at one-second steps over the pong area.
		yield return new WaitForSeconds(1);
		SpawnTeksti("3", new Vector3(-120, 1f, -1f), 3);
		yield return new WaitForSeconds(1);
		SpawnTeksti("2", new Vector3(-120, 1f, -1f), 3);
		yield return new WaitForSeconds(1);
		SpawnTeksti("1", new Vector3(-120, 1f, -1f), 3);
		yield return new WaitForSeconds(1);
		SpawnTeksti("GO", new Vector3(-120, 1f, -1f), 3);
	}

	public IEnumerator PongLoppui(bool voitto) {
		if (voitto) SpawnTeksti("You won!", new Vector3(-120, 0, -1f), 1); else SpawnTeksti("Stranger\nwon!", new Vector3(-120, 0, -1f), 1);
		yield return new WaitForSeconds(4);
		subGUI1.SetActive(true);
		SiirraKamera("Kirjasto");
		Destroy(GameObject.Find("PongPeli"));
		// A win returns twice the stake, which was already deducted, so the net gain equals the
		// stake.
		if (voitto) {
			AvaaIkkuna("Congratulations,\nyou won\n" + MuotoileRaha(pongPanos * 2) + " coins!");
			StartCoroutine(LisaaSiivuAnimaatio(pongPanos * 2, 2));
			SoitaAani(6);
			if (nTask == 3) TaskPiste();
			PlayerPrefs.SetInt("PongVoitot", PlayerPrefs.GetInt("PongVoitot", 0) + 1);
		} else if (nTask == 3 && PlayerPrefs.GetInt("PongKerrat") >= 3) TaskEpaonnistui();
	}


	public IEnumerator AvaaBegChat() {
		// The warning appears until it is accepted once and then is remembered in PlayerPrefs.
		if (!PlayerPrefs.HasKey("BegChatVaroitus")) {
			AvaaIkkunaYN("In BegChat, you're talking\nwith real people.\n\nDo not share any private\ninformation and please\nbe polite!");
			while (YNVastaus == 0) yield return new WaitForSeconds(0);
			if (YNVastaus == 1) yield break;
			PlayerPrefs.SetInt("BegChatVaroitus", 1);
		}
		if (begChatCooldown) {
			AvaaIkkuna("Please wait a few seconds\nbefore entering the begchat\nagain!");
			yield break;
		}
		AvaaIkkunaYN("Chat with\nstrangers?", rndSpritet[7]);
		while (YNVastaus == 0) yield return new WaitForSeconds(0);
		// Any answer other than 1 loads the chat.
		if (YNVastaus != 1) LataaPongline();
	}

	public IEnumerator LataaPonglineUudelleen() {
		// Destroy takes effect at the end of the frame, so the one-second wait keeps the old and
		// new Pongline objects from existing together.
		Destroy(GameObject.Find("Pongline"));
		yield return new WaitForSeconds(1);
		LataaPongline();
	}

	public IEnumerator LopetaBegChat() {
		AvaaIkkunaYN("Quit BegChat?");
		while (YNVastaus == 0) yield return new WaitForSeconds(0);
		if (YNVastaus != 1) GameObject.Find("Network").SendMessage("AloitaLopetaPeli");
	}


	public IEnumerator OstaYmparisto() {
		// The new level is saved under both Ymparistolevel and SWIndeksi before the environment
		// and the people are updated.
		ymparistolevel = ymparistolevel + 1;
		PlayerPrefs.SetInt("Ymparistolevel", ymparistolevel);
		swYmparistoIndeksi = ymparistolevel;
		PlayerPrefs.SetInt("SWIndeksi", ymparistolevel);
		VaihdaYmparisto(ymparistolevel);
		sIhmiset.YmparistoUpgrade(ymparistolevel);
		SoitaAani(6);
		SoitaAani(17);
		yield return new WaitForSeconds(0.05f);
		AvaaKauppa();
		if (ymparistolevel == 1) AvaaIkkuna("You bought the motel!\n\nPeople are wealthier here,\nso they'll\nthrow money more often.");
		else if (ymparistolevel == 2) AvaaIkkuna("You bought the bungalow!\n\nPeople are wealthier here,\nso they'll\nthrow money more often.");
		else if (ymparistolevel == 3) AvaaIkkuna("You bought the mansion!\n\nPeople are wealthier here,\nso they'll\nthrow money more often.");
		else if (ymparistolevel == 4) AvaaIkkuna("You bought the yacht!\n\nPeople are wealthier here,\nso they'll\nthrow money more often.");
		else if (ymparistolevel == 5) AvaaIkkuna("You bought the Private Jet!\n\nPeople are wealthier here,\nso they'll\nthrow money more often.");
		if (ymparistolevel >= 2) AvaaIkkuna("There are also new\nitems unlocked at the shop."); else if (ymparistolevel == 1) VarastoTutorial();
		// Levels 1–3 map to achievements 0–2, and levels 4 and 5 map to achievements 38 and 39.
		if (ymparistolevel >= 0 && ymparistolevel <= 3) AsetaAchievement(ymparistolevel - 1);
		else if (ymparistolevel == 4) AsetaAchievement(38);
		else if (ymparistolevel == 5) AsetaAchievement(39);
		// From level 2 on, while peliRatettu is 0 or 1, the next person is flagged with
		// rahasakkiSeuraavasta and rateRahasakki is set.
		if (ymparistolevel >= 2 && (peliRatettu == 0 || peliRatettu == 1)) {
			sIhmiset.rahasakkiSeuraavasta = true;
			rateRahasakki = true;
		}
		// Levels 1–3 unlock and equip interior item level−1 in category 4.
		if (ymparistolevel >= 1 && ymparistolevel <= 3) {
			varasto.AvaaSisustus(4, ymparistolevel - 1);
			varasto.VaihdaSisustus(4, ymparistolevel - 1);
		}
		Invoke("LahetaAnalyticsPaikka", 1f);
	}

	public IEnumerator AloitaVaatevaihto() {
		pec.AloitaVaatevaihto();
		subGUI1.SetActive(false);
		StartCoroutine(AvaaMenu());
		yield return new WaitForSeconds(0.12f);
		// subGUI1 is switched off again after AvaaMenu has run for 0.12 s, so it ends up hidden
		// whatever the menu did meanwhile.
		subGUI1.SetActive(false);
		cc.tila = 0;
	}

	public IEnumerator KysyVaatteenOsto() {
		string nimi = pec.HaeNVaateNimi();
		int hinta = pec.HaeNVaateHinta();
		AvaaIkkunaYN("Buy " + nimi + "\nfor " + MuotoileRaha(hinta) + " coins?");
		while (YNVastaus == 0) yield return new WaitForSeconds(0);
		if (YNVastaus == 1) yield break;
		// A successful purchase always sets achievement 29, even if it was set before.
		if (slices >= hinta) {
			slices = slices - hinta;
			LisaaRahaaKaytetty(hinta);
			PaivitaTekstit();
			pec.OstaVaate();
			SoitaAani(1);
			AsetaAchievement(29);
		} else AvaaIkkuna("You don't have\nenough coins to buy\n" + nimi + ".");
	}

	public IEnumerator PaivitaRefreshAika() {
		TextMesh aikaTeksti = GameObject.Find("RefreshAikaTeksti").GetComponent<TextMesh>();
		// Levels past the end of refreshHinnat fall back to a price of "8".
		string hinta = ymparistolevel >= refreshHinnat.Length ? "8" : "" + refreshHinnat[ymparistolevel];
		GameObject.Find("RefreshHintaTeksti").GetComponent<TextMesh>().text = "" + hinta;
		int aika = LaskeAikaSeuraavaanPaivaan();
		// The loop ticks once per second, clamps at zero, and ends when the text object is
		// deactivated.
		while (aikaTeksti.gameObject.activeInHierarchy) {
			aikaTeksti.text = "" + tc.LaskeMuotoiltuAika3(aika);
			yield return new WaitForSeconds(1);
			aika--;
			if (aika < 0) aika = 0;
		}
	}
}
