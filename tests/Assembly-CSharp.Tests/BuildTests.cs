using UnityEngine;
using Xunit;

// the game's state is global (as in Unity): tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BuildTests
{
    [Fact]
    public void ParserReadsADataFileThatResourcesLoadFound()
    {
        TextAsset kAsset = (TextAsset)Resources.Load("Data/Genres/Genres", typeof(TextAsset));
        Parser kParser = new Parser(kAsset, 3);

        Assert.Equal(14, kParser.rows());
        Assert.NotEmpty(kParser.text("14", 1));
        Assert.Null(Resources.Load("Data/Genres/Missing", typeof(TextAsset)));
    }

    [Fact]
    public void TheStartLoadsStartSceneAndAnswersShowAndQuit()
    {
        Commands.boot();
        Assert.Equal("StartScene", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("Menu Canvas"));

        System.IO.StringWriter kOut = new System.IO.StringWriter();
        Commands.execute("show", kOut);
        Commands.execute("quit", kOut);
        Assert.True(Commands.Quit);
    }
}
