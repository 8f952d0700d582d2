// Stand-in for the audio toolkit (AudioController): there is no sound device here, so each sound
// prints "sound: <id>" (after its delay, on unscaled time) and each music "music: <id>".
using System.Collections.Generic;
using UnityEngine;

public class AudioObject : Object
{
    public string audioID;
    float startedAt, startTime;
    internal AudioObject(string id, float startTime) { audioID = id; this.startTime = startTime; startedAt = Time.unscaledTime; }
    /// <summary>Seconds into the music: the start time given plus what has played since.</summary>
    public float audioTime { get { return startTime + Time.unscaledTime - startedAt; } }
}

public static class AudioController
{
    static AudioObject music;
    static readonly List<KeyValuePair<string, float>> delayed = new List<KeyValuePair<string, float>>();

    static AudioController()
    {
        Engine.FrameHook += (scaled, unscaled) =>
        {
            foreach (KeyValuePair<string, float> d in delayed.ToArray())
            {
                if (d.Value <= Time.unscaledTime) { delayed.Remove(d); Engine.Print("sound: " + d.Key); }
            }
        };
        Engine.ResetHook += () => { music = null; delayed.Clear(); };
    }

    public static void Play(string audioID) { Play(audioID, 1f, 0f, 0f); }
    public static void Play(string audioID, float volume, float delay, float startTime)
    {
        if (delay > 0) delayed.Add(new KeyValuePair<string, float>(audioID, Time.unscaledTime + delay));
        else Engine.Print("sound: " + audioID);
    }

    public static void PlayMusic(string audioID) { PlayMusic(audioID, 1f, 0f, 0f); }
    public static void PlayMusic(string audioID, float volume, float delay, float startTime)
    {
        music = new AudioObject(audioID, startTime);
        Engine.Print("music: " + audioID);
    }

    public static void StopMusic() { music = null; }

    public static bool IsPlaying(string audioID)
    {
        return (music != null && music.audioID == audioID) || delayed.Exists(d => d.Key == audioID);
    }

    public static AudioObject GetCurrentMusic() { return music; }
}
