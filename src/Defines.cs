/*
 * Collects global settings for the game in one static class: resource paths for localization
 * tables, data tables, textures and prefabs, column counts and column indices into those tables,
 * and fixed balancing numbers. Nested structs group these by game area and hold only constants.
 * The top-level static fields are writable. initialize overwrites the platform flags, the
 * pixel-per-unit scales and AspectFactor from the operating system and from AspectRatioEnforcer's
 * screen size, so code that reads them before initialize runs sees the declared defaults.
 */
using UnityEngine;

public static class Defines
{
    /// <summary>
    /// DEBUG and MOBILE are not assigned by initialize, so they keep their declared false unless
    /// other code sets them; unlike the const values below, every static field here can change at
    /// runtime.
    /// </summary>
    public static bool DEBUG = false;
    public static bool MOBILE = false;
    /// <summary>
    /// LINUX and MAC start false and take their real values from the running operating system only
    /// when initialize runs.
    /// </summary>
    public static bool LINUX = false;
    public static bool MAC = false;
    
    public const string ModPath = "/Game Tycoon 2";
    public const string Version = "1.0";
    public const string Font = "Arial";
    public const float BackgroundPosition = 20.0f;
    
    /// <summary>
    /// These layout values are defaults: initialize replaces the three pixel-per-unit fields, while
    /// UnityPlaneSize and WantedAspectRatio only feed that calculation and keep their values.
    /// </summary>
    public static float UnityPlaneSize = 10.0f;
    public static float PlaneSizeX = 14.6f;
    /// <summary>
    /// initialize resets this to 54 whatever the screen size, so 72 only holds before that call.
    /// </summary>
    public static float HDPixelPerUnityUnitY = 72.0f;
    public static float PixelPerUnityUnitX = 72.0f;
    public static float PixelPerUnityUnitY = 72.0f;
    /// <summary>
    /// About 16:9 (16 / 9 is roughly 1.7778); multiplied by UnityPlaneSize it gives the 17.78 world
    /// units that the screen width is divided across in initialize.
    /// </summary>
    public static float WantedAspectRatio = 1.778f;
    public static float MessageboxWidth = 400.0f;
    public static float MessageboxPaddingY = 20.0f;

    public static int TileWidth = 8;
    public static int TileHeight = 16;

    public static float InvestmentRiskyRent = 28.0f;
    public static float InvestmentRiskyRisk = 45.0f;
    public static int InvestmentRisklessRent = 16;
    public static int InvestmentRisklessRisk = 20;

    /// <summary>
    /// Stays (0, 0) until initialize runs, so scaling by it before then shrinks every size to zero.
    /// </summary>
    public static Vector2 AspectFactor = Vector2.zero;
    
    #region Initialize
    /// <summary>
    /// Reads the screen size from AspectRatioEnforcer, so it must run after that size is known and
    /// before anything reads the platform flags or pixel scales. LINUX is set first because MAC is
    /// derived from it.
    /// </summary>
    public static void initialize()
    {
        LINUX = System.OperatingSystem.IsLinux();
        MAC = System.OperatingSystem.IsMacOS() || LINUX; // MAC splits the save paths on '/', as Linux writes them
        // Example: a 1920-pixel-wide screen gives 1920 / (1.778 * 10) ≈ 108 pixels per world unit
        // horizontally.
        PixelPerUnityUnitX = AspectRatioEnforcer.screenWidth / (WantedAspectRatio * UnityPlaneSize);
        // The screen height spans BackgroundPosition (20) units: a 1080-pixel-high screen gives
        // 1080 / 20 = 54, the same number as the fixed HD value set on the next line.
        PixelPerUnityUnitY = AspectRatioEnforcer.screenHeight / BackgroundPosition;
        HDPixelPerUnityUnitY = 54.0f;

        // Both components divide the width by a 1920-pixel reference, so scaling stays uniform: a
        // 1280-wide screen gives (0.667, 0.667) whatever its height.
        AspectFactor = new Vector2(AspectRatioEnforcer.screenWidth / 1920.0f, AspectRatioEnforcer.screenWidth / 1920.0f);
    }
    #endregion

    #region Advert
    public struct Advert
    {
        public const string LocalizationPath = "Localization/Scenes/AdvertisingAgency";
    }
    #endregion

