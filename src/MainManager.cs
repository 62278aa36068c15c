/*
 * Boots the game. Start caps the frame rate, turns off 2D collisions between several layer pairs,
 * then initializes the static data and language managers before the game, GUI and sound managers.
 * Update then watches the screen's shape and, on each change, resizes the camera and tells the
 * GUI.
 */
using UnityEngine;

public class MainManager : MonoBehaviour
{
    [Header("Reperence Class")]
    public GameManager m_cGameManager;
    public GUIManager m_cGUIManager;
    public SoundManager m_cSoundManager;

    [Header("MainCamera")]
    public Camera m_MainCamera;

    void Start()
    {
        Application.targetFrameRate = 60;
        // Each call stops contact between one pair of layers, so for example enemies pass through
        // the mouse and through each other.
        Physics2D.IgnoreLayerCollision(DataManager.LAYER_NUM_TREE, DataManager.LAYER_NUM_MOUSE);
        Physics2D.IgnoreLayerCollision(DataManager.LAYER_NUM_TREE, DataManager.LAYER_NUM_ENEMY);
        Physics2D.IgnoreLayerCollision(DataManager.LAYER_NUM_MOUSE, DataManager.LAYER_NUM_ENEMY);
        Physics2D.IgnoreLayerCollision(DataManager.LAYER_NUM_ENEMY, DataManager.LAYER_NUM_ENEMY);
        Physics2D.IgnoreLayerCollision(DataManager.LAYER_NUM_GROUND_OBJECTS, DataManager.LAYER_NUM_MOUSE);
        Physics2D.IgnoreLayerCollision(DataManager.LAYER_NUM_GROUND_OBJECTS, DataManager.LAYER_NUM_ENEMY);

        Initialize();
    }

    void Update()
    {
        Check_Landscape();
    }

    void Initialize()
    {
        DataManager.Initialize();
        LanguageManager.Initialize();
        m_cGameManager.Initialize();
        m_cGUIManager.Initialize();
        m_cSoundManager.Initialize();
    }

    void Check_Landscape()
    {
        // A square screen counts as portrait. Comparing with m_nScreenState makes the camera and
        // GUI update only on a change, not every frame; the larger orthographic size (12 against
        // 5) shows more of the world vertically.
        if (Screen.width > Screen.height)
        {
            if (DataManager.m_nScreenState != DataManager.SCREEN_STATE.LANDSCAPE)
            {
                DataManager.m_nScreenState = DataManager.SCREEN_STATE.LANDSCAPE;
                m_MainCamera.orthographicSize = 5f;
                m_cGUIManager.Req_Change_ScreenState();
            }
        }
        else
        {
            if (DataManager.m_nScreenState != DataManager.SCREEN_STATE.PORTRAIT)
            {
                DataManager.m_nScreenState = DataManager.SCREEN_STATE.PORTRAIT;
                m_MainCamera.orthographicSize = 12f;
                m_cGUIManager.Req_Change_ScreenState();
            }
        }
    }
}
