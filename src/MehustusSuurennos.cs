using UnityEngine;
using System.Collections;

/// <summary>The message window's grow effect.</summary>
[System.Serializable]
public class MehustusSuurennos : MonoBehaviour {

}
