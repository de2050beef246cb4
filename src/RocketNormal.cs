using UnityEngine;

/// <summary>
/// Rocket launched from a base
/// </summary>
public class RocketNormal : Rocket
{     
    protected override void Awake()
    {
        // Lifetime is set to six seconds before base.Awake runs.
        MaxTimeAlive = 6;
        base.Awake();
    }

    // Use this for initialization
    void Start ()
    {
		
	}

    // Update is called once per frame
    protected override void Update ()
    {
        base.Update();
    }

    protected override void TriggerExplosionAnim(Vector2 _Pos)
    {
        base.TriggerExplosionAnim(_Pos);

        // Play one shot sound only in one rocket
        if (!MainController.GameController.IsPlaySoundExplodeNormal)
        {
            if (!MainController.GameController.SettingEnableSound) return;

            MainController.AudioController.PlayOneShot("Audio/ExplosionSmall", 0.4f);
            MainController.GameController.IsPlaySoundExplodeNormal = true;
            MainController.GameController.MaxSoundEffectExplodeDelay = Random.RandomRange(0.2f, 1f);
            MainController.GameController.SoundEffectExplodeDelay = 0f;
        }
    }

}
