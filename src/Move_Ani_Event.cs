/*
 * Animation-end handler that disables and re-enables its Animator, hides the object, then tells
 * the referenced MouseCtrl through Evt_AniEnd that the move animation is over.
 */
using UnityEngine;


public class Move_Ani_Event : MonoBehaviour {

    #region Member
    [Header("Reperence Class")]
    public MouseCtrl m_cMouseCtrl;
    #endregion

    public void Evt_MoveAniEnd()
    {
        gameObject.GetComponent<Animator>().enabled = false; //강제 감추기 
        gameObject.GetComponent<Animator>().enabled = true;
        this.gameObject.SetActive(false);
        m_cMouseCtrl.Evt_AniEnd();
    }
}
