/*
 * Runs the mall scene, where each shop button opens one overlay panel and the back action closes
 * the open panel or, if none is open, shows the map. Opening a shop hides the HUD overview, shows
 * its panel, activates only the selected display object in that shop's array and hands setup to
 * MallGUIHelper. Closing undoes these steps through the matching deinitialize call. Two sets of
 * public flags gate entering and leaving each shop. Awake clears them all unless a mission
 * numbered below 6 is running, in which case the values set on the component stay in force.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mall : Scene
{
    public GameObject m_kMissionCanvas;
    public GameObject m_kPanelFurniture;
    public GameObject[] m_akFurintures;
    public GameObject m_kPanelPizzeria;
    public GameObject m_kPanelPopUp;
    public GameObject m_kPanelGameShop;
    public GameObject m_kSubPanelGameShop1;
    public GameObject m_kSubPanelGameShop2;
    public GameObject m_kPanelBoutique;
    public GameObject m_kPanelCarDealer;
    public GameObject[] m_akCars;
    public GameObject m_kPanelElectroStore;
    public GameObject[] m_akElectric;

    /// <summary>
    /// Entry gates: each onBtn method does nothing while its flag is true, and bBlockEscape stops
    /// onBack from opening the map when no panel is open.
    /// </summary>
    public bool bBlockEscape;
    public bool bBlockFurniture;
    public bool bBlockPizzeria;
    public bool bBlockGameShop;
    public bool bBlockBoutique;
    public bool bBlockCarDealer;
    public bool bBlockElectroStore;
    public bool bBlockPopUp;
    public bool bBlockArcade;

    /// <summary>
    /// Exit gates: onBack leaves the matching panel open while its flag is true.
    /// </summary>
    public bool bBlockFurnitureBack;
    public bool bBlockPizzeriaBack;
    public bool bBlockGameShopBack;
    public bool bBlockBoutiqueBack;
    public bool bBlockCarDealerBack;
    public bool bBlockElectroStoreBack;
    public bool bBlockPopUpBack;
    public bool bBlockArcadeBack;

    /// <summary>
    /// Looked up in Awake. Every panel open and close, and changeLanguage, goes through it.
    /// </summary>
    private MallGUIHelper m_kMallHelper = null;


    protected override void Awake()
    {
        base.Awake();

        // With no game manager the rest is skipped, so the helper stays null and the flags keep
        // their component values.
        if(m_kGameManager == null) return;

        m_kMallHelper = Tools.findGameObject<MallGUIHelper>("Scripts");
        // During missions 0 to 5 the flags are left as configured so the mission can lock parts of
        // the mall; otherwise every gate is opened.
        if(GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER < 6)
        {
            m_kMissionCanvas.SetActive(true);
        }else
        {
            bBlockEscape = false;
            bBlockFurniture = false;
            bBlockPizzeria = false;
            bBlockGameShop = false;
            bBlockBoutique = false;
            bBlockCarDealer = false;
            bBlockElectroStore = false;
            bBlockPopUp = false;
            bBlockArcade = false;

            bBlockFurnitureBack = false;
            bBlockPizzeriaBack = false;
            bBlockGameShopBack = false;
            bBlockBoutiqueBack = false;
            bBlockCarDealerBack = false;
            bBlockElectroStoreBack = false;
            bBlockPopUpBack = false;
            bBlockArcadeBack = false;
        }

        // The track restarts only if another track is marked active or nothing is playing, so
        // re-entering the mall does not interrupt music already running.
        if(m_kGameManager.m_sActiveMusic != "Shopping-Music" || !m_kGameManager.Sound.isSoundPlaying())
        {
            m_kGameManager.m_sActiveMusic = "Shopping-Music";
            StartCoroutine(m_kGameManager.Sound.playMusic("Shopping-Music", true, GameData.Instance.MusicVolume));
        }

        m_kMallHelper.changeLanguage();
    }

    protected override void Update()
    {
    }

    public override void changeLanguage()
    {
        // The base scene updates its own text first, then the helper relabels the mall UI.
        base.changeLanguage();

        m_kMallHelper.changeLanguage();
    }

    public override void hovered3dObject(int nIndex)
    {
    }

    public override void unHovered3dObject(int nIndex)
    {
    }

    public override void on3dObject(int nIndex)
    {
    }

    public override void onBack()
    {
        // Panels are checked in a fixed order, and only the first open one is closed per call. The
        // pop-up comes first. onBtnPizzeria opens it without hiding the overview, so closing it
        // does not restore the overview.
        if(m_kPanelPopUp.activeSelf)
        {
            if(!bBlockPopUpBack)
            {
                m_kPanelPopUp.SetActive(false);
            }
        }else if(m_kPanelBoutique.activeSelf)
        {
            if(!bBlockBoutiqueBack)
            {
                m_kMallHelper.deinitializeBoutique();
                m_kPanelBoutique.SetActive(false);
                m_kGameManager.Hud.setOverviewVisibility(true);
            }
        }else if(m_kPanelCarDealer.activeSelf)
        {
            if(!bBlockCarDealerBack)
            {
                m_kMallHelper.deinitializeCarDealer();
                m_kPanelCarDealer.SetActive(false);
                // Every car is hidden so the next onBtnCarDealer starts from a clean set.
                for(int i = 0; i < m_akCars.Length; i++)
                {
                    m_akCars[i].SetActive(false);
                }
                m_kGameManager.Hud.setOverviewVisibility(true);
            }
        }else if(m_kPanelElectroStore.activeSelf)
        {
            if(!bBlockElectroStoreBack)
            {
                m_kMallHelper.deinitializeElectroStore();
                m_kPanelElectroStore.SetActive(false);
                for(int i = 0; i < m_akElectric.Length; i++)
                {
                    m_akElectric[i].SetActive(false);
                }
                m_kGameManager.Hud.setOverviewVisibility(true);
            }
        }else if(m_kPanelFurniture.activeSelf)
        {
            if(!bBlockFurnitureBack)
            {
                m_kMallHelper.deinitializeFurniture();
                m_kPanelFurniture.SetActive(false);
                for(int i = 0; i < m_akFurintures.Length; i++)
                {
                    m_akFurintures[i].SetActive(false);
                }
                m_kGameManager.Hud.setOverviewVisibility(true);
            }
        }else if(m_kPanelPizzeria.activeSelf)
        {
            if(!bBlockPizzeriaBack)
            {
                m_kMallHelper.deinitializePizzeria();
                m_kPanelPizzeria.SetActive(false);
                m_kGameManager.Hud.setOverviewVisibility(true);
            }
        }else if(m_kPanelGameShop.activeSelf)
        {
            if(!bBlockGameShopBack)
            {
                m_kMallHelper.deinitializeGameShop();
                // Both sub-panels are hidden along with the shop panel, whichever one
                // onBtnGameShop chose.
                m_kSubPanelGameShop2.SetActive(false);
                m_kSubPanelGameShop1.SetActive(false);
                m_kPanelGameShop.SetActive(false);
                m_kGameManager.Hud.setOverviewVisibility(true);
            }
        }else
        {
            // Reached only when no shop or pop-up panel is open.
            if(!bBlockEscape)
            {
                m_kGameManager.Map.visible(true,false);
            }
        }
    }

    public void onBtnBoutique(int nID)
    {
        if(!bBlockBoutique)
        {
            m_kGameManager.Hud.setOverviewVisibility(false);
            m_kPanelBoutique.SetActive(true);
            m_kMallHelper.initializeBoutique(nID);
        }
    }

    public void onBtnCarDealer(int nID)
    {
        if(!bBlockCarDealer)
        {
            m_kGameManager.Hud.setOverviewVisibility(false);
            m_kPanelCarDealer.SetActive(true);
            // All cars are deactivated first so that only the chosen one is visible.
            for(int i = 0; i < m_akCars.Length; i++)
            {
                m_akCars[i].SetActive(false);
            }
            // Button IDs are offset by 21: nID 21 shows m_akCars[0], and nID 23 shows m_akCars[2].
            m_akCars[(nID - 21)].SetActive(true);
            m_kMallHelper.initializeCarDealer(nID);
        }
    }

    public void onBtnElectroStore(int nID)
    {
        if(!bBlockElectroStore)
        {
            m_kGameManager.Hud.setOverviewVisibility(false);
            m_kPanelElectroStore.SetActive(true);
            for(int i = 0; i < m_akElectric.Length; i++)
            {
                m_akElectric[i].SetActive(false);
            }
            // Here nID indexes the array directly, while the helper receives 0 whatever nID is.
            m_akElectric[nID].SetActive(true);
            m_kMallHelper.initializeElectroStore(0);
        }
    }

    public void onBtnFurniture(int nID)
    {
        if(!bBlockFurniture)
        {
            m_kGameManager.Hud.setOverviewVisibility(false);
            m_kPanelFurniture.SetActive(true);
            for(int i = 0; i < m_akFurintures.Length; i++)
            {
                m_akFurintures[i].SetActive(false);
            }
            // As in the electro store, nID picks the shown object and the helper is initialized
            // with 0.
            m_akFurintures[nID].SetActive(true);
            m_kMallHelper.initializeFurniture(0);
        }
    }

    public void onBtnPizzeria(int nID)
    {
        if(!bBlockPizzeria)
        {
            // Without the Mafia flag the pizzeria stays closed, and only the pop-up is shown, over
            // the mall view.
            if(GameData.Instance.Mafia)
            {
                m_kGameManager.Hud.setOverviewVisibility(false);
                m_kPanelPizzeria.SetActive(true);
                m_kMallHelper.initializePizzeria(nID);
            }else
            {
                m_kPanelPopUp.SetActive(true);
            }
        }
    }

    public void onBtnGameShop(int nID)
    {
        if(!bBlockGameShop)
        {
            m_kGameManager.Hud.setOverviewVisibility(false);
            m_kPanelGameShop.SetActive(true);
            // Both sub-panels are reset, then nID 0 shows the first and any other value shows the
            // second.
            m_kSubPanelGameShop1.SetActive(false);
            m_kSubPanelGameShop2.SetActive(false);
            if(nID == 0)
            {
                m_kSubPanelGameShop1.SetActive(true);
            }else
            {
                m_kSubPanelGameShop2.SetActive(true);
            }
            m_kMallHelper.initializeGameShop(nID);
        }
    }

    public void onBtnArcadeMachine()
    {
        if(!bBlockArcade)
        {

        }
    }
}
