/*
 * Runs the production scene. Awake links the gate and door animations and their UseObject entries,
 * applies mission-based blocking, starts the production music and shows table cases and goodies
 * according to the timeline year. Hovering over or clicking the two 3D objects (index 0 gate,
 * index 1 door) plays their animations and opens the storage or production panel, and
 * onStartPacking opens the packaging panel. Only one panel can be open at a time, because each
 * opener and each 3D handler returns early while any panel is active. onBack closes the topmost
 * layer, and the other button handlers pass their work on to ProductionGUIHelper.
 */
using UnityEngine;
using UnityEngine.UI;

public class Production : Scene
{
	// Game Objects
	public GameObject				m_kGate;
	public GameObject				m_kDoor;
	public GameObject				m_kMissionCanvas;
	public GameObject				m_kProductionPanel;
	public GameObject				m_kStoragePanel;
	public GameObject				m_kPackagingPanel;
	public GameObject				m_kPopUpPanel;
	/// <summary>
	/// Block flags gate entry to and exit from each panel, and the escape to the world map. Outside
	/// early missions, Awake clears all of them. In early missions they keep their inspector
	/// values.
	/// </summary>
	public bool bBlockStorage = false;
	public bool bBlockStorageBack = false;
	public bool bBlockProduction = false;
	public bool bBlockProductionBack = false;
	public bool bBlockPackaging = false;
	public bool bBlockPackagingBack = false;
	public bool bBlockEscape = false;
	
	// Classes	
	private ProductionGUIHelper		m_kProductionHelper;
	
	// Animation
	private Animation				m_kGateAnimation;
	private Animation				m_kDoorAnimation;

	/// <summary>
	/// Set by the onBox handlers and handed to deinitializePopUp on OK. It is reset to None
	/// whenever the pop-up is closed or confirmed.
	/// </summary>
	private PopUpState				m_kPopUpState;

	/// <summary>
	/// Awake indexes entries 0 to 3 of both arrays, so each needs at least four elements.
	/// </summary>
	public GameObject[] mk_TableCases;
	public GameObject[] mk_TableGoodies;

	//--------------------------------------------------------------------------------------------------------------
	// Init & Update
	//--------------------------------------------------------------------------------------------------------------		

	protected override void Awake() 
	{
		base.Awake();

		// If no game manager is set after base.Awake, none of the setup below runs and the helper
		// and animation fields stay null.
		if( m_kGameManager == null )
			return;

		// Get script instance
		m_kProductionHelper		= Tools.findGameObject<ProductionGUIHelper>("Scripts");
		
			// Get animations
			m_kGateAnimation		= m_kGate.GetComponent<Animation>();
			m_kDoorAnimation		= m_kDoor.GetComponent<Animation>();			
		
		// Collect goto objects
		m_akUseObject.Add( m_kGate.GetComponent<UseObject>() );		
		m_akUseObject.Add( m_kDoor.GetComponent<UseObject>() );


			// Check mission-based blocking
		if( GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER < 6 )	//nothing the player can do yet
			m_kMissionCanvas.SetActive( true );
	

		else
		{
			bBlockStorage = false;
			bBlockStorageBack = false;
			bBlockProduction = false;
			bBlockProductionBack = false;
			bBlockPackaging = false;
			bBlockPackagingBack = false;
			bBlockEscape = false;
		}

		m_kPopUpState = PopUpState.None;

		// Activate correct music	
		if( m_kGameManager.m_sActiveMusic != "Production-Music" || !m_kGameManager.Sound.isSoundPlaying() )
		{
			m_kGameManager.m_sActiveMusic = "Production-Music";
			
			// Play new background music for production
			StartCoroutine( m_kGameManager.Sound.playMusic( "Production-Music" , true, GameData.Instance.MusicVolume) );
		}


		// All cases are hidden first, then each year threshold enables one more. For example, year
		// 1995 shows cases 0 and 1, and 2003 shows all four.
		foreach (GameObject spine in mk_TableCases)
				spine.SetActive (false);

		if (Timeline.Instance.Year >= 1986) {
						mk_TableCases [0].gameObject.SetActive (true);
				}

		if (Timeline.Instance.Year >= 1992) {
						mk_TableCases [1].gameObject.SetActive (true);
				}

		if (Timeline.Instance.Year >= 2002) {
						mk_TableCases [2].gameObject.SetActive (true);
				}

		if (Timeline.Instance.Year >= 2003) {
						mk_TableCases [3].gameObject.SetActive (true);
				}



		//Goodies Init For Timeline
		foreach(GameObject go in mk_TableGoodies)
			go.SetActive(true);
		
		// All goodies start visible and are hidden by year. Year 1990 hides only goodie 0, and any
		// year before 1986 hides all four.
		if(Timeline.Instance.Year < 1995)
			mk_TableGoodies[0].gameObject.SetActive (false);
		if(Timeline.Instance.Year <  1986)
		{
			mk_TableGoodies[1].gameObject.SetActive (false);
			mk_TableGoodies[2].gameObject.SetActive (false);
			mk_TableGoodies[3].gameObject.SetActive (false);
		}


	}

