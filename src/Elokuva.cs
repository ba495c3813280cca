using UnityEngine;
using System.Collections;

/// <summary>A film of the shop, the prefab of Elokuvat.myPrefab: it plays for kesto seconds, then
/// tells the controller that film nro has ended and goes away.</summary>
[System.Serializable]
public class Elokuva : MonoBehaviour {
	
	public int nro;
	
	public float kesto = 10;
	
	public virtual IEnumerator Start() {
		yield return new WaitForSeconds(kesto);
		((PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController))).LopetaElokuva(nro);
		Destroy(gameObject);
	}
	
}
