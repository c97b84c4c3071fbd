using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using WebSocket4Net;

namespace Blox
{
    /// <summary>
    /// The textures class.
    /// </summary>
    class Textures
    {
        //Fonts
        /// <summary>
        /// The font.
        /// </summary>
        public static SpriteFont font;

        /// <summary>
        /// The day.
        /// </summary>
        public static Song day;

        /// <summary>
        /// The id.
        /// </summary>
        public static int id;

        /// <summary>
        /// The ws.
        /// </summary>
        public static WebSocket ws;

        /// <summary>
        /// The deathslitherer_body.
        /// </summary>
        public static Texture2D deathslitherer_body;

        /// <summary>
        /// The deathslitherer_head.
        /// </summary>
        public static Texture2D deathslitherer_head;

        /// <summary>
        /// The largeFont.
        /// </summary>
        public static SpriteFont largeFont;

        /// <summary>
        /// The pick.
        /// </summary>
        public static Texture2D pick;

        /// <summary>
        /// The yoyo.
        /// </summary>
        public static Texture2D yoyo;

        /// <summary>
        /// The dirt.
        /// </summary>
        public static Texture2D dirt;

        /// <summary>
        /// The holding.
        /// </summary>
        public static int holding = 0;

        /// <summary>
        /// The eater_mechanical_frame1.
        /// </summary>
        public static Texture2D eater_mechanical_frame1;

        /// <summary>
        /// The eater_mechanical_frame2.
        /// </summary>
        public static Texture2D eater_mechanical_frame2;

        /// <summary>
        /// The scorpion.
        /// </summary>
        public static Texture2D scorpion;

        /// <summary>
        /// The squid_frame1.
        /// </summary>
        public static Texture2D squid_frame1;

        /// <summary>
        /// The squid_frame2.
        /// </summary>
        public static Texture2D squid_frame2;

        /// <summary>
        /// The x.
        /// </summary>
        public static Texture2D x;

        /// <summary>
        /// The hurt.
        /// </summary>
        public static SoundEffect hurt;

    }
}
