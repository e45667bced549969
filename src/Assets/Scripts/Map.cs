/*
 * Drives the city map screen. It shows the map canvas, starts the map music and, outside missions
 * numbered below 6, clears the per-location block flags. It then turns clicks on map regions into
 * scene loads through Application.LoadLevel, stopping the HUD's coroutines first. Hovering writes
 * a localized place name into a label, and the tradefair buttons appear only in fixed calendar
 * windows read from Timeline. A popup offers the large office, and buying it charges both the
 * corporate account and the latest balance sheet.
 */
using System.Text.RegularExpressions;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Map : MonoBehaviour 
{
	/// <summary>
	/// Hover ids index this array, and each entry is localized through Texts.Map, so an id outside
	/// 0 to 10 throws IndexOutOfRangeException.
	/// </summary>
	private string[] m_asButtons = { "Bank", "Advertising agency", "Small office", "Home", "Lawyer", "Shopping mall", "Open-plan office", "Production", "Recovery", "University", "Tradefair" };
	
	/// <summary>
	/// These flags gate the click handlers below. visible(true) clears them all unless a mission
	/// numbered below 6 is running, in which case m_kMissionScript.Awake() is called instead.
	/// </summary>
	public bool bBlockBank;
	public bool bBlockAdvert;
	public bool bBlockHome;
	public bool bBlockLawyer;
	public bool bBlockMall;
	public bool bBlockOffice;
	public bool bBlockOffice2;
	public bool bBlockProduction;
	public bool bBlockRecovery;
	public bool bBlockUniversity;
	public bool bBlockTradefair;
	
	public Text 		m_kNameField;
	public GameObject 	m_kCanvas;
	public GameObject 	m_kMissionCanvas;
	public GameObject 	m_kExplorerCanvas;
	public MissionMap 	m_kMissionScript;
	
	/// <summary>
	/// A value of -1 means no region is hovered. outHover compares against it, so a late exit event
	/// from one region does not clear the name shown for another.
	/// </summary>
	private int m_nHoveredId = -1;

	public Button kTradefairUSA;
	public Text kLbTradefair1;
	public Text kLbTradefairYear1;

	public Button kTradefairGermany;
	public Text kLbTradefair2;
	public Text kLbTradefairYear2;

	public GameObject kGoPopUp;
	public Text kLbPopUpTitle;
	public Text kLbPopUpContent;
	public Text kLbPopUpSubContent;
	public Text kLbBtnOK;
	public Button kBtnOK;
	
	private void Start()
	{
		// Keeps the map, its canvases and the mission script alive across Application.LoadLevel,
		// since the location handlers replace the current scene.
		DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(m_kCanvas);
        DontDestroyOnLoad( m_kMissionCanvas );
        DontDestroyOnLoad( m_kExplorerCanvas  );
        DontDestroyOnLoad( m_kMissionScript );
	}
	
	/// <summary>
	/// Re-checks the tradefair buttons every frame while the map is shown, so a date change in
	/// Timeline shows or hides them without reopening the map.
	/// </summary>
	public void Update( )
	{
		if ( m_kCanvas.activeSelf )
		{
			kTradefairUSA.gameObject.SetActive( false );
			kTradefairGermany.gameObject.SetActive( false );
			
			// From 1995 on, days 10 to 24 of month 5 show the USA button and the same days of
			// month 8 show the German one. For example, month 5, day 12 of 1996 shows only the USA
			// button, with the year label 1996.
			if ( Timeline.Instance.Year >= 1995 )
			{
				if ( Timeline.Instance.Month == 5 )
				{
					if ( Timeline.Instance.Day >= 10 && Timeline.Instance.Day <= 24 )
					{
						kTradefairUSA.gameObject.SetActive( true );
						
						kLbTradefair1.text = Texts.Misc( "80" );
						kLbTradefairYear1.text = Timeline.Instance.Year.ToString();
					}
				}
				else if ( Timeline.Instance.Month == 8 )
				{
					if ( Timeline.Instance.Day >= 10 && Timeline.Instance.Day <= 24 )
					{
						kTradefairGermany.gameObject.SetActive( true );
						
						kLbTradefair2.text = Texts.Misc( "81" );
						kLbTradefairYear2.text = Timeline.Instance.Year.ToString();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// A request to show a map that is already shown returns at once, so the music check and the
	/// block-flag reset below run only when the map actually becomes visible.
	/// </summary>
	public void visible( bool bVisible, bool bOnlyCameraInitialization = false )
	{
	    if (m_kCanvas.activeSelf && bVisible)
	    {
	        return;
        }
	    m_kCanvas.SetActive(bVisible);
	    
	    // Camera-only calls just toggle the canvas and skip the popup, tradefair, music and flag
	    // handling.
	    if (bOnlyCameraInitialization)
	        return;
	    
	    // Any open large-office popup is closed whenever the map is shown or hidden this way.
	    this.onClosePopUp();
	    
		if ( m_kCanvas.activeSelf )
		{
			kTradefairUSA.gameObject.SetActive( false );
			kTradefairGermany.gameObject.SetActive( false );
			
			if ( Timeline.Instance.Year >= 1995 )
			{
				if ( Timeline.Instance.Month == 5 )
				{
					if ( Timeline.Instance.Day >= 10 && Timeline.Instance.Day <= 24 )
					{
						kTradefairUSA.gameObject.SetActive( true );
						
						kLbTradefair1.text = Texts.Misc( "80" );
						kLbTradefairYear1.text = Timeline.Instance.Year.ToString();
					}
				}
				else if ( Timeline.Instance.Month == 8 )
				{
					if ( Timeline.Instance.Day >= 10 && Timeline.Instance.Day <= 24 )
					{
						kTradefairGermany.gameObject.SetActive( true );
						
						kLbTradefair2.text = Texts.Misc( "81" );
						kLbTradefairYear2.text = Timeline.Instance.Year.ToString();
					}
				}
			}
		}
		if (bVisible)
		{
			// The music starts only when another track is active, so reopening the map does not
			// restart it. It plays at the stored music volume times 1.6.
			if ( Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic != "Map-Music" )
        	{
        		Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic = "Map-Music";
        		StartCoroutine(Tools.findGameObject<GameManager>("GameManager").Sound.playMusic("Map-Music", true, GameData.Instance.MusicVolume * 1.6f));
        	}
			
		    // check for mission mode
        	if ( GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER < 6 )
        	{
    	        m_kMissionScript.Awake();
        	}
            else
            {
                // Without a running early mission, every location is unlocked.
                bBlockBank      = false;
            	bBlockAdvert    = false;
            	bBlockHome      = false;
            	bBlockLawyer    = false;
            	bBlockMall      = false;
            	bBlockOffice    = false;
            	bBlockOffice2   = false;
            	bBlockProduction= false;
            	bBlockRecovery  = false;
            	bBlockUniversity= false;
            	bBlockTradefair = false;
            }
		}
	}
	
	public bool visible()
	{
	    return m_kCanvas.activeSelf;
	}
	
	// Clicked an region on the map
	public void onAdvertisingAgency()
	{
    	if ( !bBlockAdvert )
    	{
            Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
		    Application.LoadLevel("AdvertisingAgency");
    	}	
	}
	public void onBank()
	{
    	if ( !bBlockBank )
    	{
            Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
            Application.LoadLevel("Bank");
    	}	
	}
	public void onHome()
	{
    	if ( !bBlockHome )
    	{
            Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
            Application.LoadLevel("Home");
    	}	
	}
	public void onLawyer()
	{
    	if ( !bBlockLawyer )
    	{
            Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
            Application.LoadLevel("Law");
    	}	
	}
	public void onMall()
	{
    	if ( !bBlockMall )
    	{
            Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
            Application.LoadLevel("Mall");
    	}	
	}
	public void onOffice()
	{
	    // The small office is reachable only until the large office is bought. After that,
	    // onOffice2 loads the same Office scene.
	    if( !GameData.Instance.LargeOffice )
	    {
    	    if ( !bBlockOffice )
        	{
        	    Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
        	    Application.LoadLevel("Office");
        	}	
        }
	}
	public void onOffice2()
	{
    	if ( !bBlockOffice2 )
    	{
    	    // Without a large office, the click offers the purchase through the popup instead of
    	    // loading a scene.
    	    if( GameData.Instance.LargeOffice )
    	    {
                Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
                Application.LoadLevel("Office");
            }
            else
            {
    	        openPopUp();
            }
    	}	
	}
	public void onProduction()
	{
    	if ( !bBlockProduction )
    	{
    	    Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
            Application.LoadLevel("Production");
    	}	
	}
	public void onRecovery()
	{
    	if ( !bBlockRecovery )
    	{
    	}	
	}
	public void onUniversity()
	{
    	if ( !bBlockUniversity )
    	{
            Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
            Application.LoadLevel("University");
    	}	
	}
	public void onTradefair()
	{
    	if ( !bBlockTradefair )
    	{
            Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
            Application.LoadLevel("Exhibition");
    	}	
	}
	
	public void onHover( int nId )
	{
		m_kNameField.text = Texts.Map( m_asButtons[nId] );
		m_nHoveredId = nId;
	}
	public void outHover( int nId )
	{
		// Only the region that set the name may clear it, which covers a new region's enter event
		// arriving before the old region's exit event.
		if ( m_nHoveredId == nId )
		{
			m_kNameField.text = string.Empty;
			m_nHoveredId = -1;
		}
	}

	public void openPopUp()
	{
		kGoPopUp.SetActive( true );
		
		kLbPopUpTitle.text = Texts.Misc( "130" );
		// The %X placeholder is replaced with the formatted price 1500000.00, the same amount that
		// 15000000 * 0.1M yields below.
		kLbPopUpContent.text = Regex.Replace( Texts.Misc( "131" ), "%X", Tools.getMoneyNumber( "1500000.00", 2, false ) );
		kLbPopUpSubContent.text = Texts.Misc( "132" ) +" "+ Tools.getMoneyNumber( GameData.Instance.CorporateAccount.ToString("0.00"), 2, false );

		// The threshold is 15000000 * 0.1M = 1,500,000. With less money, a notice is appended and
		// OK keeps its label but is disabled.
		if ( GameData.Instance.CorporateAccount < 15000000 * 0.1M )
		{
			kLbPopUpSubContent.text += "\n\n" + Texts.Misc( "133" );
			
			kLbBtnOK.text = Texts.Misc( "134" );
			kBtnOK.interactable = false;
		}
		else
		{
			kLbBtnOK.text = Texts.Misc( "134" );
			kBtnOK.interactable = true;
		}
	}

	public void onClosePopUp()
	{
		kGoPopUp.SetActive( false );
	}

	/// <summary>
	/// Marks the large office as owned and takes 1,500,000 from the corporate account as a decimal.
	/// It adds the same amount as a float to the office outgoings of the last balance sheet, and
	/// Last() throws InvalidOperationException if BalanceSheets is empty.
	/// </summary>
	public void onBuyLargeOffice()
	{
		GameData.Instance.LargeOffice = true;
		GameData.Instance.CorporateAccount -= 15000000 * 0.1M;
		GameData.Instance.BalanceSheets.Last().OutgoingsOffice += 15000000 * 0.1f;
		kGoPopUp.SetActive( false );
	}
}
