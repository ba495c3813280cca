using UnityEngine;
using System.Collections;

/// <summary>
/// A scratch card (the prefabs Arpa and Arpa2, the animal-fever card): nine fields hide symbols,
/// each symbol stands for a prize, and three of the same win it ("Match 3 to win!"). A tap on a
/// field scratches it (Raaputa); when all are open the card tells PeliController.ArpaValmis the
/// prize, 0 for none, and goes away when the result has been shown.
/// </summary>
[System.Serializable]
public class Raaputusarpa : MonoBehaviour {
	
	// The prize of each symbol, whether it is paid in virtual cards, and its picture.
	public int[] voitot;
	
	public bool[] seteleina;
	
	public Sprite[] symbolit;
	
	public SpriteRenderer[] kentat;
	
	public float voittoTodennakoisyys = 0.3f;
	
	private int[] arvotut;
	private bool[] raaputettu;
	private int raaputettuja;
	private int voittoSymboli = -1;
	
	public virtual void Start() {
		Arvo();
	}
	
	/// <summary>A winning card has three of one symbol; every other symbol is on it at most twice.</summary>
	public virtual void Arvo() {
		arvotut = new int[kentat.Length];
		raaputettu = new bool[kentat.Length];
		int[] maarat = new int[voitot.Length];
		voittoSymboli = Random.value < voittoTodennakoisyys ? Random.Range(0, voitot.Length) : -1;
		for (int i = 0; i < arvotut.Length; i++)
			arvotut[i] = -1;
		for (int n = 0; voittoSymboli >= 0 && n < 3; n++) {
			int kentta = Random.Range(0, arvotut.Length);
			while (arvotut[kentta] >= 0)
				kentta = Random.Range(0, arvotut.Length);
			arvotut[kentta] = voittoSymboli;
			maarat[voittoSymboli]++;
		}
		for (int i = 0; i < arvotut.Length; i++) {
			if (arvotut[i] >= 0)
				continue;
			int s = Random.Range(0, voitot.Length);
			while (maarat[s] >= 2)
				s = Random.Range(0, voitot.Length);
			arvotut[i] = s;
			maarat[s]++;
		}
	}
	
	public virtual void Raaputa(int nro) {
		if (raaputettu[nro])
			return;
		raaputettu[nro] = true;
		kentat[nro].sprite = symbolit[arvotut[nro]];
		raaputettuja++;
		if (raaputettuja < kentat.Length)
			return;
		PeliController pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		if (voittoSymboli >= 0)
			pc.StartCoroutine(pc.ArpaValmis(voitot[voittoSymboli], seteleina[voittoSymboli]));
		else
			pc.StartCoroutine(pc.ArpaValmis(0, false));
		// ArpaValmis shows the result for 4.5 seconds before it goes back.
		Destroy(gameObject, 4.5f);
	}
	
}
