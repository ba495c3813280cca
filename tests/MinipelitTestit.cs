/*
 * Plays the library's minigames and BegChat through the scene from a saved game, then checks
 * cards, coins, saved keys, window texts and the camera. Tallennettu writes the save, starts the
 * game and opens the library, so every other helper assumes a running game with 100 cards and
 * empty output. Osta, Raaputa, TapKun and Pinoa each drive one minigame. Fields the scene keeps
 * private are read by name with Kentta. The expected card counts below are all worked from the 100
 * saved cards.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The minigames and BegChat, played through the scene from a saved game.</summary>
public class MinipelitTestit : PeliPohja
{
	/// <summary>A game past the tutorial saved today (so no daily rewards), with a million coins and
	/// 100 cards, started and taken to the library; the output is cleared then.</summary>
	private void Tallennettu(int level = 25)
	{
		// The default 25 is above the stacker's unlock at 20; the Stacker tests pass 20 or 19 to
		// sit exactly on or just below it.
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("Tutorial", 50);
		PlayerPrefs.SetInt("Slices", 1000000);
		PlayerPrefs.SetInt("Setelit", 100);
		PlayerPrefs.SetInt("KirjastossaVierailtu", 1);
		PlayerPrefs.SetInt("VarastoTutorial", 50);
		// Saving today's day of year and year makes the start count as the same day, so no new-day
		// window or daily reward covers the library.
		PlayerPrefs.SetInt("edellinenPaiva", DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", DateTime.Now.Year);
		Kaynnista();
		Aja("wait 3");
		Mene("Kirjasto");
		// Cleared after the start so that later checks on Host.Output see only lines written while
		// the test runs.
		Host.Output.Clear();
	}

	/// <summary>
	/// The camera's x tells which view is shown: 0 at home with the shop, -120 inside pong or
	/// BegChat, -80 back in the library, and 40 in the garage.
	/// </summary>
	private static float KameraX => Camera.main.transform.position.x;

	/// <summary>
	/// GameObject.Find finds only active objects, so asking for a hidden or destroyed one throws on
	/// the null rather than returning null.
	/// </summary>
	private static T Hae<T>(string nimi) where T : Component => GameObject.Find(nimi).GetComponent<T>();

	/// <summary>Buys the special item nro in the shop's view 3, at home with the shop open.</summary>
	private static void Osta(int nro)
	{
		Mene("Home");
		// The shop is opened, at view 3, only when it is closed; an already open shop keeps the
		// view it shows.
		if (!Pc.kauppaObject.activeSelf)
			Aja("click ShopNappi", "click KauppaKategoria3", "wait 0.2");
		Aja("send PeliController AloitaLiikutaankoTarkistus", "send PeliController OstaTavara " + nro + " 3", "wait 0.5", "click YNappi", "wait 0.5");
	}

	/// <summary>Scratches the nine fields; the symbol shown three times, or -1. No symbol shows more often.</summary>
	private static int Raaputa()
	{
		// All nine fields are scratched before any sprite is read, so every field shows its final
		// symbol.
		for (int i = 0; i < 9; i++)
			Aja("click Raaputus" + i);
		var maarat = Enumerable.Range(0, 9).GroupBy(i => Hae<SpriteRenderer>("Raaputus" + i).sprite.name).ToArray();
		Assert.All(maarat, g => Assert.True(g.Count() <= 3));
		// The symbol number is the text after the "arpasymboli" prefix of the sprite name, so a
		// sprite named arpasymboli4 gives 4.
		int[] kolme = maarat.Where(g => g.Count() == 3).Select(g => int.Parse(g.Key.Substring("arpasymboli".Length))).ToArray();
		Assert.True(kolme.Length <= 1);
		return kolme.Length == 0 ? -1 : kolme[0];
	}

	[Fact]
	public void Raaputusarpa_ostetaan_raaputetaan_ja_voitto_maksetaan_kaupassa()
	{
		Tallennettu();
		// A win chance of 1 forces a winning card, so Raaputa returns a real symbol and the arrays
		// below can be indexed with it.
		Pc.Arpa.GetComponent<Raaputusarpa>().voittoTodennakoisyys = 1;
		// With quest kind 2 active, the finished card earns the one quest point checked below.
		Pc.nTask = 2;
		Osta(0);
		// The card costs two of the 100 saved cards.
		Assert.Equal(98, Pc.setelit);
		Assert.Equal("Match 3 to win!", Teksti("ArpaOhje"));
		Raaputusarpa arpa = Hae<Raaputusarpa>("Arpa1");
		int slices = Pc.slices, symboli = Raaputa();
		Aja("wait 8");

		Assert.StartsWith("Congratulations", Teksti("tausta_teksti"));
		// A card prize is checked exactly as 98 plus the symbol's value; a coin prize is checked
		// as at least the prize.
		if (arpa.seteleina[symboli])
			Assert.Equal(98 + arpa.voitot[symboli], Pc.setelit);
		else
			Assert.True(Pc.slices >= slices + arpa.voitot[symboli]);
		Assert.Equal(1, Kentta<int>(Pc, "nTaskPisteet"));
		Assert.Null(GameObject.Find("Arpa1"));
		Assert.True(Pc.kauppaObject.activeSelf);
		Assert.Equal(0, KameraX);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Raaputusarpa_kolme_samaa_vain_voittavassa_ja_voitto_on_sen_symbolin()
	{
		Tallennettu();
		Raaputusarpa arpa = Pc.Arpa.GetComponent<Raaputusarpa>();
		bool[] nahty = new bool[2];
		// Ten cards at the default win chance. nahty[0] records a loss and nahty[1] a win, and
		// both must occur.
		for (int n = 0; n < 10; n++)
		{
			int kortit = Pc.setelit, slices = Pc.slices;
			Osta(0);
			// A loss gives symbol -1 and a prize of 0, so the expected totals reduce to the price
			// alone.
			int s = Raaputa(), voitto = s < 0 ? 0 : arpa.voitot[s];
			bool seteleina = s >= 0 && arpa.seteleina[s];
			Aja("wait 8");
			// Example: with 100 cards and a 5-card win, the total is 100 - 2 + 5 = 103 and the
			// coins stay put; a coin win leaves 98 cards and adds its value to the coins.
			Assert.Equal(kortit - 2 + (seteleina ? voitto : 0), Pc.setelit);
			Assert.Equal(slices + (seteleina ? 0 : voitto), Pc.slices);
			nahty[s < 0 ? 0 : 1] = true;
			TutoriaaliTestit.Jatka();
		}
		Assert.Equal(new[] { true, true }, nahty);
	}

	[Fact]
	public void Onnenpyora_pyorii_kerran_ja_maksaa_paikan_kertoimella()
	{
		// Set before Tallennettu so the saved game starts at environment level 2, the level the
		// coin multiplier below is checked at.
		PlayerPrefs.SetInt("Ymparistolevel", 2);
		Tallennettu();
		Osta(3);
		// The wheel costs ten cards: 100 - 10 = 90.
		Assert.Equal(90, Pc.setelit);
		Assert.Equal("30,000", Teksti("PyoraSektori0"));
		Assert.Equal("2 VC", Teksti("PyoraSektori1"));
		OnnenPyoraManager pyora = Hae<OnnenPyoraManager>("OnnenPyoraManager");
		// The wheel is clicked twice, a second apart. The prize is looked up from the sector
		// stored in the private field sektori.
		Aja("click Pyora", "wait 1", "click Pyora");
		int palkinto = pyora.palkinnot[Kentta<int>(pyora, "sektori")];
		int slices = Pc.slices;
		Aja("wait 8");

		// A negative prize is paid in cards, so -2 gives 90 + 2 = 92. A positive one is paid in
		// coins at six times its value, with the cards left at 90.
		if (palkinto < 0)
			Assert.Equal(90 - palkinto, Pc.setelit);
		else
			Assert.True(Pc.slices >= slices + palkinto * 6 && Pc.setelit == 90);
		Assert.StartsWith("Congratulations", Teksti("tausta_teksti"));
		Assert.Null(GameObject.Find("OnnenPyora"));
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Pong_voitto_stranger_vastaan_maksaa_kaksi_panosta()
	{
		Tallennettu();
		Pc.nTask = 3;
		// Quest kind 3 makes the pong win earn one quest point.
		Aja("click PongNappi", "wait 0.5");
		Assert.Equal("Challenge stranger\nin pong for\n24,300 coins?", Teksti("tausta_teksti"));
		Aja("click YNappi");
		Assert.Equal(-120, KameraX);
		Assert.Null(GameObject.Find("pongmerkki0"));
		PongPeli peli = Hae<PongPeli>("PongPeli");
		// Each pass taps under the ball's x at y -3.6. The loop stops when either side has 3
		// points or after 3000 taps.
		for (int i = 0; i < 3000 && Kentta<int>(peli, "omat") < 3 && Kentta<int>(peli, "strangerin") < 3; i++)
			Host.Tap(peli.pallo.position.x, -3.6f);
		// The score shows our own points first, so a "3 - " prefix proves the loop ended with a
		// win.
		Assert.Equal("3 - " + Kentta<int>(peli, "strangerin"), peli.pisteTeksti.text);
		int slices = Pc.slices;
		Aja("wait 8");

		Assert.Equal(-80, KameraX);
		// The win pays two stakes: 2 × 24,300 = 48,600.
		Assert.Equal("Congratulations,\nyou won\n48,600 coins!", Teksti("tausta_teksti"));
		Assert.True(Pc.slices >= slices + 48600);
		Assert.Equal(1, Kentta<int>(Pc, "nTaskPisteet"));
		Assert.Equal(1, PlayerPrefs.GetInt("PongVoitot"));
		Assert.Equal(1, PlayerPrefs.GetInt("PongKerrat"));
		Assert.Empty(Virheet());
		// After the restart pongmerkki1 is shown instead of pongmerkki0, so the saved win carries
		// over to the next start.
		KaynnistaUudelleen();
		Assert.Null(GameObject.Find("pongmerkki0"));
		Assert.NotNull(GameObject.Find("pongmerkki1"));
	}

	[Fact]
	public void Pong_panos_tason_mukaan_ja_kolme_pelia_paivassa()
	{
		// Two games already played today, and level 2, where the stake offered is 500 coins.
		PlayerPrefs.SetInt("PongKerrat", 2);
		Tallennettu(2);
		Aja("click PongNappi", "wait 0.5");
		Assert.Equal("Challenge stranger\nin pong for\n500 coins?", Teksti("tausta_teksti"));
		Aja("click NNappi");
		// Declining does not use up one of the day's games.
		Assert.Equal(2, PlayerPrefs.GetInt("PongKerrat"));
		// With three games played, the button only shows the come-back message, costs nothing and
		// starts no game.
		PlayerPrefs.SetInt("PongKerrat", 3);
		int slices = Pc.slices;
		Aja("click PongNappi", "wait 0.5");
		Assert.Equal("Come back tomorrow\nfor more challenges!", Teksti("tausta_teksti"));
		Assert.Equal(slices, Pc.slices);
		Assert.Null(GameObject.Find("PongPeli"));
	}

	/// <summary>Taps when the moving row is where the test wants it.</summary>
	private static void TapKun(StackerManager sm, Func<int, int, int, int, bool> ehto)
	{
		// Runs at most 400 frames, waiting for ehto on the moving row's column and length and on
		// the previous row's column and length.
		for (int i = 0; i < 400 && !ehto(Kentta<int>(sm, "sarake"), Kentta<int>(sm, "pituus"), Kentta<int>(sm, "edSarake"), Kentta<int>(sm, "edPituus")); i++)
			Host.RunFrame();
		// The tap happens even after 400 frames without a match, placing the row wherever it then
		// is.
		Aja("tap");
	}

	private static void Pinoa(StackerManager sm, int rivit)
	{
		// Taps when the moving row lies wholly on the row below. For a previous row at column 2
		// with length 3, a row at 2 with length 3 qualifies, since 2 >= 2 and 5 <= 5.
		for (int r = 0; r < rivit; r++)
			TapKun(sm, (s, p, es, ep) => s >= es && s + p <= es + ep);
	}

	[Fact]
	public void Stacker_huipulle_pinottu_voittaa_paapalkinnon_ja_seuraava_maksaa_viisi_korttia()
	{
		Tallennettu(20);
		Aja("click StackerNappi", "wait 0.5");
		Assert.Equal("Play Virtual-Stack\nfor FREE?", Teksti("tausta_teksti"));
		Aja("click YNappi", "wait 3.5");
		StackerManager sm = Hae<StackerManager>("StackerManager");
		Assert.Equal("Minor prize: 3 VC", Teksti("StackerMinor"));
		Assert.Equal("Major prize: 20,000 coins", Teksti("StackerMajor"));
		// Six perfect rows reach the minor prize. StackerJatka plays on instead of taking it, and
		// four more rows reach the top.
		Pinoa(sm, 6);
		Aja("click StackerJatka");
		Pinoa(sm, 4);
		int slices = Pc.slices;
		Aja("wait 4");

		Assert.Equal("Congratulations,\nyou won\n20,000 Coins!", Teksti("tausta_teksti"));
		Assert.True(Pc.slices >= slices + 20000);
		// The major prize is saved in Majorvoitot0; the skipped minor prize leaves no key.
		Assert.Equal(20000, PlayerPrefs.GetInt("Majorvoitot0"));
		Assert.False(PlayerPrefs.HasKey("Minorvoitot0"));
		Assert.Null(GameObject.Find("StackerPeli"));
		// The second game costs five cards (100 - 5 = 95), and its major prize rises to 50,000.
		Aja("click ContinueNappi", "click StackerNappi", "wait 0.5", "click YNappi", "wait 3.5");
		Assert.Equal(95, Pc.setelit);
		Assert.Equal("Major prize: 50,000 coins", Teksti("StackerMajor"));
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Stacker_tasoraja_pikkupalkinto_ohilyonti_ja_paivan_raja()
	{
		// One level below the unlock. The level is then raised through Pc.level without
		// restarting.
		Tallennettu(19);
		Aja("click StackerNappi", "wait 0.5");
		Assert.Equal("Stacker is unlocked\nat level 20", Teksti("tausta_teksti"));
		Pc.level = 25;
		Aja("click ContinueNappi", "click StackerNappi", "wait 0.5", "click YNappi", "wait 3.5");
		Pinoa(Hae<StackerManager>("StackerManager"), 6);
		// Taking the minor prize after six rows pays 3 cards (103) and saves it in Minorvoitot0.
		Aja("click StackerOta", "wait 2");
		Assert.Equal("Congratulations,\nyou won\n3 Virtual Cards!", Teksti("tausta_teksti"));
		Assert.Equal(103, Pc.setelit);
		Assert.Equal(3, PlayerPrefs.GetInt("Minorvoitot0"));

		Aja("click ContinueNappi", "click StackerNappi", "wait 0.5", "click YNappi", "wait 3.5");
		StackerManager sm = Hae<StackerManager>("StackerManager");
		Assert.Equal("Minor prize: 5 VC", Teksti("StackerMinor"));
		// The first row is placed at column 0. The next is tapped once it starts at or past the
		// end of the row below, so nothing overlaps and the game is lost: 103 - 5 = 98.
		TapKun(sm, (s, p, es, ep) => s == 0);
		TapKun(sm, (s, p, es, ep) => s >= es + ep);
		Aja("wait 2");
		Assert.Equal(98, Pc.setelit);
		Assert.Null(GameObject.Find("StackerPeli"));

		// With three Majorvoitot keys set, the button shows the day's limit and charges no cards.
		for (int i = 0; i < 3; i++)
			PlayerPrefs.SetInt("Majorvoitot" + i, 1);
		Aja("click StackerNappi", "wait 0.5");
		Assert.Equal("Come back tomorrow\nfor more challenges!", Teksti("tausta_teksti"));
		Assert.Equal(98, Pc.setelit);
	}

	[Fact]
	public void Biljardi_lyonti_vierii_putoaa_ja_neljan_jalkeen_poyta_asetetaan()
	{
		Tallennettu();
		BilisMaster bm = Hae<BilisMaster>("Biljardi");
		// Starting positions are kept so the table's reset can be compared with them.
		Vector3[] alku = bm.pallot.Select(p => p.transform.localPosition).ToArray();
		Aja("click Biljardi");
		Assert.False(bm.maila.activeSelf);
		// Runs until every ball is below speed 1.4, or for at most 200 frames; at least one ball
		// is then still not done.
		for (int i = 0; i < 200 && bm.pallot.Any(p => p.nopeus >= 1.4f); i++)
			Host.RunFrame();
		Assert.Contains(bm.pallot, p => !p.valmis);
		// A click while balls are still rolling does not shoot again: every speed stays under 1.4.
		Aja("click Biljardi");
		Assert.All(bm.pallot, p => Assert.True(p.nopeus < 1.4f));

		// Up to 40 shots, each fired only after all balls report done, stopping once at least four
		// balls are in holes.
		for (int lyonnit = 0; lyonnit < 40; lyonnit++)
		{
			while (!bm.KaikkiValmiina())
				Host.RunFrame();
			if (Kentta<int>(bm, "pallotReijassa") >= 4)
				break;
			Aja("click Biljardi");
		}
		// Four or five, since the last shot may sink more than one ball.
		Assert.InRange(Kentta<int>(bm, "pallotReijassa"), 4, 5);
		Aja("click Biljardi");
		Assert.True(bm.maila.activeSelf);
		Assert.Equal(alku, bm.pallot.Select(p => p.transform.localPosition));
		Assert.All(bm.pallot, p => Assert.True(p.GetComponent<SpriteRenderer>().enabled && p.valmis));
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Biljardi_tormayksessa_pallot_vaihtavat_liikkeensa()
	{
		Tallennettu();
		BilisMaster bm = Hae<BilisMaster>("Biljardi");
		// Rolling into a still ball: the hit is found on the table and the motion passes on.
		BilisPainallus a = bm.pallot[0], b = bm.pallot[2];
		Vector3 ero = b.transform.localPosition - a.transform.localPosition;
		// Ball 0 is sent at speed 2 along the offset to ball 2.
		bm.StartCoroutine(a.Liiku(2, ero.x, ero.y));
		Aja("wait 0.5");
		Assert.True(a.valmis);
		Assert.False(b.valmis);
		Assert.True(Vector3.Distance(a.transform.localPosition, b.transform.localPosition) > ero.magnitude);

		// The first ball's report waits for the other's; then each gets the other's motion.
		a = bm.pallot[3];
		b = bm.pallot[4];
		a.suunta = new Vector2(1, 0);
		a.nopeus = 2;
		bm.AsetaTormays(3);
		// The repeated report from ball 3 swaps nothing; the swap waits for ball 4.
		bm.AsetaTormays(3);
		Assert.Equal(2f, a.nopeus);
		bm.AsetaTormays(4);
		Assert.Equal(0f, a.nopeus);
		Assert.Equal(2f, b.nopeus);
		Assert.Equal(new Vector2(1, 0), b.suunta);
		Assert.False(b.valmis);
	}

	/// <summary>
	/// For saves where the warning was already seen: a single Yes, then two seconds for the
	/// connection.
	/// </summary>
	private static void AvaaBegChat() =>
		Aja("click BegChatNappi", "wait 0.5", "click YNappi", "wait 2");

	[Fact]
	public void BegChat_varoitus_yhteys_lahja_seuraava_ja_lopetus()
	{
		Tallennettu();
		// The first visit shows the warning before the usual question, so two Yes answers are
		// needed.
		Aja("click BegChatNappi", "wait 0.5");
		Assert.StartsWith("In BegChat, you're talking", Teksti("tausta_teksti"));
		Aja("click YNappi", "wait 0.5");
		Assert.Equal("Chat with\nstrangers?", Teksti("tausta_teksti"));
		Aja("click YNappi", "wait 2");
		Assert.Equal(-120, KameraX);
		Assert.NotNull(GameObject.Find("VRStranger"));
		Assert.Contains("chatting with a stranger", Teksti("BegChatTeksti"));

		// Two quick gift clicks take only one card (99); two seconds later the count is back at
		// 100.
		Aja("click VRGift", "click VRGift");
		Assert.Equal(99, Pc.setelit);
		Aja("wait 2");
		Assert.Equal(100, Pc.setelit);

		// Clicking the stranger switches to a new one. The chat line is gone at half a second and
		// back within three.
		Aja("click VRStranger", "wait 0.5");
		Assert.Null(GameObject.Find("Pongline"));
		Aja("wait 3");
		Assert.Contains("chatting with a stranger", Teksti("BegChatTeksti"));
		Aja("click VRGift", "wait 2");
		Assert.Equal(100, Pc.setelit);

		// The chat's quit ends it at once, back in the library, and asks nothing.
		Aja("click VRLopeta");
		Assert.Null(GameObject.Find("Pongline"));
		Assert.Equal(-80, KameraX);
		Aja("wait 3");
		// No window is left after the quit, and the next visit goes straight to the question
		// without the warning.
		Assert.False(Pc.ikkuna.activeSelf);
		Aja("click BegChatNappi", "wait 0.5");
		Assert.Equal("Chat with\nstrangers?", Teksti("tausta_teksti"));
		Assert.Empty(Virheet());
	}

	[Fact]
	public void BegChat_ilman_yhteytta_epaonnistuu_ja_viides_kaynti_20_sekunnissa_odottaa()
	{
		PlayerPrefs.SetInt("BegChatVaroitus", 1);
		Tallennettu();
		// BEGCHAT set to offline makes the connection fail. It is cleared in finally, so later
		// tests connect even if opening throws.
		Environment.SetEnvironmentVariable("BEGCHAT", "offline");
		try
		{
			AvaaBegChat();
		}
		finally
		{
			Environment.SetEnvironmentVariable("BEGCHAT", null);
		}
		Assert.Null(GameObject.Find("Pongline"));
		Assert.Equal(-80, KameraX);
		Assert.StartsWith("Failed to connect.", Teksti("tausta_teksti"));

		Aja("click ContinueNappi");
		AvaaBegChat();
		// Two stranger switches three seconds apart still connect. The third hits the limit the
		// test name gives: the fifth visit within 20 seconds, counting the failed one.
		for (int i = 0; i < 2; i++)
			Aja("click VRStranger", "wait 3");
		Assert.NotNull(GameObject.Find("Pongline"));
		Aja("click VRStranger", "wait 1.5");
		Assert.Null(GameObject.Find("Pongline"));
		Assert.Equal("Please wait a few seconds\nbefore entering the begchat\nagain!", Teksti("tausta_teksti"));
		// After fifteen more seconds the limit has passed, and a new visit connects.
		Aja("wait 15", "click ContinueNappi");
		AvaaBegChat();
		Assert.NotNull(GameObject.Find("Pongline"));
	}

	[Fact]
	public void BegChat_oma_ja_strangerin_varasto_ja_lopetus_varastosta()
	{
		PlayerPrefs.SetInt("BegChatVaroitus", 1);
		Tallennettu();
		AvaaBegChat();
		Aja("click VRKutsu", "wait 2");
		Assert.Contains("Your garage isn't open yet.", Teksti("BegChatTeksti"));
		// Level 1 opens the garage. The invite then moves the camera to x 40, where the stranger's
		// model appears.
		Pc.ymparistolevel = 1;
		Aja("click VRKutsu", "wait 2");
		Assert.Equal(40, KameraX);
		Assert.NotNull(GameObject.Find("StrangerMalli"));

		Aja("wait 10", "click VRHyvaksy", "wait 0.5");
		Assert.Equal(40, KameraX);
		// Quitting from the garage asks once, then removes the chat and the stranger and returns
		// to the library.
		Aja("click VarastoBegChatLopeta", "wait 0.5", "click YNappi", "wait 0.5");
		Assert.Null(GameObject.Find("Pongline"));
		Assert.Null(GameObject.Find("StrangerMalli"));
		Assert.Equal(-80, KameraX);
		Assert.Empty(Virheet());
	}
}
