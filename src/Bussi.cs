using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>The tour bus. On a journey the beggars board and it drives off the road to the right;
/// it comes back from the left, and once fully at the stop Imperium gives the reward
/// (BussiTaysinPerilla). On its roof it carries a bag for each beggar, its picture by the bag's
/// tier (lootSpritet, 0 to 3), until the reward is taken.</summary>
[System.Serializable]
public class Bussi : MonoBehaviour {
	
	public Transform runkoTr;
	
	public Sprite[] lootSpritet;
	
	public float nopeus = 6f;
	
	public float poisMatka = 12f;
	
	private Vector3 alkupaikka;
	private Vector3 kohde;
	private List<GameObject> sisalto = new List<GameObject>();
	
	public virtual void Awake() {
		alkupaikka = transform.localPosition;
		kohde = alkupaikka;
	}
	
	public virtual void Update() {
		transform.localPosition = Vector3.MoveTowards(transform.localPosition, kohde, nopeus * Time.deltaTime);
	}
	
	public virtual void AsetaTestiversio() {
		nopeus *= 4;
	}
	
	public virtual void RakennaBussinSisalto(int kerjalaiset, int[] palkintojenTasot) {
		for (int i = 0; i < kerjalaiset; i++) {
			GameObject saalis = new GameObject("BussiSaalis" + i);
			saalis.AddComponent<SpriteRenderer>().sprite = lootSpritet[palkintojenTasot[i]];
			saalis.transform.parent = runkoTr;
			saalis.transform.localPosition = new Vector3(0.66f - 0.34f * i, 0.5f, 0);
			sisalto.Add(saalis);
		}
	}
	
	/// <summary>The bags go and the beggars step off to the stop.</summary>
	public virtual void TyhjennaBussinSisalto() {
		for (int i = 0; i < sisalto.Count; i++)
			Destroy(sisalto[i]);
		sisalto.Clear();
		HaeImperium().StartCoroutine("SiirraKerjalaisetPysakille", true);
	}
	
	public virtual IEnumerator SiirraBussi() {
		yield return HaeImperium().StartCoroutine("SiirraKerjalaisetBussiin", true);
		kohde = alkupaikka + new Vector3(poisMatka, 0, 0);
	}
	
	public virtual IEnumerator SiirraAlkupaikkaan() {
		StopCoroutine("SiirraBussi");
		transform.localPosition = alkupaikka - new Vector3(poisMatka, 0, 0);
		kohde = alkupaikka;
		while (Vector3.Distance(transform.localPosition, alkupaikka) > 0.01f)
			yield return null;
		HaeImperium().BussiTaysinPerilla();
	}
	
	public virtual void SiirraBussiPoisTielta() {
		kohde = alkupaikka + new Vector3(poisMatka, 0, 0);
		transform.localPosition = kohde;
	}
	
	private Imperium HaeImperium() {
		return (Imperium)GameObject.Find("Imperium").GetComponent(typeof(Imperium));
	}
	
}
