/*
 * Runs the advertising-agency room, where two doors open when hovered and close when the pointer
 * leaves, and clicking either door opens the advert panel on its company page. Button handlers
 * switch between the company, product, trade fair, PR tour and analysis sub-panels, and
 * AdvertGUIHelper fills them and acts on them. Which panels are active is the scene's shared
 * state: while any sub-panel is showing, door hovers and clicks are ignored. onBack closes the
 * open sub-panel and then the advert panel, or opens the map when no panel is showing.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;

public class Advert : Scene
{
	public GameObject m_kDoor1;
	public GameObject m_kDoor2;
	public GameObject m_kMissionCanvas;
	public GameObject m_kAdvertPanel;
	public GameObject m_kCompanyPanel;
	public GameObject m_kProductPanel;
	public GameObject m_kTradefairPanel;
	public GameObject m_kPRTourPanel;
	public GameObject m_kAnalysisPanel;
	public GameObject m_kDisbaledPanel;
	public GameObject m_kPopUpPanel;
	/// <summary>
	/// Awake clears every bBlock flag unless a mission below number 6 is running, in which case the
	/// Inspector values stay. In this file only bBlockEscape and bBlockAdvertBack are read.
	/// </summary>
	public Boolean bBlockEscape;
	public Boolean bBlockAdvert;
	public Boolean bBlockAdvertBack;
	public Boolean bBlockCompany;
	public Boolean bBlockProduct;
	public Boolean bBlockTradefair;
	public Boolean bBlockPopUp;
	public Boolean bBlockPopUpBack;
	
	private AdvertGUIHelper m_kAdvertHelper = null;
	private Animation m_kDoor1Animation = null;
	private Animation m_kDoor2Animation = null;
	/// <summary>
	/// Month the analysis panel was last built for, starting at 0. Update compares it with the
	/// timeline to decide when to rebuild.
	/// </summary>
	private int nAnalysisMonth;
	
	protected override void Awake()
	{
		base.Awake();
		
		// With no game manager, Awake returns here, so the helper and both door animations are
		// left null.
		if (m_kGameManager == null) return;
		
		m_kAdvertHelper = Tools.findGameObject<AdvertGUIHelper>("Scripts");
		
		m_kDoor1Animation = m_kDoor1.GetComponent<Animation>();
		m_akUseObject.Add(m_kDoor1.GetComponent<UseObject>());
		
		m_kDoor2Animation = m_kDoor2.GetComponent<Animation>();
		m_akUseObject.Add (m_kDoor2.GetComponent<UseObject>());

		if(GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER < 6)
		{
            m_kMissionCanvas.SetActive(true);
        }
		else
		{
			this.bBlockEscape = false;
			this.bBlockAdvert = false;
			this.bBlockAdvertBack = false;
			this.bBlockCompany = false;
			this.bBlockProduct = false;
			this.bBlockTradefair = false;
			this.bBlockPopUp = false;
			this.bBlockPopUpBack = false;
		}
		
		// The track restarts only if another track is active or nothing is playing, so returning
		// to this scene does not cut off music that is already running.
		if (m_kGameManager.m_sActiveMusic != "Marketing-Music" || !m_kGameManager.Sound.isSoundPlaying())
		{
			m_kGameManager.m_sActiveMusic = "Marketing-Music";
			StartCoroutine( m_kGameManager.Sound.playMusic("Marketing-Music", true, GameData.Instance.MusicVolume) );
		}
		
		m_kAdvertHelper.changeLanguage();
		nAnalysisMonth = 0;
	}

	protected override void Update()
	{
		//LIVE UPDATES OF ANALYSIS
		if(this.m_kAnalysisPanel.activeSelf && this.nAnalysisMonth != Timeline.Instance.Month)
		{
			// The month is stored before the rebuild, so the panel refreshes once per month
			// change: a move from month 3 to month 4 triggers one rebuild.
			this.nAnalysisMonth = Timeline.Instance.Month;
			m_kAdvertHelper.initializeAnalysis();
		}
	}
	
	public override void changeLanguage()
	{
		base.changeLanguage();
		this.m_kAdvertHelper.changeLanguage();
	}
	
	public override void hovered3dObject(int nIndex)
	{
		//INGORE ALL INTERACTIONS IF ADVERT PANEL IS ON
		if(this.m_kCompanyPanel.activeSelf ||
			this.m_kProductPanel.activeSelf ||
			this.m_kTradefairPanel.activeSelf ||
			this.m_kPopUpPanel.activeSelf ||
			this.m_kPRTourPanel.activeSelf ||
			this.m_kAnalysisPanel.activeSelf)
		{
			return;
		}

		// Index 0 is the first door and index 1 the second, matching the order in which Awake adds
		// their UseObjects.
		if (nIndex == 0)
		{
			// A positive speed plays the opening clip forward at three-quarter speed. If the clip
			// is still running, perhaps closing, CrossFade continues from its current time, so the
			// door turns around mid-swing instead of jumping.
			this.m_kDoor1Animation["AdverticingDoor1_anim"].speed = 0.75f;
			
			if (!this.m_kDoor1Animation.IsPlaying("AdverticingDoor1_anim"))
				this.m_kDoor1Animation.Play("AdverticingDoor1_anim");
			else
				this.m_kDoor1Animation.CrossFade("AdverticingDoor1_anim");

			m_kGameManager.Hud.onHover(verbs.ENTER);
		}
		else if (nIndex == 1)
		{
			this.m_kDoor2Animation["AdverticingDoor2_anim"].speed = 0.75f;
			
			if (!this.m_kDoor2Animation.IsPlaying("AdverticingDoor2_anim"))
				this.m_kDoor2Animation.Play("AdverticingDoor2_anim");
			else
				this.m_kDoor2Animation.CrossFade("AdverticingDoor2_anim");
			
			m_kGameManager.Hud.onHover(verbs.ENTER);
		}
	}
	
	public override void unHovered3dObject(int nIndex)
	{
		//INGORE ALL INTERACTIONS IF ADVERT PANEL IS ON
		if(this.m_kCompanyPanel.activeSelf ||
			this.m_kProductPanel.activeSelf ||
			this.m_kTradefairPanel.activeSelf ||
			this.m_kPopUpPanel.activeSelf ||
			this.m_kPRTourPanel.activeSelf ||
			this.m_kAnalysisPanel.activeSelf)
		{
			return;
		}

		if (nIndex == 0)
		{
			// A negative speed plays the clip in reverse. A stopped clip is first moved to its
			// end, because a reverse play that starts at time 0 has nothing left to play.
			this.m_kDoor1Animation["AdverticingDoor1_anim"].speed = -0.75f;
			
			if (!this.m_kDoor1Animation.IsPlaying("AdverticingDoor1_anim"))
			{
				this.m_kDoor1Animation["AdverticingDoor1_anim"].time = this.m_kDoor1Animation["AdverticingDoor1_anim"].length;
				this.m_kDoor1Animation.Play("AdverticingDoor1_anim");
			}
			else
			{
				this.m_kDoor1Animation.CrossFade("AdverticingDoor1_anim");
			}
		}
		else if (nIndex == 1)
		{
			this.m_kDoor2Animation["AdverticingDoor2_anim"].speed = -0.75f;
			
			if (!this.m_kDoor2Animation.IsPlaying("AdverticingDoor2_anim"))
			{
				this.m_kDoor2Animation["AdverticingDoor2_anim"].time = this.m_kDoor2Animation["AdverticingDoor2_anim"].length;
				this.m_kDoor2Animation.Play("AdverticingDoor2_anim");
			}
			else
			{
				this.m_kDoor2Animation.CrossFade("AdverticingDoor2_anim");
			}
		}
		
		// outHover runs for every index that gets past the panel check, while onHover is only
		// called for indices 0 and 1.
		m_kGameManager.Hud.outHover();
	}
	

	public override void on3dObject(int nIndex)
	{
		//INGORE ALL INTERACTIONS IF ADVERT PANEL IS ON
		if(this.m_kCompanyPanel.activeSelf ||
			this.m_kProductPanel.activeSelf ||
			this.m_kTradefairPanel.activeSelf ||
			this.m_kPopUpPanel.activeSelf ||
			this.m_kPRTourPanel.activeSelf ||
			this.m_kAnalysisPanel.activeSelf)
		{
			return;
		}
		
		if (nIndex == 0 || nIndex == 1)
		{
			this.onEnterAdverticingAgency();
		}
	}
	
	public override void onBack()
	{
		// Only the first active sub-panel found in this chain is closed. The trade fair, product
		// and company panels are also deinitialized in the helper, while analysis and PR are only
		// hidden. The advert panel then closes and the HUD overview and colliders come back.
		if(this.m_kAdvertPanel.activeSelf && !bBlockAdvertBack)
		{
			//CLOSE ALL AND GO BACK TO MAIN ADVERT PANEL
			if(this.m_kAnalysisPanel.activeSelf)
			{
				this.m_kAnalysisPanel.SetActive(false);
			}
			else if(this.m_kPRTourPanel.activeSelf)
			{
				this.m_kPRTourPanel.SetActive(false);
			}
			else if(this.m_kTradefairPanel.activeSelf)
			{
				this.m_kAdvertHelper.deinitializeTradefairPanel();
				this.m_kTradefairPanel.SetActive(false);
			}
			else if(this.m_kProductPanel.activeSelf)
			{
				this.m_kAdvertHelper.deinitializeProductPanel();
				this.m_kProductPanel.SetActive(false);
			}
			else if(this.m_kCompanyPanel.activeSelf)
			{
				this.m_kAdvertHelper.deinitializeCompanyPanel();
				this.m_kCompanyPanel.SetActive(false);
			}
			m_kAdvertHelper.deinitializeAdvertPanel();
      		this.m_kDisbaledPanel.SetActive(false);
			this.m_kAdvertPanel.SetActive(false);
			this.m_kGameManager.Hud.setOverviewVisibility(true);
			this.setCollider(true);
		}
		else if(!bBlockEscape)
		{
			this.m_kGameManager.Map.visible(true, false);
		}
	}
	
	public void onEnterAdverticingAgency()
	{
		// The overview is hidden and colliders are turned off while the panel is open, and onBack
		// turns both back on. The company page is the page shown first.
		this.m_kGameManager.Hud.setOverviewVisibility(false);
		this.setCollider(false);
		this.m_kAdvertPanel.SetActive(true);
		this.m_kCompanyPanel.SetActive(true);
    	this.m_kDisbaledPanel.SetActive(false);
		this.m_kAdvertHelper.initializeCompanyPanel();
	}
	
	public void onBtnAdvert(int nID)
	{
    	// The currently shown sub-panel is closed the same way onBack does it, and then nID picks
    	// the new one: 0 company, 1 product, 2 trade fair, 3 PR tour, 4 analysis. Any other value
    	// leaves no sub-panel open.
    	this.m_kDisbaledPanel.SetActive(false);
    
		if(this.m_kAnalysisPanel.activeSelf)
		{
			this.m_kAnalysisPanel.SetActive(false);
		}
		else if(this.m_kPRTourPanel.activeSelf)
		{
			this.m_kPRTourPanel.SetActive(false);
		}
		else if(this.m_kTradefairPanel.activeSelf)
		{
			this.m_kAdvertHelper.deinitializeTradefairPanel();
			this.m_kTradefairPanel.SetActive(false);
		}
		else if(this.m_kProductPanel.activeSelf)
		{
			this.m_kAdvertHelper.deinitializeProductPanel();
			this.m_kProductPanel.SetActive(false);
		}
		else if(this.m_kCompanyPanel.activeSelf)
		{
			this.m_kAdvertHelper.deinitializeCompanyPanel();
			this.m_kCompanyPanel.SetActive(false);
		}
		
		switch(nID)
		{
		case 0:			
			this.m_kCompanyPanel.SetActive(true);
			this.m_kAdvertHelper.initializeCompanyPanel();
			break;
		case 1:			
			this.m_kProductPanel.SetActive(true);
			this.m_kAdvertHelper.initializeProductPanel();
			break;
		case 2:
			this.m_kTradefairPanel.SetActive(true);
      		// Before 1995 the panel still opens and is initialized, but the disabled overlay
      		// covers it and a note explains why. In 1994, for example, the overlay shows.
      		if(Timeline.Instance.Year < 1995)
      		{
        		this.m_kDisbaledPanel.SetActive(true);
        		this.m_kGameManager.Hud.showNote(Texts.Advert("The trade fair is only available from 1995 onwards!"));
      		}
      		else
      		{
        		this.m_kDisbaledPanel.SetActive(false);
      		}
			this.m_kAdvertHelper.initializeTradefairPanel();   
			break;
		case 3:			
			this.m_kPRTourPanel.SetActive(true);
			// Here the PR panel is initialized before the year check, while the trade fair is
			// initialized after it. In both cases both steps run.
			this.m_kAdvertHelper.initializePR();
      		if(Timeline.Instance.Year < 1995)
      		{
        		this.m_kDisbaledPanel.SetActive(true);
        		this.m_kGameManager.Hud.showNote(Texts.Advert("The PR tour is only available from 1995 onwards!"));
      		}
      		else
      		{
        		this.m_kDisbaledPanel.SetActive(false);
      		}
			break;
		case 4:
			// The current month is recorded first so that Update does not rebuild the analysis
			// again on the next frame.
			nAnalysisMonth = Timeline.Instance.Month;
			this.m_kAnalysisPanel.SetActive(true);
			this.m_kAdvertHelper.initializeAnalysis();
			break;
		default:
			break;
		}
	}
	
	
	/// <summary>
	/// These button handlers pass directly to the helper, which creates or cancels the marketing
	/// campaigns.
	/// </summary>
	public void onBtnCompanyMarketingNew()
	{
		this.m_kAdvertHelper.marketingCompanyNew();
	}
	public void onBtnCompanyMarketingCancel()
	{
		this.m_kAdvertHelper.marketingCompanyCancel();
	}
	
	public void onBtnProductMarketingNew()
	{
		this.m_kAdvertHelper.marketingProductNew();
	}
	public void onBtnProductMarketingCancel()
	{
		this.m_kAdvertHelper.marketingProductCancel();
	}

	public void onBtnTradefairNew()
	{
		this.m_kAdvertHelper.tradefairNew();
	}
	public void onBtnTradefairCancel()
	{
		this.m_kAdvertHelper.tradefairCancel();
	}

	public void onShowCompanyMarketingDetails(int nID)
	{
		this.m_kAdvertHelper.initializeCompanyMarketing(nID);
	}
	
	public void onShowProductMarketingDetails(int nID)
	{
		this.m_kAdvertHelper.initializeProductMarketing(nID);
	}

	public void onTradefairIcon(int nID)
	{
		this.m_kAdvertHelper.initializeTradefairDetails(nID);
	}

	/// <summary>
	/// The slider value is handed to the helper unchanged.
	/// </summary>
	public void onTradefairSlider(int nValue)
	{
		this.m_kAdvertHelper.initializeSlider(nValue);
	}
}