    #region Bank
    public struct Bank
    {
        public const string LocalizationPath = "Localization/Scenes/Bank";
        public const string TrendLine = "Textures/_HelperGraphics/pixel_white";
    }
    #endregion

    #region Developer Office
    public struct DeveloperOffice
    {
        //Path
        public const string LocalizationPath = "Localization/Scenes/Developer Office";

        /// <summary>
        /// Dark and light stripes for alternating scroll list rows, plus a separate stripe for
        /// archived entries.
        /// </summary>
        public const string DarkScrollListBackground = "Textures/DeveloperOffice/developer_menu_stripe_dark";
        public const string LightScrollListBackground = "Textures/DeveloperOffice/developer_menu_stripe_light";
        public const string ArchivedScrollListBackground = "Textures/DeveloperOffice/developer_menu_stripe_archive";

        public const string SelectedScrollListBackgroundLight = "Textures/DeveloperOffice/developer_menu_stripe_selected_light";
        public const string SelectedScrollListBackgroundDark = "Textures/DeveloperOffice/developer_menu_stripe_selected_dark";


        /// <summary>
        /// Both constants name the same highlighted4 texture, so light and dark rows look alike in
        /// this state.
        /// </summary>
        public const string SelectedScrollListBackgroundLight2 = "Textures/DeveloperOffice/developer_menu_stripe_highlighted4";
        public const string SelectedScrollListBackgroundDark2 = "Textures/DeveloperOffice/developer_menu_stripe_highlighted4";

        public const string LockedTechBackgroundLight = "Textures/DeveloperOffice/developer_menu_stripe_locked_light";
        public const string LockedTechBackgroundDark = "Textures/DeveloperOffice/developer_menu_stripe_locked_dark";

        public const string ScrollListBackgroundHighlighted = "Textures/DeveloperOffice/developer_menu_stripe_highlighted";
        /// <summary>
        /// Holds the same path as ScrollListBackgroundHighlighted; either name loads the same
        /// texture.
        /// </summary>
        public const string HighlightedScrollListBackground = "Textures/DeveloperOffice/developer_menu_stripe_highlighted";

        public const string ProjectLineBackground1 = "Textures/_HelperGraphics/bar_arrow_small_2";
        public const string ProjectLineBackground2 = "Textures/_HelperGraphics/tile_small_border";

        public const int ProjectImageStartPositionX = 8;

        public const int TimePositionerStartPositionX = 253;

    }
    #endregion

    #region Development
    public struct Development
    {
        public const float MinimumPercent = 0.3f;
    }
    #endregion

    #region Employees
    public struct Employees
    {
        /// <summary>
        /// Filled (gold) and empty (grey) star textures.
        /// </summary>
        public const string StarPath = "Textures/Employees/star_gold";
        public const string EmptyStarPath = "Textures/Employees/star_grey";

        public const int MaxQuality = 5;
        public const int MaxSpeed = 5;
        /// <summary>
        /// Star caps rise with rank, from 1 for a newbie to 8 for a senior; the step from
        /// intermediate to professional is two stars, the others one.
        /// </summary>
        public const int MaxStarsForNewbie = 1;
        public const int MaxStarsForJunior = 2;
        public const int MaxStarsForIntermediate = 3;
        public const int MaxStarsForProfessional = 5;
        public const int MaxStarsForExpert = 7;
        public const int MaxStarsForSenior = 8;
        /// <summary>
        /// Quality is priced higher than speed, 560 against 480.
        /// </summary>
        public const int CostForQuality = 560;
        public const int CostForSpeed = 480;
    }
    #endregion

    #region Exhibition
    public struct Exhibition
    {
        public const float BaseVisitors = 80000;
        public const string LocalizationPath = "Localization/Scenes/Exhibition";
    }
    #endregion

    #region Game Settings
    public struct GameSettings
    {
        /// <summary>
        /// The trailing underscore marks this as a name prefix to be completed, with LogosCount
        /// giving how many logos exist (18).
        /// </summary>
        public const string LogoPath = "Textures/Menu/GameSettings/logo_";
        public const int LogosCount = 18;
        /// <summary>
        /// Easy mode starts with 275000 against 125000 on hard, and with 4 game skill points
        /// against 2.
        /// </summary>
        public const float EasyStartMoney = 275000;
        public const float HardStartMoney = 125000;
        public const int EasyAvailableGameSkillPoints = 4;
        public const int HardAvailableGameSkillPoints = 2;
        
    }
    #endregion

