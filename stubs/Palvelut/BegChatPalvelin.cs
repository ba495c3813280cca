// Stand-in for the BegChat server (the game's chat with strangers over the internet). It sits on the
// object "Network" of the BegChat view, connects when the view appears (or fails, answering
// PongLineEpaonnistui, when the environment variable BEGCHAT is "offline"), and plays the stranger:
// a greeting, a gift back for a gift (GiftVastaanotettu), an invitation to its garage (accepted with
// HyvaksyKutsu: BegchatInviteHyvaksytty with its garage code), and a yes to the player's invitation
// (KutsuVarastoon: BegChatOmaInviteHyvaksytty). It takes AloitaLopetaPeli, LahetaGift and the
// answers VastaanotaOmatPrestigeKerrat, VastaanotaOmaVarasto and VastaanotaVarastoAvattu to what it
// asks of PeliController (CHaePrestigeKerrat, CHaeVarastokoodi, CHaeOnkoVarastoAvattu); leaving
// answers LopetaPongline, true when the chat went on in a garage. Each thing it does prints a line.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BegChatPalvelin : MonoBehaviour
{
	public TextMesh chatTeksti;
	public GameObject stranger;
	public GameObject kutsuNappi;

	private static readonly string[] tervehdykset = { "Hi!", "Hello there!", "Hey, nice outfit!", "Got any coins?" };

	private GameObject pc;
	private List<string> rivit = new List<string>();
	private bool varastossa;
	private bool varastoAvattu;

	private IEnumerator Start()
	{
		pc = GameObject.Find("PeliController");
		Kirjoita("Connecting...");
		yield return new WaitForSeconds(1.5f);
		if (Environment.GetEnvironmentVariable("BEGCHAT") == "offline")
		{
			Debug.Log("BegChat server: no connection");
			pc.SendMessage("PongLineEpaonnistui");
			yield break;
		}
		Debug.Log("BegChat server: connected to a stranger");
		stranger.SetActive(true);
		stranger.SendMessage("ArvoVaatteet");
		pc.SendMessage("CHaePrestigeKerrat");
		Kirjoita("You're now chatting with a stranger.");
		yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 3f));
		Kirjoita("Stranger: " + tervehdykset[UnityEngine.Random.Range(0, tervehdykset.Length)]);
		yield return new WaitForSeconds(UnityEngine.Random.Range(5f, 10f));
		Kirjoita("Stranger invites you to see their garage.");
		kutsuNappi.SetActive(true);
	}

	private void Kirjoita(string rivi)
	{
		rivit.Add(rivi);
		if (rivit.Count > 6)
			rivit.RemoveAt(0);
		chatTeksti.text = string.Join("\n", rivit);
	}

	public void AloitaLopetaPeli()
	{
		Debug.Log("BegChat server: left the chat");
		pc.SendMessage("LopetaPongline", varastossa);
	}

	public void LahetaGift()
	{
		Debug.Log("BegChat server: a gift to the stranger");
		Kirjoita("You sent the stranger a gift!");
		StartCoroutine(LahetaGiftTakaisin());
	}

	private IEnumerator LahetaGiftTakaisin()
	{
		yield return new WaitForSeconds(1.5f);
		Debug.Log("BegChat server: a gift from the stranger");
		Kirjoita("Stranger: Thanks! Here's one for you.");
		pc.SendMessage("GiftVastaanotettu");
	}

	public void VastaanotaOmatPrestigeKerrat(int kerrat)
	{
		Debug.Log("BegChat server: the stranger sees " + kerrat + " prestige");
	}

	public void VastaanotaOmaVarasto(string koodi)
	{
		Debug.Log("BegChat server: garage " + koodi + " to the stranger");
	}

	public void VastaanotaVarastoAvattu(bool avattu)
	{
		varastoAvattu = avattu;
	}

	/// <summary>The player's button: invites the stranger to see the player's garage.</summary>
	public void KutsuVarastoon()
	{
		pc.SendMessage("CHaeOnkoVarastoAvattu");
		if (!varastoAvattu)
		{
			Kirjoita("Your garage isn't open yet.");
			return;
		}
		pc.SendMessage("CHaeVarastokoodi");
		Kirjoita("You invited the stranger to your garage.");
		StartCoroutine(HyvaksyOmaKutsu());
	}

	private IEnumerator HyvaksyOmaKutsu()
	{
		yield return new WaitForSeconds(1.5f);
		varastossa = true;
		pc.SendMessage("BegChatOmaInviteHyvaksytty");
	}

	/// <summary>The player's button: accepts the stranger's invitation; its garage is drawn at random.</summary>
	public void HyvaksyKutsu()
	{
		kutsuNappi.SetActive(false);
		varastossa = true;
		int[] koodi = { UnityEngine.Random.Range(0, 9), UnityEngine.Random.Range(0, 6), UnityEngine.Random.Range(0, 6),
			UnityEngine.Random.Range(0, 6), UnityEngine.Random.Range(0, 6) };
		Debug.Log("BegChat server: the stranger's garage " + string.Join(",", koodi));
		pc.SendMessage("BegchatInviteHyvaksytty", string.Join(",", koodi));
	}
}
