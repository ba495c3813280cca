/*
 * Checks the street scene end to end. Each test seeds Random, writes saved keys, starts the game
 * through Aloita, drives it with scripted taps, clicks, messages and waits, then asserts on Pc's
 * fields, on-screen texts and PlayerPrefs. The helpers read what the assertions need: a money
 * pile's sprite alpha, the spawner's SpawnIhmiset component, whether a collider is enabled and how
 * many named clones are active. Odota polls a condition in half-second steps of game time, so
 * tests can wait for events the game times itself. Inside each test the order matters, because
 * each assertion checks the state left by the commands before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The street: throwing coins, passers-by, collecting, passive income, levels, powerups,
/// places and the pet; then the rules of the multiplier, the money piles, the last level and the cap.</summary>
public class KatuTestit : PeliPohja
{
	/// <summary>A game saved earlier today past the tutorial, at a level that the throws do not pass
	/// (a level-up window stops throwing), with the given keys on top.</summary>
	private void Aloita(params (string avain, int arvo)[] avaimet)
	{
		// A fixed seed makes spawns and random amounts repeat between runs, so the ranges asserted
		// below stay reachable.
		Random.InitState(5);
		PlayerPrefs.SetInt("Tutorial", 50);
		PlayerPrefs.SetInt("Level", 3);
		// Today's day and year are stored as the previous play date, so start-up sees the same day
		// and not a new one.
		PlayerPrefs.SetInt("edellinenPaiva", System.DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", System.DateTime.Now.Year);
		// Extra keys are written after the defaults, so a key such as Level overrides the value
		// set above.
		foreach (var a in avaimet)
			PlayerPrefs.SetInt(a.avain, a.arvo);
		// Saved before Kaynnista so that the started game reads these values.
		PlayerPrefs.Save();
		Kaynnista();
		Aja("wait 2");
	}

	private static void Heita(int kertaa)
	{
		// Each tap at (0, 0.5) throws one coin; the single wait after the loop lets the last
		// throws land before anything is asserted.
		for (int i = 0; i < kertaa; i++)
			Aja("tap 0 0.5");
		Aja("wait 1");
	}

	/// <summary>
	/// The tests read 1 as a pile that is shown and 0 as a pile that has faded out.
	/// </summary>
	private static float Alfa(int pino) => ((SpriteRenderer)Pc.rahapinot[pino].GetComponent(typeof(SpriteRenderer))).color.a;

	private static SpawnIhmiset Si => (SpawnIhmiset)GameObject.Find("Spawner").GetComponent(typeof(SpawnIhmiset));

	/// <summary>Whether the object (the money bag, the powerup balloon) is there to be tapped.</summary>
	private static bool Auki(string nimi) => ((BoxCollider2D)GameObject.Find(nimi).GetComponent(typeof(BoxCollider2D))).enabled;

	/// <summary>
	/// Only active objects count, so deactivated clones with the same name are left out.
	/// </summary>
	private static int Aktiivisia(string nimi) => Host.Objects().Count(o => o.name == nimi && o.activeInHierarchy);

	/// <summary>Runs the game until the object is there, at most the given seconds.</summary>
	private static bool Odota(System.Func<bool> ehto, float sekunnit)
	{
		// The condition is checked before each half-second wait and once more after the loop, so a
		// condition met on the last step still returns true; 120 seconds means at most 240 waits.
		for (float t = 0; t < sekunnit && !ehto(); t += 0.5f)
			Aja("wait 0.5");
		return ehto();
	}

	[Fact]
	public void Napautus_heittaa_kolikon_kerjalaiselle_mutta_ei_GUIsta()
	{
		Aloita(("KirjastossaVierailtu", 1));
		Heita(3);
		Assert.Equal(3, Pc.slices);
		Assert.Equal("3", Teksti("sText"));
		Assert.Equal(3, Kentta<int>(Pc, "kolikoitaHeitetty"));
		Assert.Contains(Host.Objects(), o => o.name == "SpawnTeksti0(Clone)" && ((TextMesh)o.GetComponent(typeof(TextMesh))).text == "+1");
		// Taps on GUI positions, visits to other scenes and a tap with the menu open must not
		// throw, so slices is still 3 afterwards.
		Aja("tap 1.6 -4.3", "tap -2.4 0", "tap 0 4.2", "wait 1");
		Mene("Imperium");
		Aja("tap", "wait 1");
		Mene("Home");
		Aja("click MenuNappi", "wait 1", "tap 0 0.5", "wait 1");
		Assert.Equal(IkkunaTilat.Menu, Pc.ikkunatila);
		Assert.Equal(3, Pc.slices);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Mighty_toss_heittaa_kolikoita_ilmaan_ja_ne_kerataan()
	{
		Aloita(("KauppaCPM9", 4));
		Heita(40);
		Assert.True(Aktiivisia("Kolikko(Clone)") > 0);
		// The coin's arvo is read before the click so the gain can be checked exactly.
		int ennen = Pc.slices, arvo = ((Seteli)GameObject.Find("Kolikko(Clone)").GetComponent(typeof(Seteli))).arvo;
		Aja("click Kolikko(Clone)");
		Assert.Equal(ennen + arvo, Pc.slices);
	}

	[Fact]
	public void Ohikulkijat_heittavat_ja_heitetty_ja_rahasakki_kerataan()
	{
		Aloita();
		Assert.True(Odota(() => GameObject.Find("HeittoKolikko(Clone)") != null, 120));
		Seteli s = (Seteli)GameObject.Find("HeittoKolikko(Clone)").GetComponent(typeof(Seteli));
		// A coin marked onkoVC adds no coins here, so its expected gain is 0; the >= allows other
		// income during the wait.
		int ennen = Pc.slices, arvo = s.onkoVC ? 0 : s.arvo;
		Aja("click HeittoKolikko(Clone)");
		Assert.True(Pc.slices >= ennen + arvo);

		// The money bag crosses the street on the game's own timer.
		Assert.True(Odota(() => Auki("Rahakiesi"), 3000));
		Aja("wait 1", "click Rahakiesi");
		// The bag adds at least 2000 on top of the coin collected before.
		Assert.True(Pc.slices >= ennen + arvo + 2000);
		Aja("wait 300");
		Assert.InRange(Si.liikkuvatIhmiset, 0, 5);
		// After 300 seconds the walker count stays within 0 to 5 and matches the sum of reserved
		// lines.
		Assert.Equal(Si.liikkuvatIhmiset, Si.varatutLinjat.Sum());
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Passiivinen_tulo_maksaa_kokonaisia_kolikoita_ja_naytetaan_minuutissa()
	{
		Aloita(("KauppaCPM1", 1));
		int ennen = Pc.slices;
		Aja("wait 60");
		// KauppaCPM1 at 1 pays 10 a minute; the 9 to 11 range allows a payment to fall on either
		// side of the 60-second wait.
		Assert.InRange(Pc.slices - ennen, 9, 11);
		Assert.Equal("10", Teksti("sMinText"));
	}

	[Fact]
	public void Taso_nousee_kokemuksesta_antaa_kortin_ja_avaa_vaatteen()
	{
		Aloita(("Level", 1), ("Exp", 300));
		StatsBar palkki = (StatsBar)GameObject.Find("LevelBar").GetComponent(typeof(StatsBar));
		// At level 1 with Exp 300 the text shows 299 and the bar 299/300, so the experience from
		// one throw completes the level and resets both to 0.
		Assert.Equal("299", Teksti("ExpMaarat"));
		Assert.Equal(299f / 300, palkki.pituus, 3);
		Heita(1);
		Assert.Equal("0", Teksti("ExpMaarat"));
		Assert.Equal(0f, palkki.pituus);
		Assert.Equal(2, Pc.level);
		Assert.Equal("2", Teksti("LevelTeksti"));
		Assert.Equal(1, Pc.setelit);
		// The unlock key hattu40 goes with the text Hat 41, one above the key's number.
		Assert.Equal(1, PlayerPrefs.GetInt("hattu40"));
		Assert.Equal("You unlocked\nHat 41!", Teksti("tausta_teksti"));
	}

	[Fact]
	public void Powerup_pallo_nousee_ja_napautus_aloittaa_ja_lopettaa_ruuhkan()
	{
		Aloita(("KauppaPowerup0", 1));
		Assert.True(Odota(() => Auki("powerup"), 200));
		Aja("click powerup");
		Assert.True(Si.rushHour);
		Assert.False(Auki("powerup"));
		// Rush hour is still on at 85 seconds and has ended by 91.
		Aja("wait 85");
		Assert.True(Si.rushHour);
		Aja("wait 6");
		Assert.False(Si.rushHour);
	}

	/// <summary>Holds a finger on the street for a second, then lifts it.</summary>
	private static void Pida()
	{
		// The private static pohjassa array of Input is reached by reflection; entry 0 held true
		// for one second at (360, 700) acts as a finger pressed on the street.
		bool[] pohjassa = (bool[])typeof(Input).GetField("pohjassa", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
		Input.mousePosition = new Vector3(360, 700, 0);
		pohjassa[0] = true;
		Aja("wait 1");
		pohjassa[0] = false;
		Aja("wait 1");
	}

	[Fact]
	public void Tutoriaalin_pallo_tulee_heti_ja_antaa_ruuhkan_jonka_loppu_vie_eteenpain()
	{
		// Unlike Aloita, no saved keys are written, so the tutorial is not skipped, and the steps
		// below walk it to stage (5, 0).
		Random.InitState(5);
		Kaynnista();
		Aja("wait 2");
		Heita(10);
		for (int i = 0; i < 2; i++)
		{
			Assert.True(Odota(() => GameObject.Find("HeittoKolikko(Clone)") != null, 60));
			Aja("click HeittoKolikko(Clone)");
		}
		Aja("wait 1", "click ShopNappi", "wait 1");
		Aja("send PeliController AloitaLiikutaankoTarkistus", "send PeliController OstaTavara 1 0", "wait 0.5", "click YNappi", "wait 1", "tap", "wait 1", "key escape", "wait 1");
		Assert.Equal((5, 0), (Pc.tutorial, Pc.subTutorial));
		// In the tutorial the balloon must appear within 4 seconds, where the other tests allow
		// 200.
		Assert.True(Odota(() => Auki("powerup"), 4));
		Aja("click powerup");
		Assert.Equal((5, 1), (Pc.tutorial, Pc.subTutorial));
		Assert.True(Si.rushHour);
		// The tutorial's rush ends within 61 seconds, and its end moves the tutorial to 6.
		Aja("wait 61");
		Assert.False(Si.rushHour);
		Assert.Equal(6, Pc.tutorial);
		Assert.DoesNotContain(Virheet(), v => v.Contains("at PowerupControl") || v.Contains("at CoinDetector"));
	}

	[Fact]
	public void Kolikkotykki_ampuu_kun_ruutua_pidetaan()
	{
		Aloita(("KauppaPowerup2", 5));
		Assert.True(Odota(() => Auki("powerup"), 200));
		Aja("click powerup");
		Pida();
		// One second of holding throws 9 to 14 coins.
		Assert.InRange(Kentta<int>(Pc, "kolikoitaHeitetty"), 9, 14);
		Aja("wait 60");
		int heitetty = Kentta<int>(Pc, "kolikoitaHeitetty");
		// After 60 more seconds the cannon is over, so holding throws nothing.
		Pida();
		Assert.Equal(heitetty, Kentta<int>(Pc, "kolikoitaHeitetty"));
	}

	[Fact]
	public void Paikka_ja_lemmikki_vaihtuvat()
	{
		Aloita(("Ymparistolevel", 3), ("ElainLevel", 2), ("VarastoTutorial", 50));
		Assert.True(GameObject.Find("Paikka3") != null);
		Assert.Null(GameObject.Find("Paikka0"));
		// The beggar's position and the walkers' Y table come from the entry of place 3;
		// Assert.Same checks that it is the very same array.
		Assert.Equal(Pc.paikka[3].kerjalaisenPaikka, GameObject.Find("Kerjalainen").transform.localPosition);
		Assert.Same(Pc.paikka[3].kavelevienY, Si.positionsY);
		Assert.Equal("elain1", ((SpriteRenderer)GameObject.Find("elainpaa").GetComponent(typeof(SpriteRenderer))).sprite.name);
		int tunti = System.DateTime.Now.Hour;
		// Night objects are active only before 6 or after 18 o'clock.
		Assert.Equal(tunti < 6 || tunti > 18, Pc.yoObjt[0].activeSelf);
		// The menu's page of places and pets: two steps back in each, and the choice taken.
		Aja("click MenuNappi", "wait 0.5", "send PeliController AvaaMenuNakyma 7");
		// Two steps back from place 3 and pet 2 leave Paikka1 shown, walkers on paikka[0]'s table
		// and the pet's head sprite disabled.
		for (int i = 0; i < 2; i++)
			Aja("send PeliController SwVaihdaYmparistoa -1", "send PeliController SwVaihdaElainta -1");
		Aja("send PeliController SwHyvaksyValinta");
		Assert.True(GameObject.Find("Paikka1") != null);
		Assert.Same(Pc.paikka[0].kavelevienY, Si.positionsY);
		Assert.False(((SpriteRenderer)GameObject.Find("elainpaa").GetComponent(typeof(SpriteRenderer))).enabled);
	}

	// ---- The rules ----

	[Fact]
	public void Kerroin_nousee_enintaan_maksimiin_ja_laskee_vain_ykkoseen()
	{
		Aloita(("KauppaCPM0", 2));
		// KauppaCPM0 at 2 gives a maximum multiplier of 4, and 150 throws reach that cap without
		// passing it.
		Assert.Equal(4, Pc.maxKolikkoKerroin);
		Heita(150);
		Assert.Equal(4, Pc.HaeKolikkoKerroin());
		Aja("wait 12");
		// 12 idle seconds drop the multiplier to 2 or 3; 60 more bring it to 1, its floor, with
		// the index at -2.
		Assert.InRange(Pc.HaeKolikkoKerroin(), 2, 3);
		Aja("wait 60");
		Assert.Equal(1, Pc.HaeKolikkoKerroin());
		Assert.Equal(-2, Pc.kolikkoKerroinInd);
	}

	[Fact]
	public void Pinoja_on_enintaan_viisi_ja_ne_haviavat_tauolla()
	{
		Aloita();
		Heita(400);
		// 400 throws fill five piles, the most there can be, all fully visible.
		Assert.Equal(5, Kentta<int>(Pc, "rahapinoInd"));
		Assert.All(Enumerable.Range(0, 5), i => Assert.Equal(1f, Alfa(i)));
		Aja("wait 30");
		// After 30 quiet seconds one or two piles are gone and the top one, index 4, has faded.
		Assert.InRange(Kentta<int>(Pc, "rahapinoInd"), 3, 4);
		Assert.Equal(0f, Alfa(4));
		Aja("wait 80");
		Assert.Equal(0, Kentta<int>(Pc, "rahapinoInd"));
		Assert.Equal(0f, Alfa(0));
	}

	[Fact]
	public void Viimeinen_taso_on_55_ja_palkki_taynna()
	{
		// Exp 2,000,000,000 and one throw reach level 55, the last one, with the bar full and
		// hattu46 unlocked.
		Aloita(("Exp", 2000000000));
		Heita(1);
		Assert.Equal(55, Pc.level);
		Assert.Equal(1f, ((StatsBar)GameObject.Find("LevelBar").GetComponent(typeof(StatsBar))).pituus);
		Assert.Equal(1, PlayerPrefs.GetInt("hattu46"));
	}

	[Fact]
	public void Kolikot_pysahtyvat_kahteen_miljardiin()
	{
		Aloita(("Slices", 1999999999));
		Heita(3);
		// 1,999,999,999 plus three throws stops at 2,000,000,000, and the money bag, sent
		// directly, adds nothing; the text shows the total as 2000.00m.
		Assert.Equal(2000000000, Pc.slices);
		Si.LahetaRahakiesi();
		Aja("wait 2", "click Rahakiesi");
		Assert.Equal(2000000000, Pc.slices);
		Assert.Equal("2000.00m", Teksti("sText"));
	}
}
