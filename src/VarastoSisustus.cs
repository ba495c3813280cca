using UnityEngine;

/// <summary>One choice of a garage category: name, text, price, picture, whether it is bought, and the
/// place level it needs.</summary>
[System.Serializable]
public class VarastoSisustus {
	
	public string nimi;
	
	public string desc;
	
	public int hinta;
	
	public Sprite kuva;
	
	public bool avattu;
	
	public int ymparistolevel;
	
}
