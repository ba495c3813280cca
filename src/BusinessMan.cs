/*
 * Serializable data record whose constructor sets ammattiNro to 8, leaving other fields at
 * defaults.
 */
using System;

[System.Serializable]
public class BusinessMan {
	
	public int level;
	
	public int exp;
	
	public int kerratLepoon;
	
	public int ammattiNro;
	
	public string nimi;
	
	public int etuliite;
	
	public int topWorker;
	
	public string vKoodi;
	
	public BusinessMan() {
		ammattiNro = 8;
	}
	
}
