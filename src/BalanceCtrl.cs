/*
 * Edits DataManager.LEVEL_ACORN through a working copy. Initialize reads the value once; the plus
 * and minus buttons step the copy by one and refresh the label; OK writes the copy back, saves it
 * and hides the panel.
 */
using UnityEngine;

public class BalanceCtrl : MonoBehaviour
{
    public UILabel m_lbBalance;
    int m_dBalance;

    public void Initialize ()
    {
        gameObject.SetActive( false );

        m_dBalance = DataManager.LEVEL_ACORN;
    }

    public void Req_Activate_Ctrl ()
    {
        m_lbBalance.text = m_dBalance.ToString();

        gameObject.SetActive( true );
    }

    public void Evt_Btn_OK ()
    {
        DataManager.LEVEL_ACORN = m_dBalance;
        DataManager.Save_Balance();

        gameObject.SetActive( false );
    }

    public void Evt_Btn_Plus ()
    {
        m_dBalance++;
        m_lbBalance.text = m_dBalance.ToString();
    }

    public void Evt_Btn_Minus ()
    {
        m_dBalance--;
        m_lbBalance.text = m_dBalance.ToString();
    }
}
