/*
 * Drives the new-game settings panel. Its buttons cycle the company logo and character, pick Easy
 * or Hard, and step the start year, which is capped by a maximum year read from startData.gt2s.
 * onStart clamps the year, resets Timeline and the GameData lists, writes the choices into
 * GameData, sets the starting budget and loads the Office scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class GameSettingFunctions : MonoBehaviour {

    public GameObject m_kLoadingScreen;                 // LoadingScreen
    public Image kImgBackground;                        // Background

    public GameObject m_kGameSettingsPanel;             // GameSettings
    public GameObject m_kMainMenuPanel;                 // MainMenu

    public GameObject[] m_akCharacters;                 // Charaktere

    public InputField m_kCompanyNameField;              // Eingabefeld
    public Image m_kCompanyImage;                       // Logo

    public Button m_kEasyButton;                        // KnopF-Easy
    public Button m_kHardButton;                        // KnopF_Hard

    public Button kBtnStartEndless;

    public Text m_kLbStartyear;
    public Image m_kImgStartyearLock;

    /// <summary>
    /// Index 0 to 17 of the logo_ sprite under Textures/Menu/GameSettings.
    /// </summary>
    private int m_nLogo = 0;
    private int m_nCharacter = 0;
    private Text m_kStatus;
    private Difficulty m_eDifficulty = Difficulty.Easy;
    /// <summary>
    /// Moves in steps of 5 and is clamped to 1980..2020.
    /// </summary>
    private int m_nStartyear = 1980;
    /// <summary>
    /// Highest unlocked start year; stays 1980 unless startData.gt2s holds another value.
    /// </summary>
    private int m_nMaxYear = 1980;

    /// <summary>
    /// Lets the formatter create only System.String or System.Int32; any other type name in the
    /// stream throws SerializationException.
    /// </summary>
    private sealed class StartDataBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == "System.String" || typeName == "System.Int32")
                return System.Type.GetType(typeName);

            throw new SerializationException("Unexpected type in start data: " + typeName);
        }
    }

    private void Awake()
    {
        m_kStatus = Tools.findGameObject<Text>("Status");

        // Easy is the default difficulty, so its button starts disabled.
        m_kEasyButton.interactable = false;

        // This random placeholder name is also the fallback company name in onStart.
        m_kCompanyNameField.placeholder.GetComponent<Text>().text = GameData.Instance.getRandomCompanyName();

        m_kLbStartyear.text = m_nStartyear.ToString();
        m_kImgStartyearLock.gameObject.SetActive(false);

        BinaryFormatter binFor = new BinaryFormatter();
        binFor.Binder = new StartDataBinder();

        if (File.Exists("startData.gt2s"))
        {
            FileStream mySavestream = File.Open("startData.gt2s", FileMode.Open);
            object older = binFor.Deserialize(mySavestream);

            try
            {
                // The stored value is either a string whose first ';'-separated field is the year,
                // e.g. "2000;..." gives 2000, or a boxed int; if the cast or parse fails, it is
                // unboxed as int.
                m_nMaxYear = int.Parse(((string)older).Split(';')[0]);
            }
            catch
            {
                m_nMaxYear = (int)older;
            }

            mySavestream.Close();
        }
    }

    public void onPreviousLogo()
    {
        // Wraps backwards: from 0 it goes to 17, the last of 18 logos.
        m_nLogo = m_nLogo == 0 ? 17 : m_nLogo - 1;

        m_kCompanyImage.sprite = (Sprite)Resources.Load("Textures/Menu/GameSettings/logo_" + m_nLogo, typeof(Sprite));
    }

    public void onNextLogo()
    {
          // Wraps forward: 17 + 1 becomes 0.
          m_nLogo = (m_nLogo + 1) % 18;

          m_kCompanyImage.sprite = (Sprite)Resources.Load("Textures/Menu/GameSettings/logo_" + m_nLogo, typeof(Sprite));
    }

    public void onPreviousCharacter()
    {
        // Only the selected character object is active, so the current one is hidden before the
        // index moves.
        m_akCharacters[m_nCharacter].SetActive(false);
        m_nCharacter = m_nCharacter == 0 ? m_akCharacters.Length - 1 : m_nCharacter - 1;
        m_akCharacters[m_nCharacter].SetActive(true);
    }

    public void onNextCharacter()
    {
        m_akCharacters[m_nCharacter].SetActive(false);
        m_nCharacter = (m_nCharacter + 1) % m_akCharacters.Length;
        m_akCharacters[m_nCharacter].SetActive(true);
    }

    public void onStartYear(int nValue)
    {
        // Re-reads the maximum year on every step, in the same format as Awake.
        if (File.Exists("startData.gt2s"))
        {
            BinaryFormatter binFor = new BinaryFormatter();
            binFor.Binder = new StartDataBinder();
            FileStream mySavestream = File.Open("startData.gt2s", FileMode.Open);
            object older = binFor.Deserialize(mySavestream);

            try
            {
                m_nMaxYear = int.Parse(((string)older).Split(';')[0]);
            }
            catch
            {
                m_nMaxYear = (int)older;
            }

            mySavestream.Close();
        }

        // Moves the year five per unit of nValue, e.g. -1 from 1990 gives 1985.
        m_nStartyear += nValue * 5;

        if (m_nStartyear < 1980)
        {
            m_nStartyear = 1980;
        }
        else if (m_nStartyear > 2020)
        {
            m_nStartyear = 2020;
        }

        // A year past the maximum shows the lock and disables the endless start button, but the
        // label still shows it.
        if (m_nStartyear > m_nMaxYear)
        {
            m_kImgStartyearLock.gameObject.SetActive(true);
            kBtnStartEndless.interactable = false;
        }
        else
        {
            m_kImgStartyearLock.gameObject.SetActive(false);
            kBtnStartEndless.interactable = true;
        }
        m_kLbStartyear.text = m_nStartyear.ToString();
    }

    public void onEasyDifficulty()
    {
        // The active difficulty's button is disabled so only the other one can be clicked.
        m_kEasyButton.interactable = false;
        m_kHardButton.interactable = true;

        m_eDifficulty = Difficulty.Easy;

    }


    public void onHardDifficulty()
    {
        m_kEasyButton.interactable = true;
        m_kHardButton.interactable = false;

        m_eDifficulty = Difficulty.Hard;
    }

    public void onStart()
    {
        // A locked year falls back to the maximum, e.g. 2010 with a maximum of 1995 starts in
        // 1995.
        if (m_nStartyear > m_nMaxYear)
        {
            m_nStartyear = m_nMaxYear;
        }
        Timeline.Instance = null;
        Timeline.Instance = new Timeline(m_nStartyear);

        // Clears lists left from an earlier session before initGame runs.
        GameData.Instance.Programmers.Clear();
        GameData.Instance.GraphicArtists.Clear();
        GameData.Instance.SoundDesigner.Clear();
        GameData.Instance.Games.Clear();
        GameData.Instance.Engines.Clear();

        GameData.Instance.GameStarted = true;
        GameData.Instance.Difficulty = m_eDifficulty;

        GameData.Instance.Logo = m_nLogo;
        string strTest = m_kCompanyNameField.text;
        // Spaces are removed only for this test; a name of spaces alone uses the placeholder, and
        // other text is stored unchanged.
        strTest = System.Text.RegularExpressions.Regex.Replace(strTest, " ", string.Empty);

        if (strTest == string.Empty)
        {
            GameData.Instance.CompanyName = m_kCompanyNameField.placeholder.GetComponent<Text>().text;
        }
        else
        {
            GameData.Instance.CompanyName = m_kCompanyNameField.text;
        }

        GameData.Instance.Character = m_nCharacter;
        // Runs after logo, difficulty and company name are set in GameData.
        GameData.Instance.initGame();


        float fBudget = 0;

        // Starting money is 275000 on Easy and 125000 on Hard.
        if (m_eDifficulty == Difficulty.Easy)
            fBudget = 275000;
        else
            fBudget = 125000;

        GameData.Instance.CorporateAccount = (decimal)fBudget;
        GameData.Instance.NewGame = true;

        m_kGameSettingsPanel.SetActive(false);

        GameData.Instance.MISSION = false;
        GameData.Instance.MISSION_NUMBER = 0;

        // The GameManager is resumed before the loading screen appears and the Office scene loads.
        Tools.findGameObject<GameManager>("GameManager").resume();

        m_kStatus.text = Texts.Misc("32");
        m_kLoadingScreen.SetActive(true);

        Application.LoadLevel("Office");
        
    }

    public void onBack()
    {
        m_kGameSettingsPanel.SetActive(false);
        kImgBackground.gameObject.SetActive(false);

        m_kMainMenuPanel.SetActive(true);
    }
}
