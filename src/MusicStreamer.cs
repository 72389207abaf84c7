/*
 * Plays a streamed soundtrack on the attached AudioSource and briefly shows the current title on
 * screen. Start fills the path and title lists, then DownloadAll creates WWW requests for the menu
 * track in scene 0 or the game tracks elsewhere and stores the resulting clips in downloadedClips.
 * StartPlaying then calls PlaySongs until the source is playing. PlaySongs picks the first loaded
 * clip in the menu or a non-repeating random one in game, plays it, and starts the ten-second
 * title display that OnGUI reads through showIt and GetSongName.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class MusicStreamer : MonoBehaviour
{
	public Array downloadPath;

	public Array downloadPathMenu;

	public Array songNames;

	private bool showIt;

	private AudioClip[] downloadedClips;

	/// <summary>
	/// Indices of game tracks already picked; PickRandomSong empties it once every loaded track has
	/// been played.
	/// </summary>
	private Array playedSongs;

	private bool menuSongLoaded;

	private bool gameSongLoaded;

	/// <summary>
	/// Index of the game track chosen by PickRandomSong; it stays -1 for the menu track, which
	/// GetSongName maps to the third title.
	/// </summary>
	private int songPlaying;

	private int labelWidth;

	public MusicStreamer()
	{
		downloadPath = new Array();
		downloadPathMenu = new Array();
		songNames = new Array();
		playedSongs = new Array();
		songPlaying = -1;
		labelWidth = 350;
	}

	public virtual void Start()
	{
		downloadPath.Add("http://www.music-host.example/games/roids/music/A_Sub_Bass_Fracture.ogg");
		downloadPath.Add("http://www.music-host.example/games/roids/music/Pod_7.ogg");
		downloadPathMenu.Add("http://www.music-host.example/games/roids/music/menu-song.ogg");
		songNames.Add("Unofficial Records - A Sub Bass Fracture");
		songNames.Add("Unofficial Records - Pod 7");
		songNames.Add("Artist Unknown - Ambient Space Music");
		// Sized from the game list, two slots, and the single menu clip also lands in slot 0.
		downloadedClips = new AudioClip[downloadPath.length];
		DownloadAll();
		StartCoroutine_Auto(StartPlaying());
	}

	public virtual void OnGUI()
	{
		if (showIt)
		{
			object songName = "Unofficial Records - Pod 7";
			songName = GetSongName();
			// Centres the label with the width GetSongName has just set; for the menu title on a
			// 1024-pixel screen, 512 - 130 = 382.
			GUI.Label(new Rect(Screen.width / 2 - labelWidth / 2, 0, labelWidth, 20), "Song:  " + (string) songName);
		}
	}

	public virtual string GetSongName()
	{
		// Null when no clip is assigned; each known index maps to a fixed title and label width,
		// and any other index falls back to the clip's own name.
		if (audio.clip != null)
		{
			if (songPlaying == -1)
			{
				labelWidth = 260;
				return (string) songNames[2];
			}
			if (songPlaying == 0)
			{
				labelWidth = 267;
				return (string) songNames[0];
			}
			if (songPlaying == 1)
			{
				labelWidth = 187;
				return (string) songNames[1];
			}
			return audio.clip.name;
		}
		return null;
	}

	public virtual void DownloadAll()
	{
		if (Application.loadedLevel.Equals(0))
		{
			for (int i = 0; i < downloadPathMenu.length; i++)
			{
				object path = downloadPathMenu[i];
				WWW www = new WWW((string) path);
				// Set as soon as a request exists, whether or not a clip came back.
				menuSongLoaded = true;
				// A null clip is logged and leaves the slot empty, so both pickers skip it.
				downloadedClips[i] = www.audioClip;
				if (downloadedClips[i] == null)
				{
					Debug.Log(RuntimeServices.op_Addition("Failed audio download ", path.ToString()));
				}
			}
		}
		else
		{
			for (int j = 0; j < downloadPath.length; j++)
			{
				object path = downloadPath[j];
				WWW www = new WWW((string) path);
				gameSongLoaded = true;
				downloadedClips[j] = www.audioClip;
				if (downloadedClips[j] == null)
				{
					Debug.Log(RuntimeServices.op_Addition("Failed audio download ", path.ToString()));
				}
			}
		}
	}

	public virtual System.Collections.IEnumerator StartPlaying()
	{
		StartCoroutine_Auto(PlaySongs());
		// Retries every two seconds until playback starts; after that this coroutine ends and
		// starts no further songs.
		while (!audio.isPlaying)
		{
			yield return new WaitForSeconds(2);
			StartCoroutine_Auto(PlaySongs());
		}
		yield return null;
	}

	public virtual AudioClip PickMenuSong()
	{
		for (int i = 0; i < downloadedClips.Length; i++)
		{
			if (downloadedClips[i] != null)
			{
				return downloadedClips[i];
			}
		}
		Debug.Log("Did not find menu song");
		return null;
	}

	public virtual AudioClip PickRandomSong()
	{
		Array candidates = new Array();
		for (int i = 0; i < downloadedClips.Length; i++)
		{
			if (downloadedClips[i] != null)
			{
				candidates.Add(i);
			}
		}
		if (candidates.length == 0)
		{
			return null;
		}
		// When every loaded track is in the history it resets, e.g. loaded {0,1} and played {0,1}
		// clears it so both are eligible again.
		if (candidates.length == playedSongs.length)
		{
			playedSongs.Clear();
		}
		for (int j = 0; j < playedSongs.length; j++)
		{
			// Removes played indices by value; with loaded {0,1} and played {0}, only 1 remains
			// and is chosen.
			candidates.Remove(playedSongs[j]);
		}
		if (candidates.length != 0)
		{
			// Integer Random.Range excludes its upper bound, so any position in candidates can be
			// drawn.
			int songIndex = (int) candidates[UnityEngine.Random.Range(0, candidates.length)];
			playedSongs.Add(songIndex);
			songPlaying = songIndex;
			return downloadedClips[songIndex];
		}
		return null;
	}

	public virtual System.Collections.IEnumerator PlaySongs()
	{
		AudioClip clip = null;
		if (!audio.isPlaying)
		{
			if (Application.loadedLevel.Equals(0) && menuSongLoaded)
			{
				clip = DownloadMenuSong(clip);
			}
			else if (gameSongLoaded)
			{
				clip = PickRandomSong();
			}
			if (clip != null)
			{
				audio.clip = clip;
			}
			if (clip != null && !audio.isPlaying)
			{
				audio.Play();
			}
			if (audio.isPlaying)
			{
				// The title is shown only if playback actually began.
				StartCoroutine_Auto(ShowSongNameOrNot());
			}
		}
		yield return null;
	}

	public virtual System.Collections.IEnumerator ShowSongNameOrNot()
	{
		showIt = true;
		yield return new WaitForSeconds(10);
		showIt = false;
	}

	public virtual AudioClip DownloadMenuSong(AudioClip clip)
	{
		clip = PickMenuSong();
		return clip;
	}
}
