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
	
	/// <summary>One card loot drawn by its weight (todennakoisyys): its number of cards.</summary>
	public virtual float ArvoVCLoot() {
		int summa = 0;
		for (int i = 0; i < vcLoot.Length; i++)
			summa += vcLoot[i].todennakoisyys;
		int arpa = Random.Range(0, summa);
		for (int i = 0; i < vcLoot.Length; i++) {
			arpa -= vcLoot[i].todennakoisyys;
			if (arpa < 0)
				return vcLoot[i].maara;
		}
		return 0;
	}
	
}
