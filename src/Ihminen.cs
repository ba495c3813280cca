using UnityEngine;
using System.Collections;

/// <summary>A person: a walker on the street, the beggar, a worker or a model, and their clothes.</summary>
[System.Serializable]
public class Ihminen : MonoBehaviour {
	
	public Transform myTransform;
	
	public bool nainen;
	
	public int indeksi;
	
	public int indNro;
	
	public int linja;
	
	public Vector3 muutos1;
	
	public States state;
	
	public bool varattuLiikkumaan;
	
	public Tyontekija tyo = new Tyontekija();
	
	public virtual void LaskeKohdat() { throw new System.NotImplementedException("D"); }
	public virtual void Kaynnista() { throw new System.NotImplementedException("D"); }
	public virtual void MuutaSpriteNopeus(float nopeus) { throw new System.NotImplementedException("D"); }
	public virtual void AlustaHeitto(float heittoKohta, int maara, bool onkoVC, bool sakki) { throw new System.NotImplementedException("D"); }
	public virtual void AsetaLayer(int layer) { throw new System.NotImplementedException("D"); }
	
	public virtual void ArvoVaatteet() { throw new System.NotImplementedException("I"); }
	public virtual void VaihdaRndAsuste() { throw new System.NotImplementedException("I"); }
	public virtual void VaihdaVaateKokonaisuus(string ammattiNimi) { throw new System.NotImplementedException("I"); }
	public virtual void VaihdaVaatteetKoodilla(string koodi) { throw new System.NotImplementedException("I"); }
	public virtual void VaihdaVaatteetKoodilla(int[] koodi) { throw new System.NotImplementedException("I"); }
	public virtual string HaeVaateKoodi() { throw new System.NotImplementedException("I"); }
	public virtual int[] HaeVaateKoodiInt() { throw new System.NotImplementedException("I"); }
	
	public virtual void ArvoJaAsetaNimi() { throw new System.NotImplementedException("L"); }
	public virtual IEnumerator Puhu(string teksti, float aika) { throw new System.NotImplementedException("L"); }
	
}
