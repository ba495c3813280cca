/*
 * Serializable record of a Sprite, a name string and three integers.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Koulutustehtavat {
	
	public Sprite sprite;
	
	public string nimi;
	
	public int hinta;
	
	public int aika;
	
	public int exp;
	
}
