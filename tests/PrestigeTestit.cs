/*
 * Tests the ultimate donation and the game reset from a far-in save with a tour and two workers.
 * Tallennettu writes that save, and Lahjoita gives to a cause through its two confirmations. Tests
 * then check which saved keys survive, the prestige multipliers and the prompts. Settings are
 * written as "key=value" strings, split on '=' and parsed as ints. One test quits, edits the save
 * and restarts to see what the kept values do on the next start.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The ultimate donation (prestige) and resetting the game.</summary>
public class PrestigeTestit : PeliPohja
{
	/// <summary>A saved game at the private jet, far in, on the same day.</summary>
	private void Tallennettu(int prestige0 = 1)
	{
		foreach (string a in new[] { "Level=30", "Tutorial=50", "Ymparistolevel=5", "Slices=1000000", "Setelit=44", "ElainLevel=9",
			"KauppaYmparisto0=9", "KauppaCPM1=3", "Prestige0=" + prestige0, "VarastoTutorial=50", "Sisustus_0_3=1", "NykyinenSisustus_0=3",
			"paivatPutkeen=4", "KolikoitaHeitetty=777", "paita3=1", "edellinenPaiva=" + DateTime.Now.DayOfYear, "edellinenVuosi=" + DateTime.Now.Year })
			PlayerPrefs.SetInt(a.Split('=')[0], int.Parse(a.Split('=')[1]));
		// The tour with two beggars, a worker and a businessman of level 7 in rooms 1 and 2.
		PlayerPrefs.SetInt("ImperiumOstettu", 1);
		PlayerPrefs.SetInt("ImperiumTutorial", 50);
		PlayerPrefs.SetInt("ImperiumUpgrade1", 1);
		// This clothes code is compared unchanged once the tour is bought again.
		PlayerPrefs.SetString("ImperiumVKoodi1", "3,4,5,0,-1,1,2");
		YritysTestit.Tyontekija(0, 1, 1);
		YritysTestit.Tyontekija(1, 2, 8, level: 7);
		Kaynnista();
		Aja("wait 2");
	}

	/// <summary>
	/// Null when no window text is shown, so checks can run between prompts without throwing.
	/// </summary>
	private static string Ikkuna => GameObject.Find("tausta_teksti") == null ? null : Teksti("tausta_teksti");

	/// <summary>Donates to the given cause from the donation page, answering Yes twice.</summary>
	private static void Lahjoita(int kohde)
	{
		Aja("send PeliController OtaPrestige " + kohde, "wait 0.5", "click YNappi", "wait 0.5", "click YNappi", "wait 2");
	}

	[Fact]
	public void Lahjoitus_kaupasta_kysyy_kahdesti_aloittaa_alusta_ja_antaa_valitun_edun()
	{
		Tallennettu();
		// Item 4 in shop view 3 leads to the donation page.
		Aja("click ShopNappi", "click KauppaKategoria3", "wait 0.2", "send PeliController AloitaLiikutaankoTarkistus", "send PeliController OstaTavara 4 3", "wait 0.5",
			"send PeliController AvaaPrestigeSivu 1");
		Assert.Equal("x5 money from pets", Teksti("PrestigeTeksti0"));
		Assert.Equal("Workers will make 10% more profit", Teksti("PrestigeTeksti1"));
		Assert.Equal("x2 value for every coin thrown", Teksti("PrestigeTeksti2"));
		Aja("send PeliController OtaPrestige 2", "wait 0.5");
		Assert.Equal("Donate everything\nto Coin Rights?", Ikkuna);
		Aja("click YNappi", "wait 0.5");
		Assert.Equal("Are you\nreally sure?", Ikkuna);
		Aja("click YNappi", "wait 2");

		// The run starts over at level 1 with no coins. The 44 cards, the decoration and the
		// earlier count for cause 0 are kept, and cause 2 goes from 0 to 1.
		Assert.Equal(1, Pc.level);
		Assert.Equal(0, Pc.slices);
		Assert.Equal(44, Pc.setelit);
		Assert.Equal(0, Pc.ymparistolevel);
		Assert.Equal(new[] { 1, 0, 1 }, Pc.prestiget);
		Assert.Equal(2, Kentta<int>(Pc, "prestigeHeittoKerroin"));
		Assert.Equal("You've made the ultimate donation!", Teksti("GeneerinenTeksti"));
		Assert.False(PlayerPrefs.HasKey("PrestigeOtettuAsken"));
		Assert.Equal(3, Pc.varasto.HaeNykyisetSisustukset()[0]);
		Assert.True(Pc.varastomenuBc.enabled);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Nollaus_kysyy_kahdesti_tyhjentaa_tallennuksen_ja_lopettaa_ja_uusi_peli_alkaa()
	{
		Tallennettu();
		Aja("send PeliController ResetGame", "wait 0.5");
		Assert.Equal("Reset Game?", Ikkuna);
		Aja("click YNappi", "wait 0.5");
		Assert.Equal("Are you\nreally sure?", Ikkuna);
		Aja("click YNappi", "wait 1");
		// Two Yes answers end the host and leave the prefs file empty. The next start shows the
		// first tutorial text with 0 cards.
		Assert.True(Host.Ended);
		Assert.Equal("", File.ReadAllText(prefsTiedosto));

		KaynnistaUudelleen();
		Aja("wait 2");
		Assert.StartsWith("Look at this poor fellow", Teksti("tutTekstia2"));
		Assert.Equal(0, Pc.setelit);
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Tallennus_jossa_taso_mutta_kesken_oleva_tutoriaali_nollataan_kaynnistyksessa()
	{
		// A save with a level but the tutorial at step 7 is wiped on start, and the game ends.
		PlayerPrefs.SetInt("Level", 4);
		PlayerPrefs.SetInt("Tutorial", 7);
		PlayerPrefs.SetInt("Slices", 300);
		PlayerPrefs.Save();
		Kaynnista();
		Aja("wait 2");
		Assert.True(Host.Ended);
		Assert.Equal("", File.ReadAllText(prefsTiedosto));
	}

	[Fact]
	public void Etukertoimet_kasvavat_lahjoitusten_maarasta()
	{
		PlayerPrefs.SetInt("Prestige1", 4);
		PlayerPrefs.SetInt("Prestige2", 2);
		Tallennettu(prestige0: 3);
		float[][] odotetut = {
			new float[] { 1, 3, 5, 6, 8 },
			new float[] { 1, 1.1f, 1.15f, 1.18f, 1.24f },
			new float[] { 1, 2, 3, 4, 6 } };
		int[] kerrat = { 0, 1, 2, 3, 5 };
		// Rows are the three causes and columns the donation counts 0, 1, 2, 3 and 5. Cause 3 has
		// no multiplier and returns 0.
		for (int t = 0; t < 3; t++)
			for (int i = 0; i < kerrat.Length; i++)
				Assert.Equal(odotetut[t][i], Pc.HaePrestigeEtuKerroin(t, kerrat[i]), 4);
		Assert.Equal(0, Pc.HaePrestigeEtuKerroin(3, 1));

		// The saved counts are in force.
		Assert.Equal(6, Kentta<float>(GameObject.Find("Spawner").GetComponent<SpawnIhmiset>(), "elainPrestigeKerroin"));
		Assert.Equal(1.21f, Kentta<TyontekijaController>(Pc, "tc").prestigePalkkaKerroin, 4);
		Assert.Equal(3, Kentta<int>(Pc, "prestigeHeittoKerroin"));
		Assert.Equal(9, Pc.HaePrestigeKerrat());
	}

	[Fact]
	public void Lahjoitus_sailyttaa_vain_tallennettavan_kultaiset_elaimet_ja_kiertueen_kerjalaiset()
	{
		Tallennettu();
		// Donating to cause 0 takes Prestige0 from 1 to 2, and the listed keys are kept.
		Lahjoita(0);
		foreach (string avain in new[] { "Setelit", "paivatPutkeen", "KolikoitaHeitetty", "Prestige0", "paita3",
			"Sisustus_0_3", "NykyinenSisustus_0", "ElainLevelEnnenPrestigea", "Tutorial", "AdFree" })
			Assert.True(PlayerPrefs.HasKey(avain), avain);
		Assert.Equal(new[] { 44, 4, 777, 2, 1, 1, 3, 9 }, Array.ConvertAll(new[] { "Setelit", "paivatPutkeen", "KolikoitaHeitetty",
			"Prestige0", "paita3", "Sisustus_0_3", "NykyinenSisustus_0", "ElainLevelEnnenPrestigea" }, a => PlayerPrefs.GetInt(a)));
		// Progress keys are read with a default of 0, so a deleted key and a zeroed one both pass.
		foreach (string avain in new[] { "Ymparistolevel", "ElainLevel", "KauppaCPM1", "KauppaYmparisto0" })
			Assert.Equal(avain + " 0", avain + " " + PlayerPrefs.GetInt(avain, 0));
		Assert.Equal(0, Pc.slices);
		TyontekijaController tc = Kentta<TyontekijaController>(Pc, "tc");
		// Only the level-7 worker stays. It is now worker 0, profession 8, level 7, still named
		// Tyo1, and sits in room 1.
		Assert.Equal("Tyo1", tc.HaeHuoneenTyontekijanNimi(1));
		Assert.Equal(new[] { 1, 8, 7, 2 }, Array.ConvertAll(new[] { "OmatTyontekijat", "AmmattiNro0", "TyontekijaLevel0", "Huonetila1" }, a => PlayerPrefs.GetInt(a)));

		// The tour and its two beggars are remembered, while the tour itself is no longer owned.
		Assert.Equal(new[] { 1, 2, 0 }, Array.ConvertAll(new[] { "ImperiumOstettuEnnenPrestigea", "KerjalaistenMaaraEnnenPrestigea", "ImperiumOstettu" }, a => PlayerPrefs.GetInt(a)));

		// Animals bought back up to gold level: the levels owned before the donation are free; the
		// tour bought again at level 25 comes with its two beggars.
		Host.Quit();
		PlayerPrefs.SetInt("Level", 25);
		PlayerPrefs.SetInt("ElainLevel", 6);
		PlayerPrefs.SetInt("KauppaYmparisto0", 6);
		PlayerPrefs.SetInt("KirjastossaVierailtu", 1);
		PlayerPrefs.Save();
		Host.Reset();
		Kaynnista();
		Aja("wait 2", "click ShopNappi", "click KauppaKategoria2", "wait 0.2");
		TextMesh hinta = Array.Find(GameObject.Find("KauppaObject_Ymparisto0").GetComponentsInChildren<TextMesh>(), t => t.name == "Cost");
		Assert.Equal("FREE", hinta.text);
		Aja("click ShopNappi", "wait 0.5");
		Mene("Imperium");
		Aja("click ImperiumOstettava", "wait 0.5",
			"click OstaImperiumVC", "wait 0.5", "click YNappi", "wait 0.5");
		// A tutorial value of 50 means buying the tour again does not rerun its tutorial.
		Assert.Equal(50, Pc.HaeImperiumTutorial());
		Assert.Equal("3,4,5,0,-1,1,2", GameObject.Find("ImperiumKerjalainen1").GetComponent<Ihminen>().HaeVaateKoodi());

		// A second donation at animal level 6: no gold level is carried over, and the counts add up.
		Lahjoita(0);
		Assert.False(PlayerPrefs.HasKey("ElainLevelEnnenPrestigea"));
		Assert.Equal(3, PlayerPrefs.GetInt("Prestige0"));
		Assert.Empty(Virheet());
	}
}
