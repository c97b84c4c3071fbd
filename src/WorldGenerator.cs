/*
 * Builds a random 300×100 block grid and leaves it in the static blocks field, where Game1 takes
 * it to construct a World. Every cell starts as air. Each column then gets a ground height that
 * drifts at random from the previous column, and the column is filled with dirt below a top cell
 * that may be grass or one of three special blocks. At most one snake tank, one cursed sandbox and
 * one water block are placed per generation, and a run of corrupted columns can appear only at the
 * start of the world.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Blox
{
    class WorldGenerator
    {

        public static Random rand = new Random();

        /// <summary>
        /// Output of the last Generate call; it is replaced on each call and shared by every
        /// caller.
        /// </summary>
        public static Block[][] blocks;

        /// <summary>
        /// Generates a new procedural world.
        /// </summary>   
        public static void Generate()
        {
            // Stays 0 until the first column that rolls grassvar 1; after that it only grows, so
            // no later column is corrupted.
            int grass = 0;
            
            blocks = new Block[300][];

            for (int i = 0; i < blocks.Length; i++)
            {
                blocks[i] = new Block[100];
            }
            for (int i = 0; i < blocks.Length; i++)
            {
                for (int j = 0; j < blocks[i].Length; j++)
                {
                    blocks[i][j] = new Block(Blocks.air, i, j, "air");
                }
            }
            int oldY = 0;
            bool tank = false;
            bool sandbox = false;
            bool water = false;
            int special = 0;
            for (int x = 0; x < blocks.Length; x++)
            {
                int grassvar = 0;
                if (grass == 0)
                {
                    // Next(-2, 2) returns -2 to 1; any nonzero result makes this column corrupted.
                    // Corrupted columns therefore appear with odds of three in four until the
                    // first 1 is rolled, and that column is itself corrupted.
                    grassvar = rand.Next(-2, 2);
                    if (grassvar == 1)
                    {
                        grass++;
                    }
                }
                else
                {
                    grass++;
                    if (grass > 3)
                    {
                        grassvar = 0;

                    }
                }

                // The surface moves between -6 and +5 rows per column and is clamped to 0 through
                // 40. The first column starts from 0, so its value is 0 to 5.
                int offy = rand.Next(-6, 6);

                int calcy = oldY + offy;
                if (calcy > 40)
                {
                    calcy = 40;
                }
                if (calcy < 0)
                {
                    calcy = 0;
                }
                // Rows calcy+1 through 39 are filled from the bottom up. If calcy is 39 or 40 the
                // column stays empty, and rows 40 to 99 always stay air.
                for (int y = 39; y > calcy; y--)
                {
                    if(y == calcy+1)
                    {
                        // Next(-1, 4) returns -1 to 3: 1, 2 and 3 choose the special blocks, and
                        // -1 or 0 choose grass. If the chosen special block was already placed,
                        // the top cell stays air.
                        special = rand.Next(-1, 4);
                        if (special == 1)
                        {
                            if (!tank)
                            {
                                blocks[x][y] = new Block(Blocks.snake_tank, x, y, "snake_tank");

                                tank = true;
                            }
                        }
                        else if (special == 2)
                        {
                            if (!sandbox)
                            {
                                blocks[x][y] = new Block(Blocks.cursed_sandbox, x, y, "cursed_sandbox");
                                sandbox = true;
                            }
                        }
                        else if (special == 3)
                        {
                            if (!water)
                            {
                                // Water is placed only on a surface above row 10.
                                if(calcy < 10)
                                {
                                    blocks[x][y] = new Block(Blocks.water_solid, x, y, "solid_water");
                                    water = true;

                                }
                            }
                        }
                        else
                        {
                            if (grassvar == 0)
                            {
                                blocks[x][y] = new Block(Blocks.grass, x, y, "grass");
                            }
                            else
                            {
                                blocks[x][y] = new Block(Blocks.grass_corrupted, x, y, "grass_corrupted");
                            }
                        }
                        
                    }
                    else
                    {
                        if(grassvar == 0)
                        {
                            blocks[x][y] = new Block(Blocks.dirt, x, y, "dirt");
                        }else
                        {
                            blocks[x][y] = new Block(Blocks.dirt_corrupted, x, y, "dirt_corrupted");
                        }
                    }
                }
                // The next column's height is based on this one, so the surface forms a continuous
                // random walk.
                oldY = calcy;
            }
        }
    }
}
