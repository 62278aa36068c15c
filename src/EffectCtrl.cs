/*
 * Spawns visual effects from inactive template objects, plays the matching sound and scrolls the
 * spawned effects sideways. Initialize hides every template and creates the tracking list, so it
 * must run before any Req_Create call. Each create method clones a template, initializes its
 * Effect_Destroyer and activates the clone. All but the hit effect are then added to the list that
 * Req_Move_Effect shifts left by the given speed.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectCtrl : MonoBehaviour
{
    [Header( "Reperence Class" )]
    public SoundManager m_cSoundManager;

    [Header( "Effects" )]
    public GameObject m_objRunEffect;
    public GameObject m_objJumpEffect;
    public GameObject m_objMudEffect;
    public GameObject m_objTreeEffect;
    public GameObject m_objAcornEffect;
    public GameObject m_objHitEffect;

    // 움직이는 중인 오브젝트 배열
    List<GameObject> m_lstMovingEffects;
    /*********************************************
     * 초기화 함수들
     *********************************************/
    public void Initialize ()
    {
        // Templates stay inactive, so only their clones are ever shown.
        m_objRunEffect.SetActive( false );
        m_objJumpEffect.SetActive( false );
        m_objMudEffect.SetActive( false );
        m_objTreeEffect.SetActive( false );
        m_objAcornEffect.SetActive( false );
        m_objHitEffect.SetActive( false );

        m_lstMovingEffects = new List<GameObject>();
    }

    /*********************************************
     * Effect 생성
     *********************************************/
    // 뛰기 이팩트 생성
    public void Req_Create_RunEffect ()
    {
        GameObject obj = Instantiate( m_objRunEffect );
        // The clone's Effect_Destroyer is initialized before the clone becomes active.
        obj.GetComponent<Effect_Destroyer>().Initialize();
        obj.SetActive( true );

        m_lstMovingEffects.Add( obj );

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.MOUSE_RUN );
    }

    // 점프 이팩트 생성
    public void Req_Create_JumpEffect ()
    {
        // Vibration follows the sound-effects flag; this code has no separate vibration setting.
        if ( DataManager.m_bSoundOn == true )
        {
            Handheld.Vibrate();
        }

        GameObject obj = Instantiate( m_objJumpEffect );
        obj.GetComponent<Effect_Destroyer>().Initialize();
        obj.SetActive( true );

        m_lstMovingEffects.Add( obj );

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.MOUSE_JUMP );
    }

    // 나무 오르니기 이팩트 생성
    public void Req_Create_TreeEffect ( float Pos_Y )
    {
        GameObject obj = Instantiate( m_objTreeEffect );
        obj.GetComponent<Effect_Destroyer>().Initialize();
        obj.SetActive( true );

        // Only y is replaced, so the clone keeps the template's x and z; a template at (3, 0, 0)
        // with Pos_Y 2 ends at (3, 2, 0).
        Vector3 Pos = obj.transform.position;
        Pos.y = Pos_Y;

        obj.transform.position = Pos;

        m_lstMovingEffects.Add( obj );

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.MOUSE_CLIMB );
    }

    // 땅속으로 들어가기 이팩트 생성
    public void Req_Create_AcornEffect ( Vector3 Pos )
    {
        GameObject obj = Instantiate( m_objAcornEffect );
        obj.GetComponent<Effect_Destroyer>().Initialize();
        obj.SetActive( true );

        obj.transform.position = Pos;

        m_lstMovingEffects.Add( obj );

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.ACORN );
    }

    // 충돌 이팩트 생성
    public void Req_Create_HitEffect ( Vector3 Pos )
    {

        if ( DataManager.m_bSoundOn == true )
        {
            Handheld.Vibrate();
        }

        GameObject obj = Instantiate( m_objHitEffect );
        obj.GetComponent<Effect_Destroyer>().Initialize();
        obj.SetActive( true );

        // The hit effect is not added to the moving list, so Req_Move_Effect leaves it where it
        // was placed.
        obj.transform.position = Pos;

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.HIT );
    }

    // 계곡 이팩트 생성
    public void Req_Create_MudEffect ( float Pos_X )
    {
        GameObject obj = Instantiate( m_objMudEffect );
        obj.GetComponent<Effect_Destroyer>().Initialize();
        obj.SetActive( true );

        Vector3 Pos = obj.transform.position;
        // Only x is replaced; y and z come from the template.
        Pos.x = Pos_X;

        obj.transform.position = Pos;

        m_lstMovingEffects.Add( obj );

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.MOUSE_MUD );
    }

    // 화면앞으로 나오는 이펙트들에게 자기 갈길 가라고 명령
    public void Req_Move_Effect ( float Speed )
    {
        // The first pass drops entries whose objects have been destroyed, which Unity's overloaded
        // == reports as null. i is stepped back so the element shifted into the freed slot is also
        // checked; [A, destroyed, destroyed, B] becomes [A, B].
        for ( int i = 0; i < m_lstMovingEffects.Count; i++ )
        {
            if ( m_lstMovingEffects[i] == null )
            {
                m_lstMovingEffects.RemoveAt( i );
                i--;
            }
        }

        // The second pass moves each remaining effect left by Speed; with Speed 0.5, an effect at
        // x 4 moves to x 3.5.
        for ( int i = 0; i < m_lstMovingEffects.Count; i++ )
        {
            if ( m_lstMovingEffects[i] != null )
            {
                Vector3 Pos = m_lstMovingEffects[i].transform.position;
                Pos.x -= Speed;

                m_lstMovingEffects[i].transform.position = Pos;
            }
        }
    }
}
