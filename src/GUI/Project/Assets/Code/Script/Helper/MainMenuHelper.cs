/*
 * Localizes the main menu and options panel and keeps its controls in step with the settings
 * stored in GameData. Start fills every button and label text and sets the toggles, then keeps the
 * object alive across scene loads. The resolution, language and currency combo boxes are filled
 * separately through initializeComboxBoxes, and a flag makes sure their items are added only once.
 * Each combo item gets an OnSelect delegate bound to its own value, and picking one writes to
 * GameData or to the Resolution property. Picking a language rebuilds all texts through
 * updateLanguage, which indexes the language item list and so needs the combo boxes filled first.
 */
using UnityEngine;
using UnityEngine.UI;
using Talmevia.uGUI;
using System.Collections.Generic;

public class MainMenuHelper : MonoBehaviour
{
	public Talmevia.uGUI.ComboBox m_kLanguageComboBox;
	public Talmevia.uGUI.ComboBox m_kMonetarySystemComboBox;
	public Talmevia.uGUI.ComboBox m_kResolutionComboBox;
	
	public Toggle m_kMessageSystemAll;
	public Toggle m_kMessageSystemImportantOnly;
	public Toggle m_kHelpSystem;
	public Toggle m_kAntiAliasingToggle;
	
	public Slider m_kSfxSlider;
	public Slider m_kMusicSlider;
	
	public Text[] akBtnTexts;
	public Text m_kGameplaySettingsText;
	public Text m_kGraphicSettingsText;
	public Text m_kAudioSettingsText;
	public Text m_kSubTextLanguage;
	public Text m_kSubTextMessageSystemHeader;
	public Text m_kSubTextMessageSystem1;
	public Text m_kSubTextMessageSystem2;
	public Text m_kSubTextHelpSystemHeader;
	public Text m_kSubTextHelpSystem;
	public Text m_kSubTextMonetarySystem;
	public Text m_kSubTextResolution;
	public Text m_kSubTextAntiAliasing;
	public Text m_kSubTextAntiAliasingToogle;
	public Text m_kSubTextSFX;
	public Text m_kSubTextMusic;
	
	public Text kBtnLbSubPanelOption1;
	public Text kBtnLbSubPanelOption2;
	
	public Text m_kLbCompanyName;
	public Text m_kLbCompanyLogo;
	public Text m_kLbStartyear;
	public Text m_kLbDifficulty;
	public Text m_kLbStartyearContent;
	public Text m_kBtnLbHard;
	public Text m_kBtnLbEasy;
	public Text[] akBtnLbBack;
	public Text[] akBtnLbStart;
	public Text kBtnLbLoad;
	public Text kBtnLbSave;
	
	public Text m_kResumeButtonText;
	
	public Text m_kAlertBtnOK;
	public Text m_kAlertBtnOverwrite;
	public Text m_kAlertBtnCancel;
	
	public Text kLbGameMenuHeader;
	public Text[] akBtnLbGameMenu;
	
	/// <summary>
	/// Position of the last picked resolution in m_akResolutions, written by onResolution.
	/// </summary>
	private int m_nSelectedResolution;
	
	/// <summary>
	/// Set once the combo boxes are filled, so later calls to initializeComboxBoxes do nothing.
	/// </summary>
	private bool m_bComboBoxesInitialized;
	
	/// <summary>
	/// Item i of the resolution combo box is built from entry i here, so positions in both match.
	/// </summary>
	private List<Resolution> m_akResolutions = new List<Resolution>();
	/// <summary>
	/// The language items are kept so that updateLanguage can re-translate their captions after a
	/// switch.
	/// </summary>
	private List<ComboBoxItem> m_akLanguageItems = new List<ComboBoxItem>();
	
	/// <summary>
	/// Width and height of the picked resolution; it stays zero until onResolution runs.
	/// </summary>
	private Vector2 m_kResolution = Vector2.zero;
	public Vector2 Resolution
	{
		get
		{
			return m_kResolution;
		}
		set
		{
			m_kResolution = value;
		}
	}
	
