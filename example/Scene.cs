// Stands in for the game's Unity scene: builds every object of the scene in code, sets the values a
// scene would hold, wires the fields that the scripts read and binds each button and input.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every object is made in the constructor through the helpers at the end, which also record what
/// they build. Each object goes into m_dicObjects by name, each button with its click action into
/// m_dicButtons, and the one text input into m_dicInputs. Every label and slider goes into the two
/// lists, so code holding a Scene can find any of them by name and run a button's action.
/// </summary>
public class Scene
{
	#region = [Objects] =
	public Camera m_MainCamera;
	public MainManager m_cMainManager;
	public GameManager m_cGameManager;
	public GUIManager m_cGUIManager;
	public SoundManager m_cSoundManager;
	public LBManager m_cLBManager;
	public ADManager m_cADManager;
	public ExerHeartManager m_cExerHeartManager;
	public InputManager m_cInputManager;

	public MainMenuCtrl m_cMainMenuCtrl;
	public GamePlayCtrl m_cGamePlayCtrl;
	public GameOverCtrl m_cGameOverCtrl;
	public WeightWndCtrl m_cWeightWndCtrl;
	public SetupWndCtrl m_cSetupWndCtrl;
	public HelpWndCtrl m_cHelpWndCtrl;
	public GraphCtrl m_cGraphCtrl;
	public BalanceCtrl m_cBalanceCtrl;

	public BackCtrl m_cBackCtrl;
	public GroundCtrl m_cGroundCtrl;
	public MudCtrl m_cMudCtrl;
	public CloudCtrl m_cCloudCtrl;
	public EffectCtrl m_cEffectCtrl;
	public MouseCtrl m_cMouseCtrl;
	public Wolf_Ctrl m_cWolfCtrl;
	/// <summary>
	/// The tiger uses the same Wolf_Ctrl type as the wolf; Enemy sets them apart only by m_nKind
	/// and body mass.
	/// </summary>
	public Wolf_Ctrl m_cTigerCtrl;
	#endregion

	#region = [Widgets] =
	/// <summary>
	/// Keyed by object name through Obj, which uses TryAdd, so when a name repeats only the first
	/// object built keeps the key. "Stop" and "Mud" give the Mouse object's children, and "Attack"
	/// and "Run" give the Wolf's, never the Tiger's.
	/// </summary>
	public Dictionary<string, GameObject> m_dicObjects = new Dictionary<string, GameObject>();
	/// <summary>
	/// Each button's click is kept here as an Action beside its UIButton; Button assigns by name,
	/// so a second button with the same name would replace the first entry.
	/// </summary>
	public Dictionary<string, (UIButton, Action)> m_dicButtons = new Dictionary<string, (UIButton, Action)>();
	/// <summary>
	/// Filled only for "WeightInput", paired with WeightWndCtrl.Evt_Change_Weight as its change
	/// action.
	/// </summary>
	public Dictionary<string, (UIInput, Action)> m_dicInputs = new Dictionary<string, (UIInput, Action)>();
	/// <summary>
	/// Label is the only path that adds to this list, as Slider is for m_lstSliders; both keep
	/// build order.
	/// </summary>
	public List<UILabel> m_lstLabels = new List<UILabel>();
	public List<UISlider> m_lstSliders = new List<UISlider>();
	#endregion

	/// <summary>
	/// The ground pieces' y: the high acorns (ACORN_TOP above it) hang where a climb ends.
	/// </summary>
	public static float GROUND_Y = DataManager.TREE_CLIMB_MAX - DataManager.ACORN_TOP;

	/// <summary>
	/// The order of the builds matters. Wire runs last because it only copies fields the builders
	/// have set, and run earlier it would hand out nulls. Build_GamePlay comes before Build_World,
	/// which parents the speed label to m_objLandGUI. Build_Sound and Build_World come before
	/// Build_Characters, whose enemies and hit event take m_cSoundManager and m_cEffectCtrl.
	/// </summary>
	public Scene()
	{
		GameObject goCamera = Obj("Main Camera", null, 0.0f, 0.0f);
		// With an orthographic size of 5 the view is 10 units high, from y = -5 to 5 around the
		// camera at the origin.
		m_MainCamera = goCamera.AddComponent<Camera>();
		m_MainCamera.orthographicSize = 5.0f;

		// Each manager sits on its own root object, named after its type.
		m_cMainManager = Obj("MainManager", null).AddComponent<MainManager>();
		m_cGameManager = Obj("GameManager", null).AddComponent<GameManager>();
		m_cGUIManager = Obj("GUIManager", null).AddComponent<GUIManager>();
		m_cLBManager = Obj("LBManager", null).AddComponent<LBManager>();
		m_cADManager = Obj("ADManager", null).AddComponent<ADManager>();
		m_cExerHeartManager = Obj("ExerHeartManager", null).AddComponent<ExerHeartManager>();
		m_cInputManager = Obj("InputManager", null).AddComponent<InputManager>();
		Build_Sound();

		Build_MainMenu();
		Build_GamePlay();
		Build_GameOver();
		Build_Windows();
		Build_Graph();

		Build_World();
		Build_Ground();
		Build_Characters();

		Wire();
	}

