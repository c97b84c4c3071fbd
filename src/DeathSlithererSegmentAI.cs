/*
 * Controls one trail piece of the Death Slitherer: it stays where it was spawned, hurts the player
 * on contact, dies to a single click and expires by itself after a fixed time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

namespace Blox
{
    class DeathSlithererSegmentAI : AI
    {
        bool doesexist = true;
        int myid;
        /// <summary>
        /// Counts down over 100 updates; on the 101st the segment stops existing and Entity.render
        /// no longer updates or draws it.
        /// </summary>
        int diecooldown = 100;
        int damagecooldown = 0;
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
                return "Death Slitherer's Segment";
            }
        }
        public override float maxhealth
        {
            get
            {
                return 1;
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
                if (diecooldown < 1)
                {
                    doesexist = false;
                    System.Console.WriteLine("WhoompaDoop!");
                }
                else
                {
                    diecooldown--;
                }
                // The cooldown resets to 30 whether or not the player is touching, so contact is
                // sampled only once every 31 updates; an overlap between samples does no damage.
                if (damagecooldown < 1)
                {
                    if (world.player.rect.Intersects(new Rectangle(e.x + world.worldx, e.y + world.worldy, e.w, e.h)))
                    {
                        world.player.health--;
                    }
                    damagecooldown = 30;
                } else
                {
                    damagecooldown--;
                }
                // Built in screen space, world position plus the world offset, so it can be
                // compared with mouse coordinates.
                Rectangle entity = new Rectangle(e.x + world.worldx, e.y + world.worldy, e.w, e.h);
                MouseState ms = Mouse.GetState();
                if (entity.Contains(ms.X, ms.Y))
                {
                    if (ms.LeftButton == ButtonState.Pressed)
                    {
                        // With 1 health, one click kills the segment; the 20 ms sleep blocks the
                        // thread running update.
                        e.health--;
                        System.Threading.Thread.Sleep(20);
                    }
                }
            }
        }
    }
}
