using UnityEngine;

/// <summary>A room of the company and its state: 0 for sale, 1 empty, 2 the worker is ready, 3 on the
/// way to work, 4 working, 5 resting, 6 studying in the library. tyontekija is the worker's number (-1 none), obj the room in
/// the building; nopeusOsuus halves the time of the room's next work.</summary>
[System.Serializable]
public class Huone {
	
	public int huonetila;
	
	public int tyontekija = -1;
	
	public GameObject obj;
	
	public bool nopeusOsuus;
	
}