	#region = [Managers] =
	void Build_Sound()
	{
		GameObject go = Obj("SoundManager", null);
		m_cSoundManager = go.AddComponent<SoundManager>();
		// GameMusic and MainMusic get fixed clips; MouseSound and EtcSound are left without a
		// clip, and the clips below are only stored as fields of the SoundManager.
		m_cSoundManager.m_AudGameMusic = Obj("GameMusic", go).AddComponent<AudioSource>();
		m_cSoundManager.m_AudGameMusic.clip = new AudioClip("GameMusic");
		m_cSoundManager.m_AudMainMusic = Obj("MainMusic", go).AddComponent<AudioSource>();
		m_cSoundManager.m_AudMainMusic.clip = new AudioClip("MainMusic");
		m_cSoundManager.m_AudMouse = Obj("MouseSound", go).AddComponent<AudioSource>();
		m_cSoundManager.m_AudEtc = Obj("EtcSound", go).AddComponent<AudioSource>();

		m_cSoundManager.m_clipMouseRun = new AudioClip("MouseRun");
		m_cSoundManager.m_clipMouseJump = new AudioClip("MouseJump");
		m_cSoundManager.m_clipMouseClimb = new AudioClip("MouseClimb");
		m_cSoundManager.m_clipMouseMud = new AudioClip("MouseMud");
		m_cSoundManager.m_clipMouseAcorn = new AudioClip("Acorn");
		m_cSoundManager.m_clipMouseHit = new AudioClip("Hit");
		m_cSoundManager.m_clipEnemyWalk = new AudioClip("EnemyWalk");
		m_cSoundManager.m_clipBtn = new AudioClip("Button");
	}

	/// <summary>
	/// Only copies references between components already built; nothing is created here, so any
	/// field a builder leaves null stays null in every script that receives it.
	/// </summary>
	void Wire()
	{
		m_cMainManager.m_cGameManager = m_cGameManager;
		m_cMainManager.m_cGUIManager = m_cGUIManager;
		m_cMainManager.m_cSoundManager = m_cSoundManager;
		m_cMainManager.m_MainCamera = m_MainCamera;

		m_cGameManager.m_MainCamera = m_MainCamera;
		m_cGameManager.m_cGamePlayCtrl = m_cGamePlayCtrl;
		m_cGameManager.m_cExerHeartManager = m_cExerHeartManager;
		m_cGameManager.m_cCloudCtrl = m_cCloudCtrl;
		m_cGameManager.m_cEffectCtrl = m_cEffectCtrl;
		m_cGameManager.m_cBackCtrl = m_cBackCtrl;
		m_cGameManager.m_cMouseCtrl = m_cMouseCtrl;
		m_cGameManager.m_cWolfCtrl = m_cWolfCtrl;
		m_cGameManager.m_cTigerCtrl = m_cTigerCtrl;

		m_cGUIManager.m_cMainMenuCtrl = m_cMainMenuCtrl;
		m_cGUIManager.m_cGamePlayCtrl = m_cGamePlayCtrl;
		m_cGUIManager.m_cGameOverCtrl = m_cGameOverCtrl;
		m_cGUIManager.m_cWeightWndCtrl = m_cWeightWndCtrl;
		m_cGUIManager.m_cSetupWndCtrl = m_cSetupWndCtrl;
		m_cGUIManager.m_cHelpWndCtrl = m_cHelpWndCtrl;
		m_cGUIManager.m_cGraphCtrl = m_cGraphCtrl;
		m_cGUIManager.m_cSoundManager = m_cSoundManager;
		m_cGUIManager.m_cLBManager = m_cLBManager;
		m_cGUIManager.m_cBalanceCtrl = m_cBalanceCtrl;

		m_cADManager.m_cGameOverCtrl = m_cGameOverCtrl;
		// ExerHeartManager is handed the two kcal labels of the _Land and _Por HUDs directly, not
		// the GamePlayCtrl that owns them.
		m_cExerHeartManager.m_lbCal_Land = m_cGamePlayCtrl.m_lbKcal_Land;
		m_cExerHeartManager.m_lbCal_Port = m_cGamePlayCtrl.m_lbKcal_Por;

		m_cMainMenuCtrl.m_cGameManager = m_cGameManager;
		m_cMainMenuCtrl.m_cGamePlayCtrl = m_cGamePlayCtrl;
		m_cMainMenuCtrl.m_cWeightWndCtrl = m_cWeightWndCtrl;
		m_cMainMenuCtrl.m_cSoundManager = m_cSoundManager;

		m_cGamePlayCtrl.m_cMainMenuCtrl = m_cMainMenuCtrl;
		m_cGamePlayCtrl.m_cGameManager = m_cGameManager;
		m_cGamePlayCtrl.m_cGameOverCtrl = m_cGameOverCtrl;
		m_cGamePlayCtrl.m_cSetupWndCtrl = m_cSetupWndCtrl;
		m_cGamePlayCtrl.m_cSoundManager = m_cSoundManager;

		m_cGameOverCtrl.m_cGameManager = m_cGameManager;
		m_cGameOverCtrl.m_cGamePlayCtrl = m_cGamePlayCtrl;
		m_cGameOverCtrl.m_cSoundManager = m_cSoundManager;

		m_cWeightWndCtrl.m_cMainMenuCtrl = m_cMainMenuCtrl;
		m_cWeightWndCtrl.m_cGamePlayCtrl = m_cGamePlayCtrl;
		m_cWeightWndCtrl.m_cSoundManager = m_cSoundManager;

		m_cSetupWndCtrl.m_cWeightWndCtrl = m_cWeightWndCtrl;
		m_cSetupWndCtrl.m_cMainMenuCtrl = m_cMainMenuCtrl;
		m_cSetupWndCtrl.m_cGamePlayCtrl = m_cGamePlayCtrl;
		m_cSetupWndCtrl.m_cHelpWndCtrl = m_cHelpWndCtrl;
		m_cSetupWndCtrl.m_cSoundManager = m_cSoundManager;
		m_cSetupWndCtrl.m_cBalanceCtrl = m_cBalanceCtrl;

		m_cHelpWndCtrl.m_cMainMenuCtrl = m_cMainMenuCtrl;
		m_cHelpWndCtrl.m_cGamePlayCtrl = m_cGamePlayCtrl;
		m_cHelpWndCtrl.m_cSoundManager = m_cSoundManager;

		m_cGraphCtrl.m_cSoundManager = m_cSoundManager;

		m_cBackCtrl.m_MainCamera = m_MainCamera;
		m_cBackCtrl.m_cGroundCtrl = m_cGroundCtrl;
		m_cBackCtrl.m_cEffectCtrl = m_cEffectCtrl;
		m_cBackCtrl.m_cMudCtrl = m_cMudCtrl;
		m_cBackCtrl.m_cCloudCtrl = m_cCloudCtrl;
		m_cEffectCtrl.m_cSoundManager = m_cSoundManager;

		m_cMouseCtrl.m_cBackCtrl = m_cBackCtrl;
		m_cMouseCtrl.m_cGameManager = m_cGameManager;
		m_cMouseCtrl.m_cEffectCtrl = m_cEffectCtrl;
		m_cMouseCtrl.m_cGamePlayCtrl = m_cGamePlayCtrl;
		m_cMouseCtrl.m_cLBManager = m_cLBManager;

		// Both enemies receive the same six references.
		foreach (Wolf_Ctrl cEnemy in new Wolf_Ctrl[] { m_cWolfCtrl, m_cTigerCtrl })
		{
			cEnemy.m_MainCamera = m_MainCamera;
			cEnemy.m_cBackCtrl = m_cBackCtrl;
			cEnemy.m_cMouseCtrl = m_cMouseCtrl;
			cEnemy.m_cGameManager = m_cGameManager;
			cEnemy.m_cGamePlayCtrl = m_cGamePlayCtrl;
			cEnemy.m_cEffectCtrl = m_cEffectCtrl;
		}
	}
	#endregion

