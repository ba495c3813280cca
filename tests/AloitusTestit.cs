/*
 * Starts the game from an empty or a seeded save and checks three things: what the first screens
 * show, what the autosave writes to the PlayerPrefs file, and what a restart brings back.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The start: a new game, a saved game, and saving.</summary>
public class AloitusTestit : PeliPohja
{
	/// <summary>
	/// Seeds a save past the tutorial, with level 12, 5000 coins and 7 cards, and it must run
	/// before Kaynnista so the start reads these values.
	/// </summary>
	private static void Tallennettu()
	{
		PlayerPrefs.SetInt("Level", 12);
		PlayerPrefs.SetInt("Slices", 5000);
		PlayerPrefs.SetInt("Setelit", 7);
		PlayerPrefs.SetInt("Tutorial", 50);
		PlayerPrefs.SetInt("KauppaCPM1", 1);
		PlayerPrefs.Save();
	}

	[Fact]
	public void Uusi_peli_alkaa_tutoriaalin_ensimmaisesta_vaiheesta_ja_pysyy_virheettomana()
	{
		Kaynnista();
		Aja("wait 2");
		Assert.StartsWith("Look at this poor fellow", Teksti("tutTekstia2"));
		Assert.Equal("1|11", Teksti("tutTekstia"));
		Assert.Equal("0", Teksti("sText"));
		Aja("wait 600");
		Assert.Empty(Virheet());
	}

	[Fact]
	public void Tallennettu_peli_nayttaa_tason_kolikot_ja_kortit_ilman_tutoriaalia()
	{
		Tallennettu();
		Kaynnista();
		Aja("wait 2");
		Assert.Equal("12", Teksti("LevelTeksti"));
		// The coin count is shown with a thousands separator, so 5000 reads 5,000.
		Assert.Equal("5,000", Teksti("sText"));
		Assert.Equal("7", Teksti("seteliText"));
		Assert.Null(GameObject.Find("TutorialTausta"));
		Assert.Empty(Virheet());
	}

	/// <summary>The int kept in the PlayerPrefs file under the key, as the next start reads it.</summary>
	private int Tiedostossa(string avain)
	{
		// An int line reads i, tab, key, tab, value, so the third field is the number, and -1
		// means the key was not in the file.
		foreach (string rivi in File.ReadAllLines(prefsTiedosto))
			if (rivi.StartsWith("i\t" + avain + "\t"))
				return int.Parse(rivi.Split('\t')[2]);
		return -1;
	}

	[Fact]
	public void Automaattitallennus_ja_lopetus_tallentavat_ja_seuraava_kaynnistys_palauttaa()
	{
		Tallennettu();
		Kaynnista();
		// At 119 seconds the file still holds the seeded 5000, and two seconds later it holds
		// more, so the autosave falls between these two waits.
		Aja("wait 119");
		Assert.Equal(5000, Tiedostossa("Slices"));
		Aja("wait 2");
		Assert.True(Tiedostossa("Slices") > 5000);
		Assert.Equal(12, Tiedostossa("Level"));

		Aja("wait 30");
		// The restart must bring back at least the coins held just before quitting.
		int ennenLopetusta = Pc.slices;
		KaynnistaUudelleen();
		Aja("wait 2");
		Assert.True(Pc.slices >= ennenLopetusta, Pc.slices + " < " + ennenLopetusta);
		Assert.Equal(12, Pc.level);
		Assert.Empty(Virheet());
	}
}