	/// <summary>
	/// Overridden without calling base, so the base class's per-frame Update does not run in this
	/// scene.
	/// </summary>
	protected override void Update() 
	{	
	
	}
	
	public override void changeLanguage()
	{	// Reinitialize labels
		base.changeLanguage();
		m_kProductionHelper.initializeButtons();
		m_kProductionHelper.initializeLabels();
	}	

	//--------------------------------------------------------------------------------------------------------------
	// Button-/ 3D-Input Methods
	//--------------------------------------------------------------------------------------------------------------
	
	public override void hovered3dObject( int nIndex )
	{
		// Hovering is ignored while a panel is open, so the gate and door don't animate behind the
		// UI.
		if ( m_kProductionPanel.activeSelf || m_kStoragePanel.activeSelf || m_kPackagingPanel.activeSelf )
			return;

		if( nIndex == 0 )
		{
			// If the clip is still running, for example while it is reversing after an unhover,
			// CrossFade takes it over at the new speed instead of Play being called again.
			m_kGateAnimation["shutter_production_anim"].speed		= 0.75f;
			if ( !m_kGateAnimation.IsPlaying( "shutter_production_anim" ) )
				m_kGateAnimation.Play( "shutter_production_anim" );
			else
				m_kGateAnimation.CrossFade( "shutter_production_anim" );
		
            // Get GUI HUD for visualization of description
            Tools.findGameObject<GameManager>("GameManager").Hud.onHover(16);
		}
		else if( nIndex == 1)
		{
			m_kDoorAnimation["ProductionDoor_anim"].speed = 0.75f;
			if ( !m_kDoorAnimation.IsPlaying( "ProductionDoor_anim" ) )
				m_kDoorAnimation.Play( "ProductionDoor_anim" );
			else
				m_kDoorAnimation.CrossFade( "ProductionDoor_anim" );
			
            // Get GUI HUD for visualization of description
            Tools.findGameObject<GameManager>("GameManager").Hud.onHover(18);
		}
	}
	
	public override void unHovered3dObject( int nIndex )
	{
		if ( m_kProductionPanel.activeSelf || m_kStoragePanel.activeSelf || m_kPackagingPanel.activeSelf )
			return;

		if( nIndex == 0 )
		{
			m_kGateAnimation["shutter_production_anim"].speed		= -0.75f;
			if ( !m_kGateAnimation.IsPlaying( "shutter_production_anim" ) )
			{
				// A stopped clip sits at time 0. The clip is set to its end first so that the
				// negative speed has something to play back to the start.
				m_kGateAnimation["shutter_production_anim"].time	= m_kGateAnimation["shutter_production_anim"].length;
				m_kGateAnimation.Play( "shutter_production_anim" );
			}
			else
				m_kGateAnimation.CrossFade( "shutter_production_anim" );
		}
		else if( nIndex == 1)
		{
			m_kDoorAnimation["ProductionDoor_anim"].speed = -0.75f;
			if ( !m_kDoorAnimation.IsPlaying( "ProductionDoor_anim" ) )
			{
				m_kDoorAnimation["ProductionDoor_anim"].time = m_kDoorAnimation["ProductionDoor_anim"].length;
				m_kDoorAnimation.Play( "ProductionDoor_anim" );
			}
			else
				m_kDoorAnimation.CrossFade( "ProductionDoor_anim" );
		}

	    // unset description
        Tools.findGameObject<GameManager>("GameManager").Hud.outHover();
	}
		
	public override void on3dObject( int nIndex )
	{
		if ( m_kProductionPanel.activeSelf || m_kStoragePanel.activeSelf || m_kPackagingPanel.activeSelf )
			return;

		// The gate opens storage and the door opens production, each only while its own block flag
		// is clear.
		if( nIndex == 0 && !bBlockStorage )
			onStartStorage();
		else if( nIndex == 1 && !bBlockProduction )
			onStartProduction();
	}