	#region = [GUI] =
	/// <summary>
	/// Each label is made as a child of its button's object. The Gamecenter button is kept in no
	/// field, only in m_dicButtons, so it is reached by name.
	/// </summary>
	void Build_MainMenu()
	{
		GameObject go = Obj("MainMenu", null);
		m_cMainMenuCtrl = go.AddComponent<MainMenuCtrl>();
		m_cMainMenuCtrl.m_LbTitle = Label("Title", go);
		m_cMainMenuCtrl.m_objTitle_K = Obj("Title_K", go);
		m_cMainMenuCtrl.m_objTitle_J = Obj("Title_J", go);
		m_cMainMenuCtrl.m_objTitle_C = Obj("Title_C", go);
		m_cMainMenuCtrl.m_objTitle_E = Obj("Title_E", go);
		m_cMainMenuCtrl.m_objTitlePor = Obj("Title_Por", go);
		m_cMainMenuCtrl.m_btnStart = Button("Start", go, () => m_cMainMenuCtrl.Evt_Btn_Start());
		m_cMainMenuCtrl.m_LbStart = Label("StartLabel", m_cMainMenuCtrl.m_btnStart.gameObject);
		// This button runs GUIManager's handler, not MainMenuCtrl's; the Exer buttons on both
		// game-over screens are bound to the same handler.
		m_cMainMenuCtrl.m_btnExercise = Button("Exercise", go, () => m_cGUIManager.Evt_Btn_Excercise());
		m_cMainMenuCtrl.m_LbExercise = Label("ExerciseLabel", m_cMainMenuCtrl.m_btnExercise.gameObject);
		Button("Gamecenter", go, () => m_cGUIManager.Evt_Btn_Gamecenter());
	}

