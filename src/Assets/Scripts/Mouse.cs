/*
 * Replaces the system cursor with a 64x64 texture drawn through the immediate-mode GUI, and swaps
 * to a click texture while the left button is held. Update samples the position and picks the
 * texture, then OnGUI draws it. The object survives scene loads.
 */
using UnityEngine;

public class Mouse : MonoBehaviour 
{
	private const uint CursorTextureWidth	= 64;
	private const uint CursorTextureHeight	= 64;

	private Texture2D m_kCursorResource;
	private Texture2D m_kSelectedCursorResource;
	private Texture2D m_kCursor;
	private Vector2 m_kPosition				= Vector2.zero;

	private void Start()
	{
		m_kCursorResource			= Resources.Load("Textures/Cursor/cursor_idle") as Texture2D;
		m_kSelectedCursorResource	= Resources.Load("Textures/Cursor/cursor_click") as Texture2D;

		Cursor.visible		= false;
		Cursor.lockState 	= CursorLockMode.Confined;
		DontDestroyOnLoad(this);

		m_kCursor			= m_kCursorResource;
	}

	private void Update()
	{
		m_kPosition = Input.mousePosition;

		if (Input.GetMouseButton(0))
		{
			m_kCursor = m_kSelectedCursorResource;
		}
		else
		{
			m_kCursor = m_kCursorResource;
		}

		// Confinement is set again every frame, so it holds even if something else changes it.
		Cursor.lockState = CursorLockMode.Confined;
	}

	private void OnGUI()
	{
		GUI.depth = 1;

		// Input.mousePosition counts y from the bottom and GUI counts it from the top, so y is
		// flipped. For example, on a 1080-high screen a mouse y of 1000 draws at 80.
		Rect kCursorPos = new Rect(	m_kPosition.x, 
									Screen.height - m_kPosition.y, 
									CursorTextureWidth, CursorTextureHeight);

		GUI.DrawTexture(kCursorPos, m_kCursor);
	}
}
