/*
 * Plays voice lines, sound effects and music from audio clips loaded by path from Resources, on
 * AudioSource components added to this persistent object. One voice source, created in Start,
 * carries both voice lines and one-shot effects. Each music call adds a new source and fades out
 * the previous one. A second pair of parallel lists, sources and clips matched by index, backs the
 * name-based stop and the pause, resume and clear calls. The mute flag turns every play call into
 * a no-op.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sound : MonoBehaviour
{
	private AudioSource				m_kVoiceSource;
	private AudioClip				m_kVoiceFile;
	private AudioSource				m_kMusicSource;
	private AudioClip				m_kMusicFile;
	private List< AudioSource > 	m_akSource;
	private List< AudioClip >		m_akClips;
    private bool m_bMute;

	private GameManager m_kGameManager;

	public void Start()
	{
		// The voice clip field is still unset here, so the source starts empty; playVoice assigns
		// a clip to it on each call.
		m_kVoiceSource				= addSource(m_kVoiceFile, false, 1.0f);
		m_akSource 					= new List< AudioSource >();
		m_akClips					= new List< AudioClip >();

		m_kGameManager				= Tools.findGameObject< GameManager >("GameManager");

		m_bMute						= false;

		// Keeps the object, and every source added to it, alive across scene loads.
		DontDestroyOnLoad( gameObject );
	}

	private AudioSource addSource(AudioClip kAudioFile, bool bLoop, float fVolume)
	{
		AudioSource kAudio = (AudioSource)gameObject.AddComponent(typeof( AudioSource));
		kAudio.clip			= kAudioFile;
		kAudio.loop				= bLoop;
		kAudio.volume			= fVolume;
		return kAudio;
	}

	public void Update()
	{
	}

	// == Voice && Sfx == //

	public AudioClip load(string sName)
	{
		return (AudioClip) Resources.Load(sName, typeof(AudioClip));
	}

	public float playVoice(string sName)
	{
		if (m_bMute)
		{
			return 0;
		}

		string sFilePath = "Sound/Voices/" + sName;

		m_kVoiceFile				= load(sFilePath);
		m_kVoiceSource.clip			= m_kVoiceFile;
		// Voice plays a little quieter than the effect setting, for example an SfxVolume of 1.0
		// gives 0.8.
		m_kVoiceSource.volume		= GameData.Instance.SfxVolume / 1.25f;
		m_kVoiceSource.Play();
		// Returns the clip length in seconds so a caller can wait for the line to finish; it
		// returns 0 when muted.
		return m_kVoiceFile.length;
	}

	public void stopVoice()
	{
		if (m_kVoiceSource != null)
		{
			StartCoroutine(fade(0.5f, Fade.Out, m_kVoiceFile, m_kVoiceSource));
		}
	}

	public void playSfx(string sName)
	{
		playSfx(sName, 1.0f);
	}

	public void playSfx(string sName, float fVolume)
	{
		if (m_bMute)
		{
			return;
		}

		string sFileName		= "Sound/SFX/" + sName;

		// Effects share the voice source, so this also sets the volume of any voice line playing
		// on it; PlayOneShot scales that volume again by fVolume.
		m_kVoiceSource.volume		= GameData.Instance.SfxVolume / 1.25f;
		m_kVoiceSource.PlayOneShot(load(sFileName), fVolume);
	}

	public void stop(string sName, float fTime)
	{
		int i = 0;
		int ii = 0;
		// Finds the first source whose clip name matches and returns early on the last index if
		// none does; with an empty list i stays 0, and the fade below ends on its first frame
		// because that index is not below the count.
		for (i = 0; i < m_akSource.Count; ++i)
		{
			if (m_akSource[i].clip.name == sName)
				break;

			if (i == m_akSource.Count - 1)
			{
				return;
			}
		}
		
		for (ii = 0; ii < m_akClips.Count; ++ii)
		{
			if (m_akClips[ii].name == sName)
			{
				break;
			}

			if (ii == (m_akClips.Count - 1))
			{
				return;
			}
		}
		
		StartCoroutine(fade(fTime, Fade.Out, i, ii));
	}

	public void stop()
	{
		for (int ii = 0; ii < m_akSource.Count; ii++)
		{
			m_akSource[ii].Stop();
		}
	}

	public void pause()
	{
		for (int ii = 0; ii < m_akSource.Count; ii++)
		{
			m_akSource[ii].Pause();
		}
	}

	public void resume()
	{
		for (int ii = 0; ii < m_akSource.Count; ii++)
		{
			if (!m_akSource[ii].isPlaying)
			{
				m_akSource[ii].Play();
			}
		}
	}

	private IEnumerator fade(float fTimer, Fade kFadeType, int nSound, int nClip)
	{
		float fStart =  kFadeType == Fade.Out ? 1.0f : 0.0f;
		float fEnd	 =  kFadeType == Fade.Out ? 0.0f : 1.0f;

		float fLoweredTime	= 0.0f;
		// The progress t rises by 1/fTimer per second, so a 0.5 s fade adds about 0.033 per frame
		// at 60 fps and passes 1 after about 30 frames; Lerp clamps t to the range 0 to 1.
		float fRate			= 1.0f / fTimer;

		while (fLoweredTime <= 1.0)
		{
			fLoweredTime += fRate * Time.deltaTime;
			
			// The index is rechecked every frame because clear can empty the lists while the fade
			// is still running.
			if (m_akSource == null || nSound >= m_akSource.Count || m_akSource[nSound] == null)
			{
				yield break;
			}

			m_akSource[nSound].volume = Mathf.Lerp(fStart, fEnd, fLoweredTime);
			yield return null;
		}

		m_akSource[nSound].Stop();
		m_akSource.RemoveAt(nSound);
		m_akClips.RemoveAt(nClip);
	}

	private IEnumerator fade (float fTimer, Fade kFadeType, AudioClip kClip, AudioSource kSource)
	{
		// Fades between the music volume setting and silence rather than between 0 and 1.
		float fStart =  kFadeType == Fade.Out ? GameData.Instance.MusicVolume : 0.0f;
		float fEnd	 =  kFadeType == Fade.Out ? 0.0f : GameData.Instance.MusicVolume;
		
		float fLoweredTime	= 0.0f;
		float fRate			= 1.0f / fTimer;
		
		while (fLoweredTime <= 1.0)
		{
			fLoweredTime += fRate * Time.deltaTime;
			
			if (kSource == null)
			{
				yield break;
			}
			
			kSource.volume = Mathf.Lerp(fStart, fEnd, fLoweredTime);
			yield return null;
		}
		
		kSource.Stop();
		kSource = null;
		kClip = null;
	}

	public void clear()
	{
		for (int ii = 0; ii < m_akSource.Count; ii++)
		{
			m_akSource[ii].Stop();
		}

		m_akSource.Clear();
		m_akClips.Clear();
	}

	public IEnumerator playMusic(string sName, bool bLoop)
	{
		if (m_bMute || StringHelper.isStringEmpty(sName))
		{
			yield break;
		}
		
		if (m_kMusicSource != null)
		{
			// The old source is faded out over 0.75 s and stopped while the new one starts at
			// once.
			fadeMusic(Fade.Out);
		}

		string sPath = "Sound/" + sName;

		m_kMusicFile = load(sPath);
		if (m_kMusicFile == null)
			yield break;

		m_kMusicSource = addSource(m_kMusicFile, bLoop, GameData.Instance.MusicVolume);
		m_kMusicSource.Play();
	}
	
	public IEnumerator playMusic(string sName, bool bLoop, float fVolume)
	{
		if (m_bMute || StringHelper.isStringEmpty(sName))
		{
			yield break;
		}
		
		if (m_kMusicSource != null)
		{
			fadeMusic(Fade.Out);
		}

		string sPath = "Sound/" + sName;

		m_kMusicFile = load(sPath);
		if (m_kMusicFile == null)
			yield break;
		
		m_kMusicSource = addSource(m_kMusicFile, bLoop, GameData.Instance.MusicVolume * fVolume);
		m_kMusicSource.Play();
	}
	
	public void musicVolume(float fMusicVolume)
	{
		if (m_kMusicSource == null)
		{
			return;
		}
			
		StartCoroutine(fadeVolume(fMusicVolume));
		m_kMusicSource.volume = fMusicVolume;
	}

	private IEnumerator fadeVolume(float fVolume)
	{
		// Steps a local target by 0.01 toward the source's current volume after each short wait,
		// stopping once the two are within 0.001; it does not write the volume itself.
		if ((fVolume < m_kMusicSource.volume + 0.001f && fVolume > m_kMusicSource.volume - 0.001f) || fVolume == m_kMusicSource.volume)
		{
			yield break;
		}

		if (fVolume < m_kMusicSource.volume)
		{
			fVolume += 0.01f;

			yield return new WaitForSeconds(0.001f);
			StartCoroutine(fadeVolume(fVolume));
		}
		else if (fVolume > m_kMusicSource.volume)
		{
			fVolume -= 0.01f;

			yield return new WaitForSeconds(0.001f);
			StartCoroutine(fadeVolume(fVolume));
		}
	}

	public void fadeMusic(Fade eTypeOfFade)
	{
		StartCoroutine(fade(0.75f, eTypeOfFade, m_kMusicFile, m_kMusicSource));
	}

	public void stopMusic()
	{
		if (m_kMusicSource != null)
		{
			m_kMusicSource.Stop();
		}
	}

	public bool isVoicePlaying()
	{
		return m_kVoiceSource.isPlaying;
	}

	public bool isSoundPlaying()
	{
		// Reports the music source.
		return m_kMusicSource.isPlaying;
	}

	public float sfxTime()
	{
		return 0;
	}
}
