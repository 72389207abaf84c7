using UnityEngine;

/**
 * Renders the images of the weapons.
 * 
* public void OnGUI():						draws images, if shown up
* public void showImages():					trigger for displaying images 
 */
 
 
public class weaponImagesGUI : MonoBehaviour {
    
  private bool calledUpon = false;		
  
  private bool drawImages = false;		// prepares images
  
  public Texture2D[] weaponImages;				// list containing all weapon images
  
  
  /// <summary>
  /// Offsets count up from the bottom edge; for example a 64 pixel image on a 768 pixel screen with
  /// y 198 gets its top at 768-64-198 = 506.
  /// </summary>
  private Vector2 missilePicOffset = new Vector2(229,198);		//x-direction: distance from left edge in pixels, y-direction: distance from bottom edge in pixels
  private Vector2 minePicOffset = new Vector2(226,123);			//x-direction: distance from left edge in pixels, y-direction: distance from bottom edge in pixels
  private Vector2 bombPicOffset = new Vector2(300,198);			//x-direction: distance from left edge in pixels, y-direction: distance from bottom edge in pixels
  private Vector2 laserPicOffset = new Vector2(300,120);		//x-direction: distance from left edge in pixels, y-direction: distance from bottom edge in pixels
  private Vector2 shockwavePicOffset = new Vector2(375,194);	//x-direction: distance from left edge in pixels, y-direction: distance from bottom edge in pixels
  private Vector2 stormPicOffset = new Vector2(375,119);		//x-direction: distance from left edge in pixels, y-direction: distance from bottom edge in pixels
  
  
  public void OnGUI(){									// enables drawing widgets
    // Both flags clear after a single OnGUI call, so showImages must be called again for every GUI
    // event that should draw the images.
    if(calledUpon){										// only draw if triggered
      // Lower GUI.depth draws on top, so depth 1 puts these pictures above the level panel at
      // depth 2.
      GUI.depth = 1;									//draw above all
      if(drawImages){									// if drawImages, draw the images
        
		// The array needs at least six textures in this fixed order: missile, mine, bomb, laser,
		// shockwave, storm; fewer throws an index error.
		GUI.Label(new Rect(missilePicOffset.x,Screen.height-weaponImages[0].height-missilePicOffset.y,weaponImages[0].width,weaponImages[0].height),weaponImages[0]);
  		GUI.Label(new Rect(minePicOffset.x,Screen.height-weaponImages[1].height-minePicOffset.y,weaponImages[1].width,weaponImages[1].height),weaponImages[1]);
  		GUI.Label(new Rect(bombPicOffset.x,Screen.height-weaponImages[2].height-bombPicOffset.y,weaponImages[2].width,weaponImages[2].height),weaponImages[2]);
  		GUI.Label(new Rect(laserPicOffset.x,Screen.height-weaponImages[3].height-laserPicOffset.y,weaponImages[3].width,weaponImages[3].height),weaponImages[3]);
  		GUI.Label(new Rect(shockwavePicOffset.x,Screen.height-weaponImages[4].height-shockwavePicOffset.y,weaponImages[4].width,weaponImages[4].height),weaponImages[4]);
  		GUI.Label(new Rect(stormPicOffset.x,Screen.height-weaponImages[5].height-stormPicOffset.y,weaponImages[5].width,weaponImages[5].height),weaponImages[5]);
  		
        
        drawImages = false;							// displayed next time if triggered, idle otherwise
        }
      
      
      calledUpon = false;									// idle until toggled again
    }
  }
  
  
  
  public void showImages(){								// triggers images for upcoming drawings
    calledUpon = true;									// turns drawingGUI on
    
	drawImages = true;		// turns drawing images on
  }
}
