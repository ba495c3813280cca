using UnityEngine;

/// <summary>
/// A shop item with levels. lvlTiedot[n] describes the purchase of level n+1: its price, its bonus
/// and its text, and the beggar and place levels it needs; nimet and spritet, where given, hold the
/// item's name and picture by level.
/// </summary>
[System.Serializable]
public class KauppaTavara {
	
	public string nimi;
	
	public bool luottokortteina;
	
	public int level;
	
	public KauppaTavaraTiedot[] lvlTiedot = new KauppaTavaraTiedot[0];
	
	public string[] nimet = new string[0];
	
	public Sprite[] spritet = new Sprite[0];
	
	public virtual void Alusta(int lvl, string tiedot, int hinta) {
		lvlTiedot[lvl].tiedot = tiedot;
		lvlTiedot[lvl].hinta = hinta;
	}
	
	public virtual void AsetaLevel(int uusiLevel) {
		level = uusiLevel;
	}
	
	public virtual void LevelUp() {
		if (!OnkoMaxLevel())
			level++;
	}
	
	public virtual bool OnkoMaxLevel() {
		return level >= lvlTiedot.Length;
	}
	
	/// <summary>The level being bought next; at max level the last one.</summary>
	public virtual KauppaTavaraTiedot HaeNykyiset() {
		return lvlTiedot[Mathf.Min(level, lvlTiedot.Length - 1)];
	}
	
	public virtual int HaeHinta() {
		return HaeNykyiset().hinta;
	}
	
	public virtual float HaeLisa() {
		return HaeNykyiset().lisa;
	}
	
	public virtual float HaeLisaIndeksilta(int ind) {
		return lvlTiedot[ind].lisa;
	}
	
	/// <summary>The bonuses of every level bought so far.</summary>
	public virtual float HaeLisienSumma() {
		float summa = 0;
		for (int i = 0; i < level && i < lvlTiedot.Length; i++)
			summa += lvlTiedot[i].lisa;
		return summa;
	}
	
	public virtual string HaeTiedot() {
		return HaeNykyiset().tiedot;
	}
	
	public virtual int HaeVaadittavaLevel() {
		return HaeNykyiset().vaadittavaLevel;
	}
	
	public virtual int HaeVaadittavaYmparistoLevel() {
		return HaeNykyiset().vaadittavaYmparistoLevel;
	}
	
	public virtual string HaeNimi() {
		if (nimet.Length == 0)
			return nimi;
		return nimet[Mathf.Min(level, nimet.Length - 1)];
	}
	
	public virtual Sprite HaeSprite() {
		if (spritet.Length == 0)
			return null;
		return spritet[Mathf.Min(level, spritet.Length - 1)];
	}
	
}
