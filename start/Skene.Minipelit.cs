using UnityEngine;
using static Rakentaja;

/// <summary>The minigames: the scratch cards and the wheel of fortune (at camera x 120), pong, the
/// stacker and BegChat (at x -120), and the billiards of the library.</summary>
public static partial class Skene {
	
	private static void Minipelit() {
		pc.Arpa = Prefab(O("Arpa"));
		pc.Arpa2 = Prefab(O("Arpa2"));
		GameObject pyora = O("OnnenPyoraPrefab");
		O("OnnenPyoraManager", pyora);
		pc.onnenPyora = Prefab(pyora);
		pc.pong = Prefab(O("pong"));
		GameObject stacker = O("StackerPrefab");
		O("StackerManager", stacker);
		pc.stacker = Prefab(stacker);
		pc.pongline = Prefab(O("pongline"));
	}
	
}
