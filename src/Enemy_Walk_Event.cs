/*
 * Animation event hook that plays the enemy walk sound through the assigned SoundManager.
 */
using UnityEngine;


public class Enemy_Walk_Event : MonoBehaviour {

   #region Reperence Class
   [Header("Reperence Class")]
   public SoundManager m_cSoundManager;
   #endregion

   public void Evt_Enemy_Walk_Event()
   {
      m_cSoundManager.Req_Play_Sound(SoundManager.SOUND.ENEMY_WALK);
   }
}
