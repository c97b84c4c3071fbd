/*
 * Covers how a world comes to exist: generation when the world file reads noworld, the rules
 * generated columns keep, loading the save format, and the title screen's save and reset buttons
 * writing worlds/world.wld. Start writes the given text into that file before creating each game,
 * so each test chooses what the game reads.
 */
using System.IO;
using System.Linq;
using Blox;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static GameRun;

public class WorldTests
{
    [Fact]
    public void StartGeneratesANewWorldOnTheTitleScreen()
    {
        var game = Start("noworld");
        World world = World(game);
        // The game uses the generator's own array rather than a copy of it, and the world and game
        // share one Player.
        Assert.Same(WorldGenerator.blocks, world.blocks);
        Assert.Equal(300, world.blocks.Length);
        Assert.All(world.blocks, column => Assert.Equal(100, column.Length));
        Assert.Equal(0, Get<int>(game, "gameState"));
        Assert.Same(Get<Song>(game, "titlescreen"), MediaPlayer.Queue.ActiveSong);
        Assert.Same(Get<Player>(game, "player"), world.player);
        Stop(game);
    }

    [Fact]
    public void GeneratedColumnsAreGrassOverDirtOrTheirCorruptedPairWithOneOfEachSpecialAtMost()
    {
        for (int run = 0; run < 20; run++)
        {
            // Each of twenty runs checks the rules on a freshly generated world.
            WorldGenerator.Generate();
            var types = WorldGenerator.blocks.SelectMany(c => c).Select(b => b.type).ToList();
            foreach (string special in new[] { "snake_tank", "cursed_sandbox", "solid_water" })
            {
                Assert.True(types.Count(t => t == special) <= 1, special);
            }
            foreach (Block[] column in WorldGenerator.blocks)
            {
                string[] t = column.Select(b => b.type).ToArray();
                // Rows 40 and down are always air in each column.
                Assert.All(t.Skip(40), x => Assert.Equal("air", x));
                int top = System.Array.FindIndex(t, x => x != "air");
                string dirt = t.Any(x => x.EndsWith("_corrupted")) ? "dirt_corrupted" : "dirt";
                if (top >= 0)
                {
                    // Below the first solid cell every row up to 39 is plain or corrupted dirt;
                    // for example, a top cell at row 25 leaves rows 26 to 39, 14 cells, to check.
                    Assert.All(t.Skip(top + 1).Take(39 - top), x => Assert.Equal(dirt, x));
                    Assert.Contains(t[top], new[] { dirt, dirt.Replace("dirt", "grass"), "snake_tank", "cursed_sandbox", "solid_water" });
                }
            }
        }
    }

    [Fact]
    public void AWorldFileInSaveFormatLoadsEveryIdAtItsPlace()
    {
        string[] names = { "air", "dirt", "grass", "dirt_corrupted", "grass_corrupted", "snake_tank", "cursed_sandbox", "solid_water" };
        // Each column is 100 comma-terminated ids followed by a dash; the id (i + j) % 8 indexes
        // names, so column 2, row 3 gets 5, snake_tank.
        string file = string.Concat(Enumerable.Range(0, 300).Select(i =>
            string.Concat(Enumerable.Range(0, 100).Select(j => (i + j) % 8 + ",")) + "-"));
        var game = Start(file);
        World world = World(game);
        for (int i = 0; i < 300; i++)
            for (int j = 0; j < 100; j++)
                Assert.Equal(names[(i + j) % 8], world.blocks[i][j].type);
        Stop(game);
    }

    [Fact]
    public void SaveWritesTheWorldThatTheNextStartLoads()
    {
        var game = Start("noworld");
        Play(game);
        World world = World(game);
        world.blocks[0][0] = new Block(Blocks.water_solid, 0, 0, "solid_water");
        // This click during play must save the world, including the changed corner block, to
        // worlds/world.wld.
        Click(game, 610, 410);
        Stop(game);
        // Whatever the first game saved is loaded by the next one and must match it block for
        // block.
        var next = Start(File.ReadAllText("worlds/world.wld"));
        for (int i = 0; i < 300; i++)
            for (int j = 0; j < 100; j++)
                Assert.Equal(world.blocks[i][j].type, World(next).blocks[i][j].type);
        Stop(next);
    }

    [Fact]
    public void ResetWorldMakesTheNextStartGenerate()
    {
        // The file holds two columns of two blocks, and clicking on the title screen at (360, 310)
        // must write noworld back to the file.
        var game = Start("1,2,-2,1,-");
        Click(game, 360, 310);
        Stop(game);
        Assert.Equal("noworld", File.ReadAllText("worlds/world.wld"));
        var next = Start(File.ReadAllText("worlds/world.wld"));
        // The next start reads noworld and so uses a newly generated world.
        Assert.Same(WorldGenerator.blocks, World(next).blocks);
        Stop(next);
    }
}
