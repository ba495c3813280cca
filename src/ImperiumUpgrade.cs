using UnityEngine;

/// <summary>A tour upgrade with levels; tiedot[n] is the purchase of level n+1.</summary>
[System.Serializable]
public class ImperiumUpgrade {
	
	public string nimi;
	
	public int level;
	
	public int unlockLvl;
	
	public ImperiumUpgradeTiedot[] tiedot;
	
	public ImperiumKauppaObj kauppaObj;
	
	public virtual void LevelUp() {
		if (!OnkoMaxLevel())
			level++;
	}
	
	public virtual bool OnkoMaxLevel() {
		return level >= tiedot.Length;
	}
	
	/// <summary>The next level's data; at max level the last one.</summary>
	public virtual ImperiumUpgradeTiedot HaeNLvlTiedot() {
		return tiedot[Mathf.Min(level, tiedot.Length - 1)];
	}
	
}
