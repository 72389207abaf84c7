/*
 * Shows the between-waves shop panel where the player spends kredits on weapon ammo, weapon
 * unlocks and shield upgrades. Start looks up the controller and ship objects and fills a local
 * ammo list from the controller. OnGUI draws the panel only while isActive is set; activateGUI and
 * deactivateGUI toggle that flag and ask the controller to hide or show the other GUI. Each
 * purchase is checked against the local kredits field, sent to the controller and paid for
 * locally, and then the ammo list is read again from the controller. The panel also shows status
 * values read back from the controller and from the ship's laserProperties component.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class marketGUI : MonoBehaviour {


	public dynamic controller;
	public object ship;

	public int kredits;

	public bool isActive;

	public Vector2 totalGroupPosition=new Vector2(0, 0);
	public Vector2 totalGroupSize=new Vector2(600, 450);

	public GUISkin guiSkinToUse;

	public int upgradeShieldCost=50;

	public  Vector2 weaponButtonSize=new Vector2(166, 73);
	public Vector2 doneButtonSize=new Vector2(133, 146);
	public Vector2 shieldUpgradeButtonSize=new Vector2(133, 73);

 	/// <summary>
 	/// The weapon arrays run in parallel by weapon index 0 to 5. weaponCostToUnlock has two extra
 	/// entries, 6 and 7, which the constructor puts into the plasma firerate and plasma power
 	/// button texts.
 	/// </summary>
 	public string[] weaponNameArray=new string[]{"Missile", "Mine", "Bomb", "Slicer", "C.I.G", "Storm"};
  	public int[] weaponCostToUnlock = new int[]{0, 25, 50, 100, 175, 500, 50,100};
	public int[] weaponAmmoCost = new int[]{5, 10, 40, 75, 150, 250};
	public int[] weaponReloadTime = new int[]{5,7,10,12,15,25};

	/// <summary>
	/// Local copy of each weapon's ammo count, one entry per weapon. It is filled in Start and read
	/// again from the controller before every draw and after each purchase.
	/// </summary>
	List<int> weaponAmmoStatus=new List<int>();
	public int[] weaponAmmoCap =new int[]{10,5,5,2,2,2};
	string ammoText;

	public  bool[] weaponIsUnlocked = new bool[]{true,false,false,false,false,false};
	public Texture2D[] weaponPictureArray;

	public int points;


	dynamic laserProperties;
 	string laserFirerateButtonText;
	string laserPowerButtonText;
	float laserFirerateCostMultiplier;
	float laserPowerCostMultiplier;

	object comboSystem;
	int upgradeShieldAmount=1;// how many seconds shield is upgraded

	/// <summary>
	/// Tooltip texts by index: 0 to 5 match the weapons, and 7 is shown on the shield upgrade
	/// button.
	/// </summary>
	string[] buttonInfos;
	/// <summary>
	/// Top-left corner of the tooltip box. It is placed next to the mouse while a tooltip is
	/// showing and put back to 1000,1000 when there is none.
	/// </summary>
	float wepInfoPosX=1000;	float wepInfoPosY=1000;	
	object shieldStatus;
	/// <summary>
	/// Starts at 1, is read from the controller in Start, and the shop stops upgrades once it
	/// reaches 5.
	/// </summary>
	int shieldLvl=1;
	string shieldButtonText;

	public float xx = 100;
	public float Y;

	public marketGUI () {
		// Field initializers have already run by this point, so the cost arrays can be read here.
		// shieldButtonText is rebuilt with the level-scaled price on every draw, so the text set
		// here is replaced.
		laserFirerateButtonText="Plasma Firerate ++\n" + weaponCostToUnlock[6] + " kr";
		laserPowerButtonText="Plasma Power ++\n" + weaponCostToUnlock[7] + " kr";
		buttonInfos=new string[]{"A homing missile that locks on to the closest roid", "Medium blastradius, detonates on collision", "Big blastradius, timed detonation", "Laserbeam that rotates 360 degrees", "The ship emits three powerful shockwaves that kill anything in their reach", "Powerful electric attack that hits everything around you", "Increases your plasmagun's firerate with 0.5 shots per second", "Increases your shield's duration with " + upgradeShieldAmount + " second."};
		shieldButtonText=("Upgrade Shield\n  " + upgradeShieldCost.ToString() + " Kr");
	}
		
	public virtual void Start () {
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		ship = GameObject.Find("shipobj");
		laserProperties=((GameObject)ship).GetComponent("laserProperties");
		
		// Adds one entry per weapon. Drawing indexes this list by weapon, so Start must run before
		// the panel is shown.
		for (var i = 0; i < weaponAmmoCost.Length; i++)
			weaponAmmoStatus.Add((int)controller.getAmmo(i));
		
		shieldLvl=controller.getShieldLvl();
	}
	
	public virtual void giveKredits (int amount) {
		kredits += amount;
	}

	public virtual int getKredits () {
		return kredits;
	}

	public virtual void unlockWeapon (int which) {
		controller.unlockWeapon(which);
	}
		
	public virtual void activateGUI () {
		isActive=true;
		controller.disableAllGUI();
		controller.CheckDisableLaser();
		controller.CheckDisableWeapons();
	}

	public virtual void deactivateGUI () {
		isActive=false;
		controller.enableAllGUI();
		controller.CheckDisableLaser();
		controller.CheckDisableWeapons();
	}

	/// <summary>
	/// Only overwrites entries that already exist, so it adds nothing if Start has not filled the
	/// list.
	/// </summary>
	public virtual void updateAmmoStatus () {
		for (var i = 0; i < weaponAmmoStatus.Count; i++)
			weaponAmmoStatus[i]=(int)controller.getAmmo(i);
	}

	public virtual void OnGUI ()
	{
		GUI.skin = guiSkinToUse;
		GUI.depth=1;
		
		// The as-cast combined with Unity's object truth test skips drawing when the ship was not
		// found or has been destroyed.
		if ((ship as GameObject) && isActive)
		{
			drawMarketGUI((int)(totalGroupPosition.x-10), (int)(totalGroupPosition.y+5), (int)totalGroupSize.x, (int)totalGroupSize.y);
		
			// GUI.tooltip holds the hovered control's text after drawMarketGUI has run. Mouse y
			// counts up from the bottom of the screen, so it is flipped with Screen.height into
			// GUI coordinates and then offset by 10 pixels.
			if(GUI.tooltip!=string.Empty){
				wepInfoPosX=Input.mousePosition.x+10;	wepInfoPosY=Screen.height-Input.mousePosition.y+10;
			}
			GUILayout.BeginArea(new Rect(wepInfoPosX, wepInfoPosY, 200, 100));
			GUILayout.Label(GUI.tooltip, "weaponInfoLabel");
			GUILayout.EndArea();
			if(GUI.tooltip==string.Empty){	wepInfoPosX=1000;	wepInfoPosY=1000;	}
		}
	}
	public virtual void drawMarketGUI (int posx, int posy, int sizex, int sizey)
	{
		
		updateAmmoStatus();
		
		// The 300 and 225 offsets are half the default 600x450 size, so the group is centred only
		// while totalGroupSize keeps that size.
		var screenCenter=new Rect(Screen.width/2-300, Screen.height/2-225, sizex, sizey);
		GUI.BeginGroup(screenCenter);
		
		GUI.Box(new Rect(posx, posy, 286, 428), "");
		GUI.Box(new Rect(posx+286,posy+53,0,0), "", "marketArea");
		
		
		// This area holds three columns: weapons 0 to 2, weapons 3 to 5, and the shield and DONE
		// buttons.
		GUILayout.BeginArea(new Rect(posx+117, posy+196, (weaponButtonSize.x*3)-11, weaponButtonSize.y*3));
		GUILayout.BeginHorizontal();
		
		
		GUILayout.BeginVertical();
		for (var a = 0; a <= 2; ++a)
		{
			//Upgrade ammo
			if(weaponIsUnlocked[a]==true && weaponAmmoCost[a]>kredits){
				// Dims the button to 0.2 alpha when an unlocked weapon's ammo costs more than the
				// player has, when a locked weapon's unlock costs more than the player has, or
				// when the ammo is at its cap.
				var myColor=GUI.color;  myColor.a=0.2f;  GUI.color=myColor;
			}
			else if(weaponIsUnlocked[a]==false && weaponCostToUnlock[a]>kredits){
				var myColor=GUI.color;  myColor.a=0.2f;  GUI.color=myColor;
			}
			else if(weaponAmmoStatus[a]>=weaponAmmoCap[a]){
				var myColor=GUI.color;  myColor.a=0.2f;  GUI.color=myColor;
			}
			
			if(weaponIsUnlocked[a]==true){
				// For example, Missile at 10 of its cap of 10 shows MAX, and at 3 it shows 5Kr.
				if(weaponAmmoStatus[a]<weaponAmmoCap[a])	ammoText=weaponAmmoCost[a]+"Kr";
				else ammoText="MAX";
				// GUILayout.Button returns true on the frame it is clicked. The purchase goes
				// through only if kredits cover the ammo cost and the ammo is under its cap, so
				// clicking a dimmed button does nothing.
				if(GUILayout.Button(new GUIContent(weaponNameArray[a]+ "\n" + "Ammo: " + ammoText + "\n" + "Reload time: " + weaponReloadTime[a], weaponPictureArray[a], buttonInfos[a]), "Weaponbutton") && kredits >= weaponAmmoCost[a] && weaponAmmoStatus[a]<weaponAmmoCap[a]){
					controller.buyAmmo(a);
					kredits -= weaponAmmoCost[a];
					updateAmmoStatus();
				}
			}

			//Unlock ammo
			else{
				if(GUILayout.Button(new GUIContent(weaponNameArray[a]+ "\n" + "Unlock: " + weaponCostToUnlock[a] +"Kr"+ "\n" + "Reload time: " + weaponReloadTime[a], weaponPictureArray[a], buttonInfos[a]), "Weaponbutton") && kredits >= weaponCostToUnlock[a]){
			    	// Unlocking charges only the unlock price, then calls buyAmmo once without
			    	// charging the ammo cost.
			    	controller.unlockWeapon(a);
			    	kredits -= weaponCostToUnlock[a];
			    	weaponIsUnlocked[a]=true;
			    	//Update local ammo array, and then update globally in controller
					controller.buyAmmo(a);
					updateAmmoStatus();
				}
			}
	
			// Restores full alpha so that this weapon's dimming does not carry over to the next
			// button.
			if(GUI.color.a<1){
				var myColor=GUI.color;  myColor.a=1;  GUI.color=myColor;
			}
		}
		GUILayout.EndVertical();
		
		GUILayout.BeginVertical();
		// Applies the same rules as the first column to weapons 3 to 5.
		for (var a = 3; a < 6; ++a)
		{
			//Upgrade ammo
			if(weaponIsUnlocked[a]==true && weaponAmmoCost[a]>kredits){
				var myColor=GUI.color;  myColor.a=0.2f;  GUI.color=myColor;
			}
			else if(weaponIsUnlocked[a]==false && weaponCostToUnlock[a]>kredits){
				var myColor=GUI.color;  myColor.a=0.2f;  GUI.color=myColor;
			}
			else if(weaponAmmoStatus[a]>=weaponAmmoCap[a]){
				var myColor=GUI.color;  myColor.a=0.2f;  GUI.color=myColor;
			}
			
			if(weaponIsUnlocked[a]==true){
				if(weaponAmmoStatus[a]<weaponAmmoCap[a])	ammoText=weaponAmmoCost[a]+"Kr";
				else ammoText="MAX";
				if(GUILayout.Button(new GUIContent(weaponNameArray[a]+ "\n" + "Ammo: " + ammoText + "\n" + "Reload time: " + weaponReloadTime[a], weaponPictureArray[a], buttonInfos[a]), "Weaponbutton") && kredits >= weaponAmmoCost[a] && weaponAmmoStatus[a]<weaponAmmoCap[a]){
					controller.buyAmmo(a);
					kredits -= weaponAmmoCost[a];
					updateAmmoStatus();
				}
			}

			//Unlock ammo
			else{
				if(GUILayout.Button(new GUIContent(weaponNameArray[a]+ "\n" + "Unlock: " + weaponCostToUnlock[a] +"Kr"+ "\n" + "Reload time: " + weaponReloadTime[a], weaponPictureArray[a], buttonInfos[a]), "Weaponbutton") && kredits >= weaponCostToUnlock[a]){
			    	controller.unlockWeapon(a);
			    	kredits -= weaponCostToUnlock[a];
			    	weaponIsUnlocked[a]=true;
			    	//Update local ammo array, and then update globally in controller
					controller.buyAmmo(a);
					updateAmmoStatus();
				}
			}
	
			if(GUI.color.a<1){
				var myColor=GUI.color;  myColor.a=1;  GUI.color=myColor;
			}
		}
		GUILayout.EndVertical();
	
	
		GUILayout.BeginVertical();
		// The price grows by 100 per level: at level 1 it is 50+100=150 kredits, and at level 4 it
		// is 450.
		shieldButtonText=("Upgrade Shield\n  " + (upgradeShieldCost+(shieldLvl*100)).ToString() + " Kr");
		if(GUI.color.a<1){
				var myColor=GUI.color;  myColor.a=1;  GUI.color=myColor;
		}
		if(kredits < (upgradeShieldCost+(shieldLvl*100) ) || shieldLvl>=5 ){	//if can't buy, darken colors
			var myColor=GUI.color;  myColor.a=0.2f;  GUI.color=myColor;
		}
		if(shieldLvl>=5)	shieldButtonText="Shield\nMax Level";
		

		
		//if player hasn't full, player can buy shield upgrade
		if(GUILayout.Button(new GUIContent(shieldButtonText, buttonInfos[7]),"ShieldUpgrade") && shieldLvl < 5 && kredits >= (upgradeShieldCost+(shieldLvl*100)))
		{
				controller.upgradeShield(upgradeShieldAmount);
				controller.increaseShieldLvl();
				controller.fillShield();
				// The price is computed before shieldLvl is raised, so the player pays the amount
				// shown on the button.
				kredits -= (upgradeShieldCost+(shieldLvl*100));
				shieldLvl=shieldLvl+1;
		}
		if(GUI.color.a<1){
				var myColor=GUI.color;  myColor.a=1;  GUI.color=myColor;
		}
		// DONE does not change isActive here; it only makes the two controller calls.
		if (GUILayout.Button("DONE","DoneButton"))
		{
			controller.setContinue();
			controller.shieldLights();
		}
		GUILayout.EndVertical();
		
		//end weapon horizontals here
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
		//Status information in market screen
		GUILayout.BeginArea(new Rect(posx+288, posy+55, 300, 150));
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		object level = null;
		// level stays null when getLevel converts to false, for example a level of 0.
		if(System.Convert.ToBoolean((object)controller.getLevel()))
			level=controller.getLevel();
		GUILayout.Label("Wave " + level.ToString() + "  survived!");
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		shieldStatus=controller.getShieldMaxHealth();
		GUILayout.Label("Shield duration: " + shieldStatus.ToString() + " seconds");
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		// Reads the value through the laserProperties component that Start found on the ship.
		GUILayout.Label("Plasma Firerate: " + (this.laserProperties.GetFirerate()).ToString() + " shots/second");
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		// Shows the controller's kredit count, not this component's kredits field, which is the
		// one that purchases reduce.
		GUILayout.Label("Kredits: " + (controller.getKredits()).ToString());
		GUILayout.EndHorizontal();
		
		
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUI.EndGroup();
	
	}
	
	/// <summary>
	/// Receives the points that pointsAndKreditsGUI.setPointsText passes on.
	/// </summary>
	public virtual void setPoints (int recievedPoints) {
		points=recievedPoints;
	}
	
	public virtual void resetKredits () {
		kredits=0;
	}
	
	public virtual void Main () {
		comboSystem=GameObject.Find("ComboSystem").GetComponent("ComboSystem");
	}
	
}