	public void Start()
	{
		updateButtonTexts();
		updateLabelTexts();
		initToggleButtons();
		
		// DontDestroyOnLoad keeps this object and the texts set above when a new scene loads.
		DontDestroyOnLoad(this.gameObject);
	}
	
	public void initializeComboxBoxes()
	{
		if (m_bComboBoxesInitialized == true)
		{
			return;
		}
		
		initResolutionItems();
		initLanguageItems();
		initMonetary();
		
		m_bComboBoxesInitialized = true;
	}
	
	private void initResolutionItems()
	{
		m_akResolutions = Tools.supportedResolutions();
		
		for (int i = 0; i < m_akResolutions.Count; ++i)
		{
			// The caption is built as width, "x", height, so a 1920 by 1080 entry reads
			// "1920x1080".
			ComboBoxItem kComboBoxItem = new ComboBoxItem(m_akResolutions[i].width + "x" + m_akResolutions[i].height);
			// The resolution and i are passed as parameters, so each delegate keeps its own pair
			// and not the loop variable's final value.
			addOnResolutionFunction(kComboBoxItem, m_akResolutions[i], i);
			m_kResolutionComboBox.AddItems(kComboBoxItem);
		}
		
		// The entry matching the current screen size is preselected, and the first entry is used
		// when none matches.
		for (int i = 0; i < m_akResolutions.Count; ++i)
		{
			if (m_akResolutions[i].width == Screen.width)
			{
				if (m_akResolutions[i].height == Screen.height)
				{
					m_kResolutionComboBox.SelectedIndex = i;
					
					return;
				}
			}
		}
		
		m_kResolutionComboBox.SelectedIndex = 0;
	}

	private void initLanguageItems()
	{
		ComboBoxItem kComboBoxItem1 = new ComboBoxItem(Texts.Menu("English"));
		addOnLanguageFunction(kComboBoxItem1, 0);
		
		ComboBoxItem kComboBoxItem2 = new ComboBoxItem(Texts.Menu("German"));
		addOnLanguageFunction(kComboBoxItem2, 1);
		
		ComboBoxItem kComboBoxItem3 = new ComboBoxItem(Texts.Menu("Italian"));
		// Item positions 2 and 3 carry language ids 3 and 4, so id 2 has no item.
		addOnLanguageFunction(kComboBoxItem3, 3);

		ComboBoxItem kComboBoxItem4 = new ComboBoxItem(Texts.Menu("French"));
		addOnLanguageFunction(kComboBoxItem4, 4);
		
		m_akLanguageItems.Add(kComboBoxItem1);
		m_akLanguageItems.Add(kComboBoxItem2);
		m_akLanguageItems.Add(kComboBoxItem3);
		m_akLanguageItems.Add(kComboBoxItem4);
		
		m_kLanguageComboBox.AddItems(kComboBoxItem1, kComboBoxItem2, kComboBoxItem3, kComboBoxItem4);
		
		// language ids 3 and 4 sit at item positions 2 and 3
		int nLanguage = GameData.Instance.Language;
		// For example, id 4 selects position 3 (French), while ids 0 and 1 are used as positions
		// unchanged.
		m_kLanguageComboBox.SelectedIndex = (nLanguage > 2) ? nLanguage - 1 : nLanguage;
	}
	
	private void initMonetary()
	{
		ComboBoxItem kComboBoxItem1 = new ComboBoxItem("Dollar -$-");
		addOnMonetaryFunction(kComboBoxItem1, 0);
		
		ComboBoxItem kComboBoxItem2 = new ComboBoxItem("Euro -€-");
		addOnMonetaryFunction(kComboBoxItem2, 1);
		
		m_kMonetarySystemComboBox.AddItems(kComboBoxItem1, kComboBoxItem2);
		
		// Any stored currency other than "$" selects the Euro item.
		if (GameData.Instance.Monetary == "$")
		{
			m_kMonetarySystemComboBox.SelectedIndex = 0;
		}
		else
		{
			m_kMonetarySystemComboBox.SelectedIndex = 1;
		}
	}
	
