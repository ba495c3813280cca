/*
 * Serializable pair of two integers, both set by the constructor.
 */
using System;

[System.Serializable]
public class AmmattiTehtava {
	
	public int ammatti;
	
	public int tehtava;
	
	public AmmattiTehtava(int _ammatti, int _tehtava) {
		ammatti = _ammatti;
		tehtava = _tehtava;
	}
	
}