	/// <summary>
	/// Builds two HUD copies, _Land and _Por, whose buttons are bound to the same GamePlayCtrl
	/// handlers, plus one shared pause window. The Jump and Climb buttons are kept in no field.
	/// </summary>
	void Build_GamePlay()
	{
		GameObject go = Obj("GamePlay", null);
		m_cGamePlayCtrl = go.AddComponent<GamePlayCtrl>();
		GamePlayCtrl c = m_cGamePlayCtrl;

		c.m_objLandGUI = Obj("HUD_Land", go);
		c.m_lbScore_Land = Label("Score_Land", c.m_objLandGUI);
		c.m_lbKcal_Land = Label("Kcal_Land", c.m_objLandGUI);
		c.m_objWolfTex_Land = Obj("WolfTex_Land", c.m_objLandGUI);
		c.m_objTigerTex_Land = Obj("TigerTex_Land", c.m_objLandGUI);
		c.m_btnSetup_Land = Button("Setup_Land", c.m_objLandGUI, () => c.Evt_Btn_Setup());
		c.m_btnPause_Land = Button("Pause_Land", c.m_objLandGUI, () => c.Evt_Btn_Pause());
		Button("Jump_Land", c.m_objLandGUI, () => c.Evt_Btn_Jump());
		Button("Climb_Land", c.m_objLandGUI, () => c.Evt_Btn_Climb());

		c.m_objPorGUI = Obj("HUD_Por", go);
		c.m_lbScore_Por = Label("Score_Por", c.m_objPorGUI);
		c.m_lbKcal_Por = Label("Kcal_Por", c.m_objPorGUI);
		c.m_objWolfTex_Por = Obj("WolfTex_Por", c.m_objPorGUI);
		c.m_objTigerTex_Por = Obj("TigerTex_Por", c.m_objPorGUI);
		c.m_btnSetup_Por = Button("Setup_Por", c.m_objPorGUI, () => c.Evt_Btn_Setup());
		c.m_btnPause_Por = Button("Pause_Por", c.m_objPorGUI, () => c.Evt_Btn_Pause());
		Button("Jump_Por", c.m_objPorGUI, () => c.Evt_Btn_Jump());
		Button("Climb_Por", c.m_objPorGUI, () => c.Evt_Btn_Climb());
		// Only the _Land copy starts active; the _Por copies of the game-over, help and graph
		// windows are switched off the same way.
		c.m_objPorGUI.SetActive(false);

		c.m_objPauseWnd = Obj("PauseWnd", go);
		c.m_lbPuase = Label("PauseText", c.m_objPauseWnd);
		// The button is built first, inside the call, so that its label can be made as its child.
		c.m_lbOK = Label("PauseOKLabel", Button("PauseOK", c.m_objPauseWnd, () => c.Evt_Btn_MainOK()).gameObject);
		c.m_lbCancel = Label("PauseCancelLabel", Button("PauseCancel", c.m_objPauseWnd, () => c.Evt_Btn_PauseCancel()).gameObject);
	}

	/// <summary>
	/// Only the _Land screen has a Continue button; its Exer button's object is kept in
	/// m_objExerBtn and gets its label afterwards.
	/// </summary>
	void Build_GameOver()
	{
		GameObject go = Obj("GameOver", null);
		m_cGameOverCtrl = go.AddComponent<GameOverCtrl>();
		GameOverCtrl c = m_cGameOverCtrl;

		c.m_objLandGUI = Obj("GameOver_Land", go);
		c.m_lbBestScore_Land = Label("BestScore_Land", c.m_objLandGUI);
		c.m_lbNowScore_Land = Label("NowScore_Land", c.m_objLandGUI);
		c.m_lbTodayExer_Land = Label("TodayExer_Land", c.m_objLandGUI);
		c.m_lbPlayExer_Land = Label("PlayExer_Land", c.m_objLandGUI);
		c.m_lbReplay_Land = Label("ReplayLabel_Land", Button("Replay_Land", c.m_objLandGUI, () => c.Evt_Btn_Replay()).gameObject);
		c.m_lbContinue_Land = Label("ContinueLabel_Land", Button("Continue_Land", c.m_objLandGUI, () => c.Evt_Btn_Continue()).gameObject);
		c.m_objExerBtn = Button("Exer_Land", c.m_objLandGUI, () => m_cGUIManager.Evt_Btn_Excercise()).gameObject;
		c.m_lbExer_Land = Label("ExerLabel_Land", c.m_objExerBtn);

		c.m_objPorGUI = Obj("GameOver_Por", go);
		c.m_lbBestScore_Por = Label("BestScore_Por", c.m_objPorGUI);
		c.m_lbNowScore_Por = Label("NowScore_Por", c.m_objPorGUI);
		c.m_lbTodayExer_Por = Label("TodayExer_Por", c.m_objPorGUI);
		c.m_lbPlayExer_Por = Label("PlayExer_Por", c.m_objPorGUI);
		c.m_lbReplay_Por = Label("ReplayLabel_Por", Button("Replay_Por", c.m_objPorGUI, () => c.Evt_Btn_Replay()).gameObject);
		c.m_lbExer_Por = Label("ExerLabel_Por", Button("Exer_Por", c.m_objPorGUI, () => m_cGUIManager.Evt_Btn_Excercise()).gameObject);
		c.m_objPorGUI.SetActive(false);
	}

