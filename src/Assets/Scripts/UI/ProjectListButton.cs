/*
 * Extends ListButton with a project's logo, three staff bars, beta-start image and end-date text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProjectListButton : ListButton 
{		
	public Image	m_kProductLogo;
	public Image	m_kProgrammerBar;
	public Image	m_kGraphicArtistsBar;
	public Image	m_kSoundDesignerBar;
	public Image	m_kBetaStart;
	public Text		m_kEndDate;
}
