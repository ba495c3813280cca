/*
 * Pools copies of kolikkoObject. Awake creates kMaara inactive copies, and Spawn activates the
 * first inactive copy at a position and calls PudotaSeteli on it. KierrataObj returns a copy by
 * deactivating it. When no copy is free, the pool grows by one, but that call spawns nothing.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Spawner : MonoBehaviour {
	
	public GameObject kolikkoObject;
	
	public int kMaara;
	
	public Transform[] seteliTr;
	
	public List<GameObject> kolikot;
	
	public Spawner() {
		kolikot = new List<GameObject>();
	}
	
	public virtual void Awake() {
		
		// Copies start inactive, parked at y 100 under the Kierratettavat object.
		for (int i = 0; i < kMaara; i++){
			GameObject koliko = GameObject.Instantiate(kolikkoObject);
			kolikot.Add(koliko);
			Vector3 KPos;
			KPos = kolikot[i].transform.position;
			KPos.y = 100;
			kolikot[i].transform.position = KPos;
			kolikot[i].transform.parent = (Transform)GameObject.Find("Kierratettavat").GetComponent(typeof(Transform));
			koliko.SetActive(false);
		}
		
	}
	
	public virtual void LisaaMaxKolikoidenmaaraa(int lisaysMaara) {
		
		for (int i = 0; i < lisaysMaara; i++){
			GameObject koliko = GameObject.Instantiate(kolikkoObject);
			kolikot.Add(koliko);
			Vector3 KPos;
			KPos = koliko.transform.position;
			KPos.y = 100;
			koliko.transform.position = KPos;
			koliko.transform.parent = (Transform)GameObject.Find("Kierratettavat").GetComponent(typeof(Transform));
			koliko.SetActive(false);
		}
		
	}
	
	public virtual void Spawnaa(int maara, Vector3 koord) {
		for (int i = 0; i < maara; i++)
		{
			Spawn(koord);
		}
	}
	
	public virtual void Spawn(Vector3 koord) {
		GameObject kolikko = EtsiKierratettavaObj();
		
		if (kolikko == null)
			return;
			
		kolikko.SetActive(true);
		kolikko.transform.position = koord;
		Seteli scriptti = (Seteli)kolikko.GetComponent(typeof(Seteli));
		scriptti.PudotaSeteli();
	}
	
	public virtual void KierrataObj(GameObject obj) {
		obj.SetActive(false);
	}
	
	/// <summary>
	/// Returns the first copy that isn't active in the hierarchy. With none free it adds one copy
	/// and returns null, so Spawnaa(5) with 3 free spawns 4: the 4th is dropped and the 5th uses
	/// the new copy.
	/// </summary>
	public virtual GameObject EtsiKierratettavaObj() {
		int i = 0;
		for (; i < kolikot.Count; i++){
			if (kolikot[i].activeInHierarchy == false)
			{
				return kolikot[i];
			}
			
		}
		
		Debug.Log("Ei tilaa");
		LisaaMaxKolikoidenmaaraa(1);
		
		return null;
	}
	
}
