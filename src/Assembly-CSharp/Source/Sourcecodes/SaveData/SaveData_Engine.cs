/*
 * Converts an Engine to a serializable form and back. The constructor reads an Engine and copies
 * its name, state, technologies, staff lists, staff limits, costs, income and trends into public
 * fields, wrapping each date in a SaveData_DateTime; getEngine builds a new Engine from the saved
 * name and writes the same fields back, unwrapping each date through SaveData. Publisher data is
 * saved and restored only when a publisher exists. getEngine reads the date fields, which only a
 * non-null engine sets, so the round trip needs a real engine.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SaveData_Engine
{
    //Basic engine informations
    public string SAVE_Name;
    public State SAVE_State;

    public SaveData_DateTime SAVE_StartProductionDate;

    //Pause
    public SaveData_DateTime SAVE_PauseProductionDate;
    public SaveData_DateTime SAVE_BackToProductionDate;
    public SaveData_DateTime SAVE_DevFinishDate;
    public int SAVE_PauseDays;
    public int SAVE_ConstantPauseDays;

    //Technologies this engine has 
    public List<NewTechnology> SAVE_Technologies;

    //Employees
    public List<Programmer> SAVE_Programmer;
    public List<GraphicArtist> SAVE_Artists;
    public List<SoundDesigner> SAVE_SoundDesigner;
    public bool SAVE_BetaPhase;

    //Minimum and maximum staff
    public int SAVE_MaxProgrammer;
    public int SAVE_MaxGraphicArtists;
    public int SAVE_MaxSoundDesigner;
    public int SAVE_MinProgrammer;
    public int SAVE_MinGraphicArtists;
    public int SAVE_MinSoundDesigner;

    //Specific data which are only additionally for the engine
    public float SAVE_Price;
    public EngineLicense SAVE_License;
    public bool SAVE_SelfDeveloped;
    public string SAVE_Desc;

    public SaveData_Contract SAVE_Publisher;
    public SaveData_DateTime SAVE_PublishingDate;

    public float SAVE_RandomQuality;


    public float SAVE_CostsPersonnel;
    public float SAVE_CostsDevelopment;
    public float SAVE_CostsProduction;
    public float SAVE_CostsMarketing;

    public float SAVE_IncomeContract;
    public float SAVE_IncomeSoldCopies;
    public float SAVE_IncomeSellOffCheap;

    public List<int> SAVE_SalesTrend;
    public List<int> SAVE_PriceTrend;

    public bool SAVE_Statistics;

    //Contructor
    public SaveData_Engine(Engine engine)
    {
        // A null engine leaves every field at its default: null lists, null dates and zero
        // numbers.
        if (engine != null)
        {
            SAVE_Name = engine.Name;
            SAVE_State = engine.State;

            // Each date is wrapped in a SaveData_DateTime here, and getEngine reads it back
            // through SaveData.
            SAVE_StartProductionDate = new SaveData_DateTime(engine.StartProductionDate);

            // Technologies and the three staff lists are assigned directly rather than copied into
            // new lists, unlike the two trend lists below.
            SAVE_Technologies = engine.Technologies;

            SAVE_Programmer = engine.Programmers;
            SAVE_Artists = engine.GraphicArtist;
            SAVE_SoundDesigner = engine.SoundDesigner;
            SAVE_BetaPhase = engine.InBetaPhase;

            SAVE_MaxProgrammer = engine.MaxProgrammer;
            SAVE_MaxGraphicArtists = engine.MaxGraphicArtists;
            SAVE_MaxSoundDesigner = engine.MaxSoundDesigner;
            SAVE_MinProgrammer = engine.MinProgrammer;
            SAVE_MinGraphicArtists = engine.MinGraphicArtists;
            SAVE_MinSoundDesigner = engine.MinSoundDesigner;

            SAVE_Price = engine.Price;
            SAVE_License = engine.License;
            SAVE_SelfDeveloped = engine.SelfDevelopment;
            SAVE_Desc = engine.Desc;

            SAVE_PauseProductionDate = new SaveData_DateTime(engine.PauseProductionDate);
            SAVE_BackToProductionDate = new SaveData_DateTime(engine.BackToProductionDate);
            SAVE_DevFinishDate = new SaveData_DateTime(engine.DevelopmentFinished);
            SAVE_ConstantPauseDays = engine.ConstantPauseDays;

            SAVE_CostsPersonnel = engine.fCostsPersonnel;
            SAVE_CostsDevelopment = engine.fCostsDevelopment;
            SAVE_CostsProduction = engine.fCostsProduction;
            SAVE_CostsMarketing = engine.fCostsMarketing;

            SAVE_IncomeContract = engine.fIncomeContract;
            SAVE_IncomeSoldCopies = engine.fIncomeSoldCopies;
            SAVE_IncomeSellOffCheap = engine.fIncomeSellOffCheap;
            // new List<int> copies the elements, so later changes to the engine's trend lists do
            // not alter this snapshot; a null trend list would throw ArgumentNullException here.
            SAVE_SalesTrend = new List<int>(engine.SalesTrend);
            SAVE_PriceTrend = new List<int>(engine.PriceTrend);

            // Contract and publishing date are saved only together; without a publisher both stay
            // null, and getEngine relies on that pairing.
            if (engine.Publisher != null)
            {
                SAVE_Publisher = new SaveData_Contract(engine.Publisher);
                SAVE_PublishingDate = new SaveData_DateTime(engine.PublishingDate);
            }

            SAVE_RandomQuality = engine.fRandomQuality;

            SAVE_Statistics = engine.Statistics;
        }
    }

    public Engine getEngine()
    {
        // The name goes through the Engine constructor; every other field is set afterwards.
        Engine local_engine = new Engine(SAVE_Name);

        local_engine.State = SAVE_State;

        // This dereferences the stored date, so the object must have been built from a non-null
        // engine.
        local_engine.StartProductionDate = SAVE_StartProductionDate.SaveData;

        local_engine.Technologies = SAVE_Technologies;

        local_engine.Programmers = SAVE_Programmer;
        local_engine.GraphicArtist = SAVE_Artists;
        local_engine.SoundDesigner = SAVE_SoundDesigner;
        local_engine.InBetaPhase = SAVE_BetaPhase;

        local_engine.MaxProgrammer = SAVE_MaxProgrammer;
        local_engine.MaxGraphicArtists = SAVE_MaxGraphicArtists;
        local_engine.MaxSoundDesigner = SAVE_MaxSoundDesigner;
        local_engine.MinProgrammer = SAVE_MinProgrammer;
        local_engine.MinGraphicArtists = SAVE_MinGraphicArtists;
        local_engine.MinSoundDesigner = SAVE_MinSoundDesigner;

        local_engine.Price = SAVE_Price;
        local_engine.License = SAVE_License;
        local_engine.SelfDevelopment = SAVE_SelfDeveloped;
        local_engine.Desc = SAVE_Desc;

        local_engine.PauseProductionDate = SAVE_PauseProductionDate.SaveData;
        local_engine.BackToProductionDate = SAVE_BackToProductionDate.SaveData;
        local_engine.DevelopmentFinished = SAVE_DevFinishDate.SaveData;
        local_engine.ConstantPauseDays = SAVE_ConstantPauseDays;

        local_engine.fCostsPersonnel = SAVE_CostsPersonnel;
        local_engine.fCostsDevelopment = SAVE_CostsDevelopment;
        local_engine.fCostsProduction = SAVE_CostsProduction;
        local_engine.fCostsMarketing = SAVE_CostsMarketing;

        local_engine.fIncomeContract = SAVE_IncomeContract;
        local_engine.fIncomeSoldCopies = SAVE_IncomeSoldCopies;
        local_engine.fIncomeSellOffCheap = SAVE_IncomeSellOffCheap;
        // The saved lists go to anSalesTrend and anPriceTrend, not to the SalesTrend and
        // PriceTrend members read when saving, and are not copied again.
        local_engine.anSalesTrend = SAVE_SalesTrend;
        local_engine.anPriceTrend = SAVE_PriceTrend;

        // Checking the contract first also keeps SAVE_PublishingDate, which is null when there is
        // no publisher, from being read.
        if (SAVE_Publisher != null)
        {
            local_engine.Publisher = new Contract(SAVE_Publisher);
            local_engine.PublishingDate = SAVE_PublishingDate.SaveData;
        }

        local_engine.fRandomQuality = SAVE_RandomQuality;

        local_engine.Statistics = SAVE_Statistics;

        return local_engine;
    }
}
