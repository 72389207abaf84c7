using UnityEngine;


/**
 * Renders the levelGUI
 * 
* public void Start();						initializes script
* public void activateGUI():				activates GUI
* public void deactivateGUI():				deactivates GUI
* public void OnGUI():						draws Levelup GUI
* public void drawIntermission():			draws between-level-GUI
 */
 
public class levelUpGUI : MonoBehaviour {	 
  
  
  public bool isActive=false;
  
  private float groupXLeft = 329;						
  private float groupXRight = 438;
  private float groupYTop = 90;
  private float groupYBottom = 183;
  
  
  public Texture2D levelChangeGUIImage;		//levelChange-picture 
  private Vector2 levelChangeGUIImageOffset = new Vector2(130,87);		//x-direction: distance from left edge in pixels, y-direction: distance from bottom edge in pixels
  
  public object controller;
  
  public GameObject ship;
  public object showItem;
  public int shield;
  
  public GUISkin asteroidsSkin;
  public int kredits;
  
  
  public void Start () {														// initializes script
    // Start needs objects named "Controller" and "shipobj"; if either is missing, Find returns
    // null and the GetComponent call or later draws fail.
    controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
    ship = GameObject.Find("shipobj");
    showItem = GetComponent("weaponImagesGUI");
  }

  
  
  
  public void activateGUI () {								// activates GUI
    isActive=true;
  }
  
  public void deactivateGUI () {							// deactivates GUI
    isActive=false;
  }
  
  
  
  
  public void OnGUI(){										// draws levelUp GUI
    // Unity's implicit bool on GameObject is false once the ship is destroyed, which hides the
    // panel after the ship is gone.
    if(isActive && ship){									// only start drawing if GUI should be drawn and the ship exists
      GUI.depth = 2;		//draw in Background
      GUI.skin = asteroidsSkin;
      
      drawIntermission();									// call drawing routine
    }
  }
  
  
  
  
  public void drawIntermission(){							// drawing LevelUP window
    DrawImageBottomAligned(levelChangeGUIImageOffset,levelChangeGUIImage);		//draws level change GUI
    // Called from OnGUI, this re-arms the picture component every GUI event so its one-shot
    // drawing keeps showing while the panel is active.
    InvokeByName(showItem, "showImages");									// draws GUI images		
    // Rect takes width and height, yet the right and bottom edges are passed here; the box below
    // uses the differences, 109 by 93.
    GUI.BeginGroup(new Rect(groupXLeft,groupYTop,groupXRight,groupYBottom));		// draws GUI
    GUI.Box(new Rect(0,0,groupXRight-groupXLeft,groupYBottom-groupYTop),"");
    GUI.EndGroup();
  }
  
  
  public void DrawImageBottomAligned(Vector2 pos, Texture2D image){				// draws the picture to bottom
    GUI.Label(new Rect(pos.x,Screen.height-image.height-pos.y,image.width,image.height),image);
  }
  
  
  
  public void unlockWeapon(int which){										// calls unlockWeapon on the controller
    InvokeByName(controller, "unlockWeapon", which);
  }

  private static void InvokeByName(object target, string methodName, params object[] args){		// calls a method of the target by its name
    // Reflection finds only public methods; if the name or the target is missing, GetMethod or the
    // call on a null target throws.
    target.GetType().GetMethod(methodName).Invoke(target, args);
  }

}
