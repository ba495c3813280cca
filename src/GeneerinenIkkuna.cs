using UnityEngine;
using System.Collections;

/// <summary>A notice with a title and a text, shown for a while.</summary>
[System.Serializable]
public class GeneerinenIkkuna : MonoBehaviour {
	
	public virtual IEnumerator Viesti(string otsikko, string teksti, float aika) { throw new System.NotImplementedException("E"); }

}
