/*
 * Drives a boss that drifts toward a fixed screen point, loses health while the cursor rests on
 * it, and leaves a trail of short-lived DeathSlithererSegmentAI entities behind it. Entity.render
 * calls update once per frame after storing the sprite batch that the health label is drawn with.
 * Each health change is reported over Textures.ws, and the killing hit switches the music back to
 * Textures.day.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;
using Microsoft.Xna.Framework.Input;

namespace Blox
{
    class DeathSlithererAI : AI
    {
        bool doesexist = true;
        /// <summary>
        /// Counts down to the next segment spawn: starting at 6 and reset to 6, a segment appears
        /// every seventh update.
        /// </summary>
        int segmentcooldown = 6;
        int myid;
        int xvel = 0;
        int yvel = 0;
        int movecooldown = 30;
        int hurtcooldown = 0;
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
                return "Death Slitherer";
            }
        }
        public override float maxhealth
        {
            get
            {
                return 100;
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
                e.spritebatch.DrawString(Textures.largeFont, "Death Slitherer: " + e.health.ToString(), new Vector2( 0, 40), Color.Red); 
                // The velocity from the previous update is applied before it is recomputed, so the
                // direction reverses one step after the body crosses the target.
                e.x += xvel;
                e.y += yvel;
                // Steers toward screen point (360, 200) at 2 pixels per axis; exactly on 360 or
                // 200 the old velocity is kept, so the body keeps swinging a few pixels around the
                // point.
                if (e.x + world.worldx > 360)
                {
                    xvel = -2;
                }
                if (e.x + world.worldx < 360)
                {
                    xvel = 2;
                }
                if (e.y + world.worldy < 200)
                {
                    yvel = 2;
                }
                if (e.y + world.worldy > 200)
                {
                    yvel = -2;
                }
                Rectangle entity = new Rectangle(e.x + world.worldx, e.y + world.worldy, e.w, e.h);
                // There is no button check, so hovering alone costs one health every six updates:
                // the cooldown is set to 6 and then drops every update, reaching 0 again on the
                // sixth.
                if (entity.Contains(Mouse.GetState().X, Mouse.GetState().Y))
                {
                    if (hurtcooldown < 1)
                    {
                        e.health -= 1;
                        // Reports the new health as caret-separated fields: this entity's id, its
                        // health, then Textures.id.
                        Textures.ws.Send("@PLEXI x %Chat% Send Blox^EntityHealth^" + myid + "^" + e.health + "^" + Textures.id);
                        // Entity.render stops calling update once health is 0 or less, so the
                        // music switch runs only on the killing hit.
                        if (e.health < 1)
                        {
                            MediaPlayer.Stop();

                           MediaPlayer.Play(Textures.day);
                        }
                        hurtcooldown = 6;
                    } 
                }
                hurtcooldown -= 1;
                if (segmentcooldown < 1)
                {
                    // The new segment sits at the head's current world position, 30 by 30 with 1
                    // health, and takes the current entity count as its id.
                    world.spawn(new Entity(e.x, e.y, Textures.deathslitherer_body, 30, 30, 1, new DeathSlithererSegmentAI(), world, world.entities.Count));
                    segmentcooldown = 6;
                    System.Console.WriteLine("When pigs fly.");
                }
                else
                {
                    segmentcooldown--;
                }
            }
        }
    }
}
