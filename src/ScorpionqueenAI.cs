/*
 * Runs the Scorpion Queen boss: it shows its health at the top of the screen, walks one pixel per
 * axis toward the player, loses health to held left clicks, drains the player on contact and
 * restores the day music when killed. Both cooldowns drop every update and are reset only when
 * they fire.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.Linq;

namespace Blox
{
    class ScorpionqueenAI : AI
    {
        bool doesexist = true;
        int myid;
        int hurtcooldown = 0;
        int damagecooldown = 0;
        int eatcooldown = 0;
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
                return "Scorpion Queen";
            }
        }
        public override float maxhealth
        {
            get
            {
                return 500;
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
                // Drawn through the sprite batch that Entity.render stores just before calling
                // update.
                e.spritebatch.DrawString(Textures.largeFont, "Scorpion Queen: " + e.health.ToString(), new Vector2(0, 40), Color.Red);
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
                    // The cooldown resets to 2 and then drops at the end of the update, so a held
                    // click lands every second update.
                    if (hurtcooldown < 1)
                    {
                        e.health -= 1;
                        Textures.ws.Send("@PLEXI x %Chat% Send Blox^EntityHealth^" + myid + "^" + e.health + "^" + Textures.id);
                        hurtcooldown = 2;
                    }
                }
                if (world.player.rect.Intersects(new Rectangle(e.x + world.worldx, e.y + world.worldy, e.w, e.h)))
                {
                    // Costs the player one health at most once every six updates while they
                    // overlap.
                    if ( damagecooldown < 1)
                    {
                        world.player.health -= 1;
                        damagecooldown = 6;
                    }
                }
                // Setting doesexist to false here confines the music switch to the killing update,
                // since the AI is not updated again.
                if (e.health < 1)
                {
                    doesexist = false;
                    MediaPlayer.Stop();
                    MediaPlayer.Play(Textures.day);
                }
                // Both cooldowns drop every update, so the first click or touch after a pause acts
                // at once.
                hurtcooldown -= 1;
                damagecooldown -= 1;
            }
        }
    }
}
