/*
 * Declares the shared enumerations and integer constants used as state, category and option values
 * across the game. It also adds two project-wide aliases, so that Genres and ProductState name the
 * same types as Genre and ProductionState. Most enums start at an implicit 0 and count up by one.
 * Several add alias members that reuse an existing value instead of adding a new one. The
 * [Serializable] enums are stored by their underlying integer, so inserting, removing or
 * reordering members shifts the meaning of saved values.
 */
global using Genres = Genre;
global using ProductState = ProductionState;
using System;

[Serializable]
public enum ArtificialIntelligence
{
    None,
    Low,
    Mid,
    High,
    Gamemaster,
    /// <summary>
    /// Dull is not an extra level: it shares value 1 with Low, so the two compare equal and
    /// Enum.GetName for 1 may return either name.
    /// </summary>
    Dull = Low
}

[Serializable]
public enum BoxType
{
    LowCase,
    HighCase,
    LowBox,
    MidBox,
    HighBox
}

[Serializable]
public enum Budget
{
    Low,
    Middle,
    High,
    /// <summary>
    /// None comes last here (value 3), so default(Budget) and an unset field mean Low, not None.
    /// </summary>
    None
}

[Serializable]
public enum ContractType
{
    None,
    Publisher,
    Distributor,
    Online,
    PublisherJob
}

[Serializable]
public enum Difficulty
{
    None,
    Easy,
    Hard
}

[Serializable]
public enum EmployeeContract
{
    None,
    Freelancer,
    Employee,
    Projectbased
}

[Serializable]
public enum EmployeePopUpState
{
    None,
    AlertForHire,
    AlertForPromotion,
    Education,
    Hire,
    Promotion,
    Return,
    AddQuality,
    AddSpeed,
    FullyEducated,
    FullyPromoted,
    Patch
}

[Serializable]
public enum EmployeeScrollListState
{
    Programmer,
    GraphicArtists,
    SoundDesigner
}

[Serializable]
public enum EngineLicense
{
    None,
    Complete,
    Projectbased
}

[Serializable]
public enum Fade
{
    In,
    Out
}

[Serializable]
public enum FeatureTechnology
{
    Graphic,
    Controls,
    Sound,
    Multiplayer,
    Browser,
    Misc,
    None,
    Off = None
}

[Serializable]
public enum FinancialType
{
    None,
    Credit,
    Investment,
    /// <summary>
    /// Share is pinned to 4 and leaves 3 unused, while Credit and Investment stay at 1 and 2.
    /// </summary>
    Share = 4
}

[Serializable]
public enum GameState
{
    Running,
    Pause,
    None,
    Intro
}

[Serializable]
public enum Gender
{
    Male
}

[Serializable]
public enum Genre
{
    None,
    ShooterFirstPerson,
    ShooterThirdPerson,
    BeatEmUp,
    Adventure,
    JumpNRun,
    Roleplay,
    Strategy,
    Racer,
    Sports,
    Music,
    Erotic,
    BuildingStrategy,
    EcoStrategy,
    Simulation,
    /// <summary>
    /// Action and Archaeological add no genres: they equal ShooterFirstPerson (1) and None (0), so
    /// a switch cannot give them cases separate from those members.
    /// </summary>
    Action = ShooterFirstPerson,
    Archaeological = None
}

[Serializable]
public enum Goodies
{
    Sticker,
    Poster,
    Shirt,
    Card,
    ActionFigure,
    Soundtrack
}

[Serializable]
public enum InformationMessageStop
{
    All,
    ImportantOnly,
    None,
    Importent = ImportantOnly
}

[Serializable]
public enum ManualType
{
    Low,
    Mid,
    High,
    None
}

[Serializable]
public enum MiddleNodeType
{
    None,
    SystemAnnouncment,
    SystemRelease,
    SystemDisappear,
    GameWin,
    GameLose,
    ProductReleased,
    ProductInCharts,
    ProductGetsTrophy,
    BalanceSheet
}

[Serializable]
public enum PauseState
{
    Menu,
    Message,
    Shares,
    EmployeeSettings,
    None
}

// keys of Game.Platforms (ProductPlatform values)
[Serializable]
public enum Platforms
{
    /// <summary>
    /// PC and Browser carry the same numbers as ProductPlatform.PC and ProductPlatform.Browser, and
    /// Mobile equals ProductPlatform.Smartphone (4), so casting through int maps between the two
    /// enums.
    /// </summary>
    PC = 1,
    Mobile = 4,
    Browser = 5
}

[Serializable]
public enum PopUpState
{
    None,
    Market,
    SellOffCheap,
    Delete
}

[Serializable]
public enum Position
{
    None,
    Newbie,
    Junior,
    Intermediate,
    Professional,
    Expert,
    Senior,
    Intern = Junior,
    WorldClassTalent = Senior
}

[Serializable]
public enum ProductPlatform
{
    None,
    PC,
    Console,
    Handheld,
    Smartphone,
    Browser,
    Arcade
}

[Serializable]
public enum ProductionState
{
    Pattern,
    Production,
    Released,
    ReProduction,
    None = Pattern,
    Creation = Production
}

[Serializable]
public enum Quality
{
    None,
    Simple,
    Complex
}

// values of Game.Resolution and EnemyProduct.Resolution
public static class Resolutions
{
    public const int Medium = 2;
    public const int High = 3;
}

[Serializable]
public enum Skills
{
    None,
    Difficulty,
    Speed,
    Story,
    Gameplay
}

[Serializable]
public enum State
{
    Pattern,
    Production,
    BetaPhase,
    Paused,
    Released,
    None,
    Published,
    Sold,
    Online,
    MobileBrowser,
    /// <summary>
    /// The aliases from Idle onward map onto Pattern, Production and Released, and values 5 and
    /// above (None through MobileBrowser) have no alias.
    /// </summary>
    Idle = Pattern,
    Planned = Pattern,
    Mass_producing = Production,
    Finalized = Released,
    Produced = Released
}

[Serializable]
public enum Statistics
{
    None,
    AveragePriceLevel,
    AmountOfSoldProducts,
    AmountOfAllSoldCopies
}

[Serializable]
public enum TradefairCountry
{
    None,
    USA,
    Germany
}

[Serializable]
public enum TradefairQuality
{
    None,
    Low,
    Mid,
    High
}

[Serializable]
public enum TradefairStandSize
{
    None,
    Small,
    Medium,
    Huge
}

// ids of Localization/Map/Overview for Hud.onHover
public static class verbs
{
    public const int ENTER = 13;
}
