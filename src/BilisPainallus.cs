using UnityEngine;
using System.Collections;

/// <summary>A billiard ball: it rolls, bounces, hits the others and drops into a pocket.</summary>
[System.Serializable]
public class BilisPainallus : MonoBehaviour {
	
	public Vector2 suunta;
	
	public float nopeus;
	
	public bool valmis = true;
	
	public virtual void AsetaAlkuun() { throw new System.NotImplementedException("K"); }
	public virtual void LaskeTormays(Vector2 toisenSuunta, float toisenNopeus) { throw new System.NotImplementedException("K"); }
	public virtual IEnumerator Liiku(float alkuNopeus, float suuntaX, float suuntaY) { throw new System.NotImplementedException("K"); }

}
