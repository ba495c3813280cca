/*
 * Plays a fresh game's tutorial with the same commands a player would send. At every step it
 * checks three things: the counter in tutTekstia, the instruction in tutTekstia2, and that
 * TutorialSormi points at the thing to tap. PelaaTutoriaali drives the whole run and is internal
 * so other test classes can reuse it; it returns the coins held just before the last confirm, so a
 * caller can measure what finishing pays. Aamulla must run after Kaynnista, since it writes into
 * the UNBAika component found on Pc. The other tests jump to a late step by setting Pc's fields
 * directly, or check that buttons are refused mid-tutorial and that a restart goes back to step 1.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The tutorial of a new game, played as a player does, step by step: the step's text and
/// counter, and the arrow at what the player should tap.</summary>
public class TutoriaaliTestit : PeliPohja
{
	/// <summary>
	/// Looked up again on every use. Once TutorialSormi is destroyed, as at the end of the
	/// tutorial, Find returns null and reading this property throws.
	/// </summary>
	private static SpriteRenderer Nuoli => (SpriteRenderer)GameObject.Find("TutorialSormi").GetComponent(typeof(SpriteRenderer));

	/// <summary>Runs the game until the condition holds, at most the given seconds.</summary>
	internal static bool Odota(Func<bool> ehto, float sekunnit)
	{
		// The condition is checked before each half-second wait and once more after the loop. With
		// sekunnit 1 there are at most two waits (at t = 0 and 0.5); with 0 there is only the
		// final check. That last check is the result, so a condition met during the final wait
		// still counts.
		for (float t = 0; t < sekunnit && !ehto(); t += 0.5f)
			Aja("wait 0.5");
		return ehto();
	}

	/// <summary>Sets the device's clock, which the game's clock starts from, to eight in the morning, so
	/// that no new day comes in the middle of a long play.</summary>
	internal static void Aamulla()
	{
		// Sets the private field through reflection; DateTime.Today.AddHours(8) is 08:00 local
		// time today. If no such field exists, GetField returns null and SetValue throws.
		typeof(UNBAika).GetField("alku", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
			.SetValue(Pc.GetComponent(typeof(UNBAika)), DateTime.Today.AddHours(8));
	}

	/// <summary>Closes a message window (a level up, an unlocked hat) if one is open.</summary>
	internal static void Jatka()
	{
		// Does nothing when no window is open, so it can follow steps where a window may or may
		// not appear.
		if (GameObject.Find("ContinueNappi") != null)
			Aja("click ContinueNappi", "wait 0.5");
	}

	private static void Vaihe(int n, string teksti)
	{
		// The counter reads "n|11". Steps 5 and 11 each show two instructions under the same
		// number, so the instruction is matched with Contains while the number is checked exactly.
		Assert.Equal(n + "|11", Teksti("tutTekstia"));
		Assert.Contains(teksti, Teksti("tutTekstia2"));
	}

	/// <summary>The arrow is at the object (within half a unit).</summary>
	private static void Osoittaa(string nimi)
	{
		Vector3 n = GameObject.Find("TutorialSormi").transform.position, o = GameObject.Find(nimi).transform.position;
		// Each axis is compared on its own, so the tolerance is a 0.55 square around the object; z
		// is ignored.
		Assert.True(Math.Abs(n.x - o.x) < 0.55f && Math.Abs(n.y - o.y) < 0.55f, nimi + " " + o + ", arrow " + n);
	}

	/// <summary>
	/// The arrow must have moved to the confirm window's YNappi before Yes is pressed.
	/// </summary>
	private static void Kylla(string nappi)
	{
		Aja("click " + nappi, "wait 0.5");
		Osoittaa("YNappi");
		Aja("click YNappi", "wait 1");
	}

	/// <summary>Plays a new game's tutorial from the first tap to the end, checking each step.</summary>
	internal static int PelaaTutoriaali()
	{
		Aja("wait 2");
		Vaihe(1, "Tap the screen to throw some coins");
		bool[] nakyi = new bool[2];
		// Ten samples a tenth of a second apart: index 0 records a hidden arrow and index 1 a
		// shown one, so both true means the arrow blinks during step 1.
		for (int i = 0; i < 10; i++, Aja("wait 0.1"))
			nakyi[Nuoli.enabled ? 1 : 0] = true;
		Assert.Equal(new[] { true, true }, nakyi);
		for (int i = 0; i < 10; i++)
			Aja("tap 0 0.5");
		Aja("wait 1");
		Vaihe(2, "Tap the coins to collect them");
		// In step 2 the arrow is fully transparent; it is opaque again from step 3.
		Assert.Equal(0f, Nuoli.color.a);
		for (int i = 0; i < 2; i++) {
			// Two thrown coins must be collected, and each is awaited for up to 60 seconds because
			// they appear over time.
			Assert.True(Odota(() => GameObject.Find("HeittoKolikko(Clone)") != null, 60));
			Aja("click HeittoKolikko(Clone)");
		}
		Aja("wait 1");
		Vaihe(3, "Open the shop");
		Assert.Equal(1f, Nuoli.color.a);
		Osoittaa("ShopNappi");
		Aja("click ShopNappi");
		// The TutorialTausta box is still above 3.5 right after the click and settles at exactly
		// 3.2 a second later.
		Assert.True(GameObject.Find("TutorialTausta").transform.localPosition.y > 3.5f);
		Aja("wait 1");
		Assert.Equal(3.2f, GameObject.Find("TutorialTausta").transform.localPosition.y);
		Vaihe(4, "Buy a recycling-upgrade");
		Osoittaa("KauppaObject_CPM1");
		// The buy is sent as messages with AloitaLiikutaankoTarkistus first. OstaTavara opens its
		// confirm window only when that check was begun and the camera has not moved since.
		Aja("send PeliController AloitaLiikutaankoTarkistus", "send PeliController OstaTavara 1 0", "wait 0.5");
		Osoittaa("YNappi");
		Aja("click YNappi", "wait 1");
		Assert.Equal(1, Pc.cpmUpgrades[1].level);
		Assert.Contains("making <color=#968C81FF>10</color> coins a minute", Teksti("tutTekstia2"));
		// A plain tap with no coordinates advances to step 4's second text.
		Aja("tap", "wait 1");
		Assert.Contains("Now close the shop", Teksti("tutTekstia2"));
		Osoittaa("ShopNappi");
		Aja("click ShopNappi", "wait 1");
		Vaihe(5, "Wait for the powerup-balloon");
		// The balloon can be clicked only once its BoxCollider2D is enabled, so that is what is
		// awaited.
		Assert.True(Odota(() => ((BoxCollider2D)GameObject.Find("powerup").GetComponent(typeof(BoxCollider2D))).enabled, 10));
		Aja("click powerup", "wait 0.5");
		Vaihe(5, "Rush hour!");
		// Collects coins until the player has 150, or until no coin appears for 20 seconds; step 6
		// then has up to 70 seconds to begin.
		while (Pc.slices < 150 && Odota(() => GameObject.Find("HeittoKolikko(Clone)") != null, 20))
			Aja("click HeittoKolikko(Clone)");
		Assert.True(Odota(() => Pc.tutorial == 6, 70));
		Vaihe(6, "Push the left navigation button");
		Osoittaa("NuoliVasen");
		Aja("click NuoliVasen", "wait 2");
		Vaihe(7, "Found Change Inc.");
		Osoittaa("perustayritys");
		// rahaaKaytetty is private and read through Kentta. Founding adds exactly 99 to it, and
		// hiring the free worker adds nothing more.
		int kaytetty = Kentta<int>(Pc, "rahaaKaytetty");
		Kylla("perustayritys");
		Assert.Equal(kaytetty + 99, Kentta<int>(Pc, "rahaaKaytetty"));
		Vaihe(8, "Open work menu");
		Osoittaa("TyoNappi");
		Aja("click TyoNappi", "wait 1");
		Vaihe(9, "Hire your first free worker");
		Osoittaa("Myytava0");
		Kylla("Myytava0");
		Assert.Single(Skene.tc.iOmat);
		Assert.Equal(kaytetty + 99, Kentta<int>(Pc, "rahaaKaytetty"));
		Jatka();
		Vaihe(10, "Assign a work task for your worker");
		Osoittaa("Huone1");
		Aja("click Huone1", "wait 1");
		Osoittaa("Tehtava1");
		Aja("click Tehtava1", "wait 1");
		// The expected text holds a name read from the private tutorialNimi field, so it is built
		// at run time.
		Vaihe(11, "Wait for " + Kentta<string>(Pc, "tutorialNimi") + " to arrive");
		Assert.Equal("Layer1", Nuoli.sortingLayerName);
		Assert.True(Odota(() => Pc.subTutorial == 1, 60));
		Jatka();
		Vaihe(11, "work for one virtual card");
		Osoittaa("Huone1");
		Aja("click Huone1", "wait 1");
		Osoittaa("SkipTyoNappi");
		// Taken before the last confirm, so the caller's difference covers only what the skip and
		// the ending pay.
		int kolikot = Pc.slices;
		Kylla("SkipTyoNappi");
		// The value 50 marks the end of the tutorial; the tutorial box is hidden and the arrow
		// object is destroyed.
		Assert.Equal((50, false), (Pc.tutorial, Pc.tutBoksiObj.activeSelf));
		Assert.Null(GameObject.Find("TutorialSormi"));
		return kolikot;
	}

	[Fact]
	public void Tutoriaali_pelataan_ensimmaisesta_napautuksesta_loppuun()
	{
		// Seeding Random makes the coin throws and the reward repeat from run to run.
		UnityEngine.Random.InitState(3);
		Kaynnista();
		Aamulla();
		int kolikot = PelaaTutoriaali();
		Aja("wait 3");
		// In the three seconds after the last confirm, the player gains between 2,500 and 3,500
		// coins.
		Assert.InRange(Pc.slices - kolikot, 2500, 3500);
		Assert.Equal("You have completed\nthe tutorial!", Teksti("tausta_teksti"));
		Assert.Equal(50, PlayerPrefs.GetInt("Tutorial"));
		Aja("click ContinueNappi", "wait 1");
		Assert.Equal("Tap the box!", Teksti("dailyrewardsteksti"));
		Aja("click DailyRewards", "wait 2");
		Jatka();
		// After the daily reward, Taskvalo is awaited for up to 300 seconds.
		Assert.True(Odota(() => GameObject.Find("Taskvalo") != null, 300));
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Vaatekaupan_vaiheet_13_15_paattavat_tutoriaalin_samoin()
	{
		UnityEngine.Random.InitState(3);
		Kaynnista();
		Aamulla();
		Aja("wait 2");
		// Step 12 ends the tutorial at once, so no play reaches its clothes part: the game is put at 12/1
		// with the coins of a shirt.
		(Pc.tutorial, Pc.subTutorial, Pc.slices) = (12, 1, 6000);
		Aja("click MenuNappi", "wait 1", "click VaatteetNappi", "wait 1");
		Assert.Equal(PaikkaTilat.Vaatevaihto, Pc.paikkatila);
		Vaihe(13, "Buy something new.");
		Aja("click VaateSeuraava0", "click OstaVaateNappi", "wait 0.5", "click YNappi", "wait 1");
		Vaihe(14, "Now tap the back-button.");
		Aja("click VaateTakaisin", "wait 3");
		// Going back ends the tutorial: the player is at Kerjays, 50 is stored, and coins read 200
		// + 2500, where 2,500 is the low end of the range the first test allows for the ending.
		Assert.Equal((PaikkaTilat.Kerjays, 50, 200 + 2500), (Pc.paikkatila, PlayerPrefs.GetInt("Tutorial"), Pc.slices));
		Assert.Null(GameObject.Find("TutorialTausta"));
		Assert.Equal("You have completed\nthe tutorial!", Teksti("tausta_teksti"));
		Aja("click ContinueNappi", "wait 1");
		Assert.Equal("Tap the box!", Teksti("dailyrewardsteksti"));
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Kesken_tutoriaalia_muut_paikat_ovat_kiinni_ja_uusi_kaynnistys_alkaa_alusta()
	{
		Kaynnista();
		Aamulla();
		Aja("wait 2", "tap 0 0.5", "tap 0 0.5", "wait 1");
		// Every button except MenuNappi is refused with a window, which is closed before the next
		// click. MenuNappi opens the menu, and its VaatteetNappi is then the refused one.
		foreach (string nappi in new[] { "ShopNappi", "NuoliVasen", "MenuNappi", "VaatteetNappi" }) {
			Aja("click " + nappi, "wait 1");
			if (nappi != "MenuNappi") {
				Assert.Equal("Complete the tutorial first!", Teksti("tausta_teksti"));
				Aja("click ContinueNappi", "wait 1");
			}
		}
		// After all the refusals the player is still at Kerjays, with the shop closed and the
		// tutorial at 1.
		Assert.Equal((PaikkaTilat.Kerjays, false, 1), (Pc.paikkatila, Pc.kauppaObject.activeSelf, Pc.tutorial));
		// A restart mid-tutorial begins again at step 1 with no coins.
		KaynnistaUudelleen();
		Aamulla();
		Aja("wait 2");
		Vaihe(1, "Tap the screen to throw some coins");
		Assert.Equal(0, Pc.slices);
		Assert.Empty(Virheet());
	}

}
