/*
 * Loads the localization and game-data tables once from Resources into static Parser objects, then
 * answers text lookups by row id and column. initialize() must run before any accessor, since
 * every field stays null until then and each accessor calls straight into its parser. Scene tables
 * get the current GameData language passed as it is. The other tables turn the language into a
 * column number by adding an offset, and the AI game tables are also read at fixed columns. The
 * language is read on every call, so switching it takes effect without reloading.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Texts
{
    /// <summary>
    /// One parser per table, assigned only in initialize; a second call replaces them all with
    /// freshly loaded ones.
    /// </summary>
    static Parser m_kMenuParser;
    static Parser m_kDeveloperOfficeParser;
    static Parser m_kOfficeParser;
    static Parser m_kUniversityParser;
    static Parser m_kBankParser;
    static Parser m_kMapParser;
    static Parser m_kProductionParser;
    static Parser m_kLawParser;
    static Parser m_kAdvertParser;
    static Parser m_kExhibitionParser;
    static Parser m_kMallParser;
    static Parser m_kHomeParser;
    static Parser m_kImportantMessageParser;
    static Parser m_kSystemsParser;
    static Parser m_kGenreParser;
    static Parser m_kMiscParser;
    static Parser m_kCreditsParser;
    static Parser m_kOverviewParser;
    static Parser m_kHelpSystemParser;
    static Parser m_kAIGameNameParser;
    static Parser m_kAIGameNameDataParser;
    static Parser m_kAIRandomGameNameParser;

    public static void initialize()
    {
        // Scene tables are loaded with Resources.Load and an explicit cast, the rest through
        // Tools.loadRessource; both take paths relative to a Resources folder, without a file
        // extension.
        TextAsset a_kMenuTextAsset = (TextAsset)Resources.Load("Localization/Scenes/Menu", typeof(TextAsset));
        m_kMenuParser = new Parser(a_kMenuTextAsset, 5);

        TextAsset a_kDeveloperOfficeTextAsset = (TextAsset)Resources.Load("Localization/Scenes/Developer Office", typeof(TextAsset));
        m_kDeveloperOfficeParser = new Parser(a_kDeveloperOfficeTextAsset, 5);

        TextAsset a_kpOfficeTextAsset = (TextAsset)Resources.Load("Localization/Scenes/Office", typeof(TextAsset));
        m_kOfficeParser = new Parser(a_kpOfficeTextAsset, 5);

        TextAsset a_kpUniversityTextAsset = (TextAsset)Resources.Load("Localization/Scenes/University", typeof(TextAsset));
        m_kUniversityParser = new Parser(a_kpUniversityTextAsset, 5);

        TextAsset a_kpBankTextAsset = (TextAsset)Resources.Load("Localization/Scenes/Bank", typeof(TextAsset));
        m_kBankParser = new Parser(a_kpBankTextAsset, 5);
        
        TextAsset a_kpProductionTextAsset = (TextAsset)Resources.Load("Localization/Scenes/Production", typeof(TextAsset));
        m_kProductionParser = new Parser(a_kpProductionTextAsset, 5);

        TextAsset a_kpLawTextAsset = (TextAsset)Resources.Load("Localization/Scenes/Law", typeof(TextAsset));
        m_kLawParser = new Parser(a_kpLawTextAsset, 5);

        TextAsset a_kpAdvertTextAsset = (TextAsset)Resources.Load("Localization/Scenes/AdvertisingAgency", typeof(TextAsset));
        m_kAdvertParser = new Parser(a_kpAdvertTextAsset, 5);

        TextAsset a_kpExhibitionTextAsset = (TextAsset)Resources.Load("Localization/Scenes/Exhibition", typeof(TextAsset));
        m_kExhibitionParser = new Parser(a_kpExhibitionTextAsset, 5);

        TextAsset a_kpMallTextAsset = (TextAsset)Resources.Load("Localization/Scenes/Mall", typeof(TextAsset));
        m_kMallParser = new Parser(a_kpMallTextAsset, 5);

        TextAsset a_kpHomeTextAsset = (TextAsset)Resources.Load("Localization/Scenes/Home", typeof(TextAsset));
        m_kHomeParser = new Parser(a_kpHomeTextAsset, 5);

        TextAsset a_kMapTextAsset = Tools.loadRessource<TextAsset>("Localization/Map/Map");
        m_kMapParser = new Parser(a_kMapTextAsset, 5);

        m_kImportantMessageParser = new Parser(Tools.loadRessource<TextAsset>("Localization/Messages/ImportantMessages"), 6);
        // Systems and AiRandomGames use 11 as the second Parser argument, and their accessors read
        // two column blocks, at language plus 1 and language plus 6.
        m_kSystemsParser = new Parser(Tools.loadRessource<TextAsset>("Localization/Systems/Systems"), 11);
        m_kGenreParser = new Parser(Tools.loadRessource<TextAsset>("Localization/Genres/Genres"), 6);
        m_kMiscParser = new Parser(Tools.loadRessource<TextAsset>("Localization/Misc/Misc"), 6);
        m_kCreditsParser = new Parser(Tools.loadRessource<TextAsset>("Localization/Misc/Credits"), 6);
		m_kOverviewParser = new Parser(Tools.loadRessource<TextAsset>("Localization/Map/Overview"), 6);
		m_kHelpSystemParser = new Parser(Tools.loadRessource<TextAsset>("Localization/Misc/Helpsystem"), 6);
		m_kAIGameNameParser = new Parser(Tools.loadRessource<TextAsset>("Localization/Games/AiGames"), 7);
        // This is the data table, not a localization table: its cells are read at fixed columns 1
        // and 2 whatever the language.
        m_kAIGameNameDataParser = new Parser(Tools.loadRessource<TextAsset>("Data/Games/AiGames"), 3);
        m_kAIRandomGameNameParser = new Parser(Tools.loadRessource<TextAsset>("Localization/Games/AiRandomGames"), 11);
    }

    //menu's texts
    public static string Menu(string sName)
    {
        // Passes the language value itself and leaves the column choice to Parser, whereas the
        // accessors from ImportantMessages on compute an int column.
        return m_kMenuParser.text(sName, GameData.Instance.Language);
    }

    public static string Office(string sName)
    {
        return m_kOfficeParser.text(sName, GameData.Instance.Language);
    }

    public static string University(string sName)
    {
        return m_kUniversityParser.text(sName, GameData.Instance.Language);
    }

    public static string DeveloperOffice(string sName)
    {
        return m_kDeveloperOfficeParser.text(sName, GameData.Instance.Language);
    }

    public static string Bank(string sName)
    {
        return m_kBankParser.text(sName, GameData.Instance.Language);
    }

    public static string Production(string sName)
    {
        return m_kProductionParser.text(sName, GameData.Instance.Language);
    }

    public static string Law(string sName)
    {
        return m_kLawParser.text(sName, GameData.Instance.Language);
    }

    public static string Advert(string sName)
    {
        return m_kAdvertParser.text(sName, GameData.Instance.Language);
    }

    public static string Exhibition(string sName)
    {
        return m_kExhibitionParser.text(sName, GameData.Instance.Language);
    }

    public static string Mall(string sName)
    {
        return m_kMallParser.text(sName, GameData.Instance.Language);
    }

    public static string Home(string sName)
    {
        return m_kHomeParser.text(sName, GameData.Instance.Language);
    }

    //Map
    public static string Map(string sName)
    {
        return m_kMapParser.text(sName, GameData.Instance.Language);
    }

    //Important Messages
    public static string ImportantMessages(string sId)
    {
        // The column is the language index plus one, so index 0 reads column 1 and index 2 reads
        // column 3; column 0 is never read here.
        return m_kImportantMessageParser.text(sId, (int)GameData.Instance.Language + 1);
    }

    //SystemAnnouncement
    public static string SystemAnnouncement(string sId)
    {
        return m_kSystemsParser.text(sId, (int)GameData.Instance.Language + 1);
    }

    //SystemRelease
    public static string SystemRelease(string sId)
    {
        // Shares the Systems parser with SystemAnnouncement but reads five columns further on, so
        // language index 0 reads column 6.
        return m_kSystemsParser.text(sId, (int)GameData.Instance.Language + 6);
    }

    //Genre
    public static string Genre(string sId)
    {
        return m_kGenreParser.text(sId, (int)GameData.Instance.Language + 1);
    }

    //misc
    public static string Misc(string sId)
    {
        return m_kMiscParser.text(sId, (int)GameData.Instance.Language + 1);
    }

    public static string Credits(string sId)
    {
        return m_kCreditsParser.text(sId, (int)GameData.Instance.Language + 1);
    }

	public static string Overview(string sId)
	{
		return m_kOverviewParser.text(sId, (int)GameData.Instance.Language + 1);
	}

	public static string HelpSystem(string sId)
	{
		return m_kHelpSystemParser.text(sId, (int)GameData.Instance.Language + 1);
	}

    public static string AIGameName(string sId)
    {
        return m_kAIGameNameParser.text(sId, (int)GameData.Instance.Language + 1);
    }

    /// <summary>
    /// Scans rows 1 to rows()-2, using the row number as the id and keeping rows whose column 1
    /// text equals the year; with rows() = 10, i runs from 1 to 8. The match is an exact string
    /// comparison, and no match yields an empty list. The result holds row-number strings of the
    /// form AIGameQuality reads.
    /// </summary>
    public static List<string> AIGameYear(int nYear)
    {
        List<string> kList = new List<string>();

        for (int i = 1; i < m_kAIGameNameDataParser.rows() - 1; ++i)
        {
            if (m_kAIGameNameDataParser.text(i.ToString(), 1) == nYear.ToString())
            {
                kList.Add(i.ToString());
            }
        }

        return kList;
    }

    public static string AIGameQuality(string sId)
    {
        // Returns column 2 of the data table as raw text and leaves any conversion to a number to
        // the caller.
        return m_kAIGameNameDataParser.text(sId, 2);
    }

    public static string AIGameGenre(string sId)
    {
        // Reads the fixed column 6 of the localized AiGames table, so the result does not change
        // with the language.
        return m_kAIGameNameParser.text(sId, 6);
    }

    public static string AIRandomGameNamePart1(string sId)
    {
        return m_kAIRandomGameNameParser.text(sId, (int)GameData.Instance.Language + 1);
    }

    public static string AIRandomGameNamePart2(string sId)
    {
        // Pairs with Part1 on the same row id but reads the block that starts five columns later.
        return m_kAIRandomGameNameParser.text(sId, (int)GameData.Instance.Language + 6);
    }

    public static int AIRandomGameNameMax()
    {
        // One less than the row count, so a table with 12 rows returns 11.
        return m_kAIRandomGameNameParser.rows() - 1;
    }
}
