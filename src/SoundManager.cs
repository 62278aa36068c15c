/*
 * Plays background music and sound effects through four audio sources assigned in the inspector,
 * with music and effects each gated by a flag in DataManager. A music request starts one track and
 * stops the other, so the two music sources never play together from these calls. Effects are
 * layered with PlayOneShot at a per-clip volume scale: mouse actions play on one source and
 * everything else on another.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    [Header("MUSIC")]
    public AudioSource m_AudGameMusic;
    public AudioSource m_AudMainMusic;
    public AudioSource m_AudMouse;
    public AudioSource m_AudEtc;

    [Header("AudioClip")]
    public AudioClip m_clipMouseRun;
    public AudioClip m_clipMouseJump;
    public AudioClip m_clipMouseClimb;
    public AudioClip m_clipMouseMud;
    public AudioClip m_clipMouseAcorn;
    public AudioClip m_clipMouseHit;
    public AudioClip m_clipEnemyWalk;
    public AudioClip m_clipBtn;

    public enum MUSIC { MAIN = 0, GAME };
    public enum SOUND { MOUSE_RUN = 0, MOUSE_JUMP, MOUSE_CLIMB, MOUSE_MUD, ACORN, HIT, ENEMY_WALK, BTN };

    public void Initialize()
    {
        // Starts the title track at boot, if music is on.
        Req_Play_Music(MUSIC.MAIN);
        this.gameObject.SetActive(true);
    }

    public void Req_Play_Music(MUSIC nKind)
    {
        // With music off a request does nothing and leaves any current track playing;
        // Req_Stop_Music ignores the flag.
        if (DataManager.m_bMusicOn)
        {
            switch (nKind)
            {
                case MUSIC.MAIN:
                    m_AudMainMusic.Play();
                    m_AudGameMusic.Stop();
                    break;

                case MUSIC.GAME:
                    m_AudMainMusic.Stop();
                    m_AudGameMusic.Play();
                    break;
            }
        }
    }

    public void Req_Stop_Music()
    {
        m_AudMainMusic.Stop();
        m_AudGameMusic.Stop();
    }

    public void Req_Play_Sound(SOUND nKind)
    {
        // PlayOneShot lets effects overlap on one source instead of cutting each other off. The
        // second argument scales the source's volume, so the jump at 2.5 plays five times louder
        // than the run step at 0.5.
        if (DataManager.m_bSoundOn)
        {
            switch (nKind)
            {
                case SOUND.MOUSE_RUN:
                    m_AudMouse.PlayOneShot(m_clipMouseRun, 0.5f);
                    break;

                case SOUND.MOUSE_JUMP:
                    m_AudMouse.PlayOneShot(m_clipMouseJump, 2.5f);
                    break;

                case SOUND.MOUSE_CLIMB:
                    m_AudMouse.PlayOneShot(m_clipMouseClimb, 1f);
                    break;

                case SOUND.MOUSE_MUD:
                    m_AudMouse.PlayOneShot(m_clipMouseMud, 1.5f);
                    break;

                case SOUND.ACORN:
                    m_AudEtc.PlayOneShot(m_clipMouseAcorn, 3f);
                    break;

                case SOUND.HIT:
                    m_AudEtc.PlayOneShot(m_clipMouseHit, 1f);
                    break;

                case SOUND.ENEMY_WALK:
                    m_AudEtc.PlayOneShot(m_clipEnemyWalk, 2f);
                    break;

                case SOUND.BTN:
                    m_AudEtc.PlayOneShot(m_clipBtn, 2f);
                    break;
            }
        }
    }
}
