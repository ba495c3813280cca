using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>Tests of the game: scene 0 is built by the start's own code, and driven with the host's commands.</summary>
public abstract class PeliPohja : Pohja
{
	/// <summary>Whether the saved games of the test have already had this year's holiday greetings
	/// (their gifts and windows), so that a test run on a holiday sees the game of any other day.</summary>
	protected bool juhlatTervehditty = true;

	protected PeliPohja()
	{
		Skene.Rekisteroi();
		Action rakenna = Host.Scenes[0];
		Host.Scenes[0] = () =>
		{
			rakenna();
			if (juhlatTervehditty && Skene.pc.OnkoJouluAika())
				PlayerPrefs.SetInt("JouluToivotus", 1);
			if (juhlatTervehditty && Skene.pc.OnkoYstavanpaivanAika())
				PlayerPrefs.SetInt("YstavanpaivaToivotus", 1);
		};
	}

	/// <summary>Starts the program: builds scene 0, as a player's start does.</summary>
	protected void Kaynnista()
	{
		Host.LoadScene(0);
	}

	/// <summary>Quits, then starts again from what was saved.</summary>
	protected void KaynnistaUudelleen()
	{
		Host.Quit();
		Host.Reset();
		Host.LoadScene(0);
	}

	protected static PeliController Pc => (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));

	/// <summary>Carries out the commands, one a line.</summary>
	protected static void Aja(params string[] komennot)
	{
		foreach (string k in komennot)
			Host.Command(k);
	}

	/// <summary>To a view beside the street (Imperium, Kirjasto, Tyot, Home) with the arrows, as a
	/// player goes there.</summary>
	protected static void Mene(string paikka)
	{
		int kohde = Array.IndexOf(new[] { "Imperium", "Kirjasto", "Tyot", "Home" }, paikka) - 1;
		SwipeControl sw = (SwipeControl)GameObject.Find("Main Camera").GetComponent(typeof(SwipeControl));
		for (int i = 0; i < 4 && sw.kuvakulma != kohde; i++)
			Aja("click " + (sw.kuvakulma < kohde ? "NuoliOikea" : "NuoliVasen"), "wait 1");
	}

	protected static string Teksti(string nimi) => ((TextMesh)GameObject.Find(nimi).GetComponent(typeof(TextMesh))).text;

	/// <summary>Every exception and "has no receiver" line written so far.</summary>
	protected static List<string> Virheet() =>
		Host.Output.Where(r => r.Contains("Exception") || r.Contains("has no receiver") || r.StartsWith("send:") || r.StartsWith("click:")).ToList();

	/// <summary>A private field of an object, read as the game's own code reads it.</summary>
	protected static T Kentta<T>(object o, string nimi) =>
		(T)o.GetType().GetField(nimi, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(o);
}