	void Build_Windows()
	{
		// The four windows are built one after another, with go reused as the root of each.
		GameObject go = Obj("WeightWnd", null);
		m_cWeightWndCtrl = go.AddComponent<WeightWndCtrl>();
		m_cWeightWndCtrl.m_LbWeight = Label("WeightText", go);
		m_cWeightWndCtrl.m_TbWeight = Obj("WeightInput", go).AddComponent<UIInput>();
		m_dicInputs["WeightInput"] = (m_cWeightWndCtrl.m_TbWeight, () => m_cWeightWndCtrl.Evt_Change_Weight());
		m_cWeightWndCtrl.m_btnOK = Button("WeightOK", go, () => m_cWeightWndCtrl.Evt_Btn_WeightOK());
		m_cWeightWndCtrl.m_LbOK = Label("WeightOKLabel", m_cWeightWndCtrl.m_btnOK.gameObject);

		go = Obj("SetupWnd", null);
		m_cSetupWndCtrl = go.AddComponent<SetupWndCtrl>();
		SetupWndCtrl c = m_cSetupWndCtrl;
		c.m_objSetup = Obj("Setup", go);
		// MusicOff and SoundOff are children of their buttons' objects; the controller holds those
		// objects, not the buttons.
		c.m_objMusicOff = Obj("MusicOff", Button("Music", c.m_objSetup, () => c.Evt_Btn_Music()).gameObject);
		c.m_objSoundOff = Obj("SoundOff", Button("Sound", c.m_objSetup, () => c.Evt_Btn_Sound()).gameObject);
		c.m_lbWeight = Label("WeightLabel", Button("Weight", c.m_objSetup, () => c.Evt_Btn_Weight()).gameObject);
		c.m_lbHelp = Label("HelpLabel", Button("Help", c.m_objSetup, () => c.Evt_Btn_Help()).gameObject);
		c.m_lbCredit = Label("CreditLabel", Button("Credit", c.m_objSetup, () => c.Evt_Btn_Credit()).gameObject);
		c.m_objCredit = Obj("CreditPanel", go);
		c.m_lbCopyright = Label("Copyright", c.m_objCredit);
		Button("SetupClose", go, () => c.Evt_Btn_Close());

		go = Obj("HelpWnd", null);
		m_cHelpWndCtrl = go.AddComponent<HelpWndCtrl>();
		m_cHelpWndCtrl.m_objLand = Obj("Help_Land", go);
		m_cHelpWndCtrl.m_objPor = Obj("Help_Por", go);
		m_cHelpWndCtrl.m_objPor.SetActive(false);
		// The help texts hang directly under HelpWnd, outside Help_Land and Help_Por, so both
		// layouts share the same labels.
		m_cHelpWndCtrl.m_lbHelp_Run = Label("Help_Run", go);
		m_cHelpWndCtrl.m_lbHelp_Jump = Label("Help_Jump", go);
		m_cHelpWndCtrl.m_lbHelp_Climb = Label("Help_Climb", go);
		m_cHelpWndCtrl.m_lbHelp_Climb_2 = Label("Help_Climb_2", go);
		m_cHelpWndCtrl.m_lbHelp_Enemy = Label("Help_Enemy", go);
		m_cHelpWndCtrl.m_lbHelp_Arcon = Label("Help_Acorn", go);
		Button("HelpClose", go, () => m_cHelpWndCtrl.Evt_Btn_Close());

		go = Obj("Balance", null);
		m_cBalanceCtrl = go.AddComponent<BalanceCtrl>();
		m_cBalanceCtrl.m_lbBalance = Label("BalanceValue", go);
		Button("Plus", go, () => m_cBalanceCtrl.Evt_Btn_Plus());
		Button("Minus", go, () => m_cBalanceCtrl.Evt_Btn_Minus());
		Button("BalanceOK", go, () => m_cBalanceCtrl.Evt_Btn_OK());
	}

	/// <summary>
	/// Builds GRAPH_DAY day slots for each of Graph_Land and Graph_Por, each with a bar slider, a
	/// kcal label and a date label. The index suffix keeps every name unique, so all of them land
	/// in m_dicObjects; for example, i = 2 gives "Bar_Land_2" and "DayDate_Por_2".
	/// </summary>
	void Build_Graph()
	{
		GameObject go = Obj("Graph", null);
		m_cGraphCtrl = go.AddComponent<GraphCtrl>();
		m_cGraphCtrl.m_objLand = Obj("Graph_Land", go);
		m_cGraphCtrl.m_objPor = Obj("Graph_Por", go);
		// The six arrays are sized to GRAPH_DAY here and the loop fills every slot, so none is
		// left null.
		m_cGraphCtrl.m_slDay_Land = new UISlider[ExerHeartData.GRAPH_DAY];
		m_cGraphCtrl.m_slDay_Port = new UISlider[ExerHeartData.GRAPH_DAY];
		m_cGraphCtrl.m_lbDayCal_Land = new UILabel[ExerHeartData.GRAPH_DAY];
		m_cGraphCtrl.m_lbDayCal_Port = new UILabel[ExerHeartData.GRAPH_DAY];
		m_cGraphCtrl.m_lbDayDate_Land = new UILabel[ExerHeartData.GRAPH_DAY];
		m_cGraphCtrl.m_lbDayDate_Port = new UILabel[ExerHeartData.GRAPH_DAY];
		for (int i = 0; i < ExerHeartData.GRAPH_DAY; i++)
		{
			m_cGraphCtrl.m_slDay_Land[i] = Slider("Bar_Land_" + i, m_cGraphCtrl.m_objLand);
			m_cGraphCtrl.m_lbDayCal_Land[i] = Label("DayKcal_Land_" + i, m_cGraphCtrl.m_objLand);
			m_cGraphCtrl.m_lbDayDate_Land[i] = Label("DayDate_Land_" + i, m_cGraphCtrl.m_objLand);
			m_cGraphCtrl.m_slDay_Port[i] = Slider("Bar_Por_" + i, m_cGraphCtrl.m_objPor);
			m_cGraphCtrl.m_lbDayCal_Port[i] = Label("DayKcal_Por_" + i, m_cGraphCtrl.m_objPor);
			m_cGraphCtrl.m_lbDayDate_Port[i] = Label("DayDate_Por_" + i, m_cGraphCtrl.m_objPor);
		}
		m_cGraphCtrl.m_objPor.SetActive(false);
		// The close button calls DeactiveReq_Deactive_Ctrl on GraphCtrl.
		Button("GraphClose", go, () => m_cGraphCtrl.DeactiveReq_Deactive_Ctrl());
	}
	#endregion

