using UnityEngine;
using System.Collections;

/// <summary>
/// Something thrown on the street: a coin, a money bag or a virtual card. It flies, falls to the
/// ground, lies there for a while and is gone; a tap collects it. The coins of the Mighty Toss come
/// from the Spawner's pool (PudotaSeteli) and go back to it.
/// </summary>
[System.Serializable]
public class Seteli : MonoBehaviour {
	
	public Sprite kolikkoSprite;
	
	public Sprite sakkiSprite;
	
	public Sprite seteliSprite;
	
	public float elinaika = 12f;
	
	public int arvo;
	
	public bool onkoVC;
	
	public bool sakki;
	
	public bool kierratettava;
	
	private Vector3 nopeus;
	private bool lentaa;
	private float maaY;
	private float jaljella;
	
	public virtual void Update() {
		if (lentaa) {
			nopeus.y -= 9.8f * Time.deltaTime;
			transform.position = transform.position + nopeus * Time.deltaTime;
			if (transform.position.y <= maaY && nopeus.y < 0) {
				Vector3 p = transform.position;
				p.y = maaY;
				transform.position = p;
				lentaa = false;
			}
			return;
		}
		jaljella -= Time.deltaTime;
		if (jaljella <= 0)
			Poista();
	}
	
	/// <summary>Thrown by a walker: worth arvo coins, or a card, or a money bag; it flies sideways with
	/// a force between the two.</summary>
	public virtual void Alusta(int arvo, bool onkoVC, bool sakki, float minVoima, float maxVoima) {
		this.arvo = arvo;
		this.onkoVC = onkoVC;
		this.sakki = sakki;
		kierratettava = false;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = onkoVC ? seteliSprite : (sakki ? sakkiSprite : kolikkoSprite);
		Lenna(minVoima, maxVoima, transform.position.y - Random.Range(0.9f, 1.4f));
	}
	
	/// <summary>A coin of the Mighty Toss, worth one thrown coin.</summary>
	public virtual void PudotaSeteli() {
		PeliController pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		arvo = pc.HaeOikeaKolikkoKerroin();
		onkoVC = false;
		sakki = false;
		kierratettava = true;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = kolikkoSprite;
		Lenna(-80, 80, transform.position.y - Random.Range(0.3f, 1f));
	}
	
	private void Lenna(float minVoima, float maxVoima, float maahan) {
		nopeus = new Vector3(Random.Range(minVoima, maxVoima) / 100f, Random.Range(2.5f, 3.5f), 0);
		maaY = maahan;
		lentaa = true;
		jaljella = elinaika;
	}
	
	public virtual void OnMouseDown() {
		PeliController pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		if (onkoVC)
			pc.LisaaSeteli(1, transform.position, 2);
		else if (kierratettava)
			pc.LisaaSiivu(arvo, transform.position, 6);
		else
			pc.LisaaSiivu(arvo, transform.position, sakki ? 5 : 3);
		Poista();
	}
	
	private void Poista() {
		if (kierratettava)
			((Spawner)GameObject.Find("Spawner").GetComponent(typeof(Spawner))).KierrataObj(gameObject);
		else
			Destroy(gameObject);
	}
	
}
