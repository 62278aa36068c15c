/*
 * Shows the week's calorie history from ExerHeartData.m_stWeekCalory as labels and bars, in
 * landscape and portrait copies. Activation shows the panel and then fills both. Every UI array is
 * indexed by the same day position as the week data, so each array needs at least as many entries
 * as that data.
 */
using UnityEngine;

public class GraphCtrl : MonoBehaviour
{
    public SoundManager m_cSoundManager;

    public UISlider[] m_slDay_Land;
    public UISlider[] m_slDay_Port;

    public UILabel[] m_lbDayCal_Land;
    public UILabel[] m_lbDayCal_Port;

    public UILabel[] m_lbDayDate_Land;
    public UILabel[] m_lbDayDate_Port;

    public GameObject m_objLand;
    public GameObject m_objPor;

    public void Initialize ()
    {
        gameObject.SetActive( false );
    }

    public void ActiveReq_Activate_Ctrl ()
    {
        gameObject.SetActive( true );

        SetGraphData();
        SetSliderData();
    }

    public void DeactiveReq_Deactive_Ctrl ()
    {
        gameObject.SetActive( false );
        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );
    }

    private void SetGraphData ()
    {
        // Calories print with one decimal place and "kcal", so 12.34 becomes "12.3kcal". Dates
        // print as two-digit month, a dot and two-digit day.
        for ( int i = 0; i < ExerHeartData.m_stWeekCalory.Length; i++ )
        {
            m_lbDayCal_Land[i].text = ExerHeartData.m_stWeekCalory[i].m_flCalory.ToString( "0.0" ) + "kcal";
            m_lbDayCal_Port[i].text = ExerHeartData.m_stWeekCalory[i].m_flCalory.ToString( "0.0" ) + "kcal";

            m_lbDayDate_Land[i].text = ExerHeartData.m_stWeekCalory[i].m_dtDate.ToString( "MM.dd" );
            m_lbDayDate_Port[i].text = ExerHeartData.m_stWeekCalory[i].m_dtDate.ToString( "MM.dd" );
        }
    }

    private void SetSliderData ()
    {
        // Max starts from the first day, so the week data must have at least one entry.
        float Max = ExerHeartData.m_stWeekCalory[0].m_flCalory;

        for ( int i = 0; i < ExerHeartData.m_stWeekCalory.Length; i++ )
        {
            if ( ExerHeartData.m_stWeekCalory[i].m_flCalory > Max )
            {
                Max = ExerHeartData.m_stWeekCalory[i].m_flCalory;
            }
        }

        for ( int i = 0; i < ExerHeartData.m_stWeekCalory.Length; i++ )
        {
            // Each bar is the day's share of the week's highest value; with 100, 250 and 0, Max is
            // 250 and the bars are 0.4, 1.0 and 0. If every day is 0, Max stays 0 and all bars are
            // set to 0 instead of dividing by zero.
            float Rate = ( Max > 0.0f ) ? ExerHeartData.m_stWeekCalory[i].m_flCalory / Max : 0.0f;

            m_slDay_Land[i].value = Rate;
            m_slDay_Port[i].value = Rate;
        }
    }

    public void Req_Change_ScreenState ()
    {
        if ( DataManager.m_nScreenState == DataManager.SCREEN_STATE.LANDSCAPE )
        {
            m_objLand.SetActive( true );
            m_objPor.SetActive( false );
        }
        else if ( DataManager.m_nScreenState == DataManager.SCREEN_STATE.PORTRAIT )
        {
            m_objLand.SetActive( false );
            m_objPor.SetActive( true );
        }
    }
}
