// Stand-in for the SoundManager sound library. The audio is missing art: a group's clip is blank,
// named after the group, and lasts three seconds. It prints what it plays and the volumes it sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum SoundDuckingSetting { DoNotDuck }

public class SoundManager : MonoBehaviour
{
    static SoundManager inst;
    readonly Dictionary<AudioSource, Action> playing = new Dictionary<AudioSource, Action>();

    static SoundManager Inst
    {
        get
        {
            if (!inst)
            {
                GameObject g = new GameObject("SoundManager");
                DontDestroyOnLoad(g);
                inst = g.AddComponent<SoundManager>();
            }
            return inst;
        }
    }

    public static AudioClip LoadFromGroup(string group)
    {
        return new AudioClip { name = group, length = 3 };
    }

    public static AudioSource PlaySFX(AudioClip clip)
    {
        return PlaySFX(clip, false, 0, 1, 1, Vector3.zero, null, SoundDuckingSetting.DoNotDuck, 0, 1);
    }

    // Loop, delay, pitch, location and ducking need an audio device; runOnEndFunction is called
    // once the clip has played or has been stopped.
    public static AudioSource PlaySFX(AudioClip clip, bool loop, float delay, float volume, float pitch, Vector3 location,
        Action runOnEndFunction, SoundDuckingSetting duckingSetting, float duckVolume, float unduckTime)
    {
        Debug.Log("SoundManager plays " + clip.name);
        AudioSource source = Inst.gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.Play();
        Inst.playing[source] = runOnEndFunction;
        return source;
    }

    public static void StopSFX()
    {
        foreach (AudioSource source in Inst.playing.Keys) source.Stop();
    }

    public static void SetVolumeSFX(float volume) { Debug.Log("SoundManager SFX volume " + volume); }
    public static void SetVolumeMusic(float volume) { Debug.Log("SoundManager music volume " + volume); }

    public static void CrossIn(float duration, AudioSource source, Action callback)
    {
        Inst.StartCoroutine(FadeIn(duration, source, callback));
    }

    static IEnumerator FadeIn(float duration, AudioSource source, Action callback)
    {
        float volume = source.volume;
        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            source.volume = volume * t / duration;
            yield return null;
        }
        source.volume = volume;
        if (callback != null) callback();
    }

    void Update()
    {
        foreach (KeyValuePair<AudioSource, Action> p in playing.Where(p => !p.Key.isPlaying).ToList())
        {
            playing.Remove(p.Key);
            Destroy(p.Key);
            if (p.Value != null) p.Value();
        }
    }
}
