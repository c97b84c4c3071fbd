using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Blox
{
    /// <summary>
    /// One cell of the world grid; its rect is the 20x20 screen rectangle it was last drawn at,
    /// which Game1 tests the mouse against.
    /// </summary>
    class Block
    {
        public string type;
        public Rectangle rect;
        Texture2D tex;

        public Block(Texture2D tex, int x, int y, string type)
        {
            this.tex = tex;
            this.type = type;
            this.rect = new Rectangle(x, y, 20, 20);
        }

        public void render(SpriteBatch sb, int x, int y)
        {
            rect = new Rectangle(x, y, 20, 20);
            sb.Draw(tex, rect, Color.White);
        }
    }
}
