using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

// The Mall and the Home, reached through the map, played with the start's typed commands.
public class MallHomeTests
{
    const string F = "\"Mall Canvas/Furniture";


    // a new endless game (easy: 275000 on the account, no private money), then the Mall
    static GameData mall()
    {
        newEndlessGame("call GameSettings onStart", "call Map onMall");
        Assert.Equal("Mall", Application.loadedLevelName);
        return GameData.Instance;
    }

    static bool active(string sPath)
    {
        return GameObject.Find(sPath) != null;
    }

    [Fact]
    public void TheMallSellsForPrivateMoneyAndItsGameShopShowsTheChartsAndTrophies()
    {
        GameData kData = mall();

        // no private money: refused
        play("call Scripts onBtnFurniture 0", "call Scripts initializeFurniture 1", "call Scripts buyObject");
        Assert.False(kData.HomeInventory[0]);
        Assert.EndsWith(";You cannot afford this item!", kData.MessageLog.Last());

        // with the salary on the private account: the leather couch only after the simple one, which is bought once
        kData.PrivateMoney = 20000;
        Assert.Contains("Furniture/Delivery: not available yet", play("call Scripts initializeFurniture 2", "call Scripts buyObject", "show " + F + "\""));
        play("call Scripts initializeFurniture 1", "call Scripts buyObject", "call Scripts buyObject");
        Assert.True(kData.HomeInventory[0]);
        Assert.Equal(19200, kData.PrivateMoney);
        Assert.Contains("Furniture/Delivery: already bought", play("show " + F + "\""));
        Assert.True(active("Mall Canvas/Furniture/Items/Item1/kImgBought"));
        Assert.Contains("Furniture/Delivery: immediately", play("call Scripts initializeFurniture 2", "show " + F + "\""));
        Assert.False(active("Mall Canvas/Furniture/Items/Item2/kImgLocked"));

        // the compact car and the telephone
        play("call Scripts onBack", "call Scripts onBtnCarDealer 21");
        Assert.True(active("Shops/Car21"));
        Assert.Contains("CarDealer/Price: $ 18,000.00", play("show \"Mall Canvas/CarDealer\""));
        play("call Scripts buyObject", "call Scripts onBack", "call Scripts onBtnElectroStore 0", "call Scripts initializeElectroStore 15", "call Scripts buyObject");
        Assert.Equal(new[] { 0, 14, 20 }, Enumerable.Range(0, 23).Where(i => kData.HomeInventory[i]));
        Assert.Equal(1050, kData.PrivateMoney);
        Assert.Equal(275000m, kData.CorporateAccount);
        play("call Scripts onBack");

        // the charts of last year (positions 0-2) and the trophies (3-6), as the calendar's yearly work puts them
        Assert.Contains("Charts/Position1/GameName: ---", play("call Scripts onBtnGameShop 0", "show \"Mall Canvas/GameShop\""));
        string[] asGames = { "Pong", "Tetris", "Elite", "Pong", "Elite", "-", "Tetris" };
        kData.ChartsTrophies.AddRange(asGames.Select(s => new SaveData_ChartsTrophies(s == "-" ? s : "Studio " + s, s)));
        play("call Scripts onBack");
        string sCharts = play("call Scripts onBtnGameShop 0", "show \"Mall Canvas/GameShop\"");
        Assert.Contains("Charts/Position2/CompanyName: Studio Tetris", sCharts);
        Assert.Contains("Charts/Position3/GameName: Elite", sCharts);
        play("call Scripts onBack", "call Scripts onBtnGameShop 1");
        Button[] akTrophies = Enumerable.Range(0, 4).Select(i => GameObject.Find("Mall Canvas/GameShop/Awards/Trophy" + i).GetComponent<Button>()).ToArray();
        Assert.Equal(new[] { true, true, false, true }, akTrophies.Select(k => k.interactable));
        string sTrophy = play("call Scripts showTrophy 4", "show \"Mall Canvas/GameShop/Awards\"");
        Assert.Contains("Awards/Title: Best graphics 1979", sTrophy);
        Assert.Contains("Awards/Company: Studio Elite", sTrophy);
        Assert.True(active("Trophies/Trophy1"));
    }

