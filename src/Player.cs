using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Blox
{
    /// <summary>
    /// A player. The local one stands at screen point (360, 200) and moves by scrolling the world;
    /// another one is drawn where its world scroll (scrollx, scrolly) puts it against the local
    /// one's (hostx, hosty).
    /// </summary>
    class Player
    {
        public int id;
        public int scrollx;
        public int scrolly;
        public int hostx;
        public int hosty;
        public int holding = 0;
        public int health = 100;
        public Rectangle rect;
        Texture2D tex;
        int myid;
        int yvel = 0;

        public Player(Texture2D tex, int id, int myid)
        {
            this.tex = tex;
            this.id = id;
            this.myid = myid;
            rect = new Rectangle(getX(), getY(), 20, 20);
        }

        public int getX()
        {
            return id == myid ? 360 : 360 - scrollx + hostx;
        }

        public int getY()
        {
            return id == myid ? 200 : 200 - scrolly + hosty;
        }

        public void update(World world)
        {
            KeyboardState kbs = Keyboard.GetState();
            bool standing = !free(world, 0, 1);
            if (standing && (kbs.IsKeyDown(Keys.Space) || kbs.IsKeyDown(Keys.W) || kbs.IsKeyDown(Keys.Up)))
            {
                yvel = -8;
            }
            else if (!standing && yvel < 10)
            {
                yvel++;
            }
            if (kbs.IsKeyDown(Keys.A) || kbs.IsKeyDown(Keys.Left))
            {
                move(world, -3, 0);
            }
            if (kbs.IsKeyDown(Keys.D) || kbs.IsKeyDown(Keys.Right))
            {
                move(world, 3, 0);
            }
            if (!move(world, 0, yvel))
            {
                yvel = 0;
            }
            rect = new Rectangle(getX(), getY(), 20, 20);
        }

        /// <summary>
        /// Moves the player by scrolling the world one pixel at a time; false when a block stops it.
        /// </summary>
        bool move(World world, int dx, int dy)
        {
            for (int step = 0; step < Math.Abs(dx + dy); step++)
            {
                if (!free(world, Math.Sign(dx), Math.Sign(dy)))
                {
                    return false;
                }
                world.worldx -= Math.Sign(dx);
                world.worldy -= Math.Sign(dy);
            }
            return true;
        }

        /// <summary>
        /// True when the player's 20x20 box, moved by (dx, dy), lies inside the world on air only.
        /// </summary>
        bool free(World world, int dx, int dy)
        {
            int left = getX() - world.worldx + dx;
            int top = getY() - world.worldy + dy;
            foreach (int x in new int[] { left, left + 19 })
            {
                foreach (int y in new int[] { top, top + 19 })
                {
                    if (x < 0 || y < 0 || x >= world.blocks.Length * 20 || y >= world.blocks[0].Length * 20
                        || world.blocks[x / 20][y / 20].type != "air")
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public void render(SpriteBatch sb)
        {
            sb.Draw(tex, new Rectangle(getX(), getY(), 20, 20), Color.White);
            if (id == myid)
            {
                Texture2D[] items = { Textures.pick, Textures.yoyo, Textures.dirt };
                sb.Draw(items[holding], new Rectangle(getX() + 20, getY(), 20, 20), Color.White);
                sb.DrawString(Textures.largeFont, "Health: " + health, new Vector2(0, 20), Color.Red);
            }
        }
    }
}
