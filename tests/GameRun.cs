using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Blox;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the real Game1 under Xvfb against the server stand-in from stubs/, started once in this
/// process; input comes from xdotool, as a player's would.
/// </summary>
static class GameRun
{
    static readonly string server = StartServer();

    static string StartServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
        probe.Stop();
        new Thread(() => Assembly.Load("Server").EntryPoint.Invoke(null, new object[] { new[] { port } })) { IsBackground = true }.Start();
        Thread.Sleep(500);
        return "ws://127.0.0.1:" + port;
    }

    /// <summary>Starts a game on the stand-in and waits for its own player, or on a closed port when <paramref name="answered"/> is false.</summary>
    public static Game1 Start(string worldFile = "noworld", bool answered = true)
    {
        Environment.SetEnvironmentVariable("BLOX_SERVER", answered ? server : "ws://127.0.0.1:1");
        Directory.CreateDirectory("worlds");
        File.WriteAllText("worlds/world.wld", worldFile);
        var game = new Game1();
        Frame(game);
        // WebSocket4Net 0.15.1 never goes on with a connect that the system completes at once, as one
        // to this machine sometimes is; such a game waits forever, so start another.
        var ws = Get<WebSocket4Net.WebSocket>(game, "ws");
        if (answered && !SpinWait.SpinUntil(() => ws.State != WebSocket4Net.WebSocketState.Connecting, 3000))
        {
            game.Dispose();
            return Start(worldFile);
        }
        // Run() shows the window and gives it the keyboard; RunOneFrame() alone does not.
        SDL_ShowWindow(game.Window.Handle);
        SDL_SetWindowInputFocus(game.Window.Handle);
        Until(game, () => !answered || Get<Player>(game, "player") != null);
        return game;
    }

    [DllImport("libSDL2-2.0.so.0")]
    static extern void SDL_ShowWindow(IntPtr window);

    [DllImport("libSDL2-2.0.so.0")]
    static extern int SDL_SetWindowInputFocus(IntPtr window);

    public static void Stop(Game1 game)
    {
        var ws = Get<WebSocket4Net.WebSocket>(game, "ws");
        ws.Close();
        SpinWait.SpinUntil(() => ws.State == WebSocket4Net.WebSocketState.Closed, 5000);
        Xdo("keyup shift+d+z+x+c mouseup 1");
        game.Dispose();
    }

    public static T Get<T>(object o, string field)
    {
        return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    public static World World(Game1 game) => Get<World>(game, "world");

    /// <summary>One pass of the game's own loop: the platform's event pump, then Update and Draw.</summary>
    public static void Frame(Game1 game)
    {
        object platform = typeof(Game).GetField("Platform", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game);
        platform?.GetType().GetMethod("SdlRunLoop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(platform, null);
        game.RunOneFrame();
    }

    public static void Until(Game1 game, Func<bool> done)
    {
        var clock = Stopwatch.StartNew();
        Frame(game);
        while (!done())
        {
            Assert.True(clock.Elapsed < TimeSpan.FromSeconds(15), "timed out");
            Frame(game);
        }
    }

    public static void Xdo(string args) => Process.Start("xdotool", args).WaitForExit();

    public static void Click(Game1 game, int x, int y)
    {
        Mouse.SetPosition(x, y);
        Xdo("mousedown 1");
        Frame(game);
        Xdo("mouseup 1");
        Frame(game);
    }

    public static void Press(Game1 game, string key, int frames = 2)
    {
        Xdo("keydown " + key);
        for (int i = 0; i < frames; i++) Frame(game);
        Xdo("keyup " + key);
        Frame(game);
    }

    public static void Play(Game1 game) => Click(game, 400, 225);

    /// <summary>Screen centre of the block at grid (i, j).</summary>
    public static Point Screen(Game1 game, int i, int j) => new Point(i * 20 + World(game).worldx + 10, j * 20 + World(game).worldy + 10);
}

/// <summary>A second player on the server, talking as Game1 does.</summary>
class Peer : IDisposable
{
    readonly ClientWebSocket socket = new ClientWebSocket();
    public readonly ConcurrentQueue<string> heard = new ConcurrentQueue<string>();

    public Peer()
    {
        socket.ConnectAsync(new Uri(Environment.GetEnvironmentVariable("BLOX_SERVER")), CancellationToken.None).Wait();
        new Thread(Listen) { IsBackground = true }.Start();
    }

    void Listen()
    {
        var buffer = new byte[1 << 16];
        try
        {
            while (true)
            {
                var r = socket.ReceiveAsync(buffer, CancellationToken.None).Result;
                heard.Enqueue(Encoding.UTF8.GetString(buffer, 0, r.Count));
            }
        }
        catch (AggregateException) { }
    }

    public void Send(string body)
    {
        socket.SendAsync(Encoding.UTF8.GetBytes("@PLEXI x %Chat% Send Blox^" + body), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
    }

    public bool Heard(string body) => heard.Any(m => m.EndsWith("Blox^" + body));

    public void Dispose() => socket.Abort();
}
