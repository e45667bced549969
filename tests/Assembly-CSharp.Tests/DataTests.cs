using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

// The game data under src/Resources, read through the scripts' own loaders (PlatformData, NewTechnologyData,
// LicenseManager) as Resources.Load finds them beside the build, and the file shape that Parser needs.
public class DataTests
{
    static void setDate(int nYear, int nMonth)
    {
        if (GameData.Instance.Language != 0) // English; the setter also stores it in PlayerPrefs
            GameData.Instance.Language = 0;
        Timeline.Instance = new Timeline(new DateTime(nYear, nMonth, 1));
    }

    [Fact]
    public void PlatformDataReturnsTheSystemsOfAYear()
    {
        setDate(1990, 6);
        PlatformData kConsole = new PlatformData("Data/Platforms/Console", "Localization/Platforms/Console");
        Assert.Equal(new[] { "1", "2", "3" }, kConsole.availableData().Select(o => o[0]));
        Assert.Equal(new[] { "Telestar 2600", "NESTOR", "Genesys 16" }, kConsole.availableNames());

        // released in September 1995, gone after 1990
        setDate(1995, 8);
        Assert.Equal(new[] { "2", "3" }, kConsole.availableData().Select(o => o[0]));
        setDate(1995, 9);
        Assert.Equal(new[] { "2", "3", "4" }, kConsole.availableData().Select(o => o[0]));

        setDate(1980, 1);
        PlatformData kPc = new PlatformData("Data/Platforms/Pc", "Localization/Platforms/Pc");
        Assert.Equal(new[] { "Apex II" }, kPc.availableNames());
        Assert.Equal("Windows PC", kPc.getName(4));
    }

    [Fact]
    public void NewTechnologyDataReturnsTheTechnologiesOfAYear()
    {
        setDate(1990, 1);
        NewTechnologyData kData = new NewTechnologyData();

        Assert.Equal(new[] { "Graphic.1", "Graphic.2" }, kData.getAvailableTechnology(FeatureTechnology.Graphic).Select(o => o.ID));
        Assert.Equal(new[] { "2D graphics", "256 colours" }, kData.getAvailableTechnologyNames(FeatureTechnology.Graphic));
        Assert.Equal(new[] { "Control.1", "Control.2", "Control.3" }, kData.getAvailableTechnology(FeatureTechnology.Controls).Select(o => o.ID));

        // the technologies the missions hand out
        foreach (string sID in new[] { "Graphic.1", "Graphic.2", "Control.1" })
            Assert.NotNull(kData.getTechnologyDataByID(sID));

        NewTechnology kGraphic2 = kData.getTechnologyDataByID("Graphic.2");
        Assert.Equal(1987, kGraphic2.Year);
        Assert.Equal(20000f, kGraphic2.Costs);
        Assert.Equal(new[] { "Graphic.1" }, kGraphic2.Requirements);
        Assert.Equal(new[] { "Graphic-1" }, kData.getAllAvailableFeatures(kGraphic2).Select(o => o.ID));
        Assert.True(kData.getAllAvailableFeatures(kGraphic2)[0].IsFeature);
    }

    [Fact]
    public void LicenseManagerReturnsTheLicencesOfAYear()
    {
        setDate(1990, 1);
        LicenseManager kManager = new LicenseManager("Data/Games/Licenses", "Localization/Games/Licenses");

        // as GameData builds them, in the order of the License constructor
        List<License> akLicenses = kManager.getData()
            .Select(o => new License(int.Parse(o[0]), int.Parse(o[1]), float.Parse(o[2], CultureInfo.InvariantCulture),
                float.Parse(o[3], CultureInfo.InvariantCulture), int.Parse(o[4]), (Genre)int.Parse(o[5]), int.Parse(o[6])))
            .Where(o => o.nYear <= Timeline.Instance.Year)
            .ToList();

        Assert.Equal(new[] { 1, 2, 3 }, akLicenses.Select(o => o.nID));
        Assert.Equal(new[] { Genre.Adventure, Genre.Racer, Genre.Sports }, akLicenses.Select(o => o.eGenre));
        Assert.Equal(new[] { "Galaxy Raiders", "Formula Champions", "World Football League" },
            akLicenses.Select(o => kManager.getName(o.nID.ToString())));
        Assert.True(akLicenses.Select(o => o.nMonth).Distinct().Count() > 1);
        Assert.All(akLicenses, o => Assert.True(o.nLicensingTimeInYears >= 1 && o.fPopularity > 0f));
    }

