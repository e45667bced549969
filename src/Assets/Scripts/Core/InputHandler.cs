/*
 * Handles the game's keyboard input each frame and owns the mouse handler, whose update runs
 * first. Escape closes open help, or opens and closes the menu. A Ctrl+S, U, N, L, I, G, H, T key
 * sequence opens the cheat console. Ctrl+1 to 4 and Ctrl+Space set the timeline speed. Cheat
 * progress lives in eight flags, each set only once its predecessor is set, and setCheatsToDefault
 * wipes them.
 */
using UnityEngine;

public class InputHandler
{
	/// <summary>
	/// Once true, Return submits to Hud.enterCheat; within this class only the constructor sets it
	/// back to false.
	/// </summary>
	public bool bCheatConsoleOpened = false;

    private InputMouse m_kInputMouse;
	
	/// <summary>
	/// Sequence progress: each flag after S is set only when the one before it is already set.
	/// </summary>
	private bool m_bCheat_S = false;
	private bool m_bCheat_U = false;
	private bool m_bCheat_N = false;
	private bool m_bCheat_L = false;
	private bool m_bCheat_I = false;
	private bool m_bCheat_G = false;
	private bool m_bCheat_H = false;
	private bool m_bCheat_T = false;
	/// <summary>
	/// True while a setCheatsToDefaultE timer is pending, so a second call exits at once;
	/// setCheatsToDefault clears it.
	/// </summary>
	private bool m_bCheatClearing = false;	
	
	public InputHandler(GameManager kGameManager)
    {
        m_kInputMouse = new InputMouse(kGameManager);
		setCheatsToDefault();
		bCheatConsoleOpened = false;
	}

    public InputMouse InputMouse
    {
        get { return m_kInputMouse; }
    }

    public void update(float fDeltaTime)
    {
        m_kInputMouse.update(fDeltaTime);
        updateKeyboard();
		// Checked after updateKeyboard, so the frame that sets T opens the console at once.
		if (m_bCheat_S && m_bCheat_U && m_bCheat_N && m_bCheat_L && m_bCheat_I && m_bCheat_G && m_bCheat_H && m_bCheat_T) {
			Tools.findGameObject<GameManager>("GameManager").Hud.m_kConsole.SetActive(true);
			Tools.findGameObject<GameManager>("GameManager").Hud.m_kConsoleInput.ActivateInputField();
			bCheatConsoleOpened = true;
			// Clearing the flags keeps the console from being re-activated every following frame.
			setCheatsToDefault();	
		}
    }
	
	/// <summary>
	/// Coroutine, so it must be started through a MonoBehaviour. After 20 seconds it wipes all
	/// progress, whether or not the sequence was finished.
	/// </summary>
	public System.Collections.IEnumerator setCheatsToDefaultE()
	{
		if (m_bCheatClearing) yield break;
		m_bCheatClearing = true;
		yield return new WaitForSeconds(20.0f);
		setCheatsToDefault();
    }
	
	public void setCheatsToDefault()
	{
		m_bCheat_S = false;
		m_bCheat_U = false;
		m_bCheat_N = false;
		m_bCheat_L = false;
		m_bCheat_I = false;
		m_bCheat_G = false;
		m_bCheat_H = false;
		m_bCheat_T = false;
		m_bCheatClearing = false;	
	}
	
	public void updateKeyboard()
	{
		// Cheat
		if (bCheatConsoleOpened) {
			if (Input.GetKeyDown (KeyCode.Return)) {
				Tools.findGameObject<GameManager>("GameManager").Hud.enterCheat();
			}
		}
		// Escape always drops cheat progress. While help is shown it only hides every HelpSystem
		// and the HUD info help, then returns, so the menu is left alone.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			setCheatsToDefault();
			GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
			if (kGameManager.HelpSystemActive) {
				HelpSystem[] aHelpSystems = (HelpSystem[]) GameObject.FindObjectsOfType<HelpSystem>();
				foreach (HelpSystem kHelpSystem in aHelpSystems) {
					kHelpSystem.onHideHelpSystem();
				}
				kGameManager.Hud.kInfoHelpSystem.onHideHelpSystem();
				return;
			}
			if (GameData.Instance.MISSION && kGameManager.Map.visible()) {
				GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();
			}
			// An open menu closes only once the game has started. When paused, Escape does nothing
			// more. With the menu closed, it hides the map and shows the menu.
			if (kGameManager.m_kMenuPanel.activeSelf && GameData.Instance.GameStarted) {
				kGameManager.hideMenu();
			} else if (kGameManager.GameState == GameState.Pause) {
				return;
			} else if (!kGameManager.m_kMenuPanel.activeSelf) {
				kGameManager.Map.visible(false, false);
				kGameManager.showMenu(true);
			}
		}
		
		// S needs no predecessor. Pressing it mid-sequence keeps any later flags already set.
		if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.S)) {
			m_bCheat_S = true;
			Tools.findGameObject<GameManager>("GameManager").startCheatClearing();
		}
		if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.U)) {
			if (m_bCheat_S) {
				m_bCheat_U = true;
				Tools.findGameObject<GameManager>("GameManager").startCheatClearing();
			}
		}
		if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.N)) {
			if (m_bCheat_U) {
				m_bCheat_N = true;
				Tools.findGameObject<GameManager>("GameManager").startCheatClearing();
			}
		}
		if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.L)) {
			if (m_bCheat_N) {
				m_bCheat_L = true;
				Tools.findGameObject<GameManager>("GameManager").startCheatClearing();
			}
		}
		if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.I)) {
			if (m_bCheat_L) {
				m_bCheat_I = true;
				Tools.findGameObject<GameManager>("GameManager").startCheatClearing();
			}
		}
		if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.G)) {
			if (m_bCheat_I) {
				m_bCheat_G = true;
				Tools.findGameObject<GameManager>("GameManager").startCheatClearing();
			}
		}
		if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.H)) {
			if (m_bCheat_G) {
				m_bCheat_H = true;
				Tools.findGameObject<GameManager>("GameManager").startCheatClearing();
			}
		}
		if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.T)) {
			if (m_bCheat_H) {
				m_bCheat_T = true;
				Tools.findGameObject<GameManager>("GameManager").startCheatClearing();
			}
		}
		
		// The speed from before the shortcuts is kept, to tell whether one of them changed it.
		int nSpeed = Timeline.Instance.Speed;
		// The else-if chain applies at most one shortcut per frame, so with two pressed, the
		// earlier key in this order wins.
		if(Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.Alpha1)){
			Timeline.Instance.Speed = 1;
		}
		else if(Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.Alpha2)){
			Timeline.Instance.Speed = 2;
		}
		else if(Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.Alpha3)){
			Timeline.Instance.Speed = 3;
		}
		else if(Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.Alpha4)){
			Timeline.Instance.Speed = 4;
		}
		else if(Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.Space)){
			Timeline.Instance.Speed = 0;
		}
		// the Hud's pause button resumes at the speed the keys paused, and pauses what they started
		if(nSpeed != Timeline.Instance.Speed){
			GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
			// Example: running at speed 3, Ctrl+Space sets 0 and stores 3; from speed 0, Ctrl+2
			// stores 0.
			kGameManager.HUDLastState = Timeline.Instance.Speed == 0 ? nSpeed : 0;
			kGameManager.Hud.setSpeed();
		}
	}
}
