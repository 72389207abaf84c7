/*
 * Runs a between-waves shop panel where the player spends kredits on a shield upgrade, on
 * unlocking five weapons, and on ammo for six weapons, and where a button signals that the player
 * is done. Start looks up a controller component and the ship object. Every purchase and query
 * goes to the controller as a late-bound call by method name (setContinue, upgradeShield,
 * getShieldMaxHealth, getLevel, buyAmmo, unlockWeapon), so a renamed controller method only fails
 * at run time. The kredits balance and the unlock flags live in this component and change locally
 * after each call. drawIntermission draws and handles clicks in one immediate-mode pass, so it has
 * to run during an OnGUI call.
 */
using UnityEngine;

[System.Serializable]
public class levelChangeGUI : MonoBehaviour
{
	public bool isActive;

	public object controller;

	private int nativeVerticalResolution;

	public GUISkin asteroidsSkin;

	private Vector2 Offset;

	private float groupXLeft;

	private float groupXRight;

	private float groupYTop;

	private float groupYBottom;

	public float width;

	public float height;

	/// <summary>
	/// Spendable balance, assigned from outside this class. Here it is only reduced, and every
	/// reduction is guarded by a &gt;= test against the relevant cost.
	/// </summary>
	public int kredits;

	private Vector2 kreditOffset;

	private Vector2 kreditTextSize;

	private Vector2 upgradeShieldButtonOffset;

	private Vector2 upgradeShieldButtonSize;

	private string upgradeShieldButtonText;

	private int shieldUpgradeCost;

	private Vector2 shieldStatusOffset;

	public Vector2 shieldStatusSize;

	public string shieldStatusText;

	private Vector2 doneButtonOffset;

	private Vector2 doneButtonSize;

	private Vector2 levelTextOffset;

	private Vector2 levelTextSize;

	private int levelText;

	private Vector2 weaponPicture;

	private Vector2 textSize;

	private Vector2 wp1TextOffset;

	private string missileString;

	private Vector2 wp1Offset;

	private Vector2 wp2TextOffset;

	private string mineString;

	private string mineStringUnlocked;

	private Vector2 wp2Offset;

	private Vector2 wp3TextOffset;

	private Vector2 wp3TextSize;

	private string bigMineString;

	private string bigMineStringUnlocked;

	private Vector2 wp3Offset;

	public UnityEngine.Texture2D[] weaponImages;

	/// <summary>
	/// Minimum balance tested before the mine button does anything. After unlocking it drops to 5,
	/// so later clicks reach the ammo branch, where the real price check applies.
	/// </summary>
	private int requiredKreditForUnlockingMines;

	private int requiredKreditForUnlockingBigMine;

	private bool bigMineUnlocked;

	/// <summary>
	/// Unlock state is kept only here and is not read back from the controller. It chooses between
	/// the unlock and ammo behaviour and picks the label text.
	/// </summary>
	private bool minesUnlocked;

	private int missilePrice;

	private string missileText;

	private Vector2 missileTextOffset;

	private Vector2 missileTextSize;

	private int mineUnlockPrice;

	private int minePrice;

	private string mineText;

	private Vector2 mineTextOffset;

	private Vector2 mineTextSize;

	private int bigMineUnlockPrice;

	private int bigMinePrice;

	private string bigMineText;

	private Vector2 bigMineTextOffset;

	private Vector2 bigMineTextSize;

	private int cutLaserUnlockPrice;

	private int cutLaserPrice;

	private string cutLaserText;

	private Vector2 cutLaserTextOffset;

	private Vector2 cutLaserTextSize;

	private Vector2 wp4TextOffset;

	private Vector2 wp4TextSize;

	private string cutLaserString;

	private string cutLaserStringUnlocked;

	private Vector2 wp4Offset;

	private int requiredKreditForUnlockingCutLaser;

	private bool cutLaserUnlocked;

