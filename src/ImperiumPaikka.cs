using UnityEngine;

/// <summary>A destination of the tour: its name, the level that opens it, the base trip time, the coin
/// loot at full recovery, the card loot draws, the recovery time and how far it has recovered.</summary>
[System.Serializable]
public class ImperiumPaikka {
	
	public string nimi;
	
	public int unlockLvl;
	
	public int perusmatka;
	
	public int peruslootCoins;
	
	public ImperiumVCLoot[] vcLoot;
	
	public int peruspalautuminen;
	
	public float palautumisPr = 1f;
	
	public ImperiumKarttaObj karttaObj;
	
	public Sprite pikkuSprite;
	
	public virtual float ArvoVCLoot() {
		throw new System.NotImplementedException("L");
	}
	
}
