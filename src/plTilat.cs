/// <summary>The state of a LoopClamp animation: still, moving out (liikkuu1) or moving back (liikkuu2).</summary>
public enum plTilat {
	paikallaan,
	liikkuu1,
	liikkuu2
}
