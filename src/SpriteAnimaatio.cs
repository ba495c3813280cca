using UnityEngine;

/// <summary>The sprite animation of the street and menus: the same animation as the garage's.</summary>
[System.Serializable]
public class SpriteAnimaatio : VarastoSpriteAnim {
	
}