    #region Genres
    public struct Genres
    {
        public const string DescriptionLocalizationPath = "Localization/Genres/GenresDescriptions";
        public const string LocalizationPath = "Localization/Genres/Genres";
        public const string DataPath = "Data/Genres/Genres";
        public const string SkillDataPath = "Data/Genres/GenreSkills";
        /// <summary>
        /// Each count must match the number of columns in the corresponding data or localization
        /// table.
        /// </summary>
        public const int DescriptionLocalizationColumns = 6;
        public const int LocalizationColumns = 6;
        public const int DataColumns = 3;
        public const int SkillDataColumns = 5;
    }
    #endregion

    #region Home
    public struct Home
    {
        public const string LocalizationPath = "Localization/Scenes/Home";
    }
    #endregion

    #region Hud
    public struct Hud
    {
        /// <summary>
        /// Name prefix for the speed arrow images, with SpeedImagesCount (4) giving how many exist.
        /// </summary>
        public const string SpeedImagePath = "Textures/Hud/hud_button_speed_arrows_";
        public const int SpeedImagesCount = 4;
    }
    #endregion

    #region Law
    public struct Law
    {
        public const string LocalizationPath = "Localization/Scenes/Law";
    }
    #endregion

    #region Level Of Difficulty
    public struct LevelOfDifficulty
    {
        public const float TechnologyBasePrice = 1000.0f;
        public const float TechnologyResearchFactor = 2.0f;
    }
    #endregion

    #region License
    public struct License
    {
        public const int DataColumns = 7;
        public const int LocalizationColumns = 11;
        public const string DataPath = "Data/Games/Licenses";
        public const string LocalizationPath = "Localization/Games/Licenses";
    }
    #endregion

    #region Localization
    public struct Localization
    {
        /// <summary>
        /// Languages are plain int codes from 1 to 5 rather than an enum.
        /// </summary>
        public const int English = 1;
        public const int German = 2;
        public const int Spanish = 3;
        public const int Italian = 4;
        public const int France = 5;
    }
    #endregion

    #region Mall
    public struct Mall
    {
        public const string LocalizationPath = "Localization/Scenes/Mall";
    }
    #endregion

    #region Map
    public struct Map
    {
        public const string LocalizationPath = "Localization/Map/Map";
    }
    #endregion

    #region Menu
    public struct Menu
    {
        public const string LocalizationPath = "Localization/Scenes/Menu";
    }
    #endregion

    #region Mission
    public struct Mission
    {
        public const string LocalizationPathHeader = "Localization/Missions/MissionHeader";
        public const string LocalizationPathDesc = "Localization/Missions/MissionDescs";
        public const string LocalizationPathTutorial = "Localization/Missions/TutorialAdviser";
        public const int LocalizationColumns = 6;
    }
    #endregion

    #region Office
    public struct Office
    {
        public const string LocalizationPath = "Localization/Scenes/Office";
        public const string LineImage = "Textures/_HelperGraphics/pixel_white";
        public const string PointImage = "Textures/_HelperGraphics/dot_white";
    }
    #endregion

    #region Platform
    public struct Platform
    {
        /// <summary>
        /// DataColumns is 9 while the named column indices run from 1 (Year) to 8 (TextID), so
        /// index 0 is a ninth column with no name here.
        /// </summary>
        public const int DataColumns = 9;
        public const int LocalizationColumns = 11;
        public const int Year = 1;
        public const int Month = 2;
        public const int Popularity = 3; 
        public const int Costs = 4;
        public const int Pricing = 5;
        public const int ProductionTime = 6;
        public const int DismissYear = 7;
        public const int TextID = 8;

        public const int MaxSystems = 7;

        /// <summary>
        /// Folder paths ending in '/', so an image name can be appended directly.
        /// </summary>
        public const string ImagePath = "Textures/Systems/";
        public const string AnnounceImagePath = "Textures/Systems/Announcement/";
        public const string ReleaseImagePath = "Textures/Systems/Release/";
        public const string DismissImagePath = "Textures/Systems/Dismissed/";

        /// <summary>
        /// Each platform kind has one data table and one localization table, both under the same
        /// sub name.
        /// </summary>
        public struct Arcade
        {
            public const string DataPath = "Data/Platforms/Arcade";
            public const string LocalizationPath = "Localization/Platforms/Arcade";
        }