	#region = [World] =
	void Build_World()
	{
		m_cBackCtrl = Obj("BackCtrl", null).AddComponent<BackCtrl>();
		// The Grounds container starts empty; the ground template is built separately in
		// Build_Ground.
		m_cBackCtrl.m_objGrounds = Obj("Grounds", m_cBackCtrl.gameObject);
		// A read-out of the scroll speed on the HUD.
		m_cBackCtrl.m_lbSpeed = Label("Speed", m_cGamePlayCtrl.m_objLandGUI);

		// Mud strips, left to right, below the ground pieces' colliders.
		GameObject go = Obj("MudCtrl", null);
		m_cMudCtrl = go.AddComponent<MudCtrl>();
		m_cMudCtrl.m_arrMud = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// Three strips 20.48 wide at x = -20.48, 0 and 20.48 (for i = 0, 1 and 2) tile -30.72
			// to 30.72 with no gaps. Centred at GROUND_Y - 3 and 1 high, they span GROUND_Y - 3.5
			// to GROUND_Y - 2.5, half a unit below the ground colliders' bottom at GROUND_Y - 2.
			GameObject goMud = Obj("Mud_" + i, go, (i - 1) * 20.48f, GROUND_Y - 3.0f);
			// Mud shares the ground layer and is told apart from the ground pieces only by its
			// MUD_GROUND tag.
			Box(goMud, DataManager.LAYER_NUM_GROUND, "MUD_GROUND", 20.48f, 1.0f);
			m_cMudCtrl.m_arrMud[i] = goMud.transform;
		}

		go = Obj("CloudCtrl", null);
		m_cCloudCtrl = go.AddComponent<CloudCtrl>();
		m_cCloudCtrl.m_MainCamera = m_MainCamera;
		m_cCloudCtrl.m_objCloud_1 = Obj("Cloud_1", go);
		m_cCloudCtrl.m_objCloud_2 = Obj("Cloud_2", go);
		m_cCloudCtrl.m_objCloud_3 = Obj("Cloud_3", go);
		// Each cloud gets its own looping animator with a clip length of 1.
		m_cCloudCtrl.m_aniCloud_1 = Ani(m_cCloudCtrl.m_objCloud_1, 1.0f, true);
		m_cCloudCtrl.m_aniCloud_2 = Ani(m_cCloudCtrl.m_objCloud_2, 1.0f, true);
		m_cCloudCtrl.m_aniCloud_3 = Ani(m_cCloudCtrl.m_objCloud_3, 1.0f, true);

