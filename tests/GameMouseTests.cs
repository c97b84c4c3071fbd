/*
 * Drives GameMouse with a real game and the system pointer, checking how the left button reads
 * across two updates and which pixels its crosshair draws around the pointer.
 */
using Blox;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static GameRun;

public class GameMouseTests
{
    [Fact]
    public void GameMouseTracksTheButtonEdgeAndCentresTheCrosshairOnThePointer()
    {
        var game = Start();
        var gameMouse = new GameMouse(null, new Vector2(8, 8), game.Content);
        Mouse.SetPosition(100, 50);
        Xdo("mousedown 1");
        gameMouse.Update();
        Assert.True(gameMouse.LeftPressed && gameMouse.LeftDown);
        Assert.Equal(new Vector2(100, 50), gameMouse.Position);
        // A second Update with the button still held clears the one-frame pressed flag but keeps
        // the held flag.
        gameMouse.Update();
        Assert.False(gameMouse.LeftPressed);
        Assert.True(gameMouse.LeftDown);
        Xdo("mouseup 1");

        // Drawing into an 800x480 target cleared to transparent lets the test read back exactly
        // the pixels the crosshair set.
        var target = new RenderTarget2D(game.GraphicsDevice, 800, 480);
        game.GraphicsDevice.SetRenderTarget(target);
        game.GraphicsDevice.Clear(Color.Transparent);
        gameMouse.Draw(new SpriteBatch(game.GraphicsDevice));
        game.GraphicsDevice.SetRenderTarget(null);
        var pixels = new Color[800 * 480];
        target.GetData(pixels);
        // Pixels are indexed row * 800 + column; with the pointer at (100, 50) and offset (8, 8)
        // the square should span (92, 42) to (107, 57), 16 pixels each way, with nothing one row
        // above it or just past its far corner.
        Assert.Equal(Color.Red, pixels[42 * 800 + 92]);
        Assert.Equal(Color.Red, pixels[57 * 800 + 107]);
        Assert.Equal(Color.Transparent, pixels[41 * 800 + 92]);
        Assert.Equal(Color.Transparent, pixels[58 * 800 + 108]);
        Stop(game);
    }
}
