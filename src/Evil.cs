/*
 * Spreads corruption through the world's block rows on a timer: on every 2001st call of corrupt,
 * each row holding a corrupted block turns the dirt and grass in the next row into their corrupted
 * forms. Rows are walked in increasing order, so a row converted in this pass is found active when
 * the loop reaches it and spreads further, letting one pass cascade across many rows. Once more
 * than 80 blocks have been converted, an Eater spawn request goes out over Textures.ws and the
 * pass stops.
 */
using System;

namespace Blox
{
    class Evil
    {
        /// <summary>
        /// Calls left before the next pass; reset to 2000 after each pass whether or not anything
        /// changed.
        /// </summary>
        public static int corruptioncooldown = 2000;
        public static int[] columns = new int[30];

        public static void corrupt(World world)
        {
            if (corruptioncooldown < 1)
            {
                int count = 0;
                Console.WriteLine("corrupting...");
                for (int i = 0; i < world.blocks.Length; i++)
                {
                    // A row counts as active if any of its blocks is already corrupted dirt or
                    // corrupted grass.
                    bool active = false;
                    for (int i1 = 0; i1 < world.blocks[i].Length; i1++)
                    {
                        if (world.blocks[i][i1].type == "dirt_corrupted")
                        {
                            active = true;
                        }
                        if (world.blocks[i][i1].type == "grass_corrupted")
                        {
                            active = true;
                        }
                    }
                    if (active)
                    {
                        Console.WriteLine("Yeppers!");
                        // Conversion reaches row i + 1 only while it is below the last index: with
                        // 30 rows, i goes at most to 27, so row 28 is the deepest row converted.
                        if (world.blocks.Length - 1 > i + 1)
                        {
                            for (int i2 = 0; i2 < world.blocks[i + 1].Length; i2++)
                            {
                                if (world.blocks[i + 1][i2].type == "dirt")
                                {
                                    // The replacement Block gets the row and column as its
                                    // position arguments and the same type string the scan
                                    // compares against.
                                    world.blocks[i + 1][i2] = new Block(Blocks.dirt_corrupted, i + 1, i2, "dirt_corrupted");
                                    Console.WriteLine("corrupted!");
                                    count++;
                                }
                                if (world.blocks[i + 1][i2].type == "grass")
                                {
                                    world.blocks[i + 1][i2] = new Block(Blocks.grass_corrupted, i + 1, i2, "grass_corrupted");
                                    Console.WriteLine("corrupted!");
                                    count++;
                                }
                            }
                        }
                        if (world.blocks.Length - 1 < i - 1)
                        {
                            for (int i2 = 0; i2 < world.blocks[i - 1].Length; i2++)
                            {
                                if (world.blocks[i - 1][i2].type == "dirt_corrupted")
                                {
                                    world.blocks[i - 1][i2] = new Block(Blocks.dirt_corrupted, i + 1, i2, "dirt_corrupted");
                                    Console.WriteLine("corrupted!");
                                }
                                if (world.blocks[i - 1][i2].type == "grass_corrupted")
                                {
                                    world.blocks[i - 1][i2] = new Block(Blocks.grass_corrupted, i + 1, i2, "grass_corrupted");
                                    Console.WriteLine("corrupted!");
                                }
                            }
                        }
                    }
                    // Checked once per row, so the count can pass 80 by a whole row's worth before
                    // the message goes out; the break means the message is sent at most once per
                    // pass.
                    if (count > 80)
                    {
                        Textures.ws.Send("@PLEXI x %Chat% Send Blox^Spawn^Eater");
                        break;
                    }
                }
                corruptioncooldown = 2000;
            }
            else
            {
                corruptioncooldown--;
            }
        }
    }
}