	/// <summary>
	/// The parameters are captured by the delegate, so the values fixed here are the ones passed to
	/// onResolution when the item is chosen.
	/// </summary>
	private void addOnResolutionFunction(ComboBoxItem kComboBoxItem, Resolution kResolution, int nIndex)
	{
		kComboBoxItem.OnSelect += delegate
		{
			onResolution(kResolution, nIndex);
		};
	}
	
	private void addOnLanguageFunction(ComboBoxItem kComboBoxItem, int nIndex)
	{
		kComboBoxItem.OnSelect +=
				delegate {
			onLanguage(nIndex);
		};
	}
	
	private void addOnMonetaryFunction(ComboBoxItem kComboBoxItem, int nIndex)
	{
		kComboBoxItem.OnSelect += delegate {
			onMonetary(nIndex);
		};
	}
	
	private void onResolution(Resolution kResolution, int nIndex)
	{
		m_kResolution = new Vector2(kResolution.width, kResolution.height);
		
		m_kResolutionComboBox.SelectedIndex = nIndex;
		m_nSelectedResolution = nIndex;
	}
	
	/// <summary>
	/// nIndex is a language id (0, 1, 3 or 4), not an item position. It is stored before the texts
	/// are rebuilt.
	/// </summary>
	private void onLanguage(int nIndex)
	{
		GameData.Instance.Language = nIndex;
		updateLanguage();
		
		// update Scene text too
		Scene kScene = Tools.findGameObject<GameManager>("GameManager").Scene;
		
		// When the GameManager has no Scene, only the menu texts are updated.
		if (kScene != null)
		{
			kScene.changeLanguage();
		}
	}
	
	private void onMonetary(int nIndex)
	{
		if (nIndex == 0)
		{
			GameData.Instance.Monetary = "$";
		}
		else
		{
			GameData.Instance.Monetary = "€";
		}
	}
	
	public void updateLanguage()
	{
		m_akLanguageItems[0].Caption = Texts.Menu("English");
		m_akLanguageItems[1].Caption = Texts.Menu("German");
		m_akLanguageItems[2].Caption = Texts.Menu("Italian");
		m_akLanguageItems[3].Caption = Texts.Menu("French");
		
		updateButtonTexts();
		updateLabelTexts();		
	}
	
	/// <summary>
	/// This is also called from Start. The fixed indexes below need at least six main buttons, four
	/// game-menu labels, three start labels and five back labels, or an IndexOutOfRangeException is
	/// thrown.
	/// </summary>
	public void updateButtonTexts()
	{
		akBtnTexts[0].text = Texts.Menu("Tutorial");
		akBtnTexts[1].text = Texts.Menu("Campaign");
		akBtnTexts[2].text = Texts.Menu("Endless");
		akBtnTexts[3].text = Texts.Menu("Options");
		akBtnTexts[4].text = Texts.Menu("Credits");
		akBtnTexts[5].text = Texts.Menu("Quit");
		
		// A state of 0 picks the Tutorial header, 1 picks Campaign, and any other value falls
		// through to Endless.
		int nTmp = Tools.findGameObject<MainMenuButtonFunctions>("MainMenuScripts").ActiveGameState;
		
		if (nTmp == 0) // Tutorial
		{
			kLbGameMenuHeader.text = Texts.Menu("Tutorial");
		}
		else if (nTmp == 1) // Campaign
		{
			kLbGameMenuHeader.text = Texts.Menu("Campaign");
		}
		else // Endless
		{
			kLbGameMenuHeader.text = Texts.Menu("Endless");
		}
		
		akBtnLbGameMenu[0].text = Texts.Menu("New");
		akBtnLbGameMenu[1].text = Texts.Menu("Load");
		akBtnLbGameMenu[2].text = Texts.Menu("Save");
		akBtnLbGameMenu[3].text = Texts.Menu("Main menu");
		
		kBtnLbSubPanelOption1.text = Texts.Menu("Yes");
		kBtnLbSubPanelOption2.text = Texts.Menu("No");
		
		m_kSubTextMessageSystem1.text = Texts.Menu("All notifications");
		m_kSubTextMessageSystem2.text = Texts.Menu("Important notifications");
		m_kSubTextHelpSystem.text = Texts.Menu("Use help system");
		
		// On Linux the anti-aliasing hint is blanked, to match the hidden toggle in
		// initToggleButtons.
		if (Defines.LINUX == true)
		{
			m_kSubTextAntiAliasingToogle.text = string.Empty;
		}
		else
		{
			m_kSubTextAntiAliasingToogle.text = Texts.Menu("(Setting is applied after restart)");
		}
		
		akBtnLbStart[0].text = Texts.Menu("Start");
		akBtnLbStart[1].text = Texts.Menu("Start");
		akBtnLbStart[2].text = Texts.Menu("Start");
		
		akBtnLbBack[0].text = Texts.Menu("Back");
		akBtnLbBack[1].text = Texts.Menu("Back");
		akBtnLbBack[2].text = Texts.Menu("Back");
		akBtnLbBack[3].text = Texts.Menu("Back");
		akBtnLbBack[4].text = Texts.Menu("Back");
		
		kBtnLbLoad.text = Texts.Menu("Load");
		kBtnLbSave.text = Texts.Menu("Save");
		
		m_kBtnLbHard.text = Texts.Menu("Hard");
		m_kBtnLbEasy.text = Texts.Menu("Easy");
		
		m_kAlertBtnOK.text = Texts.Misc("26");        // Ok
		m_kAlertBtnCancel.text = Texts.Office("Cancel");
		m_kAlertBtnOverwrite.text = Texts.Misc("210"); // Overwrite
		
		// The resume label is optional and is only filled when assigned.
		if (m_kResumeButtonText != null)
		{
			m_kResumeButtonText.text = Texts.Menu("Resume");
		}
	}
	
