using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>The company: candidates for hire, own workers, rooms and floors, work, rest and wages.</summary>
[System.Serializable]
public class TyontekijaController : MonoBehaviour {
	
	public Koulutustehtavat[] koulutustehtavat;
	
	public Huone[] huoneet;
	
	public int kerrokset;
	
	public int nTyoNro;
	
	public int nHuoneNro;
	
	public float prestigePalkkaKerroin = 1f;
	
	public List<Ihminen> iOmat = new List<Ihminen>();
	
	public virtual void AloitaTyot(int tehtavaNro) { throw new System.NotImplementedException("G"); }
	public virtual int ArvoKaikista() { throw new System.NotImplementedException("G"); }
	public virtual AmmattiTehtava ArvoOmienTyotehtavista() { throw new System.NotImplementedException("G"); }
	public virtual void ArvoTyoObjektit() { throw new System.NotImplementedException("G"); }
	public virtual void AsetaTutorialPalkattu() { throw new System.NotImplementedException("G"); }
	public virtual void ErotaTyontekija(int tyoNro) { throw new System.NotImplementedException("G"); }
	public virtual string HaeAmmatinTietynTehtavanNimi(int ammatti, int tehtava) { throw new System.NotImplementedException("G"); }
	public virtual string HaeAmmattiNimi(int ammatti) { throw new System.NotImplementedException("G"); }
	public virtual int HaeBusinessManienMaara() { throw new System.NotImplementedException("G"); }
	public virtual int HaeHuoneenTila(int huoneNro) { throw new System.NotImplementedException("G"); }
	public virtual int HaeHuoneenTyontekijanJaljellaOlevaLepoaika() { throw new System.NotImplementedException("G"); }
	public virtual string HaeHuoneenTyontekijanNimi() { throw new System.NotImplementedException("G"); }
	public virtual string HaeHuoneenTyontekijanNimi(int huoneNro) { throw new System.NotImplementedException("G"); }
	public virtual int HaeKerrosHinta() { throw new System.NotImplementedException("G"); }
	public virtual int HaeKerrosHintaCoins() { throw new System.NotImplementedException("G"); }
	public virtual int HaeMyytavanAmmatti(int nro) { throw new System.NotImplementedException("G"); }
	public virtual string HaeMyytavanNimi(int nro) { throw new System.NotImplementedException("G"); }
	public virtual int HaeNHuoneTila() { throw new System.NotImplementedException("G"); }
	public virtual int HaeTyontekijanHuone(int tyoNro) { throw new System.NotImplementedException("G"); }
	public virtual int HaeTyontekijanJaljellaOlevaTyoaika() { throw new System.NotImplementedException("G"); }
	public virtual void JatkaOmienPelia() { throw new System.NotImplementedException("G"); }
	public virtual string LaskeAika(int sekunnit) { throw new System.NotImplementedException("G"); }
	public virtual float LaskeHuoneenHinta() { throw new System.NotImplementedException("G"); }
	public virtual int LaskeHuoneenSaatavaPalkka() { throw new System.NotImplementedException("G"); }
	public virtual string LaskeMuotoiltuAika3(int sekunnit) { throw new System.NotImplementedException("G"); }
	public virtual int LaskeTyontekijanHinta(int nro) { throw new System.NotImplementedException("G"); }
	public virtual bool OnkoMyytavaNainen(int nro) { throw new System.NotImplementedException("G"); }
	public virtual bool OnkoVapaataHuonetta() { throw new System.NotImplementedException("G"); }
	public virtual void OstaHuone(int huoneNro) { throw new System.NotImplementedException("G"); }
	public virtual void OstaKerros() { throw new System.NotImplementedException("G"); }
	public virtual void PalkkaaTyontekija(int nro, bool huoneeseen) { throw new System.NotImplementedException("G"); }
	public virtual void SkippaaLepo() { throw new System.NotImplementedException("G"); }
	public virtual void SkippaaTyot(int hinta) { throw new System.NotImplementedException("G"); }
	public virtual void SpawnaaOmat() { throw new System.NotImplementedException("G"); }
	public virtual void TarkistaSpawnataankoArvotut() { throw new System.NotImplementedException("G"); }
	public virtual void AloitaPalkkaBoost() { throw new System.NotImplementedException("G"); }
	public virtual void LopetaPalkkaBoost() { throw new System.NotImplementedException("G"); }
	public virtual void AsetaPalkkaBoostLevel(int puLevel) { throw new System.NotImplementedException("G"); }
	public virtual IEnumerator ImperiumViesti() { throw new System.NotImplementedException("L"); }
	public virtual BusinessMan[] HaeBusinessManit() { throw new System.NotImplementedException("N"); }
	
	public virtual void AloitaKoulutus(int koulutustehtava) { throw new System.NotImplementedException("H"); }
	public virtual bool OnkoKoulutuksessa() { throw new System.NotImplementedException("H"); }
	public virtual IEnumerator PaivitaKoulutuksessa() { throw new System.NotImplementedException("H"); }
	public virtual void PaivitaAsetetaanKoulutus() { throw new System.NotImplementedException("H"); }
	public virtual int HaeJaljellaOlevaKoulutusAika() { throw new System.NotImplementedException("H"); }
	public virtual void SkippaaKoulutus() { throw new System.NotImplementedException("H"); }
	public virtual int LaskeTyontekijanEndrHinta() { throw new System.NotImplementedException("H"); }
	public virtual void NostaEndurance() { throw new System.NotImplementedException("H"); }
	public virtual void PaivitaTopWorkers() { throw new System.NotImplementedException("H"); }
	public virtual void TyontekijaRefresh() { throw new System.NotImplementedException("H"); }
	public virtual void AloitaExpBoost() { throw new System.NotImplementedException("H"); }
	public virtual void LopetaExpBoost() { throw new System.NotImplementedException("H"); }
	public virtual void AsetaExpBoostLevel(int puLevel) { throw new System.NotImplementedException("H"); }
	public virtual IEnumerator OmaLevelViesti(int level) { throw new System.NotImplementedException("H"); }
	public virtual void TarkistaAchievementit() { throw new System.NotImplementedException("H"); }
	public virtual int HaeVapaaIkkuna() { throw new System.NotImplementedException("H"); }
	public virtual void AsetaKaikkienHuoneennanopeusOsuus(bool paalla) { throw new System.NotImplementedException("H"); }
	public virtual void AsetaEkaTyoloppu() { throw new System.NotImplementedException("H"); }
	public virtual int LaskeKoulutuksenHerollaHintaRaha(int koulutustehtava) { throw new System.NotImplementedException("H"); }
	
}
