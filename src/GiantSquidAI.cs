/*
 * Drives a boss that chases the player one pixel per axis per update, alternates between two
 * frames and shows its health at the top of the screen. Left clicks over it cost it health and
 * touching it costs the player health. Its hurt and contact cooldowns count down only while above
 * zero and reset only when they fire, so the first click or touch after a pause acts at once.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

namespace Blox
{
    class GiantSquidAI : AI
    {
        bool doesexist = true;
        /// <summary>
        /// Records which squid frame is showing, 1 or 2.
        /// </summary>
        int texture = 1;
        int squidCooldown = 60;
        /// <summary>
        /// Starting values of 6 and 3 hold off contact damage and click damage for the first few
        /// updates.
        /// </summary>
        int damageCooldown = 6;
        int hurtCooldown = 3;
        int myid;
        public override bool exists
        {
            get
            {
                return doesexist;
            }
        }
        public override float maxhealth
        {
            get
            {
                return 300;
            }
        }
        public override string name
        {
            get
            {
                return "Giant Squid";
            }
        }
        public override int id
        {
            get
            {
                return myid;
            }
            set
            {
                myid = value;
            }

        }
        public override void update(Entity e, World world)
        {
            if (exists)
            {
                // Drawn at (0, 40), the same spot the Death Slitherer and Scorpion Queen labels
                // use.
                e.spritebatch.DrawString(Textures.largeFont, "Giant Squid: " + e.health.ToString(), new Vector2(0, 40), Color.Red);
                // Frames flip every 61 updates: the cooldown counts down from 60 to 0, then the
                // swap happens.
                if (squidCooldown < 1)
                {
                    if (texture == 1)
                    {
                        e.tex = Textures.squid_frame2;
                        texture = 2;
                    }
                    else
                    {
                        e.tex = Textures.squid_frame1;
                        texture = 1;
                    }
                    squidCooldown = 60;
                }
                else
                {
                    squidCooldown--;
                }
                // Chases in screen space by comparing the player's position with the squid's world
                // position plus the scroll offset.
                if (world.player.getX() > (e.x + world.worldx))
                {
                    e.x++;
                }
                if (world.player.getX() < (e.x + world.worldx))
                {
                    e.x--;
                }
                if (world.player.getY() < (e.y + world.worldy))
                {
                    e.y--;
                }
                if (world.player.getY() > (e.y + world.worldy))
                {
                    e.y++;
                }
                Rectangle entity;
                // While the button is held over the squid, a click lands once every four updates:
                // the cooldown is set to 3, then three decrements come before the next hit.
                if (hurtCooldown < 1)
                {
                    entity = new Rectangle(e.x + world.worldx, e.y + world.worldy, e.w, e.h);
                    if (entity.Contains(Mouse.GetState().X, Mouse.GetState().Y))
                    {
                        if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                        {
                            e.health--;
                            Textures.ws.Send("@PLEXI x %Chat% Send Blox^EntityHealth^" + myid + "^" + e.health + "^" + Textures.id);
                            hurtCooldown = 3;
                        }
                    }
                } else
                {
                    hurtCooldown--;
                }
                // Contact damage happens at most once every seven updates; without contact the
                // cooldown stays at 0, so the next touch hurts at once.
                if (damageCooldown < 1)
                {
                    entity = new Rectangle(e.x + world.worldx, e.y + world.worldy, e.w, e.h);
                    if (entity.Intersects(world.player.rect))
                    {
                        world.player.health--;
                        damageCooldown = 6;
                    }
                } else
                {
                    damageCooldown--;
                }
            }
        }
    }
}
