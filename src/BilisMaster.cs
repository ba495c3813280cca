/*
 * Runs a small ball game: a click strikes every ball at a random speed and direction, and
 * collision reports from balls are paired so each ball of a pair gets the other's motion. After
 * four holings a click puts the balls back and shows maila again.
 */
using UnityEngine;
using System;

[Serializable]
public class BilisMaster : MonoBehaviour 
{
	public BilisPainallus[] pallot;
	public GameObject maila;

	private int aiempipallo=-1;
	private bool peliloppu;
	private bool kaikkivalmiita = true;
	private int pallotReijassa;

	/// <summary>
	/// The first report stores its index and waits. A second report with a different index resolves
	/// the pair and clears it, and a repeat of the same index is ignored.
	/// </summary>
	public virtual void AsetaTormays(int palloInd)
	{
		if (aiempipallo == -1)
			aiempipallo = palloInd;
		else if (palloInd != aiempipallo)
		{
			// The first ball's values are cached so the second call gets them as they were before
			// the first call.
			Vector2 vekt = pallot[aiempipallo].suunta;
			float nopeus = pallot[aiempipallo].nopeus;

			pallot[aiempipallo].LaskeTormays(pallot[palloInd].suunta, pallot[palloInd].nopeus);
			pallot[palloInd].LaskeTormays(vekt, nopeus);

			aiempipallo = -1;
		}
	}

	public virtual void AsetaPalloReijassa()
	{
		pallotReijassa++;

		// With four or more holings counted, the round ends.
		if (pallotReijassa >= 4)
			PeliLoppu();
	}

	public virtual void AsetaPallotAlkuun()
	{
		for(int i=0;i<pallot.Length;i++)
			pallot[i].AsetaAlkuun();
	}

	public virtual void LyoPallot()
	{
		maila.SetActive(false);
		kaikkivalmiita = false;

		for (int i=0;i<pallot.Length;i++)
			StartCoroutine(pallot[i].Liiku(ArvoNopeus(), ArvoSuunta(), ArvoSuunta()));
	}


	public virtual void PeliLoppu() { peliloppu = true; }
	public virtual void TarkistaValmis() { kaikkivalmiita = KaikkiValmiina(); }
	public virtual bool KaikkiValmiina() 
	{
		for(int i=0;i<pallot.Length;i++)
			if (!pallot[i].valmis)
				return false;

		return true; 
	}


	public virtual void KasitteleMouseDown()
	{
		// After the game ends a click resets it, and the next click strikes the balls. While balls
		// are not all ready, clicks do nothing.
		if (peliloppu)
		{
			AsetaPallotAlkuun();
			peliloppu = false;
			kaikkivalmiita = true;
			pallotReijassa = 0;
			maila.SetActive(true);
		}
		else if (!peliloppu && kaikkivalmiita) {
			LyoPallot();
		}
	}


	public virtual float ArvoNopeus() {	return UnityEngine.Random.Range(1.5f, 3.5f);	}
	public virtual float ArvoSuunta() {	return UnityEngine.Random.Range(-1f, 1f);	}

}
