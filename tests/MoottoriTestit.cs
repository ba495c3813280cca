using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The scripts of the first build files, run on the start's scene: the breakfast menu and the
/// sprite animations of the top bar.</summary>
public class MoottoriTestit : PeliPohja
{
	/// <summary>A saved game after the tutorial, last played yesterday on a streak of two days.</summary>
	private void Eilen()
	{
		PlayerPrefs.SetInt("Tutorial", 50);
		PlayerPrefs.SetInt("Level", 5);
		DateTime eilen = DateTime.Now.AddDays(-1);
		PlayerPrefs.SetInt("edellinenPaiva", eilen.DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", eilen.Year);
		PlayerPrefs.SetInt("paivatPutkeen", 2);
		Kaynnista();
	}

	[Fact]
	public void Aamiaislista_arvotaan_uutena_paivana_aukeaa_sulkeutuu_ja_seuraava_kaynnistys_nayttaa_saman()
	{
		Eilen();
		Aja("wait 1", "click ContinueNappi", "wait 1", "send PeliController AvaaRuokalista", "wait 0.5");
		string lista = Teksti("RuokalistaTeksti");
		Assert.Equal("<color=#aba092>Today's Breakfast</color>\n\n" + PlayerPrefs.GetString("rLista0") + "\n" + PlayerPrefs.GetString("rLista1")
			+ "\n" + PlayerPrefs.GetString("rLista2"), lista);
		Assert.DoesNotContain("\n\n\n", lista);
		Aja("send PeliController AvaaRuokalista", "wait 0.1");
		Assert.NotNull(GameObject.Find("Ruokalista"));
		Aja("wait 0.1");
		Assert.Null(GameObject.Find("Ruokalista"));
		KaynnistaUudelleen();
		Aja("wait 2", "send PeliController AvaaRuokalista", "wait 0.5");
		Assert.Equal(lista, Teksti("RuokalistaTeksti"));
		Assert.Empty(Virheet());
	}

	/// <summary>Each change of the object's sprite over the given seconds, with the time from the first change.</summary>
	private static List<string> Muutokset(string nimi, float sekunnit)
	{
		SpriteRenderer sr = GameObject.Find(nimi).GetComponent<SpriteRenderer>();
		List<string> muutokset = new List<string>();
		Sprite edellinen = sr.sprite;
		float alku = -1;
		for (int i = 0; i < sekunnit / Host.FrameStep; i++)
		{
			Host.RunFrame();
			if (sr.sprite == (object)edellinen)
				continue;
			if (alku < 0)
				alku = Time.time;
			muutokset.Add((Time.time - alku).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " " + sr.sprite.name);
			edellinen = sr.sprite;
		}
		return muutokset;
	}

	[Fact]
	public void Sprite_vaihtuu_animNopeuden_valein_ja_pysahtyy_kierrosten_jalkeen_kuvaan_nolla()
	{
		Eilen();
		Aja("wait 1", "click ContinueNappi", "wait 1", "click DailyRewards");
		// The card of the day's reward plays the card's animation once round.
		Assert.Equal(new[] { "0.00 ylaSeteli1", "0.10 ylaSeteli2", "0.20 ylaSeteli3", "0.30 ylaSeteli0" }, Muutokset("ylaSeteli", 3));
		// Started again with two rounds, it plays both.
		((SpriteAnimaatio)GameObject.Find("ylaSeteli").GetComponent(typeof(SpriteAnimaatio))).kierrokset = 2;
		Pc.LisaaSeteli(1);
		Assert.Equal(8, Muutokset("ylaSeteli", 3).Count);
	}

	[Fact]
	public void Kierroksen_lopussa_odotetaan_delayPaadyssa()
	{
		Eilen();
		// The top coin waits 0.5 s at the end of each round: its next round starts at 1.15, not 0.65.
		Assert.Equal(new[] { "0.00 ylakolikkoGUI1", "0.10 ylakolikkoGUI2", "0.20 ylakolikkoGUI3", "0.30 ylakolikkoGUI0", "0.90 ylakolikkoGUI1" },
			Muutokset("ylakolikkoGUI", 1.2f));
		// Started again while it waits at the end, it goes on waiting.
		SpriteRenderer sr = GameObject.Find("ylakolikkoGUI").GetComponent<SpriteRenderer>();
		while (sr.sprite.name != "ylakolikkoGUI0")
			Host.RunFrame();
		((SpriteAnimaatio)sr.GetComponent(typeof(SpriteAnimaatio))).Kaynnista();
		Assert.Empty(Muutokset("ylakolikkoGUI", 0.45f));
	}
}
