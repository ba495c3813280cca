using UnityEngine;

/// <summary>A text that shrinks to fit its place when it is longer than mahtuu characters.</summary>
[System.Serializable]
public class TekstiSkaalaaja : MonoBehaviour {
	
	public int mahtuu = 6;
	
	public float koko = 1f;
	
	public virtual void AsetaTeksti(string teksti) {
		TextMesh tm = (TextMesh)GetComponent(typeof(TextMesh));
		tm.text = teksti;
		tm.characterSize = teksti.Length > mahtuu ? koko * mahtuu / teksti.Length : koko;
	}
	
}
