using UnityEngine;

/// <summary>The extra clothes of the tour beggars: shirts, and trousers with the shoes of the same number.</summary>
[System.Serializable]
public class KerjalaisVaatteet {
	
	public Sprite[] paidat;
	
	public Sprite[] ylajalat;
	
	public Sprite[] jalat;
	
}
