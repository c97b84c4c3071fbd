/*
 * Tracks the mouse each frame and draws a cursor texture at its position. The constructor falls
 * back to a crosshair texture when none is given, then calls Update. Update copies the current
 * state into PreviousState before polling again, and LeftPressed compares the two states so it is
 * true only on the frame the left button goes down. Draw offsets the texture by CenterPoint so
 * that point sits under the pointer.
 */
#region Using Statements



using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

#endregion

namespace Blox
{
    public class GameMouse
    {

        #region Member Variables

        ContentManager content;
        Texture2D texture;
        MouseState state;
        MouseState previousState;

        public Vector2 Position = Vector2.Zero;
        Vector2 CenterPoint = Vector2.Zero;

        #endregion

        #region Member Properties

        Texture2D Texture { get { return texture; } set { texture = value; } }
        public MouseState State { get { return state; } set { state = value; } }
        public MouseState PreviousState { get { return previousState; } set { previousState = value; } }

        public bool LeftDown
        {
            get
            {
                return State.LeftButton == ButtonState.Pressed;
            }
        }

        public bool LeftPressed
        {
            get
            {
                return (State.LeftButton == ButtonState.Pressed 
                    && PreviousState.LeftButton == ButtonState.Released);
            }
        }

        #endregion

        #region Constructors

        public GameMouse(Texture2D texture, Vector2 centerPoint, ContentManager mgr)
        {
            content = mgr;
            Texture = texture ?? content.Load<Texture2D>("Textures\\crosshair");
            CenterPoint = centerPoint;
            // Seeding State before Update makes both states equal, so a button held at
            // construction is not reported as a fresh press.
            State = Mouse.GetState();

            Update();
        }

        #endregion

        public void Update()
        {
            PreviousState = State;
            State = Mouse.GetState();

            Position.X = State.X;
            Position.Y = State.Y;


        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            // With CenterPoint (16,16) and the mouse at (100,50), the texture's top-left corner
            // lands at (84,34).
            spriteBatch.Draw(Texture, Position - CenterPoint, Color.White);
            spriteBatch.End();
        }

    }

}
