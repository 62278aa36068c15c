/*
 * Animation event handler that spawns a hit effect at the top position of the MouseCtrl on this
 * object's parent, so the animated object must be a child of a MouseCtrl.
 */
using UnityEngine;


public class Hit_Ani_Event : MonoBehaviour {

   #region Reperence Class
   [Header("Reperence Class")]
   public EffectCtrl m_cEffectCtrl;
   #endregion

   public void Evt_Hit_Ani_Event()
   {
      MouseCtrl cMouse = gameObject.transform.parent.GetComponent<MouseCtrl>();
      Vector3 vTop = cMouse.Req_Top_Pos();

      m_cEffectCtrl.Req_Create_HitEffect(vTop);
   }
}
