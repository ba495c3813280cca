using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The scripts of the first build files, run by the host: breakfast menu, sprite animation, reset.</summary>
public class MoottoriTestit : Pohja
{
	[Fact]
	public void Aamiaislista_arvotaan_tallennetaan_ja_toinen_lataa_saman()
	{
		UnityEngine.Random.InitState(7);
		Satunnaisuutta arpoja = new GameObject("Satunnaisuutta").AddComponent<Satunnaisuutta>();
		Satunnaisuutta lukija = new GameObject("Toinen").AddComponent<Satunnaisuutta>();
		arpoja.ArvoRuokalista();
		Host.Wait(1);
		lukija.LataaRuokalista();

		Assert.Equal(arpoja.rKokoLista, lukija.rKokoLista);
		Assert.All(arpoja.rKokoLista, r => Assert.False(string.IsNullOrEmpty(r)));
		Assert.Equal(arpoja.rKokoLista[2], PlayerPrefs.GetString("rLista2"));
		string teksti = lukija.HaeRuokalista();
		Assert.StartsWith("<color=#aba092>Today's Breakfast</color>\n\n", teksti);
		Assert.EndsWith(string.Join("\n", arpoja.rKokoLista), teksti);
	}

	private static VarastoSpriteAnim Animaatio(float nopeus, int kierrokset, float viive)
	{
		Host.Scenes[0] = () =>
		{
			GameObject go = new GameObject("Anim");
			go.AddComponent<SpriteRenderer>();
			VarastoSpriteAnim a = go.AddComponent<VarastoSpriteAnim>();
			a.spritet = new[] { new Sprite("s0"), new Sprite("s1"), new Sprite("s2") };
			a.animNopeus = nopeus;
			a.kierrokset = kierrokset;
			a.delayPaadyssa = viive;
		};
		Host.LoadScene(0);
		return GameObject.Find("Anim").GetComponent<VarastoSpriteAnim>();
	}

	/// <summary>Each change of sprite with the time it happened, over the given seconds.</summary>
	private static List<string> Muutokset(VarastoSpriteAnim a, float sekunnit)
	{
		SpriteRenderer sr = a.GetComponent<SpriteRenderer>();
		List<string> muutokset = new List<string>();
		Sprite edellinen = sr.sprite;
		for (int i = 0; i < sekunnit / Host.FrameStep; i++)
		{
			Host.RunFrame();
			if (sr.sprite != (object)edellinen)
				muutokset.Add(Time.time.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " " + (sr.sprite == null ? "-" : sr.sprite.name));
			edellinen = sr.sprite;
		}
		return muutokset;
	}

	[Fact]
	public void Sprite_vaihtuu_animNopeuden_valein_ja_pysahtyy_kierrosten_jalkeen_kuvaan_nolla()
	{
		VarastoSpriteAnim a = Animaatio(0.1f, 2, 0);
		Assert.Equal(new[] { "0.15 s0", "0.25 s1", "0.35 s2", "0.45 s0", "0.55 s1", "0.65 s2", "0.75 s0" }, Muutokset(a, 2));
	}

	[Fact]
	public void Kierroksen_lopussa_odotetaan_delayPaadyssa()
	{
		VarastoSpriteAnim a = Animaatio(0.1f, 0, 0.5f);
		// After s2 the sprite returns to s0 one step later; the next round starts 0.5 s later than
		// it would, its first frame (s0) at 0.95 and s1 at 1.05.
		Assert.Equal(new[] { "0.15 s0", "0.25 s1", "0.35 s2", "0.45 s0", "1.05 s1" }, Muutokset(a, 1.1f));
	}

	[Fact]
	public void PysaytaJaVaihdaTyhja_jattaa_ilman_spritea()
	{
		VarastoSpriteAnim a = Animaatio(0.1f, 0, 0);
		Host.Wait(0.3f);
		a.PysaytaJaVaihdaTyhja();
		Host.Wait(1);
		Assert.Null(a.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void ResetScript_poistaa_kaikki_avaimet_myos_tiedostosta_ja_lopettaa_puolen_sekunnin_paasta()
	{
		PlayerPrefs.SetInt("Level", 12);
		PlayerPrefs.SetString("Nimi0", "Pekka");
		PlayerPrefs.Save();
		Host.Scenes[1] = () => new GameObject("Reset").AddComponent<ResetScript>();
		Host.LoadScene(1);

		Host.Wait(0.5f);
		Assert.False(PlayerPrefs.HasKey("Level"));
		Assert.Equal(string.Empty, File.ReadAllText(prefsTiedosto));
		Assert.False(Host.Ended);
		Host.Wait(0.1f);
		Assert.True(Host.Ended);
	}
}
