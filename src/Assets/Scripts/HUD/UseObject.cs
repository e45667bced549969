/*
 * Marks a clickable area: the HD rectangle set on the component becomes a screen rectangle in
 * Awake, which InputMouse hover tests use.
 */
using UnityEngine;

public class UseObject : MonoBehaviour
{
	private bool m_bActive = false;
	public Rect m_kRectangle = new Rect();
	private Rect m_kScreenRect = new Rect();

	void Awake()
	{
		m_kScreenRect = Calculator.HdRectToScreenRect( m_kRectangle );
		m_bActive = true;
	}
	
	void Update()
	{
		DebugDraw.rectangle(m_kRectangle, Color.red);
	}
	
	public bool Active
	{
		set { m_bActive = value; }
		get { return m_bActive; }
	}
	
	public Rect Rectangle
	{
		// Setting either rectangle leaves the other unchanged; a later HdRectangle change is not
		// converted again.
		set { m_kScreenRect = value; }
		get { return m_kScreenRect; }
	}
	
	public Rect HdRectangle
	{
		set { m_kRectangle = value; }
		get { return m_kRectangle; }
	}
	
}
