using UnityEngine;
using System.Collections;

/// <summary>
/// The beggar ("Bansku"): a tap on the street throws a coin to him, and he counts it on arrival
/// (KolikkoPerilla). A tap throws only on the street (the camera at its home, 0, 0) with no window
/// (nor the daily rewards' box) open, off the GUI bars at the top and bottom of the screen and off
/// the arrows at its sides. The Mighty Toss (coin-toss level) now and then tosses several coins
/// into the air from the Spawner's pool; while the coin cannon runs, holding the screen shoots
/// coins rapidly.
/// </summary>
[System.Serializable]
public class CoinDetector : MonoBehaviour {
	
	public GameObject kolikko;
	
	public float lentoaika = 0.35f;
	
	/// <summary>The GUI bars at the bottom and the top, in world units from the camera's middle.</summary>
	public float alaGui = 3.7f;
	
	public float ylaGui = 3.6f;
	
	/// <summary>The arrows at the sides: further out than nuoletX and nearer the middle than nuoletY.</summary>
	public float nuoletX = 1.9f;
	
	public float nuoletY = 0.5f;
	
	private PeliController pc;
	private int comboLevel;
	private float cannonVali = 0.2f;
	private bool cannonPaalla;
	
	public virtual void Awake() {
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
	}
	
	public virtual void Update() {
		if (!cannonPaalla && Input.GetMouseButtonDown(0) && SaaHeittaa())
			Heita();
	}
	
	/// <summary>Whether the finger is on the street, begging, with no window or block in the way.</summary>
	public virtual bool SaaHeittaa() {
		if (pc.paikkatila != PaikkaTilat.Kerjays || pc.ikkunatila != IkkunaTilat.eiMikaan || pc.OnkoIkkunaAuki() || pc.isoCollider.activeInHierarchy
			|| GameObject.Find("DailyRewards") != null)
			return false;
		Camera kamera = Camera.main;
		if (kamera.transform.position.x != 0 || kamera.transform.position.y != 0)
			return false;
		Vector3 p = kamera.ScreenToWorldPoint(Input.mousePosition) - kamera.transform.position;
		if (p.y < -alaGui || p.y > ylaGui)
			return false;
		return !(Mathf.Abs(p.x) > nuoletX && Mathf.Abs(p.y) < nuoletY);
	}
	
	/// <summary>A coin flies from the finger to the beggar.</summary>
	public virtual void Heita() {
		Vector3 alku = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		alku.z = transform.position.z;
		StartCoroutine(Lenna(alku));
	}
	
	private IEnumerator Lenna(Vector3 alku) {
		GameObject k = Instantiate(kolikko, alku, Quaternion.identity);
		float t = 0;
		while (t < 1f) {
			t = Mathf.Min(1f, t + Time.deltaTime / lentoaika);
			k.transform.position = Vector3.Lerp(alku, transform.position, t) + new Vector3(0, Mathf.Sin(t * Mathf.PI) * 0.5f, 0);
			yield return null;
		}
		Destroy(k);
		pc.KolikkoPerilla();
		// The Mighty Toss: at level n one coin in 20 / n tosses n + 1 coins more into the air.
		if (comboLevel > 0 && Random.Range(0, 20) < comboLevel)
			pc.LisaaSiivu(comboLevel + 1, transform.position);
	}
	
	/// <summary>Started by PeliController for the powerup's time: while the screen is held, a coin flies
	/// every cannonVali seconds.</summary>
	public virtual IEnumerator AloitaCoinCannon() {
		cannonPaalla = true;
		while (cannonPaalla) {
			if (Input.GetMouseButton(0) && SaaHeittaa()) {
				Heita();
				yield return new WaitForSeconds(cannonVali);
			}
			else
				yield return null;
		}
	}
	
	public virtual void LopetaCoinCannon() {
		cannonPaalla = false;
	}
	
	public virtual void AsetaCoinComboLevel(int uusiLevel) {
		comboLevel = uusiLevel;
	}
	
	/// <summary>The coin cannon's level: from 0.2 s between coins down to 0.075 s at level 5.</summary>
	public virtual void AsetaLevel(int puLevel) {
		cannonVali = 0.2f - 0.025f * puLevel;
	}

}