    [Fact]
    public void ThePizzeriaTakesItsFeeAndASabotageCanHitTheLastCompetitorAndCountsItWhenItIsGone()
    {
        GameData kData = mall();

        // the entry fee from the company's account
        play("call Scripts onBtnPizzeria 0");
        Assert.True(active("Mall Canvas/PopUp"));
        kData.CorporateAccount = 200000m;
        play("call Scripts buyPizzeria");
        Assert.False(kData.Mafia);
        Assert.EndsWith(";You can't afford to join the party!", kData.MessageLog.Last());
        kData.CorporateAccount = 250000m;
        play("call Scripts buyPizzeria");
        Assert.True(kData.Mafia);
        Assert.Equal(0m, kData.CorporateAccount);
        Assert.False(active("Mall Canvas/PopUp"));
        Assert.Contains("Pizzeria/Chance: % 15.00", play("show \"Mall Canvas/Pizzeria\""));

        // no sabotage without its price
        play("call Scripts finalizePizzeria");
        Assert.EndsWith(";You do not have enough money to order pizza!", kData.MessageLog.Last());
        Assert.Equal(0m, kData.CorporateAccount);

        // the virus: the other competitors hold out, the last one in the list falls below -1 with one hit
        Company[] akEnemies = kData.Companies.Where(o => o.IsEnemy).ToArray();
        Company kLast = kData.Companies.Last();
        Assert.Same(kLast, akEnemies.Last());
        foreach (Company k in akEnemies) k.Reputation = 100f;
        kLast.Reputation = -0.9f;
        kData.CorporateAccount = 1000000000m;
        int nTries = 0;
        while (kData.Companies.Contains(kLast) && nTries++ < 400) play("call Scripts finalizePizzeria");
        Assert.DoesNotContain(kLast, kData.Companies);
        Assert.Equal(1, kData.AssassinatedEnemies);
        Assert.Contains(kData.MessageLog, s => s.EndsWith("The company " + kLast.LongName + " suffered severe damage!"));
        Assert.Equal(1000000000m - nTries * 1500000m, kData.CorporateAccount);

        // the note counts the competitors left; the player is the last studio only when none is left
        foreach (Company k in akEnemies.Take(2))
        {
            k.Reputation = -2f;
            play("key Mouse0", "call Hud onHideMiddleNote", "wait 0.1");
        }
        Assert.Equal(new[] { "There are still 2 competitors on the market.", "There are still 1 competitors on the market.", "You are the last game studio on the market!" },
            kData.MessageLog.Where(s => s.Contains(";A competitor gives up: ")).Select(s => s.Split('\n').Last()));

        // with no competitor left a successful sabotage hits nobody and returns
        Task<string> kSabotages = Task.Run(() => play(Enumerable.Repeat("call Scripts finalizePizzeria", 60).ToArray()));
        Assert.True(kSabotages.Wait(20000));
        Assert.Equal(string.Empty, kSabotages.Result);
    }

    [Fact]
    public void TheHomeShowsTheBoughtFurnitureAndThePoolAndCouchGiveTheirAchievements()
    {
        GameData kData = mall();
        kData.PrivateMoney = 6000;
        play("call Scripts onBtnFurniture 0", "call Scripts initializeFurniture 1", "call Scripts buyObject",
            "call Scripts initializeFurniture 2", "call Scripts buyObject", "call Scripts onBack");
        kData.BitchPlease = true;
        play("call Map onHome");
        Assert.Equal("Home", Application.loadedLevelName);

        // the leather couch stands where the simple one stood; nothing else was bought
        Assert.True(active("Furniture/Item2"));
        Assert.False(active("Furniture/Item1"));
        Assert.False(active("Furniture/Item3"));

        // the golden pool from 10 million on the company's account
        Button kPool = GameObject.Find("Home Canvas/BtnPool").GetComponent<Button>();
        Assert.False(kPool.interactable);
        Assert.True(active("Pool/Water"));
        play("call Scripts onPool");
        kData.CorporateAccount = 10000000m;
        play("wait 0.1");
        Assert.True(kPool.interactable);
        Assert.True(active("Pool/Gold"));
        bool bAchieved;
        SteamUserStats.GetAchievement("STEAM_ACHIEVEMENT_GOLD", out bAchieved);
        Assert.False(bAchieved);
        play("call Scripts onPool");
        SteamUserStats.GetAchievement("STEAM_ACHIEVEMENT_GOLD", out bAchieved);
        Assert.True(bAchieved);

        // the couch (with the trade fair's hostess), then the map
        Assert.True(active("Couch/Male"));
        play("call Scripts onBtnCouch", "wait 3");
        SteamUserStats.GetAchievement("STEAM_ACHIEVEMENT_COUCH", out bAchieved);
        Assert.True(bAchieved);
        Assert.True(active("Map Canvas"));
    }
}
