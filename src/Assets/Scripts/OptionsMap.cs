/*
 * UI callbacks for a map screen: the options button opens the game menu unless bBlockOptions is
 * set, and hovering an item shows its overview text.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class OptionsMap : MonoBehaviour
{
	public Text m_kOverviewInfo;
	public Boolean bBlockOptions;	

	public void onOptions()
	{
		if( !bBlockOptions )
			Tools.findGameObject<GameManager>( "GameManager" ).showMenu( true );
	}

	public void onHover( int nId )
	{
		// The id is passed as its decimal string, so id 3 looks up "3".
		m_kOverviewInfo.text = Texts.Overview( nId.ToString() );
	}

	public void outHover()
	{
		m_kOverviewInfo.text = String.Empty;
	}

	private void Start()
	{
		
	}

	private void Update()
	{
		
	}
}
