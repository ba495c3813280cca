using UnityEngine;

public partial class PeliController : MonoBehaviour {
	
}
