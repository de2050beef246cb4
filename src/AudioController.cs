using UnityEngine;

/// <summary>
/// Plays the sound effects while the Sound setting is on, and the looping music, muted while the
/// Music setting is off.
/// </summary>
public class AudioController : BaseController
{
    private AudioSource EffectSource;
    private AudioSource MusicSource;

    public override void Awake()
    {
        EffectSource = gameObject.AddComponent<AudioSource>();
        MusicSource = gameObject.AddComponent<AudioSource>();
    }

    public override void Start()
    {
        MusicSource.clip = Resources.Load<AudioClip>("Audio/Music");
        MusicSource.loop = true;
        MusicSource.mute = !DataManager.Instance.SettingData.Music;
        MusicSource.Play();
        DataManager.Instance.OnSettingChangeCallback.Add(() => MusicSource.mute = !DataManager.Instance.SettingData.Music);
    }

    public void PlayOneShot(string path, float volume = 1f)
    {
        if (!DataManager.Instance.SettingData.Sound)
            return;

        EffectSource.PlayOneShot(Resources.Load<AudioClip>(path), volume);
    }
}
