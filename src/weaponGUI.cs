/*
 * Draws the weapon bar along the bottom of the screen. It shows six slot frames, then for each
 * unlocked weapon among the first six its picture, a highlight on the selected one, and a one-shot
 * clock animation when requested. Other scripts drive it through unlockWeapon, selectWeapon,
 * setShowTime, enableGUI, disableGUI and fadeIn, which only set fields that OnGUI reads on every
 * GUI pass. The whole bar is tinted by alpha, which starts at 0, so nothing shows until fadeIn
 * raises it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class weaponGUI : MonoBehaviour
{
	public GUISkin weaponGUIStyle;
	public Texture2D weaponGUILight;
	public Texture2D weaponSlots;
	/// <summary>
	/// Indexed 0 to 5 together with offsetsWeapons, offsetsLights and clocks. Every unlocked weapon
	/// needs an entry in each, or OnGUI throws IndexOutOfRangeException.
	/// </summary>
	public Texture2D[] weaponPictures;
	private int ammoTag1;
	private int ammoTag2;
	private int ammoTag3;
	private int ammoTag4;
	private int ammoTag5;
	private int ammoTag6;
	public Vector2[] offsetsWeapons;
	public Vector2[] offsetsAmmo;
	public Vector2[] offsetsLights;
	public Vector2 offsetMainBG = new Vector2(0f, 0f);
	/// <summary>
	/// Holds eight flags, but OnGUI reads only 0 to 5; weapons 0 and 1 start unlocked.
	/// </summary>
	public UnityScript.Lang.Array weaponStatus = new UnityScript.Lang.Array(new object[]
	{
		true,
		true,
		false,
		false,
		false,
		false,
		false,
		false
	});
	/// <summary>
	/// Pending clock-animation requests per weapon. OnGUI plays the clip and clears the flag in the
	/// same pass, so each request plays once.
	/// </summary>
	private UnityScript.Lang.Array showOnWhichWeapon = new UnityScript.Lang.Array(new object[]
	{
		false,
		false,
		false,
		false,
		false,
		false,
		false,
		false
	});
	private object controller;
	private bool allowedToDraw = true;
	/// <summary>
	/// Defaults to 0, so the bar is fully transparent until fadeIn sets it.
	/// </summary>
	private float alpha;
	private int weaponInUse;
	public Animation[] clocks;
	public new void Start()
	{
		this.controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
	}
	public void unlockWeapon(int which)
	{
		this.weaponStatus[which] = true;
	}
	public new void OnGUI()
	{
		if (this.allowedToDraw)
		{
			// Unity draws lower depth values on top, so GUI with depth below 2 covers this bar.
			GUI.depth = 2;
			Color color = GUI.color;
			color.a = this.alpha;
			GUI.color = color;
			GUI.skin = this.weaponGUIStyle;
			// The group is 512 by 150 pixels, anchored at the bottom-left corner. All rects below
			// are relative to it.
			GUI.BeginGroup(new Rect(0f, Screen.height - 150, 512f, 150f));
			for (int i = 1; i < 7; i++)
			{
				// Slots are tiled left to right, one slot-texture width apart. With a 64-pixel
				// texture, slot i starts at offsetMainBG.x + (i - 1) * 64, giving 0, 64, 128 and
				// so on.
				GUI.Label(new Rect(this.offsetMainBG.x + (i - 1) * this.weaponSlots.width, this.offsetMainBG.y, this.weaponSlots.width, this.weaponSlots.height), this.weaponSlots);
			}
			// Each of the six blocks repeats one pattern for its index: highlight if selected,
			// then the picture, then any pending clock animation.
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.weaponStatus[0]))
			{
				if (this.weaponInUse == 0)
				{
					GUI.Label(new Rect(this.offsetsLights[0].x, this.offsetsLights[0].y, this.weaponGUILight.width, this.weaponGUILight.height), this.weaponGUILight);
				}
				GUI.Label(new Rect(this.offsetsWeapons[0].x, this.offsetsWeapons[0].y, this.weaponPictures[0].width, this.weaponPictures[0].height), this.weaponPictures[0]);
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.showOnWhichWeapon[0]))
				{
					this.clocks[0].Play();
					this.showOnWhichWeapon[0] = false;
				}
			}
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.weaponStatus[1]))
			{
				if (this.weaponInUse == 1)
				{
					GUI.Label(new Rect(this.offsetsLights[1].x, this.offsetsLights[1].y, this.weaponGUILight.width, this.weaponGUILight.height), this.weaponGUILight);
				}
				GUI.Label(new Rect(this.offsetsWeapons[1].x, this.offsetsWeapons[1].y, this.weaponPictures[1].width, this.weaponPictures[1].height), this.weaponPictures[1]);
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.showOnWhichWeapon[1]))
				{
					this.clocks[1].Play();
					this.showOnWhichWeapon[1] = false;
				}
			}
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.weaponStatus[2]))
			{
				if (this.weaponInUse == 2)
				{
					GUI.Label(new Rect(this.offsetsLights[2].x, this.offsetsLights[2].y, this.weaponGUILight.width, this.weaponGUILight.height), this.weaponGUILight);
				}
				GUI.Label(new Rect(this.offsetsWeapons[2].x, this.offsetsWeapons[2].y, this.weaponPictures[2].width, this.weaponPictures[2].height), this.weaponPictures[2]);
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.showOnWhichWeapon[2]))
				{
					this.clocks[2].Play();
					this.showOnWhichWeapon[2] = false;
				}
			}
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.weaponStatus[3]))
			{
				if (this.weaponInUse == 3)
				{
					GUI.Label(new Rect(this.offsetsLights[3].x, this.offsetsLights[3].y, this.weaponGUILight.width, this.weaponGUILight.height), this.weaponGUILight);
				}
				GUI.Label(new Rect(this.offsetsWeapons[3].x, this.offsetsWeapons[3].y, this.weaponPictures[3].width, this.weaponPictures[3].height), this.weaponPictures[3]);
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.showOnWhichWeapon[3]))
				{
					this.clocks[3].Play();
					this.showOnWhichWeapon[3] = false;
				}
			}
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.weaponStatus[4]))
			{
				if (this.weaponInUse == 4)
				{
					GUI.Label(new Rect(this.offsetsLights[4].x, this.offsetsLights[4].y, this.weaponGUILight.width, this.weaponGUILight.height), this.weaponGUILight);
				}
				GUI.Label(new Rect(this.offsetsWeapons[4].x, this.offsetsWeapons[4].y, this.weaponPictures[4].width, this.weaponPictures[4].height), this.weaponPictures[4]);
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.showOnWhichWeapon[4]))
				{
					this.clocks[4].Play();
					this.showOnWhichWeapon[4] = false;
				}
			}
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.weaponStatus[5]))
			{
				if (this.weaponInUse == 5)
				{
					GUI.Label(new Rect(this.offsetsLights[5].x, this.offsetsLights[5].y, this.weaponGUILight.width, this.weaponGUILight.height), this.weaponGUILight);
				}
				GUI.Label(new Rect(this.offsetsWeapons[5].x, this.offsetsWeapons[5].y, this.weaponPictures[5].width, this.weaponPictures[5].height), this.weaponPictures[5]);
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.showOnWhichWeapon[5]))
				{
					this.clocks[5].Play();
					this.showOnWhichWeapon[5] = false;
				}
			}
			GUI.EndGroup();
		}
	}
	/// <summary>
	/// Any int is stored; a value outside 0 to 5 highlights no slot.
	/// </summary>
	public void selectWeapon(int weapon)
	{
		this.weaponInUse = weapon;
	}
	public int getWeaponInUse()
	{
		return this.weaponInUse;
	}
	public void setShowTime(bool show, int whichWeapon)
	{
		// The request is consumed only when the weapon is unlocked and drawing is allowed.
		this.showOnWhichWeapon[whichWeapon] = show;
	}
	public void resetShowTime()
	{
		// Clears only indices 0 to 5, the flags OnGUI reads.
		for (int i = 0; i < 6; i++)
		{
			this.showOnWhichWeapon[i] = false;
		}
	}
	public void enableGUI()
	{
		this.allowedToDraw = true;
	}
	public void disableGUI()
	{
		this.allowedToDraw = false;
	}
	/// <summary>
	/// Sets alpha directly, so a gradual fade needs repeated calls.
	/// </summary>
	public void fadeIn(float a)
	{
		this.alpha = a;
	}
}
