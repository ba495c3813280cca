/*
 * Forwards mouse clicks on this object's collider to bm.KasitteleMouseDown.
 */
using UnityEngine;
using System;

[Serializable]
public class BilisOnMouse : MonoBehaviour 
{
	public BilisMaster bm; 

	public virtual void OnMouseDown()
	{
		bm.KasitteleMouseDown();
	}

}