	private int shockwaveUnlockPrice;

	private int shockwavePrice;

	private string shockwaveText;

	private Vector2 shockwaveTextOffset;

	private Vector2 shockwaveTextSize;

	private Vector2 wp5TextOffset;

	private Vector2 wp5TextSize;

	private string shockwaveString;

	private string shockwaveStringUnlocked;

	private Vector2 wp5Offset;

	private int requiredKreditForUnlockingShockwave;

	private bool shockwaveUnlocked;

	private int lightningStormUnlockPrice;

	private int lightningStormPrice;

	private string lightningStormText;

	private Vector2 lightningStormTextOffset;

	private Vector2 lightningStormTextSize;

	private Vector2 wp6TextOffset;

	private Vector2 wp6TextSize;

	private string lightningStormString;

	private string lightningStormStringUnlocked;

	private Vector2 wp6Offset;

	private int requiredKreditForUnlockingLightningStorm;

	private bool lightningStormUnlocked;

	public AudioSource[] audioList;

	public object ship;

	public int shield;

	public levelChangeGUI()
	{
		// All offsets and sizes are pixels relative to the top-left of the group opened in
		// drawIntermission. The label strings embed the prices as text, so a price change needs
		// the matching string edited too; for example, missileString "Buy Ammo (05 kr)" pairs with
		// missilePrice 5.
		nativeVerticalResolution = 450;
		Offset = new Vector2(1.619587f, 0);
		groupXLeft = 172.06f;
		groupXRight = 509.194f;
		groupYTop = 115.4979f;
		groupYBottom = 328.8692f;
		kreditOffset = new Vector2(7.274485f, 11.79064f);
		kreditTextSize = new Vector2(120.69916f, 8.845192f);
		upgradeShieldButtonOffset = new Vector2(271.4408f, 3.248617f);
		upgradeShieldButtonSize = new Vector2(60.13464f, 35.86567f);
		upgradeShieldButtonText = "Upgrade Shield (50 kr, 10 sp)";
		shieldUpgradeCost = 50;
		shieldStatusOffset = new Vector2(7.053012f, 20.20762f);
		shieldStatusSize = new Vector2(89.34386f, 15.62531f);
		shieldStatusText = "Shield Maxpower    :";
		doneButtonOffset = new Vector2(277.4921f, 183.4535f);
		doneButtonSize = new Vector2(52.21468f, 24.99982f);
		levelTextOffset = new Vector2(7.564349f, 3.194052f);
		levelTextSize = new Vector2(122.6252f, 8.990429f);
		weaponPicture = new Vector2(52, 65);
		textSize = new Vector2(44.93671f, 27.93726f);
		wp1TextOffset = new Vector2(7.768913f, 93.94872f);
		missileString = "Buy Ammo (05 kr)";
		wp1Offset = new Vector2(5.23392f, 53.76146f);
		wp2TextOffset = new Vector2(8.392225f, 183.087f);
		mineString = "Unlock Mines 25 kr";
		mineStringUnlocked = "Buy Ammo (10 kr)";
		wp2Offset = new Vector2(5.442091f, 142.809f);
		wp3TextOffset = new Vector2(67.93671f, 93.94872f);
		wp3TextSize = new Vector2(44.93671f, 27.93726f);
		bigMineString = "Unlock Bomb 100 kr";
		bigMineStringUnlocked = "Buy Ammo (50 kr)";
		wp3Offset = new Vector2(64.94218f, 53.76146f);
		requiredKreditForUnlockingMines = 25;
		requiredKreditForUnlockingBigMine = 100;
		missilePrice = 5;
		missileText = "Javelin";
		missileTextOffset = new Vector2(9.271105f, 57.80909f);
		missileTextSize = new Vector2(52.65002f, 8.409591f);
		mineUnlockPrice = 25;
		minePrice = 10;
		mineText = "Mine";
		mineTextOffset = new Vector2(19.1468f, 145.9556f);
		mineTextSize = new Vector2(30.06776f, 8.746743f);
		bigMineUnlockPrice = 100;
		bigMinePrice = 50;
		bigMineText = "Bomb";
		bigMineTextOffset = new Vector2(70.9974f, 58.15426f);
		bigMineTextSize = new Vector2(46.04179f, 14.33769f);
		cutLaserUnlockPrice = 250;
		cutLaserPrice = 75;
		cutLaserText = "Laser";
		cutLaserTextOffset = new Vector2(75.29462f, 145.9556f);
		cutLaserTextSize = new Vector2(46.04179f, 14.33769f);
		wp4TextOffset = new Vector2(67.93671f, 182.7631f);
		wp4TextSize = new Vector2(44.93671f, 27.93726f);
		cutLaserString = "Unlock Laser 250 kr";
		cutLaserStringUnlocked = "Buy Ammo (75 kr)";
		wp4Offset = new Vector2(64.94218f, 142.5366f);
		requiredKreditForUnlockingCutLaser = 250;
		shockwaveUnlockPrice = 300;
		shockwavePrice = 100;
		shockwaveText = "C.I.G";
		shockwaveTextOffset = new Vector2(134.0335f, 58.3178f);
		shockwaveTextSize = new Vector2(46.04179f, 14.33769f);
		wp5TextOffset = new Vector2(125.9091f, 93.94872f);
		wp5TextSize = new Vector2(44.93671f, 27.93726f);
		shockwaveString = "Unlock C.I.G 300 kr";
		shockwaveStringUnlocked = "Buy Ammo (100 kr)";
		wp5Offset = new Vector2(121.6735f, 53.64495f);
		requiredKreditForUnlockingShockwave = 300;
		lightningStormUnlockPrice = 500;
		lightningStormPrice = 225;
		lightningStormText = "Storm";
		lightningStormTextOffset = new Vector2(134.0335f, 145.923f);
		lightningStormTextSize = new Vector2(46.04179f, 14.33769f);
		wp6TextOffset = new Vector2(124.7449f, 182.7631f);
		wp6TextSize = new Vector2(44.93671f, 27.93726f);
		lightningStormString = "Unlock Storm 500 kr";
		lightningStormStringUnlocked = "Buy Ammo (225 kr)";
		wp6Offset = new Vector2(121.6735f, 143.1642f);
		requiredKreditForUnlockingLightningStorm = 500;
	}

