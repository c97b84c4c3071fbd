/*
 * Holds shared static block textures, one per block type; Evil.corrupt passes the corrupted ones
 * to each new Block it creates when it converts dirt and grass.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
namespace Blox
{
    class Blocks
    {
        public static Texture2D grass;
        public static Texture2D dirt;
        public static Texture2D air;
        public static Texture2D snake_tank;
        public static Texture2D dirt_corrupted;
        public static Texture2D grass_corrupted;
        public static Texture2D cursed_sandbox;
        public static Texture2D water_solid;

    }
}