	public override void onBack()
	{	
		// Closes one layer per call in this order: pop-up, production, packaging, storage, and
		// finally the world map.
		if( m_kPopUpPanel.activeSelf )
		{
			m_kPopUpPanel.SetActive(false);
			m_kPopUpState = PopUpState.None;
			return;
		}
		else if( m_kProductionPanel.activeSelf && !bBlockProductionBack )
		{
			m_kProductionHelper.cbxPlatformBack();
			m_kProductionPanel.SetActive( false );
			m_kGameManager.Hud.setOverviewVisibility( true );
			setCollider( true );
			// Runs after the panel is deactivated, so the open-panel guard in unHovered3dObject no
			// longer returns early and the door closes again.
			unHovered3dObject(1);
		}
		else if( m_kPackagingPanel.activeSelf && !bBlockPackagingBack )
		{
			m_kPackagingPanel.SetActive( false );
            m_kGameManager.Hud.setOverviewVisibility(true);
			setCollider( true );
		}
		else if( m_kStoragePanel.activeSelf && !bBlockStorageBack )
		{
			m_kProductionHelper.cbxDistributorBack();
			m_kStoragePanel.SetActive( false );
            m_kGameManager.Hud.setOverviewVisibility(true);
			setCollider( true );
			unHovered3dObject(0);
		}
		// Go to world map
		else if( !bBlockEscape )
			m_kGameManager.Map.visible( true, false );

		// Buttons and labels are rebuilt after every back press except closing the pop-up, which
		// returns before this point.
		m_kProductionHelper.initializeButtons();
		m_kProductionHelper.initializeLabels();
	}
	
	public void onStartPacking()
	{
		// Packaging checks its block flag here, while storage and production are checked in
		// on3dObject.
		if ( m_kProductionPanel.activeSelf || m_kStoragePanel.activeSelf || m_kPackagingPanel.activeSelf || bBlockPackaging )
			return;

		// Colliders are switched off while a panel is open. onBack switches them back on when the
		// panel closes.
		setCollider( false );
		m_kPackagingPanel.SetActive(true);
		m_kProductionHelper.initializePacking();		
        m_kGameManager.Hud.setOverviewVisibility(false);
	
	}

	public void onStartProduction()
	{
		if ( m_kProductionPanel.activeSelf || m_kStoragePanel.activeSelf || m_kPackagingPanel.activeSelf )
			return;

		setCollider( false );
		m_kProductionPanel.SetActive(true);
		m_kProductionHelper.initializeProduction();		
        m_kGameManager.Hud.setOverviewVisibility(false);
	}

	public void onStartStorage()
	{
		if ( m_kProductionPanel.activeSelf || m_kStoragePanel.activeSelf || m_kPackagingPanel.activeSelf )
			return;

		setCollider( false );
		m_kStoragePanel.SetActive(true);
		m_kProductionHelper.initializeStorage();		
        m_kGameManager.Hud.setOverviewVisibility(false);
	}
	
	public void onFinalizePacking()
	{
		m_kProductionHelper.finalizePacking();
	}
	
	public void onProductionUnit(int nID)
	{
		m_kProductionHelper.increaseUnits(nID);
	}

	public void onProductionCopy(int nID)
	{
		m_kProductionHelper.increaseCP(nID);
	}

	public void onProductionCover(int nID)
	{
		m_kProductionHelper.increaseCover(nID);
	}

	public void onProductionManual(int nID)
	{
		m_kProductionHelper.increaseManual(nID);
	}

	public void onProductionStart(int nID)
	{
		m_kProductionHelper.startProduction(nID);
	}

	public void onConceptDelete()
	{	// Prevent idea deletion in mission 3
		// In mission 3, deletion requests are ignored.
		if( GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER == 3 )
			return;
		
		m_kProductionHelper.startConceptDelete();
	}
	
	public void onBoxMarket()
	{
		// The panel is shown only if initializePopUp returns true, but the state is recorded
		// either way.
		m_kPopUpPanel.SetActive( m_kProductionHelper.initializePopUp( PopUpState.Market ) );
		m_kPopUpState = PopUpState.Market;
	}

	public void onBoxSellOffCheap()
	{
		m_kPopUpPanel.SetActive( m_kProductionHelper.initializePopUp( PopUpState.SellOffCheap ) );
		m_kPopUpState = PopUpState.SellOffCheap;
	}
	
	public void onBoxDelete()
	{
		m_kPopUpPanel.SetActive( m_kProductionHelper.initializePopUp( PopUpState.Delete ) );
		m_kPopUpState = PopUpState.Delete;
	}

	public void onPopUpOK()
	{
		// The stored state tells the helper which action to confirm. The pop-up panel is not
		// deactivated here.
		m_kProductionHelper.deinitializePopUp( m_kPopUpState );
		m_kPopUpState = PopUpState.None;
	}
}
