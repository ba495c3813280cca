using UnityEngine;
using System.Collections;

/// <summary>
/// The powerup balloon. Now and then (and promptly in tutorial step 5) it rises across the street
/// from below the screen to above it; a tap on it starts one of the powerups that are open (0 rush
/// hour, always; 1 coin cannon, 2 payday, 3 xp-boost once bought) for pc.powerUpAika seconds,
/// lengthened by the duration level (+50%, then +25% a level), and then ends it. In the tutorial it
/// gives rush hour and moves the tutorial on when the rush hour begins and when it ends. The
/// duration level is kept under "KauppaPowerup0".
/// </summary>
[System.Serializable]
public class PowerupControl : MonoBehaviour {
	
	public float minVali = 60f;
	
	public float maxVali = 180f;
	
	public float tutorialViive = 3f;
	
	public float nousuNopeus = 0.8f;
	
	public int[] powerupLevelit = new int[4];
	
	private PeliController pc;
	private SpriteRenderer sr;
	private BoxCollider2D bc;
	private float ajastin;
	private bool nakyvissa;
	private bool kaynnissa;
	private float kestoKerroin = 1f;
	
	public virtual void Awake() {
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		bc = (BoxCollider2D)GetComponent(typeof(BoxCollider2D));
		Nayta(false);
		ajastin = Random.Range(minVali, maxVali);
	}
	
	public virtual void Start() {
		AsetaPowerupYleisLevel(PlayerPrefs.GetInt("KauppaPowerup0"));
	}
	
	public virtual void Update() {
		if (kaynnissa)
			return;
		if (nakyvissa) {
			Vector3 p = transform.localPosition;
			p.y += nousuNopeus * Time.deltaTime;
			transform.localPosition = p;
			if (p.y > 6f) {
				Nayta(false);
				ajastin = Random.Range(minVali, maxVali);
			}
			return;
		}
		ajastin -= Time.deltaTime;
		if (OnkoTutorialPallo())
			ajastin = Mathf.Min(ajastin, tutorialViive);
		if (ajastin <= 0 && (pc.tutorial >= 50 || OnkoTutorialPallo()) && pc.paikkatila == PaikkaTilat.Kerjays && pc.ikkunatila == IkkunaTilat.eiMikaan) {
			transform.localPosition = new Vector3(Random.Range(-1.8f, 1.8f), -6f, transform.localPosition.z);
			Nayta(true);
		}
	}
	
	private bool OnkoTutorialPallo() {
		return pc.tutorial == 5 && pc.subTutorial == 0;
	}
	
	private void Nayta(bool nayta) {
		nakyvissa = nayta;
		sr.enabled = nayta;
		bc.enabled = nayta;
	}
	
	public virtual void OnMouseDown() {
		if (!nakyvissa)
			return;
		Nayta(false);
		int pUpNro = 0;
		if (!OnkoTutorialPallo()) {
			int[] avoimet = new int[4];
			int n = 0;
			for (int i = 0; i < powerupLevelit.Length; i++)
				if (i == 0 || powerupLevelit[i] > 0)
					avoimet[n++] = i;
			pUpNro = avoimet[Random.Range(0, n)];
		}
		StartCoroutine(Powerup(pUpNro));
	}
	
	private IEnumerator Powerup(int pUpNro) {
		kaynnissa = true;
		pc.AloitaPowerup(pUpNro);
		if (OnkoTutorialPallo())
			pc.SeuraavaVaihde();
		yield return new WaitForSeconds(pc.powerUpAika * kestoKerroin);
		pc.LopetaPowerup(pUpNro);
		if (pc.tutorial == 5 && pc.subTutorial == 1)
			pc.SeuraavaVaihde();
		kaynnissa = false;
		ajastin = Random.Range(minVali, maxVali);
	}
	
	public virtual void AsetaPowerupLevel(int pUpNro, int puLevel) {
		powerupLevelit[pUpNro] = puLevel;
	}
	
	/// <summary>The duration level: 1.5 times the time at level 1 and 0.25 more a level after that.</summary>
	public virtual void AsetaPowerupYleisLevel(int puLevel) {
		kestoKerroin = puLevel > 0 ? 1.25f + 0.25f * puLevel : 1f;
	}

}