    // columns per line that each caller gives its Parser
    static readonly Dictionary<string, int> s_kColumns = new Dictionary<string, int>
    {
        { "Data/Games/AiGames", 3 }, { "Data/Games/Licenses", 7 }, { "Data/Games/Sales", 2 }, { "Data/Genres/Genres", 3 },
        { "Data/Marketing/Marketing", 9 },
        { "Data/NewTechnologies/Browser", 12 }, { "Data/NewTechnologies/Controls", 12 }, { "Data/NewTechnologies/Graphics", 12 },
        { "Data/NewTechnologies/Misc", 12 }, { "Data/NewTechnologies/Multiplayer", 12 }, { "Data/NewTechnologies/Sound", 12 },
        { "Data/Platforms/Arcade", 9 }, { "Data/Platforms/Browser", 9 }, { "Data/Platforms/Console", 9 },
        { "Data/Platforms/Handheld", 9 }, { "Data/Platforms/Pc", 9 }, { "Data/Platforms/Smartphone", 9 },
        { "Localization/Games/AiGames", 7 }, { "Localization/Games/AiRandomGames", 11 }, { "Localization/Games/Licenses", 11 },
        { "Localization/Genres/Genres", 6 }, { "Localization/Genres/GenresDescriptions", 6 },
        { "Localization/Map/Map", 5 }, { "Localization/Map/Overview", 6 },
        { "Localization/Marketing/Marketing", 6 }, { "Localization/Marketing/TradefairOptions", 9 },
        { "Localization/Messages/ImportantMessages", 6 },
        { "Localization/Misc/Credits", 6 }, { "Localization/Misc/Furniture", 12 }, { "Localization/Misc/Helpsystem", 6 },
        { "Localization/Misc/Misc", 6 },
        { "Localization/Missions/MissionDescs", 6 }, { "Localization/Missions/MissionHeader", 6 },
        { "Localization/Missions/TutorialAdviser", 6 },
        { "Localization/NewTechnologies/Technologies", 11 },
        { "Localization/Platforms/Arcade", 11 }, { "Localization/Platforms/Browser", 11 }, { "Localization/Platforms/Console", 11 },
        { "Localization/Platforms/Handheld", 11 }, { "Localization/Platforms/Pc", 11 }, { "Localization/Platforms/Smartphone", 11 },
        { "Localization/Scenes/AdvertisingAgency", 5 }, { "Localization/Scenes/Bank", 5 },
        { "Localization/Scenes/Developer Office", 5 }, { "Localization/Scenes/Exhibition", 5 }, { "Localization/Scenes/Law", 5 },
        { "Localization/Scenes/Mall", 5 }, { "Localization/Scenes/Menu", 5 }, { "Localization/Scenes/Office", 5 },
        { "Localization/Scenes/Production", 5 }, { "Localization/Scenes/University", 5 },
        { "Localization/Systems/Systems", 11 },
    };

    [Fact]
    public void EveryDataFileKeepsTheShapeParserNeeds()
    {
        string sDir = AppContext.BaseDirectory;
        while (sDir != null && !Directory.Exists(Path.Combine(sDir, "src", "Resources")))
            sDir = Path.GetDirectoryName(sDir.TrimEnd(Path.DirectorySeparatorChar));
        Assert.NotNull(sDir);
        string sRoot = Path.Combine(sDir, "src", "Resources");

        List<string> asFiles = Directory.GetFiles(sRoot, "*", SearchOption.AllDirectories)
            .Select(o => Path.GetRelativePath(sRoot, o).Replace(Path.DirectorySeparatorChar, '/'))
            .OrderBy(o => o, StringComparer.Ordinal).ToList();
        Assert.Equal(s_kColumns.Keys.Select(o => o + ".txt").OrderBy(o => o, StringComparer.Ordinal), asFiles);

        foreach (KeyValuePair<string, int> kFile in s_kColumns)
        {
            string sText = File.ReadAllText(Path.Combine(sRoot, kFile.Key + ".txt"));
            Assert.True(sText.EndsWith("\r\n"), kFile.Key + ": no final CRLF");
            string[] asLines = sText.Substring(0, sText.Length - 2).Split("\r\n");
            HashSet<string> asKeys = new HashSet<string>();
            for (int i = 0; i < asLines.Length; i++)
            {
                string sWhere = kFile.Key + " line " + (i + 1);
                Assert.False(asLines[i].Contains('\n') || asLines[i].Contains('\r'), sWhere + ": bare line break");
                string[] asFields = asLines[i].Split(';');
                Assert.True(asFields.Length == kFile.Value, sWhere + ": " + asFields.Length + " fields, not " + kFile.Value);
                if (i > 0) // the header line is skipped by Parser
                    Assert.True(asFields[0] != string.Empty && asKeys.Add(asFields[0]), sWhere + ": empty or repeated key");
            }
            Assert.True(asLines.Length > 1, kFile.Key + ": no rows");
        }
    }
}
