using UnityEngine;

[System.Serializable]
public class VarastoSpriteAnim : MonoBehaviour 
{
	public Sprite[] spritet;
	public float animNopeus = .1f;
	public float delayPaadyssa;
	public bool aloitaAlussa = true;
	public int kierrokset;

	private int i;
	private int pituus;
	private SpriteRenderer rend;
	private int menneetKierrokset;
	private bool animKaynnissa;
	
	public virtual void Awake()
	{
		rend = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
	}
	
	public virtual void Start()
	{
		pituus = spritet.Length;
		
		if (aloitaAlussa)
			Kaynnista();
		
	}
	public virtual void Kaynnista()
	{
		// The check stops a second repeat from starting, which would double the frame rate.
		if (!animKaynnissa)
		{
			menneetKierrokset = 0;
			InvokeRepeating("VaihdaSprite", animNopeus, animNopeus);
		}
		
		animKaynnissa = true;
	}
	
	public virtual void Pysayta()
	{
		CancelInvoke("VaihdaSprite");
		animKaynnissa = false;
		// The first sprite is restored one frame-length later.
		Invoke("VaihdaAlkuperaiseen", animNopeus);
	}
	
	public virtual void VaihdaSprite()
	{
		rend.sprite = spritet[i];
		i++;
		
		if (i == pituus)
		{
			i = 0;
			menneetKierrokset++;
			
			// kierrokset 0 means loop forever; otherwise the animation stops after that many full
			// rounds.
			if (kierrokset > 0 && menneetKierrokset >= kierrokset)
			{
				Pysayta();
			}
			else if (delayPaadyssa > 0)
			{
				// The pause at the end is made by stopping and restarting with a longer first
				// delay; Pysayta also queues a reset to frame 0. It stays running through the pause.
				Pysayta();
				InvokeRepeating("VaihdaSprite", delayPaadyssa+animNopeus, animNopeus);
				animKaynnissa = true;
			}
		}
	}
	
	public virtual void VaihdaAlkuperaiseen()
	{
		rend.sprite = spritet[0];
	}
	
	
	public virtual void AsetaSprite(int nro)	{	rend.sprite = spritet[nro];	}
	public virtual void VaihdaTyhja()
	{
		i = 0;
		rend.sprite = null;
		animKaynnissa = false;
	}
	public virtual void PysaytaJaVaihdaTyhja()
	{
		CancelInvoke("VaihdaSprite");
		Invoke("VaihdaTyhja", animNopeus);
	}
}