	private void updateLabelTexts()
	{
		m_kLbCompanyName.text = Texts.Menu("Company");
		m_kLbCompanyLogo.text = Texts.Menu("Logo");
		m_kLbStartyear.text = Texts.Menu("Start year");
		m_kLbDifficulty.text = Texts.Menu("Difficulty");
		
		m_kGameplaySettingsText.text = Texts.Menu("Gameplay settings");
		m_kGraphicSettingsText.text = Texts.Menu("Graphic settings");
		m_kAudioSettingsText.text = Texts.Menu("Audio settings");
		
		m_kSubTextLanguage.text = Texts.Menu("Text language");
		m_kSubTextMessageSystemHeader.text = Texts.Menu("Information System");
		m_kSubTextHelpSystemHeader.text = Texts.Menu("Help on/off");
		m_kSubTextMonetarySystem.text = Texts.Menu("Currency");
		m_kSubTextResolution.text = Texts.Menu("Resolution");
			
		// On Linux the anti-aliasing heading is emptied as well.
		if (Defines.LINUX == true)
		{
			m_kSubTextAntiAliasing.text = string.Empty;
		}
		else
		{
			m_kSubTextAntiAliasing.text = Texts.Menu("Antialiasing");
		}
			
		m_kSubTextSFX.text = Texts.Menu("SFX");
		m_kSubTextMusic.text = Texts.Menu("Music");
	}
	
	private void initToggleButtons()
	{
		// With None both message toggles are on. With ImportantOnly only the important toggle is
		// on, and any other value turns both off.
		if (GameData.Instance.InformationMessageStop == InformationMessageStop.None)
		{
			m_kMessageSystemAll.isOn = true;
			m_kMessageSystemImportantOnly.isOn = true;
		}
		else if (GameData.Instance.InformationMessageStop == InformationMessageStop.ImportantOnly)
		{
			m_kMessageSystemAll.isOn = false;
			m_kMessageSystemImportantOnly.isOn = true;
		}
		else 
		{
			m_kMessageSystemAll.isOn = false;
			m_kMessageSystemImportantOnly.isOn = false;
		}
		
		m_kHelpSystem.isOn = GameData.Instance.HelpSystem;
		m_kAntiAliasingToggle.isOn = GameData.Instance.AntiAliasing;
		
		//if someone runs this game on linux, it is useless to see antiAliasing option
		if (Defines.LINUX == true)
		{
			m_kAntiAliasingToggle.gameObject.SetActive(false);
		}
		else
		{
			m_kAntiAliasingToggle.gameObject.SetActive(true);
		}
	}
}
