using UnityEngine;
using System.Collections;

/// <summary>
/// Pong against the stranger (the prefab "pong", named PongPeli). The ball is served when the
/// countdown of PeliController.LataaPong says GO; the player's paddle at the bottom goes where the
/// screen is tapped, the stranger's at the top follows the ball, slower and with an aim of its own.
/// A ball past a paddle is a point for the other side; the first to voittoPisteet wins and the
/// game ends with PeliController.LopetaPong.
/// </summary>
[System.Serializable]
public class PongPeli : MonoBehaviour {
	
	public Transform pallo;
	
	public Transform pelaaja;
	
	public Transform stranger;
	
	public TextMesh pisteTeksti;
	
	// The half width of the field, the half width of a paddle, and the speeds in units a second.
	public float leveys = 2.4f;
	
	public float mailanLeveys = 0.6f;
	
	public float pallonNopeus = 3f;
	
	public float mailanNopeus = 8f;
	
	public float strangerinNopeus = 2.2f;
	
	public int voittoPisteet = 3;
	
	private Vector3 liike;
	private float kohdeX;
	private float strangerinVirhe;
	private int omat;
	private int strangerin;
	private bool kaynnissa;
	
	public virtual IEnumerator Start() {
		// The countdown of LataaPong says GO four seconds after the game appears.
		yield return new WaitForSeconds(4);
		Syota(-1);
	}
	
	/// <summary>The ball from the middle towards the side that lost the last point.</summary>
	public virtual void Syota(float suuntaY) {
		pallo.localPosition = Vector3.zero;
		liike = new Vector3(Random.Range(-0.6f, 0.6f), suuntaY, 0) * pallonNopeus;
		strangerinVirhe = Random.Range(-mailanLeveys, mailanLeveys);
		kaynnissa = true;
	}
	
	public virtual void Update() {
		if (Input.GetMouseButton(0))
			kohdeX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x - transform.position.x;
		Siirra(pelaaja, kohdeX, mailanNopeus);
		if (!kaynnissa)
			return;
		Siirra(stranger, pallo.localPosition.x + strangerinVirhe, strangerinNopeus);
		
		Vector3 p = pallo.localPosition + liike * Time.deltaTime;
		if (Mathf.Abs(p.x) > leveys) {
			liike.x = -liike.x;
			p.x = Mathf.Sign(p.x) * leveys;
		}
		if (liike.y < 0 && p.y <= pelaaja.localPosition.y && pallo.localPosition.y > pelaaja.localPosition.y
			&& Mathf.Abs(p.x - pelaaja.localPosition.x) <= mailanLeveys) {
			Kimpoa(p.x - pelaaja.localPosition.x);
			strangerinVirhe = Random.Range(-mailanLeveys, mailanLeveys) * 1.5f;
		}
		else if (liike.y > 0 && p.y >= stranger.localPosition.y && pallo.localPosition.y < stranger.localPosition.y
			&& Mathf.Abs(p.x - stranger.localPosition.x) <= mailanLeveys)
			Kimpoa(p.x - stranger.localPosition.x);
		pallo.localPosition = p;
		
		if (p.y < pelaaja.localPosition.y - 1)
			Piste(false);
		else if (p.y > stranger.localPosition.y + 1)
			Piste(true);
	}
	
	public virtual void Siirra(Transform maila, float x, float nopeus) {
		Vector3 m = maila.localPosition;
		m.x = Mathf.MoveTowards(m.x, Mathf.Clamp(x, -leveys, leveys), nopeus * Time.deltaTime);
		maila.localPosition = m;
	}
	
	/// <summary>The ball turns back, to the side where it hit the paddle, and a little faster.</summary>
	public virtual void Kimpoa(float kohta) {
		liike.y = -liike.y * 1.05f;
		liike.x += kohta / mailanLeveys * pallonNopeus * 0.5f;
	}
	
	public virtual void Piste(bool omaPiste) {
		kaynnissa = false;
		if (omaPiste)
			omat++;
		else
			strangerin++;
		pisteTeksti.text = omat + " - " + strangerin;
		if (omat < voittoPisteet && strangerin < voittoPisteet) {
			StartCoroutine(SyotaHetkenPaasta(omaPiste ? 1 : -1));
			return;
		}
		PeliController pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		pc.StartCoroutine(pc.LopetaPong(omat >= voittoPisteet));
	}
	
	public virtual IEnumerator SyotaHetkenPaasta(float suuntaY) {
		pallo.localPosition = Vector3.zero;
		yield return new WaitForSeconds(1);
		Syota(suuntaY);
	}
	
}
