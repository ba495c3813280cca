using UnityEngine;

/// <summary>The text of the player's virtual cards.</summary>
[System.Serializable]
public class SeteliTeksti : MonoBehaviour {
	
	public virtual void AsetaTeksti(int setelit) {
		((TextMesh)GetComponent(typeof(TextMesh))).text = string.Format("{0:#,###0}", setelit);
	}
	
}
