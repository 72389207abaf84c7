/*
 * A component with an empty Update, so attaching it has no visible effect.
 */
using UnityEngine;
using System;

[System.Serializable]
public class showWeaponInfo : MonoBehaviour{
	
	public virtual void Update (){
	}
}
