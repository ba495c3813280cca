// Stands in for the native sharing plugin, on PeliController's object: the picture of the beggar is
// taken, shared and saved to the gallery, each counted and printed.
using UnityEngine;

public class Jakaminen : MonoBehaviour {
	
	public int otetut;
	
	public int jaetut;
	
	public int tallennetut;
	
	void OtaScr() {
		otetut++;
		print("Share: picture of the beggar taken");
	}
	
	void JaaKuva() {
		jaetut++;
		print("Share: picture shared");
	}
	
	void TallennaKuva() {
		tallennetut++;
		print("Share: picture saved to the gallery");
	}
	
}
