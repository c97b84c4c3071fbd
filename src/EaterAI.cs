/*
 * Runs a small enemy that walks one pixel per axis per update toward the player, loses health to
 * left clicks, drains player health on contact and alternates between two animation frames. Its
 * hurt and contact cooldowns drop every update and are reset only when they fire, so each one
 * limits how often its event can happen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

namespace Blox
{
    class EaterAI : AI
    {
        bool doesexist = true;
        int myid;
        int hurtcooldown = 0;
        int damagecooldown = 0;
        int eatcooldown = 0;
        /// <summary>
        /// Tracks which frame is showing: true means frame 2 is on screen.
        /// </summary>
        bool state = false;
        public override bool exists
        {
            get
            {
                return doesexist;
            }
        }
        public override string name
        {
            get
            {
                return "Mechanical Eater";
            }
        }
        public override float maxhealth
        {
            get
            {
                return 10;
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
                // Compares the on-screen position, world position plus scroll offset, with the
                // player's position; an axis that already matches is left unchanged.
                if (e.x + world.worldx > world.player.getX())
                {
                    e.x--;
                }
                if (e.x + world.worldx < world.player.getX())
                {
                    e.x++;
                }
                if (e.y + world.worldy > world.player.getY())
                {
                    e.y--;
                }
                if (e.y + world.worldy < world.player.getY())
                {
                    e.y++;
                }
                Rectangle entity = new Rectangle(e.x + world.worldx, e.y + world.worldy, e.w, e.h);
                if (entity.Contains(Mouse.GetState().X, Mouse.GetState().Y) && Mouse.GetState().LeftButton == ButtonState.Pressed)
                {
                    // The cooldown is set to 6 and then decremented at the end of this same
                    // update, so a held click lands once every six updates.
                    if (hurtcooldown < 1)
                    {
                        e.health -= 1;
                        Textures.ws.Send("@PLEXI x %Chat% Send Blox^EntityHealth^" + myid + "^" + e.health + "^" + Textures.id);
                        hurtcooldown = 6;
                    }
                }
                // Contact costs the player one health at most once every six updates while the
                // overlap lasts.
                if (world.player.rect.Intersects(new Rectangle(e.x + world.worldx, e.y + world.worldy, e.w, e.h)))
                {
                    if (damagecooldown < 1)
                    {
                        world.player.health -= 1;
                        damagecooldown = 6;
                    }
                }
                // Frames swap every 11 updates: the cooldown is set to 10 and counts down to 0
                // before the next swap.
                if (eatcooldown < 1)
                {
                    if (!state)
                    {
                        state = true;
                        e.tex = Textures.eater_mechanical_frame2;
                    } else
                    {
                        state = false;
                        e.tex = Textures.eater_mechanical_frame1;
                    }
                    eatcooldown = 10;
                } else
                {
                    eatcooldown--;
                }
                // Checked after this update's hit, so the killing click ends the entity on the
                // same update; Entity.render also skips entities whose health is 0 or less.
                if (e.health < 1)
                {
                    doesexist = false;
                }
                hurtcooldown -= 1;
                damagecooldown -= 1;
            }
        }
    }
}
