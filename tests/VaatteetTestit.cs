/*
 * Tests the clothes: the store in the menu, unlocks granted by level, hiring, prestige and
 * Christmas, and the seven-number outfit code worn by the player's character, models and
 * passers-by. The private Kaynnista overload writes a post-tutorial save into PlayerPrefs before
 * the base Kaynnista starts the game. Hahmo and Osa then read a character's Ihminen component and
 * the sprite names of its parts. Store names count from 1 while saved keys and sprites count from
 * 0: buying Hat 5 stores hattu4.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The clothes: the store, the unlocks, the outfits of people and models.</summary>
public class VaatteetTestit : PeliPohja
{
	/// <summary>A saved game after the tutorial, on today's date, so no new day's window comes.</summary>
	private void Kaynnista(int kolikot, int taso = 5, int exp = 0)
	{
		// These keys must be written before the base Kaynnista starts the game that reads them.
		// Today's day and year keep the new-day window from opening.
		PlayerPrefs.SetInt("Tutorial", 50);
		PlayerPrefs.SetInt("Level", taso);
		PlayerPrefs.SetInt("Exp", exp);
		PlayerPrefs.SetInt("Slices", kolikot);
		PlayerPrefs.SetInt("edellinenPaiva", DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", DateTime.Now.Year);
		Kaynnista();
		Aja("wait 2");
	}

	private static Ihminen Hahmo(string nimi) => (Ihminen)GameObject.Find(nimi).GetComponent(typeof(Ihminen));

	private static string Osa(string hahmo, string osa)
	{
		// Finds the part by child name under the character; a part with no sprite gives null, as
		// for a beard set to None.
		Sprite s = ((SpriteRenderer)GameObject.Find(hahmo).transform.Find(osa).GetComponent(typeof(SpriteRenderer))).sprite;
		return s == null ? null : s.name;
	}

	[Fact]
	public void Kaupassa_sovitetaan_ostetaan_ja_asu_jaa_paalle()
	{
		Kaynnista(500);
		Aja("click MenuNappi", "wait 0.5", "click VaatteetNappi", "wait 1");
		Assert.Equal(PaikkaTilat.Vaatevaihto, Pc.paikkatila);
		Assert.Equal("Shirt 58", Teksti("VaateNimi"));
		Assert.Equal("Owned", Teksti("VaateHinta"));

		// From Shirt 58, two clicks reach Shirt 60 at 5,900 coins. Only VaateMalli wears the
		// preview (paita59), while Kerjalainen keeps paita57.
		Aja("click VaateSeuraava0", "click VaateSeuraava0", "wait 0.2");
		Assert.Equal("5,900 coins", Teksti("VaateHinta"));
		Assert.Equal("paita59", Osa("VaateMalli", "paita"));
		Assert.Equal("paita57", Osa("Kerjalainen", "paita"));
		// With 500 coins the shirt is refused and nothing is charged.
		Aja("click OstaVaateNappi", "wait 0.2", "click YNappi", "wait 0.2");
		Assert.Equal("You don't have\nenough coins to buy\nShirt 60.", Teksti("tausta_teksti"));
		Aja("click ContinueNappi", "wait 0.5");

		// Four clicks on the hat row reach Hat 5; buying it takes the coins from 500 down to 100.
		for (int i = 0; i < 4; i++)
			Aja("click VaateSeuraava3");
		Assert.Equal("Hat 5", Teksti("VaateNimi"));
		Aja("click OstaVaateNappi", "wait 0.2", "click YNappi", "wait 0.2");
		Assert.Equal(100, Pc.slices);
		Assert.Equal(1, PlayerPrefs.GetInt("hattu4"));
		Assert.Equal("Owned", Teksti("VaateHinta"));

		// Leaving with escape saves the worn outfit. The fourth number, 4, is the hat just bought,
		// and the first, 57, is the shirt Kerjalainen wore.
		Aja("key escape", "wait 0.5");
		Assert.Equal(PaikkaTilat.Kerjays, Pc.paikkatila);
		Assert.Equal("57,17,29,4,-1,1,5", PlayerPrefs.GetString("KerjalaisenVaatekoodi"));
		// After a restart, both the code and the hat sprite come back from the save.
		KaynnistaUudelleen();
		Aja("wait 1");
		Assert.Equal("57,17,29,4,-1,1,5", Hahmo("Kerjalainen").HaeVaateKoodi());
		Assert.Equal("hattu4", Osa("Kerjalainen", "hattu"));
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Taso_palkkaus_joulu_ja_lahjoitus_avaavat_vaatteensa()
	{
		PlayerPrefs.SetInt("Prestige0", 1);
		PlayerPrefs.SetInt("MyytavaAmmatti0", 1);
		PlayerPrefs.SetString("MyytavaNimi0", "Ann");
		PlayerPrefs.SetInt("MyytavaEtuliite0", 1);
		// Starting at level 1 with 400 exp goes up to level 2 at once, which unlocks Hat 41 (key
		// hattu40) and opens its window.
		Kaynnista(100000, 1, 400);
		Assert.Equal(2, Pc.level);
		Assert.Equal(1, PlayerPrefs.GetInt("hattu40"));
		Assert.Equal("You unlocked\nHat 41!", Teksti("tausta_teksti"));
		Aja("click ContinueNappi", "wait 1");
		Mene("Tyot");
		// Hiring the worker saved in slot 0 unlocks Hat 19.
		Aja("click TyoNappi", "wait 1", "click Myytava0", "wait 1", "click YNappi", "wait 1");
		Assert.Equal("You unlocked\nHat 19!", Teksti("tausta_teksti"));
		Aja("click ContinueNappi", "wait 1");
		Pc.PrestigeOtettu();
		Aja("wait 0.5");
		Assert.Equal("You unlocked\nShirt 96!", Teksti("tausta_teksti"));
		Aja("click ContinueNappi", "wait 0.5");
		// The key is deleted so HyvaaJoulua acts again. It unlocks hattu35, and the window shown
		// does not name Hat 36.
		PlayerPrefs.DeleteKey("JouluToivotus");
		Pc.HyvaaJoulua();
		Aja("wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("hattu35"));
		Assert.DoesNotContain("Hat 36", Teksti("tausta_teksti"));
	}

	[Fact]
	public void Ohikulkijat_ja_mallit_pukeutuvat_ja_tallennettu_koodi_pukee_mallit()
	{
		PlayerPrefs.SetString("KerjalaisenVaatekoodi", "3,1,2,-1,4,0,7");
		PlayerPrefs.SetInt("Ymparistolevel", 1);
		PlayerPrefs.SetInt("VarastoTutorial", 50);
		Kaynnista(0);
		// The saved code dresses Kerjalainen at start and VarastoMalli in the garage.
		Assert.Equal("3,1,2,-1,4,0,7", Hahmo("Kerjalainen").HaeVaateKoodi());
		Aja("click MenuNappi", "wait 0.5", "click VarastoMenuNappi", "wait 1");
		Assert.Equal("3,1,2,-1,4,0,7", Hahmo("VarastoMalli").HaeVaateKoodi());

		Pc.ArvoTask();
		Aja("click VarastoPoistu", "wait 1", "click Taskvalo", "wait 0.2");
		// arvottuTask is private; TaskMalli must wear the chosen task's vKoodi.
		int tehtava = Kentta<int>(Pc, "arvottuTask");
		Assert.Equal(Pc.task[tehtava].vKoodi, Hahmo("TaskMalli").HaeVaateKoodi());

		UnityEngine.Random.InitState(6);
		SpawnIhmiset spawner = (SpawnIhmiset)GameObject.Find("Spawner").GetComponent(typeof(SpawnIhmiset));
		HashSet<string> asut = new HashSet<string>();
		// With Random seeded, sixty one-second samples of everyone spawned collect the distinct
		// outfit codes.
		for (int s = 0; s < 60; s++) {
			Aja("wait 1");
			foreach (GameObject ihminen in spawner.ihmiset)
				asut.Add(((Ihminen)ihminen.GetComponent(typeof(Ihminen))).HaeVaateKoodi());
		}
		PelaajaController pec = (PelaajaController)Pc.GetComponent(typeof(PelaajaController));
		// At least one passer-by wears a job outfit from ammattiAsut, and at least one code starts
		// with "0,0,0,".
		Assert.Contains(asut, a => Array.Exists(pec.ammattiAsut, x => x.koodi == a));
		Assert.Contains(asut, a => a.StartsWith("0,0,0,"));
		foreach (string a in asut) {
			int[] koodi = Array.ConvertAll(a.Split(','), int.Parse);
			// Each of the seven numbers must lie within the count for its part. Positions 3 to 5
			// may also be -1, so for t = 3 the allowed range is -1 to HaeVaatteidenMaara(3) - 1.
			for (int t = 0; t < 7; t++)
				Assert.InRange(koodi[t], t >= 3 && t <= 5 ? -1 : 0, pec.HaeVaatteidenMaara(t) - 1);
		}
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Avattu_ja_lukittu_vaate()
	{
		Kaynnista(0);
		Pc.AvaaVaate("paita", 1);
		Pc.AvaaVaate("hattu", 35, true);
		// Neither of the two unlocks above leaves a window open; the second one passes true.
		Assert.False(Pc.OnkoIkkunaAuki());
		// Unlocking the same hat twice opens a single window, and no second one follows the
		// Continue.
		Pc.AvaaVaate("hattu", 10);
		Pc.AvaaVaate("hattu", 10);
		Aja("wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("hattu35"));
		Assert.Equal("You unlocked\nHat 11!", Teksti("tausta_teksti"));
		Aja("click ContinueNappi", "wait 0.5");
		Assert.False(Pc.OnkoIkkunaAuki());

		Aja("click MenuNappi", "wait 0.5", "click VaatteetNappi", "wait 1");
		// Nine clicks reach Hat 10, which is locked: marked not for sale and shown without a buy
		// button.
		for (int i = 0; i < 9; i++)
			Aja("click VaateSeuraava3");
		Assert.Equal("Hat 10", Teksti("VaateNimi"));
		Assert.Equal("Not for sale", Teksti("VaateHinta"));
		Assert.Null(GameObject.Find("OstaVaateNappi"));
		// Hat 11, unlocked above as hattu10, shows as owned, and Kerjalainen wears it while it is
		// in view.
		Aja("click VaateSeuraava3");
		Assert.Equal("Owned", Teksti("VaateHinta"));
		Assert.Equal("hattu10", Osa("Kerjalainen", "hattu"));
		// Two steps back in row 5 reach None, which leaves the parta part with no sprite.
		Aja("click VaateEdellinen5", "click VaateEdellinen5");
		Assert.Equal("None", Teksti("VaateNimi"));
		Assert.Null(Osa("Kerjalainen", "parta"));
	}
}