		go = Obj("EffectCtrl", null);
		m_cEffectCtrl = go.AddComponent<EffectCtrl>();
		// The run and jump effects sit near the Mouse's start at x = -3, at ground height; the mud
		// effect's y of GROUND_Y - 2.5 is the top edge of the mud strips.
		m_cEffectCtrl.m_objRunEffect = Effect("RunEffect", go, -3.5f, GROUND_Y);
		m_cEffectCtrl.m_objJumpEffect = Effect("JumpEffect", go, -3.0f, GROUND_Y);
		m_cEffectCtrl.m_objMudEffect = Effect("MudEffect", go, 0.0f, GROUND_Y - 2.5f);
		m_cEffectCtrl.m_objTreeEffect = Effect("TreeEffect", go, -3.0f, 0.0f);
		m_cEffectCtrl.m_objAcornEffect = Effect("AcornEffect", go, 0.0f, 0.0f);
		m_cEffectCtrl.m_objHitEffect = Effect("HitEffect", go, 0.0f, 0.0f);
	}

	/// <summary>
	/// The disabled ground template at x = 0: caps and a middle 2 high whose top is the piece's y,
	/// the middle sprite, a tree, a grass set and an acorn.
	/// </summary>
	void Build_Ground()
	{
		GameObject go = Obj("Ground", null, 0.0f, GROUND_Y);
		m_cGroundCtrl = go.AddComponent<GroundCtrl>();
		// All three colliders start at the same local spot (0, -1) with the same 1 × 2 box, layer
		// and tag.
		m_cGroundCtrl.m_colGround_Left = Box(Obj("Left", go, 0.0f, -1.0f), DataManager.LAYER_NUM_GROUND, "GROUND", 1.0f, 2.0f);
		m_cGroundCtrl.m_colGround_Middle = Box(Obj("Middle", go, 0.0f, -1.0f), DataManager.LAYER_NUM_GROUND, "GROUND", 1.0f, 2.0f);
		m_cGroundCtrl.m_colGround_Right = Box(Obj("Right", go, 0.0f, -1.0f), DataManager.LAYER_NUM_GROUND, "GROUND", 1.0f, 2.0f);
		m_cGroundCtrl.m_objMiddle_Sprite = Obj("MiddleSprite", go, 0.0f, -1.0f);
		m_cGroundCtrl.m_objMiddle_Sprite.AddComponent<SpriteRenderer>();

		GameObject goTree = Obj("Tree", go);
		// The tree box is 6 high with its centre lifted by 3, so it spans from the piece's top at
		// local y 0 up to 6, which is GROUND_Y to GROUND_Y + 6 in the world.
		m_cGroundCtrl.m_colTree = Box(goTree, DataManager.LAYER_NUM_TREE, "TREE", 1.0f, 6.0f, 3.0f);
		TreeMaker cTree = goTree.AddComponent<TreeMaker>();
		GameObject goHead = Obj("Head", goTree);
		cTree.m_aniTree_Head = Ani(goHead, 1.0f, true);
		cTree.m_sprTree_Head = goHead.AddComponent<SpriteRenderer>();
		cTree.m_sprTree_Arm_R = Sprite_Ani("Arm_R", goTree);
		cTree.m_sprTree_Arm_L = Sprite_Ani("Arm_L", goTree);

		GameObject goGrass = Obj("Grass", go);
		GrassMaker cGrass = goGrass.AddComponent<GrassMaker>();
		m_cGroundCtrl.m_cGrassMaker = cGrass;
		cGrass.m_objGrass_R = Obj("Grass_R", goGrass);
		cGrass.m_objGrass_L = Obj("Grass_L", goGrass);
		Ani(cGrass.m_objGrass_R, 1.0f, true);
		Ani(cGrass.m_objGrass_L, 1.0f, true);
		cGrass.m_sprFlower_1 = Sprite_Ani("Flower_1", goGrass);
		cGrass.m_sprFlower_2 = Sprite_Ani("Flower_2", goGrass);
		cGrass.m_sprFlower_3 = Sprite_Ani("Flower_3", goGrass);
		// The flower objects are the ones Sprite_Ani made, taken back from the renderers it
		// returned.
		cGrass.m_objFlower_1 = cGrass.m_sprFlower_1.gameObject;
		cGrass.m_objFlower_2 = cGrass.m_sprFlower_2.gameObject;
		cGrass.m_objFlower_3 = cGrass.m_sprFlower_3.gameObject;

		m_cGroundCtrl.m_objAcorn = Obj("Acorn", go);
		m_cGroundCtrl.m_objAcorn.AddComponent<SpriteRenderer>();
		// The acorn object holds only its sprite; its collider, on the ground-objects layer and
		// tagged ACORN, is on the child AcornCol.
		Box(Obj("AcornCol", m_cGroundCtrl.m_objAcorn), DataManager.LAYER_NUM_GROUND_OBJECTS, "ACORN", 1.0f, 1.0f);

		// The template is left inactive, so its children are not active in the hierarchy either,
		// though their own active flags stay true.
		go.SetActive(false);
	}

	/// <summary>
	/// The squirrel stands on the first piece inside the view; the wolf and the tiger wait on the
	/// ground at the left of the view.
	/// </summary>
	void Build_Characters()
	{
		// Centred half a unit above GROUND_Y, the 1 × 1 box has its bottom at GROUND_Y, so the
		// Mouse starts resting on the top edge of the ground colliders.
		GameObject go = Obj("Mouse", null, -3.0f, GROUND_Y + 0.5f);
		go.tag = "MOUSE";
		go.layer = DataManager.LAYER_NUM_MOUSE;
		m_cMouseCtrl = go.AddComponent<MouseCtrl>();
		// Box is passed the layer and tag just set, so it writes them back unchanged.
		m_cMouseCtrl.m_colMouse = Box(go, go.layer, go.tag, 1.0f, 1.0f);
		m_cMouseCtrl.m_rbMouse = Body(go, 2.0f);
		m_cMouseCtrl.m_objMouse_Stop = Obj("Stop", go);
		Ani(m_cMouseCtrl.m_objMouse_Stop, 1.0f, true);
		// Clip lengths are 0.4 for each run, 1 for the jump and 2.5 for the climb; all of them
		// loop and raise Evt_MoveAniEnd.
		m_cMouseCtrl.m_objMouse_Run_R = Move_Ani("Run_R", 0.4f);
		m_cMouseCtrl.m_objMouse_Run_L = Move_Ani("Run_L", 0.4f);
		m_cMouseCtrl.m_objMouse_Jump = Move_Ani("Jump", 1.0f);
		m_cMouseCtrl.m_objMouse_Climb = Move_Ani("Climb", 2.5f);
		m_cMouseCtrl.m_objMouse_Mud = Obj("Mud", go);
		Ani(m_cMouseCtrl.m_objMouse_Mud, 1.0f, true);
		m_cMouseCtrl.m_objMouse_Hit = Obj("Hit", go);
		// The hit clip is the only one that does not loop; it lasts 0.5 and raises
		// Evt_Hit_Ani_Event, whose component gets the EffectCtrl.
		Ani(m_cMouseCtrl.m_objMouse_Hit, 0.5f, false, "Evt_Hit_Ani_Event");
		m_cMouseCtrl.m_objMouse_Hit.AddComponent<Hit_Ani_Event>().m_cEffectCtrl = m_cEffectCtrl;

		// The wolf's body mass is 2, the same as the Mouse's; the tiger's is 1.
		m_cWolfCtrl = Enemy("Wolf", DataManager.ENEMY_KIND.WOLF, 2.0f);
		m_cTigerCtrl = Enemy("Tiger", DataManager.ENEMY_KIND.TIGER, 1.0f);
	}

	/// <summary>
	/// Parents the object to m_cMouseCtrl's object, so m_cMouseCtrl must be set first, as
	/// Build_Characters does.
	/// </summary>
	GameObject Move_Ani(string strName, float fLength)
	{
		GameObject go = Obj(strName, m_cMouseCtrl.gameObject);
		Ani(go, fLength, true, "Evt_MoveAniEnd");
		go.AddComponent<Move_Ani_Event>().m_cMouseCtrl = m_cMouseCtrl;
		return go;
	}

	Wolf_Ctrl Enemy(string strName, DataManager.ENEMY_KIND nKind, float fMass)
	{
		// Both enemies start at the same spot, x = -8. With the 1.2 high box centred 0.6 above
		// GROUND_Y, its bottom is at GROUND_Y. The tag passed to Box is the object's own, which
		// nothing here sets, so it stays the default.
		GameObject go = Obj(strName, null, -8.0f, GROUND_Y + 0.6f);
		go.layer = DataManager.LAYER_NUM_ENEMY;
		Wolf_Ctrl c = go.AddComponent<Wolf_Ctrl>();
		c.m_nKind = nKind;
		c.m_colWolf = Box(go, go.layer, go.tag, 1.5f, 1.2f);
		c.m_rbWolf = Body(go, fMass);
		c.m_objEnemy_Stop = Obj("Stop", go);
		c.m_objEnemy_Attack = Obj("Attack", go);
		c.m_objEnemy_Mud = Obj("Mud", go);
		c.m_objEnemy_Run = Obj("Run", go);
		Ani(c.m_objEnemy_Stop, 1.0f, true);
		Ani(c.m_objEnemy_Attack, 1.0f, true);
		Ani(c.m_objEnemy_Mud, 1.0f, true);
		// Of the four animators only the run one is kept; its walk event component gets the
		// SoundManager.
		c.m_aniEnemy_Run = Ani(c.m_objEnemy_Run, 0.5f, true, "Evt_Enemy_Walk_Event");
		c.m_objEnemy_Run.AddComponent<Enemy_Walk_Event>().m_cSoundManager = m_cSoundManager;
		return c;
	}
	#endregion

	#region = [Helpers] =
	/// <summary>
	/// The parent is set before localPosition, so x and y end up relative to the parent. For
	/// example, "Left" at (0, -1) under the Ground root at GROUND_Y sits at world y GROUND_Y - 1.
	/// With no parent, x and y are world coordinates.
	/// </summary>
	GameObject Obj(string strName, GameObject goParent, float x = 0.0f, float y = 0.0f)
	{
		GameObject go = new GameObject(strName);
		if (goParent != null)
		{
			go.transform.parent = goParent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, 0.0f);
		// TryAdd leaves an existing entry in place, so a repeated name keeps the first object.
		m_dicObjects.TryAdd(strName, go);
		return go;
	}

	UILabel Label(string strName, GameObject goParent)
	{
		UILabel lb = Obj(strName, goParent).AddComponent<UILabel>();
		m_lstLabels.Add(lb);
		return lb;
	}

	UIButton Button(string strName, GameObject goParent, Action actClick)
	{
		UIButton btn = Obj(strName, goParent).AddComponent<UIButton>();
		m_dicButtons[strName] = (btn, actClick);
		return btn;
	}

	UISlider Slider(string strName, GameObject goParent)
	{
		UISlider sl = Obj(strName, goParent).AddComponent<UISlider>();
		m_lstSliders.Add(sl);
		return sl;
	}

	/// <summary>
	/// strEvent stays null when no event name is given.
	/// </summary>
	static Animator Ani(GameObject go, float fLength, bool bLoop, string strEvent = null)
	{
		Animator ani = go.AddComponent<Animator>();
		ani.m_fClipLength = fLength;
		ani.m_bClipLoop = bLoop;
		ani.m_strClipEvent = strEvent;
		return ani;
	}

	SpriteRenderer Sprite_Ani(string strName, GameObject goParent)
	{
		GameObject go = Obj(strName, goParent);
		Ani(go, 1.0f, true);
		// The animator is added before the renderer; only the renderer is returned, and its
		// gameObject leads back to the object.
		return go.AddComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Also overwrites the object's layer and tag; the offset moves the box only vertically.
	/// </summary>
	static BoxCollider2D Box(GameObject go, int nLayer, string strTag, float fWidth, float fHeight, float fOffsetY = 0.0f)
	{
		go.layer = nLayer;
		go.tag = strTag;
		BoxCollider2D col = go.AddComponent<BoxCollider2D>();
		col.size = new Vector2(fWidth, fHeight);
		col.offset = new Vector2(0.0f, fOffsetY);
		return col;
	}

	static Rigidbody2D Body(GameObject go, float fMass)
	{
		Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
		rb.mass = fMass;
		return rb;
	}

	GameObject Effect(string strName, GameObject goParent, float x, float y)
	{
		GameObject go = Obj(strName, goParent, x, y);
		go.AddComponent<Effect_Destroyer>();
		// Every effect gets an Effect_Destroyer and a particle system with a duration of 2 and a
		// start lifetime of 1.
		ParticleSystem ps = go.AddComponent<ParticleSystem>();
		ps.duration = 2.0f;
		ps.startLifetime = 1.0f;
		return go;
	}
	#endregion
}
