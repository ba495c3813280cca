using UnityEngine;

/// <summary>A film in the shop: the prefab that plays it and the exp it gives.</summary>
[System.Serializable]
public class Elokuvat {
	
	public GameObject myPrefab;
	
	public int palkintoExp;
	
}
