using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour {
	public AudioSource buttonClick;
	public AudioSource buttonHover;
	public AudioSource cash;
	public AudioSource deny;
	public AudioSource showBoard;
	public AudioSource fire;
	public AudioSource heroWave;
	public AudioSource food;
	public AudioSource questDone;
	public AudioSource[] gemGathered;
	public AudioSource dayFinishes;
	public AudioSource nightFall;
	public AudioSource sunrise;
	public AudioSource lightning;
	public AudioSource productSold;
	public AudioSource gemInserted;
	public AudioSource gemBack;
	public AudioSource essenceTaken;
	public AudioSource dugh;
	public AudioSource music;
	public AudioClip[] musics;
	public bool playAtStart = true;
	private int actualMusicIndex = -1;
	public bool randomMusicOrder = false;
	private bool playing = false;
	private int musicLoop = 0;
	
	public AudioSource ButtonClick {
		get { return buttonClick; }
	}

	public AudioSource ButtonHover {
		get { return buttonHover; }
	}

	public AudioSource Cash {
		get { return cash; }
	}

	public AudioSource Deny {
		get { return deny; }
	}
	
	public AudioSource ShowBoard {
		get { return showBoard; }
	}

	public AudioSource Fire {
		get { return fire; }
	}

	public AudioSource HeroWave {
		get { return heroWave; }
	}

	public AudioSource Food {
		get { return food; }
	}

	public AudioSource QuestDone {
		get { return questDone; }
	}

	public AudioSource GemGathered {
		get {
			// Picks one of the clips at random on each read, so two reads can return different
			// sources; an empty array makes the index out of range.
			int index = UnityEngine.Random.Range(0, gemGathered.Length);
			return gemGathered[index]; 
		}
	}

	public AudioSource DayFinishes {
		get { return dayFinishes; }
	}

	public AudioSource NightFall {
		get { return nightFall; }
	}

	public AudioSource Sunrise {
		get { return sunrise; }
	}

	public AudioSource Lihgtning {
		get { return lightning; }
	}

	public AudioSource ProductSold {
		get { return productSold; }
	}

	public AudioSource GemInserted {
		get { return gemInserted; }
	}

	public AudioSource GemBack {
		get { return gemBack; }
	}
	
	public AudioSource EssenceTaken {
		get { return essenceTaken; }
	}
	
	public AudioSource Dugh {
		get { return dugh; }
	}
	
	public AudioSource Music {
		get { return music; }
	}
	
	// Use this for initialization
	void Start () {
		// Applies the saved master volume before any music starts.
		AudioListener.volume = Settings.Instance.MasterVolume;
		
		if (playAtStart)
			StartPlayingMusic();
	}
	
	public void StartPlayingMusic() {
		playing = true;
		StartCoroutine(StartPlayingMusicCoroutine(++musicLoop));
	}
	
	/// <summary>
	/// Loops one track after another while playing is true and no later call has started another
	/// loop, waiting out each clip's length before choosing the next.
	/// </summary>
	IEnumerator StartPlayingMusicCoroutine(int loop) {
		while(playing && loop == musicLoop) {
		    actualMusicIndex = GetNextMusicIndex();
			Music.clip = musics[actualMusicIndex];
			Music.Play();
		
			// The wait is based on clip length, not on the source finishing, so stopping or
			// pausing the source does not shorten it.
			yield return new WaitForSeconds(Music.clip.length);
		}
	}
	
	/// <summary>
	/// Clearing the flag only stops the loop after its current wait ends; calling StartPlayingMusic
	/// again in that window starts a new loop, and the old one ends at its wait.
	/// </summary>
	public void StopMusic() {
		playing = false;
		Music.Stop();
	}
	
	/// <summary>
	/// Gets the next music index.
	/// </summary>
	/// <returns>
	/// The next index.
	/// </returns>
	int GetNextMusicIndex() {
	  // Random order can repeat the track that just played.
	  if (randomMusicOrder)
	    return UnityEngine.Random.Range(0, musics.Length);
	  else {  
	    // actualMusicIndex starts at -1, so the first sequential track is index 0; after the last
	    // track it wraps to 0, e.g. with 3 clips: 0, 1, 2, 0.
	    int musicIndex = actualMusicIndex + 1;
	    if (musicIndex >= musics.Length)
		  musicIndex = 0;
	    
	    return musicIndex;
	  }
	}
}
