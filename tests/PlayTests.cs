/*
 * Plays through the real game loop with simulated keys and clicks: movement and collision on a
 * flat hand-built world, item choice, mining and building, boss summoning, creature attacks and
 * deaths, music changes and corruption spread. Most checks read the game's fields through
 * reflection and the messages a Peer hears from the server.
 */
using System.Linq;
using Blox;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static GameRun;

public class PlayTests
{
    /// <summary>Starts a game whose world is air over a dirt floor at row 3, with a dirt wall at column 4.</summary>
    static Game1 StartOnFlatWorld()
    {
        var game = Start();
        World world = World(game);
        // The grid is 300 columns by 100 rows; the position passed to Block is overwritten with
        // the screen position on its first render.
        for (int i = 0; i < 300; i++)
            for (int j = 0; j < 100; j++)
                world.blocks[i][j] = j == 3 || (i == 4 && j < 3)
                    ? new Block(Blocks.dirt, i, j, "dirt") : new Block(Blocks.air, i, j, "air");
        // Play clicks the menu, so the world must be in place before the first frame of play.
        Play(game);
        return game;
    }

    [Fact]
    public void PlayStartsTheGameAndTheDaySong()
    {
        var game = Start();
        Play(game);
        Assert.Equal(1, Get<int>(game, "gameState"));
        Assert.Same(Get<Song>(game, "day"), MediaPlayer.Queue.ActiveSong);
        Stop(game);
    }

    [Fact]
    public void PlayWaitsUntilTheServerHasAnsweredWithThisPlayer()
    {
        // The game connects to a closed port and gets no player back, so the menu click must not
        // start play.
        var game = Start(answered: false);
        Play(game);
        Assert.Equal(0, Get<int>(game, "gameState"));
        Stop(game);
    }

    [Fact]
    public void ThePlayerFallsOntoTheFloorAndWalksUpToTheWallButNotIntoIt()
    {
        var game = StartOnFlatWorld();
        World world = World(game);
        for (int i = 0; i < 30; i++) Frame(game);
        // The floor at row 3 spans y 60 to 79, and the player's top is 200 - worldy, so worldy 160
        // puts the top at 40 and the bottom at 59, resting on the floor.
        Assert.Equal(160, world.worldy);
        Press(game, "d", 30);
        // The wall at column 4 starts at x 80; worldx 300 puts the player's left edge at 360 - 300
        // = 60 and its right edge at 79, just touching it.
        Assert.Equal(300, world.worldx);
        Assert.Equal(160, world.worldy);
        // The local player never moves on screen; walking and falling only scroll the world.
        Assert.Equal(new Rectangle(360, 200, 20, 20), Get<Player>(game, "player").rect);
        Stop(game);
    }

    [Fact]
    public void KeysChooseTheHeldItem()
    {
        var game = StartOnFlatWorld();
        Player player = Get<Player>(game, "player");
        // holding indexes the pick, yoyo and dirt textures drawn by Player.render, so x, 3 and z
        // must give 1, 2 and 0.
        Press(game, "x");
        Assert.Equal(1, player.holding);
        Press(game, "3");
        Assert.Equal(2, player.holding);
        Press(game, "z");
        Assert.Equal(0, player.holding);
        Stop(game);
    }

    [Fact]
    public void ThePickMinesASolidBlockAndDirtBuildsOnAir()
    {
        var game = StartOnFlatWorld();
        using var peer = new Peer();
        World world = World(game);
        Point p = Screen(game, 2, 3);
        // holding starts at 0, the pick, so clicking a floor block mines it and broadcasts the
        // change.
        Click(game, p.X, p.Y);
        Assert.Equal("air", world.blocks[2][3].type);
        Until(game, () => peer.Heard("SetBlock^2^3^air"));
        for (int i = 0; i < 10; i++) Frame(game);
        // c switches to dirt, which fills an air cell when clicked.
        Press(game, "c");
        p = Screen(game, 2, 0);
        Click(game, p.X, p.Y);
        Assert.Equal("dirt", world.blocks[2][0].type);
        Until(game, () => peer.Heard("SetBlock^2^0^dirt"));
        Stop(game);
    }

