/*
 * Converts a Game into a serializable snapshot and back. The constructor first lets the base class
 * capture the game's engine, then copies the game's own state into SAVE_ fields. References that
 * can't be stored as they are get flattened: the platform dictionary becomes two index-aligned
 * lists, and the base engine and predecessor become names. getGame reverses this into a new Game
 * and resolves the engine by name against GameData.Instance.Engines, so those engines must be
 * loaded before it is called.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SaveData_Game : SaveData_Engine
{
    //Specific infos only for games
    public Genre SAVE_Genre;
    public Budget SAVE_Budget;

    public int SAVE_Languages;
    public int SAVE_Resolution;
    public int SAVE_BetaTest;
    public int SAVE_Usk;

    /// <summary>
    /// Only the name is kept; getGame matches it against the loaded engine list instead of
    /// rebuilding the engine from the base-class data.
    /// </summary>
    public string SAVE_BaseEngineName;

    /// <summary>
    /// Index-aligned with SAVE_SystemIDs: entry i of each comes from the same platform dictionary
    /// entry, so the two lists must always be filled and read together.
    /// </summary>
    public List<int> SAVE_PlatformIDs;
    public List<List<int>> SAVE_SystemIDs;

    public License SAVE_LicenseGame;

    public int[] SAVE_Stars;

    public float SAVE_Bugs;

    public bool SAVE_Free2Play;

    public int SAVE_PriceGame;

    public int SAVE_AddOnCount;

    public string SAVE_Predecessor;

    public bool SAVE_PATCHED;

    public bool SAVE_Statistics;

    //Contructor
    public SaveData_Game(Game game) : base(game.Engine)
    {
        SAVE_Name = game.Name;
        SAVE_Bugs = game.BugValue;
        SAVE_State = game.State;

        SAVE_StartProductionDate = new SaveData_DateTime(game.StartProductionDate);


        //Pause
        SAVE_PauseProductionDate = new SaveData_DateTime(game.PauseProductionDate);
        SAVE_BackToProductionDate = new SaveData_DateTime(game.BackToProductionDate);
        SAVE_DevFinishDate = new SaveData_DateTime(game.DevelopmentFinished);
        SAVE_PauseDays = game.PauseDays;
        SAVE_ConstantPauseDays = game.ConstantPauseDays;

        SAVE_Technologies = game.Technologies;

        //Employees
        SAVE_Programmer = game.Programmers;
        SAVE_Artists = game.GraphicArtist;
        SAVE_SoundDesigner = game.SoundDesigner;
        SAVE_BetaPhase = game.InBetaPhase;

        SAVE_MaxProgrammer = game.MaxProgrammer;
        SAVE_MaxGraphicArtists = game.MaxGraphicArtists;
        SAVE_MaxSoundDesigner = game.MaxSoundDesigner;
        SAVE_MinProgrammer = game.MinProgrammer;
        SAVE_MinGraphicArtists = game.MinGraphicArtists;
        SAVE_MinSoundDesigner = game.MinSoundDesigner;

        SAVE_CostsPersonnel = game.fCostsPersonnel;
        SAVE_CostsDevelopment = game.fCostsDevelopment;
        SAVE_CostsProduction = game.fCostsProduction;
        SAVE_CostsMarketing = game.fCostsMarketing;

        SAVE_IncomeContract = game.fIncomeContract;
        SAVE_IncomeSoldCopies = game.fIncomeSoldCopies;
        SAVE_IncomeSellOffCheap = game.fIncomeSellOffCheap;
        // Copied into fresh lists, so later changes to the live game's trends do not alter the
        // snapshot.
        SAVE_SalesTrend = new List<int>(game.SalesTrend);
        SAVE_PriceTrend = new List<int>(game.PriceTrend);

        // Publisher and publishing date are stored only together; with no publisher the date stays
        // unset and SAVE_Publisher is null, which getGame uses to skip both.
        if (game.Publisher != null)
        {
            SAVE_Publisher = new SaveData_Contract(game.Publisher);
            SAVE_PublishingDate = new SaveData_DateTime(game.PublishingDate);
        }
        else
            SAVE_Publisher = null;

        SAVE_RandomQuality = game.fRandomQuality;

        SAVE_Genre = game.Genre;
        SAVE_Budget = game.Budget;

        SAVE_Languages = game.Languages;
        SAVE_Resolution = game.Resolution;
        SAVE_BetaTest = game.BetaTest;
        SAVE_Usk = game.USK;

        SAVE_BaseEngineName = game.Engine.Name;

        SAVE_PlatformIDs = new List<int>();
        SAVE_SystemIDs = new List<List<int>>();
        // Flattens the dictionary into two parallel lists, e.g. {3:[1,2], 5:[4]} gives
        // SAVE_PlatformIDs [3,5] and SAVE_SystemIDs [[1,2],[4]].
        foreach (var myEntry in game.Platforms)
        {
            SAVE_PlatformIDs.Add(myEntry.Key);
            SAVE_SystemIDs.Add(myEntry.Value);
        }
        SAVE_LicenseGame = game.License;

        SAVE_Stars = game.Stars;

        SAVE_Free2Play = game.Free2Play;

        SAVE_PriceGame = game.Price;

        SAVE_AddOnCount = game.AddOnCount;

        // A missing predecessor is written as String.Empty, so this field is never null.
        if (game.Predecessor == null)
            SAVE_Predecessor = String.Empty;
        else
            SAVE_Predecessor = game.Predecessor.Name;

        SAVE_PATCHED = game.PATCHED;

        SAVE_Statistics = game.Statistics;
    }

    public Game getGame()
    {
        // Starts from a Game built only from the name; every other value is assigned afterwards,
        // so fields not set here keep whatever the Game constructor gives them.
        Game local_game = new Game(SAVE_Name);
        local_game.BugValue = SAVE_Bugs;

        local_game.State = SAVE_State;

        // The constructor always creates these date wrappers, so SaveData can be read here without
        // a null check.
        local_game.StartProductionDate = SAVE_StartProductionDate.SaveData;


        local_game.Technologies = SAVE_Technologies;

        //Employees
        local_game.Programmers = SAVE_Programmer;
        local_game.GraphicArtist = SAVE_Artists;
        local_game.SoundDesigner = SAVE_SoundDesigner;
        local_game.InBetaPhase = SAVE_BetaPhase;

        local_game.MaxProgrammer = SAVE_MaxProgrammer;
        local_game.MaxGraphicArtists = SAVE_MaxGraphicArtists;
        local_game.MaxSoundDesigner = SAVE_MaxSoundDesigner;
        local_game.MinProgrammer = SAVE_MinProgrammer;
        local_game.MinGraphicArtists = SAVE_MinGraphicArtists;
        local_game.MinSoundDesigner = SAVE_MinSoundDesigner;

        local_game.Genre = SAVE_Genre;
        local_game.Budget = SAVE_Budget;

        local_game.Languages = SAVE_Languages;
        local_game.Resolution = SAVE_Resolution;
        local_game.BetaTest = SAVE_BetaTest;
        local_game.USK = SAVE_Usk;

        local_game.License = SAVE_LicenseGame;

        local_game.Stars = SAVE_Stars;

        local_game.PauseProductionDate = SAVE_PauseProductionDate.SaveData;
        local_game.BackToProductionDate = SAVE_BackToProductionDate.SaveData;
        local_game.DevelopmentFinished = SAVE_DevFinishDate.SaveData;
        local_game.ConstantPauseDays = SAVE_ConstantPauseDays;

        local_game.fCostsPersonnel = SAVE_CostsPersonnel;
        local_game.fCostsDevelopment = SAVE_CostsDevelopment;
        local_game.fCostsProduction = SAVE_CostsProduction;
        local_game.fCostsMarketing = SAVE_CostsMarketing;

        local_game.fIncomeContract = SAVE_IncomeContract;
        local_game.fIncomeSoldCopies = SAVE_IncomeSoldCopies;
        local_game.fIncomeSellOffCheap = SAVE_IncomeSellOffCheap;
        // The saved lists themselves are handed to the game, so the game and this snapshot share
        // them from here on.
        local_game.anSalesTrend = SAVE_SalesTrend;
        local_game.anPriceTrend = SAVE_PriceTrend;

        // Mirrors the constructor: the date is read only when a publisher was saved, because
        // SAVE_PublishingDate is left unset otherwise.
        if (SAVE_Publisher != null)
        {
            local_game.Publisher = new Contract(SAVE_Publisher);
            local_game.PublishingDate = SAVE_PublishingDate.SaveData;
        }

        local_game.fRandomQuality = SAVE_RandomQuality;

        local_game.Free2Play = SAVE_Free2Play;

        local_game.Price = SAVE_PriceGame;

        local_game.AddOnCount = SAVE_AddOnCount;

        // Linear search by name: if several engines share the name the last match wins, and if
        // none matches, Engine is not assigned here.
        foreach (Engine t_Engine in GameData.Instance.Engines)
        {
            if (t_Engine.Name == SAVE_BaseEngineName)
            {
                local_game.Engine = t_Engine;
            }
        }

        // Rebuilds the dictionary from the parallel lists. Add would throw on a repeated platform
        // ID, which cannot happen when the IDs came from a dictionary's keys.
        local_game.Platforms = new Dictionary<int, List<int>>();
        for (int i = 0; i < SAVE_PlatformIDs.Count; i++)
        {
            local_game.Platforms.Add(SAVE_PlatformIDs[i], SAVE_SystemIDs[i]);
        }

        local_game.PATCHED = SAVE_PATCHED;

        local_game.Statistics = SAVE_Statistics;

        return local_game;
    }
}
