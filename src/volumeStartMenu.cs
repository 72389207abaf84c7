/*
 * Keeps the sound-effect and music volumes, both 1 by default, on an object that survives scene
 * loads. getMainVolume returns the sound-effect value.
 */
using UnityEngine;

[System.Serializable]
public class volumeStartMenu : MonoBehaviour
{
    public float sfxVolume = 1f;
    public float musicVolume = 1f;
	
	public virtual void Awake()
	{
		DontDestroyOnLoad(this);

		// A copy is destroyed at once if an object named volumeStartMenuOld exists.
		if(GameObject.Find("volumeStartMenuOld") != null)
		{
			killMe();
		}
    }

	public virtual float getMainVolume()
	{
		return sfxVolume;
	}

	public virtual void setMainVolume( float newVolume )
	{
		sfxVolume = newVolume;
	}

	public virtual float getMusicVolume()
	{
		return musicVolume;
	}

	public virtual void setMusicVolume( float newVolume )
	{
		musicVolume = newVolume;
	}

	public virtual void killMe()
	{
		Destroy( gameObject );
	}
}
