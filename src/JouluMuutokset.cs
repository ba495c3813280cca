using UnityEngine;
using System.Collections;

/// <summary>
/// The holiday sales: Christmas and Valentine's prices and objects. hintaKuvat are the pictures of
/// the virtual card offers (the menu's badge and the card packs); a sale puts its own pictures,
/// index for index, in their place and switches its decorations on.
/// </summary>
[System.Serializable]
public class JouluMuutokset : MonoBehaviour {
	
	public SpriteRenderer[] hintaKuvat;
	
	public Sprite[] jouluHintaKuvat;
	
	public Sprite[] ystavanpaivaHintaKuvat;
	
	public GameObject[] jouluObjektit;
	
	public GameObject[] ystavanpaivaObjektit;
	
	public virtual void MuutaJoulu() {
		Muuta(jouluHintaKuvat, jouluObjektit);
	}
	
	public virtual void MuutaAle(Alennukset ale) {
		if (ale == Alennukset.Ystavanpaiva)
			Muuta(ystavanpaivaHintaKuvat, ystavanpaivaObjektit);
	}
	
	private void Muuta(Sprite[] kuvat, GameObject[] objektit) {
		for (int i = 0; i < hintaKuvat.Length; i++)
			hintaKuvat[i].sprite = kuvat[i];
		for (int i = 0; i < objektit.Length; i++)
			objektit[i].SetActive(true);
	}

}
