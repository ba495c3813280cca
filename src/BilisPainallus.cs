using UnityEngine;
using System.Collections;

/// <summary>A billiard ball: it rolls, bounces, hits the others and drops into a pocket.</summary>
[System.Serializable]
public class BilisPainallus : MonoBehaviour {
	
	public Vector2 suunta;
	
	public float nopeus;
	
	public bool valmis = true;
	
	// The table: the master and this ball's index in its list, the half size of the table round its
	// middle (the ball's parent), the ball's radius, the pocket's radius and the slowing per second.
	public BilisMaster master;
	
	public int indeksi;
	
	public Vector2 reunat = new Vector2(1.6f, 0.9f);
	
	public float sade = 0.1f;
	
	public float reianSade = 0.2f;
	
	public float kitka = 0.8f;
	
	private Vector3 alkupaikka;
	private bool reiassa;
	private bool[] kosketus;
	
	public virtual void Awake() {
		alkupaikka = transform.localPosition;
	}
	
	/// <summary>A ball that comes to touch another reports the hit to the master, as each of the two
	/// balls does; potted balls touch nothing.</summary>
	public virtual void Update() {
		if (kosketus == null)
			kosketus = new bool[master.pallot.Length];
		for (int i = 0; i < master.pallot.Length; i++) {
			BilisPainallus toinen = master.pallot[i];
			bool koskee = i != indeksi && !reiassa && !toinen.reiassa
				&& Vector3.Distance(transform.localPosition, toinen.transform.localPosition) < sade + toinen.sade;
			if (koskee && !kosketus[i])
				master.AsetaTormays(indeksi);
			kosketus[i] = koskee;
		}
	}
	
	/// <summary>Back on its spot, seen and still.</summary>
	public virtual void AsetaAlkuun() {
		transform.localPosition = alkupaikka;
		nopeus = 0;
		reiassa = false;
		GetComponent<SpriteRenderer>().enabled = true;
	}
	
	/// <summary>Balls of the same weight exchange their motion; a still ball that is hit starts to roll.</summary>
	public virtual void LaskeTormays(Vector2 toisenSuunta, float toisenNopeus) {
		suunta = toisenSuunta;
		nopeus = toisenNopeus;
		if (valmis && nopeus > 0)
			StartCoroutine(Liiku(nopeus, suunta.x, suunta.y));
	}
	
	/// <summary>Rolls until it stops or drops into one of the six pockets (the corners and the middles
	/// of the long sides), bouncing from the cushions; then tells the master.</summary>
	public virtual IEnumerator Liiku(float alkuNopeus, float suuntaX, float suuntaY) {
		if (reiassa)
			yield break;
		valmis = false;
		float pituus = Mathf.Sqrt(suuntaX * suuntaX + suuntaY * suuntaY);
		suunta = pituus > 0 ? new Vector2(suuntaX / pituus, suuntaY / pituus) : Vector2.zero;
		nopeus = alkuNopeus;
		while (nopeus > 0 && !reiassa) {
			yield return null;
			Vector3 p = transform.localPosition + (Vector3)(suunta * (nopeus * Time.deltaTime));
			if (Mathf.Abs(p.x) > reunat.x - sade) {
				suunta.x = -suunta.x;
				p.x = Mathf.Sign(p.x) * (reunat.x - sade);
			}
			if (Mathf.Abs(p.y) > reunat.y - sade) {
				suunta.y = -suunta.y;
				p.y = Mathf.Sign(p.y) * (reunat.y - sade);
			}
			transform.localPosition = p;
			for (int x = -1; x <= 1; x++)
				for (int y = -1; y <= 1; y += 2)
					if (!reiassa && Vector3.Distance(p, new Vector3(x * reunat.x, y * reunat.y, p.z)) < reianSade) {
						reiassa = true;
						GetComponent<SpriteRenderer>().enabled = false;
						master.AsetaPalloReijassa();
					}
			nopeus -= kitka * Time.deltaTime;
		}
		nopeus = 0;
		valmis = true;
		master.TarkistaValmis();
	}
	
}
