/*
 * Plays the other side of the relay server through a Peer, sending the same caret-separated
 * messages Game1 exchanges and checking that the game applies them to its players, blocks and
 * entities and answers with its own. Each message is broadcast to every client, the sender
 * included, so the peer also hears the game's replies.
 */
using System.Linq;
using Blox;
using Xunit;
using static GameRun;

public class MultiplayerTests
{
    [Fact]
    public void AnotherPlayerAppearsWhereItsPosPutsIt()
    {
        var game = Start();
        using var peer = new Peer();
        int id = Get<int>(game, "id");
        peer.Send("CheckAttendance");
        // The game must answer an attendance call with its own id before the test relies on it.
        Until(game, () => peer.Heard("Me^" + id));
        Play(game);
        peer.Send("Me^42");
        peer.Send("Pos^42^300^150");
        var players = Get<System.Collections.Generic.List<Player>>(game, "players");
        // Me registers id 42 and Pos gives its world scroll, so the game should hold a second
        // Player with those values.
        Until(game, () => players.Any(p => p.id == 42 && p.scrollx == 300 && p.scrolly == 150));
        Frame(game);
        Player other = players.Single(p => p.id == 42);
        World world = World(game);
        // The frame before this must have copied the local worldx and worldy into the other
        // player's hostx and hosty, so it sits at 360 - 300 + worldx, 200 - 150 + worldy.
        Assert.Equal((360 - 300 + world.worldx, 200 - 150 + world.worldy), (other.getX(), other.getY()));
        Assert.Equal(2, players.Count);
        Until(game, () => peer.Heard("Pos^" + id + "^" + world.worldx + "^" + world.worldy));
        Stop(game);
    }

    [Fact]
    public void PlayersJoiningWhileTheGameDrawsAreAllAdded()
    {
        var game = Start();
        using var peer = new Peer();
        Play(game);
        var players = Get<System.Collections.Generic.List<Player>>(game, "players");
        // Four thousand joins are sent from another task while frames keep running; the count must
        // reach 4001, the local player plus one per id, with none lost.
        var joins = System.Threading.Tasks.Task.Run(() => { for (int i = 1; i <= 4000; i++) peer.Send("Me^" + i); });
        Until(game, () => joins.IsCompleted && players.Count == 4001);
        Stop(game);
    }

    [Fact]
    public void BlocksEntitiesAndHealthFollowTheServer()
    {
        var game = Start();
        using var peer = new Peer();
        World world = World(game);
        peer.Send("SetBlock^0^39^air");
        peer.Send("SetBlock^1^0^dirt");
        Until(game, () => world.blocks[0][39].type == "air" && world.blocks[1][0].type == "dirt");
        peer.Send("Spawn^GiantSquid");
        Until(game, () => world.entities.Count == 1);
        // The fields are entity index, new health and a sender id that is not this game's.
        peer.Send("EntityHealth^0^7^42");
        Until(game, () => world.entities[0].health == 7);
        Stop(game);
    }

    [Fact]
    public void TheHostSendsEntityPositionsThatOnlyOtherClientsApply()
    {
        var game = Start();
        using var peer = new Peer();
        int id = Get<int>(game, "id");
        World world = World(game);
        Play(game);
        peer.Send("Spawn^Eater");
        Until(game, () => world.entities.Count == 1);
        Entity eater = world.entities[0];
        // With zero health the Eater stops moving itself, so only EntityPos messages change its
        // position.
        eater.health = 0;
        peer.Send("EntityPos^0^11^12^42");
        Until(game, () => (eater.x, eater.y) == (11, 12));
        // A position tagged with this game's own id comes between two from id 42.
        peer.Send("EntityPos^0^50^60^" + id);
        peer.Send("EntityPos^0^13^14^42");
        Until(game, () => (eater.x, eater.y) == (13, 14));
        // Holding shift makes this game the host, which then sends the entity positions it holds;
        // Stop releases shift again.
        Xdo("keydown shift");
        Until(game, () => peer.Heard("EntityPos^0^13^14^" + id));
        Assert.True(Get<bool>(game, "ishost"));
        Stop(game);
    }
}
