/*
 * Pairs a position, size, texture and health with an AI object that moves the entity and reacts to
 * input. Each frame, render runs the AI's update first and then draws, so changes the AI makes
 * appear in the same frame. The red tint, the hurt sound and the health bar come from comparing
 * health with its last seen value and with the AI's maxhealth.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
namespace Blox
{
    class Entity
    {
        public int x;
        public int y;
        public Texture2D tex;
        public int w;
        public int h;
        public int health;
        public AI ai;
        public World world;
        /// <summary>
        /// Health at the last hurt frame; when current health differs, this frame is drawn as a
        /// hurt frame.
        /// </summary>
        private int prevHealth;
        public SpriteBatch spritebatch;
        public int id;
        public Entity(int x, int y, Texture2D texture, int width, int height, int health, AI ai, World world, int id)
        {
            this.x = x;
            this.y = y;
            this.tex = texture;
            this.w = width;
            this.h = height;
            this.health = health;
            this.ai = ai;
            this.world = world;
            this.prevHealth = health;
            this.id = id;
            // Gives the AI the same id, so the health messages it sends name this entity.
            this.ai.id = id;
        }
        public void render(SpriteBatch sb)
        {
            // Stored before update because the boss AIs draw their health labels through
            // e.spritebatch.
            this.spritebatch = sb;
            // Once the AI stops existing or health is 0 or less, the entity is neither updated nor
            // drawn.
            if (this.ai.exists && this.health > 0)
            {
                ai.update(this, this.world);
                if (this.prevHealth == this.health)
                {
                    sb.Draw(tex, new Rectangle(x + world.worldx, y + world.worldy, w, h), Color.White);
                }
                else
                {
                    sb.Draw(tex, new Rectangle(x + world.worldx, y + world.worldy, w, h), Color.Red);
                    prevHealth = this.health;
                    Textures.hurt.Play();
                }
                // Scales health to a 30-pixel bar: with maxhealth 300 and health 150, 0.1 * 150
                // gives 15 green pixels over the red base.
                float pixelConvert = 30 / ai.maxhealth;
                if (health < ai.maxhealth)
                {
                    sb.Draw(Textures.x, new Rectangle(x + world.worldx, y + world.worldy + h, 30, 10), Color.Red);
                    sb.Draw(Textures.x, new Rectangle(x + world.worldx, y + world.worldy + h, (int) (System.Math.Round(pixelConvert * health)), 10), Color.Green);
                }
                Console.WriteLine(pixelConvert);
                Rectangle entity = new Rectangle(x + world.worldx, y + world.worldy, w, h);
                MouseState ms = Mouse.GetState();
                if (entity.Contains(ms.X, ms.Y))
                {
                    // Checked again because update may have ended the AI earlier in this same
                    // frame.
                    if (this.ai.exists)
                    {
                        sb.DrawString(Textures.font, this.ai.name, new Vector2(ms.X, ms.Y + 20), Color.Black);
                    }
                }
            }
        }
    }
}
