using UnityEngine;

/// <summary>A place where the beggar begs: its name, the lanes of the walkers, the beggar's spot,
/// its picture and the share camera's view.</summary>
[System.Serializable]
public class Paikat {
	
	public string nimi;
	
	public GameObject paikkaObj;
	
	public float[] kavelevienY;
	
	public Vector3 kerjalaisenPaikka;
	
	public Sprite pikkuKuva;
	
	public Vector2 scKameraPaikka;
	
	public float scKameraSize = 1;
	
}
