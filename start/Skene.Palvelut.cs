using UnityEngine;
using static Rakentaja;

/// <summary>The objects that the outside services' stand-ins sit on, and the ultimate donation.</summary>
public static partial class Skene {
	
	private static void Palvelut() {
		O("Mainokset");
		ResetGamePrestige rgp = O("PrestigeObj").AddComponent<ResetGamePrestige>();
		rgp.pc = pc;
		rgp.tc = tc;
	}
	
}