    [Fact]
    public void ThePickOnASpecialBlockSummonsItsBoss()
    {
        var game = StartOnFlatWorld();
        using var peer = new Peer();
        World world = World(game);
        var summons = new (string type, Microsoft.Xna.Framework.Graphics.Texture2D tex, string spawn, System.Type ai)[]
        {
            ("snake_tank", Blocks.snake_tank, "DeathSlitherer", typeof(DeathSlithererAI)),
            ("cursed_sandbox", Blocks.cursed_sandbox, "ScorpionQueen", typeof(ScorpionqueenAI)),
            ("solid_water", Blocks.water_solid, "GiantSquid", typeof(GiantSquidAI)),
        };
        foreach (var s in summons)
        {
            world.blocks[8][3] = new Block(s.tex, 8, 3, s.type);
            // Rendering sets the new block's rect to its screen position, which is what the click
            // is tested against.
            Frame(game);
            Point p = Screen(game, 8, 3);
            Click(game, p.X, p.Y);
            Until(game, () => peer.Heard("Spawn^" + s.spawn) && world.entities.Any(e => e.ai.GetType() == s.ai));
            // Summoning leaves the special block in place instead of mining it.
            Assert.Equal(s.type, world.blocks[8][3].type);
            for (int i = 0; i < 10; i++) Frame(game);
        }
        // After at least one summon the boss song should be playing.
        Assert.Same(game.Content.Load<Song>("sound/music/boss"), MediaPlayer.Queue.ActiveSong);
        Stop(game);
    }

    [Fact]
    public void EachCreatureChasesAndHurtsThePlayerAndStopsWhenDead()
    {
        var game = StartOnFlatWorld();
        using var peer = new Peer();
        World world = World(game);
        Player player = Get<Player>(game, "player");
        foreach (string kind in new[] { "DeathSlitherer", "ScorpionQueen", "GiantSquid", "Eater" })
        {
            world.entities.Clear();
            player.health = 100;
            peer.Send("Spawn^" + kind);
            // Waiting for damage proves the creature reached the player; the entity list is
            // cleared first so index 0 is the new one.
            Until(game, () => world.entities.Count > 0 && player.health < 100);
            Entity e = world.entities[0];
            Assert.True(e.x > 0 || e.y > 0, kind + " did not move toward the player");
            e.health = 0;
            Frame(game);
            // One frame after its health reaches zero the creature's position and the entity count
            // are sampled, and the next frame must change neither.
            int x = e.x, y = e.y, count = world.entities.Count;
            Frame(game);
            Assert.Equal((x, y, count), (e.x, e.y, world.entities.Count));
        }
        Stop(game);
    }

    [Fact]
    public void TheMouseHurtsACreatureAndABossDeathPlaysTheDaySong()
    {
        var game = StartOnFlatWorld();
        using var peer = new Peer();
        World world = World(game);
        peer.Send("Spawn^ScorpionQueen");
        Until(game, () => world.entities.Count > 0);
        Entity queen = world.entities[0];
        queen.health = 2;
        // Entity coordinates plus the world scroll give the screen position; the offset puts the
        // pointer on the queen's body.
        Microsoft.Xna.Framework.Input.Mouse.SetPosition(queen.x + world.worldx + 50, queen.y + world.worldy + 30);
        Xdo("mousedown 1");
        // Holding the button takes the queen's health from 2 to 0, and the game reports that as
        // entity 0, health 0, with its own id.
        Until(game, () => peer.Heard("EntityHealth^0^0^" + Get<int>(game, "id")));
        Assert.False(queen.ai.exists);
        Assert.Same(Textures.day, MediaPlayer.Queue.ActiveSong);
        Stop(game);
    }

    [Fact]
    public void CorruptionSpreadsRightAndAsksForAnEaterPastEightyBlocks()
    {
        var game = StartOnFlatWorld();
        using var peer = new Peer();
        World world = World(game);
        world.blocks[10][3] = new Block(Blocks.dirt_corrupted, 10, 3, "dirt_corrupted");
        world.blocks[11][2] = new Block(Blocks.grass, 11, 2, "grass");
        // A zero cooldown lets corruption spread in the very next frame, after which it is reset
        // to 2000.
        Evil.corruptioncooldown = 0;
        Frame(game);
        Assert.Equal(2000, Evil.corruptioncooldown);
        Assert.Equal("grass_corrupted", world.blocks[11][2].type);
        // Enumerable.Range(11, 80) covers columns 11 to 90, so one spread corrupts 80 floor blocks
        // to the right of column 10, while column 9 to the left and column 200 further right stay
        // dirt.
        Assert.All(Enumerable.Range(11, 80), i => Assert.Equal("dirt_corrupted", world.blocks[i][3].type));
        Assert.Equal("dirt", world.blocks[200][3].type);
        Assert.Equal("dirt", world.blocks[9][3].type);
        Until(game, () => peer.Heard("Spawn^Eater") && world.entities.Any(e => e.ai is EaterAI));
        Stop(game);
    }
}
