using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Jukebox : MonoBehaviour
{
    public List<AudioClip> Clips;
    public AudioSource SoundSource;
    public AudioSource MusicSource;

    public float SoundVolume = 1f;
    public float MusicVolume = 0.7f;

    private Dictionary<string, AudioClip> clipsByName;
    private int lastTileArrivalFrame = -1;

    public static Jukebox instance;

    public static Jukebox Get()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<Jukebox>();
        }
        return instance;
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        clipsByName = new Dictionary<string, AudioClip>();
        foreach (AudioClip clip in Clips)
        {
            clipsByName[clip.name] = clip;
        }
        MusicSource.loop = true;
        MusicSource.volume = MusicVolume;
    }

    void Start()
    {
        if (SaveGameManager.Get() != null)
        {
            GameSettings settings = SaveGameManager.Get().GetGameSettings();
            SoundVolume = settings.SoundVolume;
            SetMusicVolume(settings.MusicVolume);
        }
    }

    private AudioClip Find(string clipName)
    {
        AudioClip clip;
        if (!clipsByName.TryGetValue(clipName, out clip))
        {
            Debug.LogWarning("Jukebox has no clip called " + clipName);
        }
        return clip;
    }

    public void Play(string clipName, float volume = 1)
    {
        PlayWithPitch(clipName, volume, 1f);
    }

    public void PlayWithPitch(string clipName, float volume, float pitch)
    {
        AudioClip clip = Find(clipName);
        if (clip == null)
        {
            return;
        }
        SoundSource.pitch = pitch;
        SoundSource.PlayOneShot(clip, volume * SoundVolume);
    }

    public void PlayDelayed(string clipName, float volume, float delay)
    {
        StartCoroutine(DoPlayDelayed(clipName, volume, delay));
    }

    IEnumerator DoPlayDelayed(string clipName, float volume, float delay)
    {
        yield return new WaitForSeconds(delay);
        Play(clipName, volume);
    }

    public void PlayMusic(string trackName)
    {
        AudioClip track = Find(trackName);
        if (track == null || (MusicSource.clip == track && MusicSource.isPlaying))
        {
            return;
        }
        MusicSource.clip = track;
        MusicSource.Play();
    }

    public void StopMusic()
    {
        MusicSource.Stop();
    }

    // Tiles land in batches: one arrival sound a frame.
    public void PlayTileArrival()
    {
        if (lastTileArrivalFrame == Time.frameCount)
        {
            return;
        }
        lastTileArrivalFrame = Time.frameCount;
        Play("TileArrival", 0.5f);
    }

    public void PlayCrateBreak(int frameDelay)
    {
        StartCoroutine(PlayAfterFrames("CrateBreak", frameDelay));
    }

    public void PlayStandardBreak(int frameDelay)
    {
        StartCoroutine(PlayAfterFrames("TileBreak", frameDelay));
    }

    IEnumerator PlayAfterFrames(string clipName, int frameDelay)
    {
        for (int i = 0; i < frameDelay; i++)
        {
            yield return 0;
        }
        Play(clipName);
    }

    public void PlayRow()
    {
        Play("Row", 0.8f);
    }

    public void SetMusicVolume(float v)
    {
        MusicVolume = v;
        MusicSource.volume = v;
    }

    public void SetSoundVolume(float v)
    {
        SoundVolume = v;
    }
}
