using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Blox
{
    /// <summary>
    /// The world class.
    /// </summary>
    class World
    {

        /// <summary>
        /// The player.
        /// </summary>
        public Player player;

        /// <summary>
        /// The list entities.
        /// </summary>
        public List<Entity> entities = new List<Entity>();

        /// <summary>
        /// The blocks.
        /// </summary>
        public Block[][] blocks;

        /// <summary>
        /// The World x.
        /// </summary>
        public int worldx = 360;

        /// <summary>
        /// The World y.
        /// </summary>
        public int worldy = 200;
        /// <summary>
        /// Initializes a new instance of the <see cref="World"/> class.
        /// </summary>
        public World(Block[][] b)
        {
            blocks = b;
        }

        /// <summary>
        /// Renders the world.
        /// </summary>
        public void render(SpriteBatch sb)
        {
            for (int i = 0; i < blocks.Length; i++)
            {
                for (int j = 0; j < blocks[i].Length; j++)
                {
                    // Blocks sit on a 20-pixel grid shifted by worldx and worldy. Cell (2, 3) with
                    // the default offset is drawn at (400, 260).
                    blocks[i][j].render(sb,(i*20+worldx), (j*20+worldy));
                }
            }
            // Runs on every render call, after the blocks and before the entities.
            Evil.corrupt(this);
            for (int i = 0; i < entities.Count; i++)
            {
                entities[i].render(sb);
            }

        }

        /// <summary>
        /// Spawns the entity e.
        /// </summary>
        public void spawn(Entity e)
        {
            // The new entity's index in this list is the index that EntityPos and EntityHealth
            // messages refer to.
            entities.Add(e);
        }




    }
}