	public virtual void Start()
	{
		// GetComponent by string returns a Component that is kept as object and used only through
		// late-bound calls. If no object named Controller exists, Find returns null and this line
		// throws NullReferenceException.
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		ship = GameObject.Find("shipobj");
	}

	public virtual void activateGUI()
	{
		isActive = true;
	}

	public virtual void deactivateGUI()
	{
		isActive = false;
	}

	public virtual void OnGUI()
	{
		// Only sets depth and skin while active and while ship converts to true; it does no
		// drawing itself.
		if (isActive && Boo.Lang.Runtime.RuntimeServices.ToBool(ship))
		{
			GUI.depth = 2;
			GUI.skin = asteroidsSkin;
		}
	}

	public virtual void drawIntermission(Vector2 pos)
	{
		// Centres a 509.194 x 328.8692 group using integer halves of the screen size. On an
		// 800x450 screen the origin is (400-172.06, 225-115.4979) = (227.94, 109.5021), and every
		// rect below is relative to that point.
		GUI.BeginGroup(new Rect(Screen.width / 2 - groupXLeft, Screen.height / 2 - groupYTop, groupXRight, groupYBottom));
		// GUI.Button returns true only in the pass where the click completes. The controller call
		// takes no arguments.
		if (GUI.Button(new Rect(doneButtonOffset.x, doneButtonOffset.y, doneButtonSize.x, doneButtonSize.y), "Done?"))
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(controller, "setContinue", new object[]
			{
			}, typeof(MonoBehaviour));
		}
		// Drawn before any purchase in this pass, so a deduction made further down shows on the
		// next repaint.
		GUI.TextArea(new Rect(kreditOffset.x, kreditOffset.y, kreditTextSize.x, kreditTextSize.y), Boo.Lang.Runtime.RuntimeServices.op_Addition("Kredits    : ", kredits.ToString()));
		// Short-circuit evaluation means the shield button is not drawn at all while kredits is
		// below 50, so it disappears once the player cannot afford it.
		if (kredits >= shieldUpgradeCost && GUI.Button(new Rect(upgradeShieldButtonOffset.x, upgradeShieldButtonOffset.y, upgradeShieldButtonSize.x, upgradeShieldButtonSize.y), upgradeShieldButtonText))
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(controller, "upgradeShield", new object[]
			{
				10
			}, typeof(MonoBehaviour));
			// The cost is subtracted after the call no matter what the controller did with the
			// upgrade of 10.
			kredits = kredits - shieldUpgradeCost;
		}
		// The result is kept as object and appended to the label at the next line. String
		// concatenation with an object uses its ToString, and a null result adds nothing.
		object shieldHealth = UnityScript.Lang.UnityRuntimeServices.Invoke(controller, "getShieldMaxHealth", new object[]
		{
		}, typeof(MonoBehaviour));
		GUI.TextArea(new Rect(shieldStatusOffset.x, shieldStatusOffset.y, shieldStatusSize.x, shieldStatusSize.y), shieldStatusText + shieldHealth);
		// getLevel is called twice: once for a truth test, then again for the value. A result of 0
		// tests false, so levelText keeps its previous value (initially 0).
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.Invoke(controller, "getLevel", new object[]
{
}
)))
		{
			levelText = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.Invoke(controller, "getLevel", new object[]
			{
			}, typeof(MonoBehaviour)));
		}
		// Shows the upcoming wave. For example, getLevel returning 3 displays "Next wave  : 4".
		int level = levelText + 1;
		GUI.TextArea(new Rect(levelTextOffset.x, levelTextOffset.y, levelTextSize.x, levelTextSize.y), Boo.Lang.Runtime.RuntimeServices.op_Addition("Next wave  : ", level.ToString()));
		// weaponImages needs at least six entries. The index used here matches the argument passed
		// to buyAmmo and unlockWeapon. The missile has no unlock step and only needs kredits >= 5.
		if (GUI.Button(new Rect(wp1Offset.x, wp1Offset.y, weaponPicture.x, weaponPicture.y), weaponImages[0]))
		{
			if (kredits >= missilePrice)
			{
				UnityScript.Lang.UnityRuntimeServices.Invoke(controller, "buyAmmo", new object[]
				{
					0
				}, typeof(MonoBehaviour));
				kredits = kredits - missilePrice;
			}
		}
		GUI.TextArea(new Rect(wp1TextOffset.x, wp1TextOffset.y, textSize.x, textSize.y), missileString);
		if (GUI.Button(new Rect(wp2Offset.x, wp2Offset.y, weaponPicture.x, weaponPicture.y), weaponImages[1]))
		{
			// Example: with 30 kredits the first click unlocks mines and leaves 5, and the
			// threshold becomes 5. A second click passes 5 >= 5 but fails 5 >= 10, so nothing is
			// bought.
			if (kredits >= requiredKreditForUnlockingMines)
			{
				if (!minesUnlocked)
				{
					unlockWeapon(1);
					minesUnlocked = true;
					kredits = kredits - mineUnlockPrice;
					requiredKreditForUnlockingMines = 5;
				}
				else
				{
					if (kredits >= minePrice)
					{
						UnityScript.Lang.UnityRuntimeServices.Invoke(controller, "buyAmmo", new object[]
						{
							1
						}, typeof(MonoBehaviour));
						kredits = kredits - minePrice;
					}
				}
			}
		}
		if (!minesUnlocked)
		{
			GUI.TextArea(new Rect(wp2TextOffset.x, wp2TextOffset.y, textSize.x, textSize.y), mineString);
		}
		else
		{
			GUI.TextArea(new Rect(wp2TextOffset.x, wp2TextOffset.y, textSize.x, textSize.y), mineStringUnlocked);
		}
		// The bomb needs 100 to unlock. After that the threshold is 50, which equals bigMinePrice.
		if (GUI.Button(new Rect(wp3Offset.x, wp3Offset.y, weaponPicture.x, weaponPicture.y), weaponImages[2]))
		{
			if (kredits >= requiredKreditForUnlockingBigMine)
			{
				if (!bigMineUnlocked)
				{
					unlockWeapon(2);
					bigMineUnlocked = true;
					kredits = kredits - bigMineUnlockPrice;
					// Lowered from the unlock cost so that later clicks can reach the ammo
					// purchase below.
					requiredKreditForUnlockingBigMine = 50;
				}
				else
				{
					if (kredits >= bigMinePrice)
					{
						UnityScript.Lang.UnityRuntimeServices.Invoke(controller, "buyAmmo", new object[]
						{
							2
						}, typeof(MonoBehaviour));
						kredits = kredits - bigMinePrice;
					}
				}
			}
		}
		if (!bigMineUnlocked)
		{
			GUI.TextArea(new Rect(wp3TextOffset.x, wp3TextOffset.y, wp3TextSize.x, wp3TextSize.y), bigMineString);
		}
		else
		{
			GUI.TextArea(new Rect(wp3TextOffset.x, wp3TextOffset.y, wp3TextSize.x, wp3TextSize.y), bigMineStringUnlocked);
		}
		// The laser needs 250 to unlock. Afterwards the threshold falls to 75, the same as
		// cutLaserPrice.
		if (GUI.Button(new Rect(wp4Offset.x, wp4Offset.y, weaponPicture.x, weaponPicture.y), weaponImages[3]))
		{
			if (kredits >= requiredKreditForUnlockingCutLaser)
			{
				if (!cutLaserUnlocked)
				{
					unlockWeapon(3);
					cutLaserUnlocked = true;
					kredits = kredits - cutLaserUnlockPrice;
					requiredKreditForUnlockingCutLaser = 75;
				}
				else
				{
					if (kredits >= cutLaserPrice)
					{
						UnityScript.Lang.UnityRuntimeServices.Invoke(controller, "buyAmmo", new object[]
						{
							3
						}, typeof(MonoBehaviour));
						kredits = kredits - cutLaserPrice;
					}
				}
			}
		}
		if (!cutLaserUnlocked)
		{
			GUI.TextArea(new Rect(wp4TextOffset.x, wp4TextOffset.y, wp4TextSize.x, wp4TextSize.y), cutLaserString);
		}
		else
		{
			GUI.TextArea(new Rect(wp4TextOffset.x, wp4TextOffset.y, wp4TextSize.x, wp4TextSize.y), cutLaserStringUnlocked);
		}
		// After the unlock the outer threshold is 75 while ammo costs 100. With 80 kredits the
		// first test passes and the inner price check buys nothing.
		if (GUI.Button(new Rect(wp5Offset.x, wp5Offset.y, weaponPicture.x, weaponPicture.y), weaponImages[4]))
		{
			if (kredits >= requiredKreditForUnlockingShockwave)
			{
				if (!shockwaveUnlocked)
				{
					unlockWeapon(4);
					shockwaveUnlocked = true;
					kredits = kredits - shockwaveUnlockPrice;
					requiredKreditForUnlockingShockwave = 75;
				}
				else
				{
					if (kredits >= shockwavePrice)
					{
						UnityScript.Lang.UnityRuntimeServices.Invoke(controller, "buyAmmo", new object[]
						{
							4
						}, typeof(MonoBehaviour));
						kredits = kredits - shockwavePrice;
					}
				}
			}
		}
		if (!shockwaveUnlocked)
		{
			GUI.TextArea(new Rect(wp5TextOffset.x, wp5TextOffset.y, wp5TextSize.x, wp5TextSize.y), shockwaveString);
		}
		else
		{
			GUI.TextArea(new Rect(wp5TextOffset.x, wp5TextOffset.y, wp5TextSize.x, wp5TextSize.y), shockwaveStringUnlocked);
		}
		// Storm unlock requires 500. Later ammo costs 225 and is gated by the inner price check,
		// since the outer threshold becomes 75.
		if (GUI.Button(new Rect(wp6Offset.x, wp6Offset.y, weaponPicture.x, weaponPicture.y), weaponImages[5]))
		{
			if (kredits >= requiredKreditForUnlockingLightningStorm)
			{
				if (!lightningStormUnlocked)
				{
					unlockWeapon(5);
					lightningStormUnlocked = true;
					kredits = kredits - lightningStormUnlockPrice;
					requiredKreditForUnlockingLightningStorm = 75;
				}
				else
				{
					if (kredits >= lightningStormPrice)
					{
						UnityScript.Lang.UnityRuntimeServices.Invoke(controller, "buyAmmo", new object[]
						{
							5
						}, typeof(MonoBehaviour));
						kredits = kredits - lightningStormPrice;
					}
				}
			}
		}
		if (!lightningStormUnlocked)
		{
			GUI.TextArea(new Rect(wp6TextOffset.x, wp6TextOffset.y, wp6TextSize.x, wp6TextSize.y), lightningStormString);
		}
		else
		{
			GUI.TextArea(new Rect(wp6TextOffset.x, wp6TextOffset.y, wp6TextSize.x, wp6TextSize.y), lightningStormStringUnlocked);
		}
		// Weapon name labels are drawn last, so they land on top of the picture buttons. For
		// example, the Javelin label at (9.27, 57.81) lies inside the first button rect, which
		// starts at (5.23, 53.76) and is 52x65.
		GUI.TextArea(new Rect(missileTextOffset.x, missileTextOffset.y, missileTextSize.x, missileTextSize.y), missileText);
		GUI.TextArea(new Rect(mineTextOffset.x, mineTextOffset.y, mineTextSize.x, mineTextSize.y), mineText);
		GUI.TextArea(new Rect(bigMineTextOffset.x, bigMineTextOffset.y, bigMineTextSize.x, bigMineTextSize.y), bigMineText);
		GUI.TextArea(new Rect(cutLaserTextOffset.x, cutLaserTextOffset.y, cutLaserTextSize.x, cutLaserTextSize.y), cutLaserText);
		GUI.TextArea(new Rect(shockwaveTextOffset.x, shockwaveTextOffset.y, shockwaveTextSize.x, shockwaveTextSize.y), shockwaveText);
		GUI.TextArea(new Rect(lightningStormTextOffset.x, lightningStormTextOffset.y, lightningStormTextSize.x, lightningStormTextSize.y), lightningStormText);
		// Closes the group opened at the start of the method; the two calls must stay paired.
		GUI.EndGroup();
		// Computes 509.194 - 172.06 = 337.134 and 328.8692 - 115.4979 = 213.3713 from the group
		// constants.
		width = groupXRight - groupXLeft;
		height = groupYBottom - groupYTop;
	}

	/// <summary>
	/// Forwards the weapon index (1 to 5 in drawIntermission) to the controller by method name,
	/// returning nothing.
	/// </summary>
	public virtual void unlockWeapon(int which)
	{
		UnityScript.Lang.UnityRuntimeServices.Invoke(controller, "unlockWeapon", new object[]
		{
			which
		}, typeof(MonoBehaviour));
	}
}
