using UnityEngine;
using System.Collections;

/// <summary>
/// The wheel of fortune: every sector is a prize ("Every spin wins!"), coins multiplied by the
/// place's coin multiplier that AlustaTekstit brings, or virtual cards, written as a negative number
/// as PeliController.LopetaOnnenPyora takes them. A tap on the wheel (Pyorita) spins it once; it
/// slows down onto a sector drawn at random and pays that prize.
/// </summary>
[System.Serializable]
public class OnnenPyoraManager : MonoBehaviour {
	
	public int[] palkinnot;
	
	public TextMesh[] tekstit;
	
	public Transform pyora;
	
	public float pyorimisAika = 4;
	
	private int kerroin;
	private int sektori;
	private bool pyoraytetty = true;
	
	public virtual void AlustaTekstit(int uusiKerroin) {
		kerroin = uusiKerroin;
		for (int i = 0; i < palkinnot.Length; i++)
			tekstit[i].text = palkinnot[i] < 0 ? (-palkinnot[i]) + " VC" : Tietoja.MuotoileRahamaara(palkinnot[i] * kerroin);
		pyoraytetty = false;
	}
	
	public virtual void Pyorita() {
		if (pyoraytetty)
			return;
		pyoraytetty = true;
		sektori = Random.Range(0, palkinnot.Length);
		StartCoroutine(Pyori());
	}
	
	public virtual IEnumerator Pyori() {
		float kulma = 360 * 4 + sektori * 360f / palkinnot.Length;
		for (float t = 0; t < pyorimisAika; t += Time.deltaTime) {
			float jaljella = 1 - t / pyorimisAika;
			pyora.localEulerAngles = new Vector3(0, 0, kulma * (1 - jaljella * jaljella));
			yield return null;
		}
		pyora.localEulerAngles = new Vector3(0, 0, kulma);
		int voitto = palkinnot[sektori] < 0 ? palkinnot[sektori] : palkinnot[sektori] * kerroin;
		PeliController pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		pc.StartCoroutine(pc.LopetaOnnenPyora(voitto));
	}
	
}
