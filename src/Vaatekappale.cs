using UnityEngine;

/// <summary>One clothes item: its name, picture and price in coins. A special item is not sold: a
/// level, a hire, a holiday or the ultimate donation unlocks it.</summary>
[System.Serializable]
public class Vaatekappale {
	
	public string nimi;
	
	public Sprite sprite;
	
	public int hinta;
	
	public bool erikois;
	
}
