using UnityEngine;
using System.Collections;

/// <summary>The car ride: the equipped car drives along the road at its speed while the camera
/// watches, then the ride is over (PeliController.LopetaAutoAnimaatio) and the prefab goes.</summary>
[System.Serializable]
public class AutoSceneManager : MonoBehaviour {
	
	public SpriteRenderer auto;
	
	public Transform tie;
	
	public float kesto = 5f;
	
	public virtual IEnumerator Kaynnista() {
		PeliController pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		auto.sprite = pc.varasto.HaeNykyinenSisustus(0).kuva;
		pc.AsetaKameranPaikka(transform.position.x, transform.position.y);
		
		// The road runs past the car at the car's speed.
		float nopeus = pc.varasto.HaeNAutonNopeus();
		for (float aika = 0; aika < kesto; aika += Time.deltaTime) {
			tie.localPosition = new Vector3(-(aika * nopeus) % 20f, tie.localPosition.y, 0);
			yield return null;
		}
		
		pc.LopetaAutoAnimaatio();
		Destroy(gameObject);
	}
	
}
