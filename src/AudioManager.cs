/*
 * Awake publishes the instance and adds two AudioSources to this object: a looping one for music
 * and a plain one for effects. Because PlayOneShot runs on the effects source, an effect does not
 * replace or stop the music clip. Each PlayX method hands one inspector clip to PlayAudio. The
 * mute flag is read whenever a clip would start, and ChangeMusic also reads it when it starts the
 * music.
 */
using UnityEngine;

/// <summary>
/// Background music and sound effects. Nothing plays while the player has muted the game
/// (PlayerSys.IsAudioMute).
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance { get; private set; }

    public AudioClip fightMusic;
    public AudioClip playClip;
    public AudioClip ghostClip;
    public AudioClip boomClip;
    public AudioClip buttonClip;
    public AudioClip addGoldClip;
    public AudioClip missionChangeClip;
    public AudioClip coinClip;
    public AudioClip mermaidClip;
    public AudioClip phoenixClip;
    public AudioClip runeGroupChangeClip;
    public AudioClip shieldClip;
    public AudioClip thunderClip;
    public AudioClip runeUpgradeClip;
    public AudioClip powerupClip;
    public AudioClip missionCompleteClip;
    public AudioClip explosionClip;
    public AudioClip runePickupClip;
    public AudioClip bigGoldClip;
    /// <summary>
    /// Starts as an empty array rather than null. PlayStatueAudio reads element index - 1, so the
    /// array needs at least as many clips as the highest index used.
    /// </summary>
    public AudioClip[] statueClips = new AudioClip[0];

    private AudioSource Music_;
    private AudioSource Effect_;

    void Awake()
    {
        // Set in Awake, so scripts that reach Instance from Start onward find it, while code that
        // runs before this Awake sees null.
        Instance = this;
        Music_ = gameObject.AddComponent<AudioSource>();
        Music_.loop = true;
        Effect_ = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Loops the clip as music; null stops the music.
    /// </summary>
    public void ChangeMusic(AudioClip clip)
    {
        // Stopping first ends the old music even when the new clip will not play. The new clip is
        // stored anyway, so while muted the source holds it without playing.
        Music_.Stop();
        Music_.clip = clip;
        if (clip != null && !PlayerSys.IsAudioMute())
        {
            Music_.Play();
        }
    }

    public void PlayAudio(AudioClip clip)
    {
        if (!PlayerSys.IsAudioMute())
        {
            // PlayOneShot lets several effects overlap on this one source.
            Effect_.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// The run's music comes back with the revived player.
    /// </summary>
    public void RevivePlayer()
    {
        ChangeMusic(fightMusic);
    }

    public void PlayButtonAudio() { PlayAudio(buttonClip); }
    public void PlayAddGold() { PlayAudio(addGoldClip); }
    public void PlayMissionChange() { PlayAudio(missionChangeClip); }
    public void PlayCoinCollected() { PlayAudio(coinClip); }
    public void PlayMermaid() { PlayAudio(mermaidClip); }
    public void PlayPhoenix() { PlayAudio(phoenixClip); }
    public void PlayRuneGroupChange() { PlayAudio(runeGroupChangeClip); }
    public void PlayShield() { PlayAudio(shieldClip); }
    public void PlayThunder() { PlayAudio(thunderClip); }
    public void PlayRuneUpgrade() { PlayAudio(runeUpgradeClip); }
    public void PlayPowerupUsed() { PlayAudio(powerupClip); }
    public void PlayMissionComplete() { PlayAudio(missionCompleteClip); }
    public void PlayExplosion() { PlayAudio(explosionClip); }
    public void PlayRunePickup() { PlayAudio(runePickupClip); }
    public void PlayBigGold() { PlayAudio(bigGoldClip); }

    /// <summary>
    /// Plays clip p1, p2 or p3 of the statue's rise for index 1, 2 or 3.
    /// </summary>
    public void PlayStatueAudio(int index)
    {
        // For example, index 3 plays statueClips[2].
        PlayAudio(statueClips[index - 1]);
    }
}
