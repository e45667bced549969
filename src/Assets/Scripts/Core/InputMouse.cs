/*
 * Handles the mouse each frame. While the map is visible, only right-click back is handled.
 * Otherwise it tracks which active scene UseObject the pointer is over. A click closes the help
 * overlay, settles a won or lost mission, and passes the click to the scene or dismisses a note.
 * Hover is a two-state machine whose index points into Scene.UseObjects, with -1 meaning none.
 */
using UnityEngine;
using System;

public class InputMouse
{
    private enum State
    {
        Hovered,
        None
    };
	
    private State m_eState = State.None;
    private int m_nHovered = -1;
    private Vector2 m_kMousePosition;
    private GameManager m_kGameManager;
    private Map m_kMap;

    /// <summary>
    /// Set when help is closed by a click; drives the frame countdown below.
    /// </summary>
    private bool m_bCloseHelpSystem = false;
    private int m_nWaitForCloseHelpSystem = 0;

    public InputMouse(GameManager kGameManager)
    {
        m_kGameManager = kGameManager;
        m_kMap = Tools.findGameObject<Map>("Map");
    }

    public void update(float fDeltaTime)
    {
        if (m_bCloseHelpSystem)
        {
            // The countdown starts on the update after the click, so HelpSystemID returns to -1 on
            // the sixth update after it.
            if (m_nWaitForCloseHelpSystem == 5)
            {
                m_bCloseHelpSystem = false;
                Tools.findGameObject<GameManager>("GameManager").HelpSystemID = -1;
                m_nWaitForCloseHelpSystem = 0;
            } else
            {
                m_nWaitForCloseHelpSystem++;
            }
        }

        if (m_kGameManager.Map.visible())
        {
            if (Input.GetMouseButtonDown(1))
            {
                m_kGameManager.Scene.onBack();
            }
            return;
        }

        // Hover tests use this screen position against UseObject.Rectangle. The HD-converted copy
        // is used only for the note area below.
        m_kMousePosition = AspectRatioEnforcer.mousePosition;
        Vector2 kPositionHd = Calculator.ScreenToHd(m_kMousePosition);

        // Only one transition happens per frame. Moving straight from one object onto another
        // first leaves the old one, and the new one is found on the next frame.
        switch (m_eState)
        {
            case State.Hovered:
                leftHover();
                break;

            default:
                hover();
                break;
        }

		
        // Either button closes the help overlay. Nothing returns here, so the same click still
        // goes through the handling below.
        if (m_kGameManager.HelpSystemActive && Input.GetMouseButtonDown(0)) {
			if (m_kGameManager.HelpSystemActive) {
				HelpSystem[] aHelpSystems = (HelpSystem[]) GameObject.FindObjectsOfType<HelpSystem>();
				foreach (HelpSystem kHelpSystem in aHelpSystems) {
					kHelpSystem.onHideHelpSystem();
				}
				m_kGameManager.Hud.kInfoHelpSystem.onHideHelpSystem();
				m_bCloseHelpSystem = true;
			}
		}
		else if (m_kGameManager.HelpSystemActive && Input.GetMouseButtonDown(1) && m_kGameManager.HelpSystemActive) {
			HelpSystem[] aHelpSystems = (HelpSystem[]) GameObject.FindObjectsOfType<HelpSystem>();
			foreach (HelpSystem kHelpSystem in aHelpSystems) {
				kHelpSystem.onHideHelpSystem();
			}
			m_kGameManager.Hud.kInfoHelpSystem.onHideHelpSystem();
			m_bCloseHelpSystem = true;
		}
		
		if (Input.GetMouseButtonDown(0))
        {
            if (GameData.Instance.MISSION)
            {
                // A click on the GameWin note while waiting for the mission to end archives the
                // current mission number.
                if (GameData.Instance.WaitForMissionEnd && Tools.findGameObject<GameManager>("GameManager").Hud.m_eActiveMiddleNoteType == MiddleNodeType.GameWin)
                {
                    Tools.findGameObject<GameManager>("GameManager").archiveMission(GameData.Instance.MISSION_NUMBER);
                }

                // A click on the GameLose note of a failed mission goes back to the menu and sets
                // menu music.
                if (GameData.Instance.MISSION_FAILED && Tools.findGameObject<GameManager>("GameManager").Hud.m_eActiveMiddleNoteType == MiddleNodeType.GameLose)
                {
                    Tools.findGameObject<GameManager>("GameManager").showMenu(false);
                    Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic = "Menu-Music";
                }

            }
            // A click on a hovered object goes only to Scene.on3dObject and skips the note check.
            if (m_nHovered >= 0)
            {
                m_kGameManager.Scene.on3dObject(m_nHovered);
                return;
            }
            else
            {
                // Note area in HD coordinates: x from 1500 up to but not including 1880, y up to
                // 325. A click at (1600, 200) hides the note, one at (1880, 200) does not.
                if (kPositionHd.x >= 1500 && kPositionHd.y <= 325 && kPositionHd.x < 1880) {
					m_kGameManager.Hud.hideNoteOnClick();
				}
            }
        } else if (Input.GetMouseButtonDown(1))
        {
            if (GameData.Instance.MISSION)
            {
                if (GameData.Instance.WaitForMissionEnd && Tools.findGameObject<GameManager>("GameManager").Hud.m_eActiveMiddleNoteType == MiddleNodeType.GameWin)
                {
                    Tools.findGameObject<GameManager>("GameManager").archiveMission(GameData.Instance.MISSION_NUMBER);
                }

                if (GameData.Instance.MISSION_FAILED && Tools.findGameObject<GameManager>("GameManager").Hud.m_eActiveMiddleNoteType == MiddleNodeType.GameLose)
                {
                    Tools.findGameObject<GameManager>("GameManager").showMenu(false);
                    Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic = "Menu-Music";
                }
            }
            // A right click always goes back after the mission checks.
            m_kGameManager.Scene.onBack();
        }
    }

    /// <summary>
    /// Clears hover without calling unHovered3dObject, so the scene is not told the object was
    /// left.
    /// </summary>
    public void reset()
    {
        m_nHovered = -1;
        m_eState = State.None;
    }

    /// <summary>
    /// Scans in index order, and the first active object containing the pointer wins where
    /// rectangles overlap.
    /// </summary>
    private void hover()
    {
        if (m_kGameManager.Scene == null)
        {
            return;
        }

        // iterate through the rectangles and see if we are hovering any of them

        for (int i = 0; i < m_kGameManager.Scene.UseObjects.Count; ++i)
        {
            if (!m_kGameManager.Scene.UseObjects[i].Active)
                continue;
            if (m_kGameManager.Scene.UseObjects[i].Rectangle.Contains(m_kMousePosition))
            {
                m_eState = State.Hovered;
                m_nHovered = i;

                m_kGameManager.Scene.hovered3dObject(i);
                break;
            }
        }
    }

    /// <summary>
    /// Active is not checked here, so an object deactivated while hovered stays hovered until the
    /// pointer leaves it. It relies on m_nHovered still indexing the current Scene.UseObjects.
    /// </summary>
    private void leftHover()
    {
        if (!m_kGameManager.Scene.UseObjects[m_nHovered].Rectangle.Contains(m_kMousePosition))
        {
            m_kGameManager.Scene.unHovered3dObject(m_nHovered);

            m_eState = State.None;
            m_nHovered = -1;
        }
    }
}
