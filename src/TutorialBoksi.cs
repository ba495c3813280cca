using UnityEngine;
using System.Collections;

/// <summary>The tutorial's text box: at each step it drops down into its place again.</summary>
[System.Serializable]
public class TutorialBoksi : MonoBehaviour {
	
	public float nousu = 1f;
	
	public float aika = 0.3f;
	
	private Vector3 paikka;
	private float kohta = 1f;
	
	public virtual void Awake() {
		paikka = transform.localPosition;
	}
	
	public virtual void Update() {
		if (kohta >= 1f)
			return;
		kohta = Mathf.Min(1f, kohta + Time.deltaTime / aika);
		transform.localPosition = paikka + new Vector3(0, nousu * (1f - kohta), 0);
	}
	
	public virtual void SiirraAlas() {
		kohta = 0f;
		transform.localPosition = paikka + new Vector3(0, nousu, 0);
	}
	
}