        public struct Browser
        {
            public const string DataPath = "Data/Platforms/Browser";
            public const string LocalizationPath = "Localization/Platforms/Browser";
        }

        public struct Console
        {
            public const string DataPath = "Data/Platforms/Console";
            public const string LocalizationPath = "Localization/Platforms/Console";
        }

        public struct HandHeld
        {
            public const string DataPath = "Data/Platforms/Handheld";
            public const string LocalizationPath = "Localization/Platforms/Handheld";
        }

        public struct Pc
        {
            public const string DataPath = "Data/Platforms/Pc";
            public const string LocalizationPath = "Localization/Platforms/Pc";
        }

        public struct Smartphone
        {
            public const string DataPath = "Data/Platforms/Smartphone";
            public const string LocalizationPath = "Localization/Platforms/Smartphone";
        }
    }
    #endregion

    #region Prefabs
    public struct Prefabs
    {
        #region Employees
        /// <summary>
        /// Prefab resource paths; each must match its asset name exactly, including the spaces in
        /// "Project List Button".
        /// </summary>
        public const string EmployeeListButton = "Prefabs/EmployeeListButton";
        #endregion

        #region Features
        /// <summary>
        /// FeaturesListButton points to a toggle prefab, not a button, despite its name.
        /// </summary>
        public const string FeaturesListButton = "Prefabs/FeaturesListToggle";
        public const string IncludeFeaturesListButton = "Prefabs/IncludeFeaturesListText";
        #endregion

        #region Projects
        public const string ProjectListButton = "Prefabs/Project List Button";
        #endregion

        #region Financial
        public const string FinancialListButton = "Prefabs/FinancialPanelEntry";
        #endregion

        #region Share
        public const string ShareListButton = "Prefabs/SharesScrollViewItem";
        #endregion

        #region Law
        public const string LawEngineListButton = "Prefabs/LawEngineListButton";
        public const string LawLicenseListButton = "Prefabs/LawLicenseListButton";
        #endregion

        #region Game
        public const string GameListButton = "Prefabs/GameListButton";
        public const string GameStatsListButton = "Prefabs/GameStatsEntryOverview";
        public const string GameStatsDetails = "Prefabs/GameStatsEntry";
        #endregion

        #region Marketing
        public const string MarketingAnalysisEntry = "Prefabs/GoMarketAnalysisEntry";
        #endregion

        #region SaveData
        public const string SaveDataListButton = "Prefabs/GoSaveEntry";
        #endregion
    }
    #endregion

    #region Production
    public struct Production
    {
        public const string LocalizationPath = "Localization/Scenes/Production";
    }
    #endregion

    #region Technologies
    public struct Technologies
    {
        public const string LocalizationPath = "Localization/NewTechnologies/Technologies";
        /// <summary>
        /// A fixed count of 3, separate from the ProductionDays column index below.
        /// </summary>
        public const int FeatureProductionDays = 3;

        /// <summary>
        /// Column indices into a technology data row; DataColumns is 12 while the highest index is
        /// 11 (Features), leaving index 0 unnamed.
        /// </summary>
        public const int Year = 1;
        public const int ProductionDays = 2;
        public const int Costs = 3;
        public const int CostsReduce = 4;
        public const int MinimumCosts = 5;
        public const int Popularity = 6;
        public const int ProgrammingShare = 7;
        public const int GraphicShare = 8;
        public const int SoundShare = 9;
        public const int Require = 10;
        public const int Features = 11;

        public const int DataColumns = 12;
        public const int LocalizationColumns = 11;

        /// <summary>
        /// Each technology category has its own data table, and all of them share the single
        /// localization table above.
        /// </summary>
        public struct Browser
        {
            public const string DataPath = "Data/NewTechnologies/Browser";
        }

        public struct Controls
        {
            public const string DataPath = "Data/NewTechnologies/Controls";
        }

        public struct Graphic
        {
            public const string DataPath = "Data/NewTechnologies/Graphics";
        }

        public struct Misc
        {
            public const string DataPath = "Data/NewTechnologies/Misc";
        }

        public struct Multiplayer
        {
            public const string DataPath = "Data/NewTechnologies/Multiplayer";
        }

        public struct Sound
        {
            public const string DataPath = "Data/NewTechnologies/Sound";
        }
    }
    #endregion

    #region University
    public struct University
    {
        public const string LocalizationPath = "Localization/Scenes/University";
    }
    #endregion
}
