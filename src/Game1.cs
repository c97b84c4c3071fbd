/*
 * Runs a networked block-building game on the XNA framework. It loads textures and a 300×100 block
 * grid, either saved or freshly generated, and shows a title screen. After that the player can dig
 * and place blocks, trigger boss spawns and save the grid to worlds/world.wld. All multiplayer
 * traffic is caret-separated text sent over one WebSocket: websocket_MessageReceived applies other
 * clients' block edits, positions, spawns and entity updates to the shared world and players list,
 * while Update broadcasts this client's position and edits. The local Player is created only when
 * this client's own "Me" announcement comes back, and gameState can only become 1 after that, so
 * Update touches player only once it exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using WebSocket4Net;

namespace Blox
{
    /// <summary>
    /// Main game class; holds the world, the connection and the title/in-game state, and routes
    /// input, network messages and rendering through them.
    /// </summary>
    public class Game1 : Game
    {
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        /// <summary>
        /// Local player, null until the own "Me" message is received; also added to players so Draw
        /// renders it with the others.
        /// </summary>
        Player player;
        /// <summary>
        /// Player sprite, shared by the local Player and every remote Player created from network
        /// messages.
        /// </summary>
        Texture2D tex;

        World world;

        Texture2D mouse;
        Texture2D title;
        Texture2D play;
        Song titlescreen;
        Song day;
        public SpriteFont font;
        /// <summary>
        /// Connects to the address in BLOX_SERVER when that variable is set, otherwise to the
        /// built-in address; it is opened at the end of Initialize.
        /// </summary>
        WebSocket ws = new WebSocket(Environment.GetEnvironmentVariable("BLOX_SERVER") ?? "ws://game-server.example");

        /// <summary>
        /// Every known player, the local one included; add to it and iterate it only under lock
        /// (players), as the message handler and Draw do.
        /// </summary>
        List<Player> players = new List<Player>();
        /// <summary>
        /// Becomes true once this client's own "Me" message has been received and the local Player
        /// exists; the Play button waits for it.
        /// </summary>
        bool ingame = false;

        /// <summary>
        /// Set by holding LeftShift and never cleared here; a host broadcasts every entity position
        /// each frame.
        /// </summary>
        bool ishost = false;
        /// <summary>
        /// 0 = nothing started yet, 1 = title music playing, 2 = day music playing after Play was
        /// clicked.
        /// </summary>
        int song = 0;

        /// <summary>
        /// Random per-run identifier that tags this client's Me, Pos, EntityPos and EntityHealth
        /// messages, so its own echoes can be told apart from other clients.
        /// </summary>
        int id = new Random().Next();

        /// <summary>
        /// 0 = title screen, 1 = in game; Update and Draw branch on it.
        /// </summary>
        int gameState = 0;
        /// <summary>
        /// Frames left before another block edit is accepted; edits require a value below 1.
        /// </summary>
        int blockEditTimeout = 0;
        /// <summary>
        /// Mouse position from the latest Update, reused by Draw for the cursor.
        /// </summary>
        int mx = 0;
        int my = 0;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            // The handlers are attached before Open, so the Opened event cannot fire before its
            // handler exists.
            ws.Opened += new EventHandler(websocket_Opened);
            ws.Closed += new EventHandler(websocket_Closed);
            ws.MessageReceived += new EventHandler<MessageReceivedEventArgs>(websocket_MessageReceived);

            Trace.WriteLine("Plugins loaded.");
            base.Initialize();
            ws.Open();
        }

        void websocket_Opened(object sender, EventArgs e)
        {
            // On connect, asks every client (this one included) to announce itself; each answers
            // in the CheckAttendance branch below.
            ws.Send("@PLEXI X %Chat% Send Blox^CheckAttendance");

        }
        void websocket_Closed(object sender, EventArgs e)
        {
        }
        void websocket_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            Debug.WriteLine("Message Received. Server answered: " + e.Message);
            // A valid packet has exactly five space-separated fields, with the game payload in the
            // fifth. For example, "@PLEXI x %Chat% Send Blox^Me^42" gives payload "Blox^Me^42",
            // split on '^' into ["Blox","Me","42"].
            string[] packetdata = e.Message.Split(' ');
            if (packetdata.Length == 5)
            {
                string[] message = packetdata[4].Split('^');

                if (message[0] == "Blox") //gamemode
                {
                    if (message[1] == "CheckAttendance")
                    {
                        // Replies with this client's id; other clients add it as a remote player,
                        // and this client builds its own Player when the reply comes back.
                        ws.Send("@PLEXI x %Chat% Send Blox^Me^" + id);

                    }
                    if (message[1] == "Me")
                    {
                        if (int.Parse(message[2]) == id)
                        {
                            // Guards against a second local Player if the own id is announced
                            // again.
                            if (!ingame)
                            {
                                // Makes the id and connection reachable through the static
                                // Textures class for code that has no reference to Game1.
                                Textures.id = id;
                                Textures.ws = ws;

                                player = new Player(tex, id, id);
                                lock (players)
                                {
                                    players.Add(player);
                                }
                                if (world != null)
                                {
                                    // world can still be null if a message arrives before
                                    // LoadContent has built it; the Reset button attaches the
                                    // player again later.
                                    world.player = player;
                                }
                                ingame = true;
                            }
                        }
                        else if (!players.Exists(p => p.id == int.Parse(message[2])))
                        {
                            lock (players)
                            {
                                players.Add(new Player(tex, int.Parse(message[2]), id));
                            }
                        }
                    }
                    if (message[1] == "Pos")
                    {
                        // Stores the sender's world scroll offsets on the matching player; ids
                        // with no matching player are ignored.
                        foreach (Player p in players)
                        {
                            if (p.id == int.Parse(message[2]))
                            {
                                p.scrollx = int.Parse(message[3]);
                                p.scrolly = int.Parse(message[4]);
                            }
                        }
                    }
                    if (message[1] == "SetBlock")
                    {
                        int bx;
                        int by;
                        // Applies the edit only when all five parts are present, both coordinates
                        // parse and they fall inside the grid; anything else is dropped without
                        // error.
                        if (message.Length > 4
                            && int.TryParse(message[2], out bx) && int.TryParse(message[3], out by)
                            && bx >= 0 && bx < world.blocks.Length
                            && by >= 0 && by < world.blocks[bx].Length)
                        {
                            // Only "air" and "dirt" are recognized, the only two types Update ever
                            // sends; any other type name leaves the block unchanged.
                            if (message[4] == "air")
                            {
                                // The block is rebuilt at pixel position (bx*20, by*20), the same
                                // placement Update uses for its own edits.
                                world.blocks[bx][by] = new Block(Blocks.air, bx * 20, by * 20, "air");
                            }else if (message[4] == "dirt")
                            {
                                world.blocks[bx][by] = new Block(Blocks.dirt, bx * 20, by * 20, "dirt");
                            }
                        }
                    }

                    if (message[1] == "Spawn")
                    {
                        if ((message[2] == "DeathSlitherer"))
                        {                      
                            MediaPlayer.Stop();
                            MediaPlayer.Play(Content.Load<Song>("sound/music/boss"));
                            // The last argument is world.entities.Count, the index the new entity
                            // will have once spawn appends it; EntityPos and EntityHealth later
                            // address entities by that same index.
                            world.spawn(new Entity(0, 0, Textures.deathslitherer_head, 30, 30, 100, new DeathSlithererAI(), world, world.entities.Count));
                        }
                        else if (message[2] == "ScorpionQueen")
                        {
                            MediaPlayer.Stop();
                            MediaPlayer.Play(Content.Load<Song>("sound/music/41_OldOnesArmy"));
                            world.spawn(new Entity(0, 0, Textures.scorpion, 99, 66, 500, new ScorpionqueenAI(), world, world.entities.Count));
                        }
                        else if (message[2] == "GiantSquid")
                        {
                            world.spawn(new Entity(0, 0, Textures.squid_frame1, 200, 300, 300, new GiantSquidAI(), world, world.entities.Count));
                            MediaPlayer.Stop();
                            MediaPlayer.Play(Content.Load<Song>("sound/music/boss"));

                        } else if (message[2] == "Eater")
                        {
                            // An Eater spawns without changing the music, unlike the three boss
                            // types.
                            world.spawn(new Entity(0, 0, Textures.eater_mechanical_frame1, 48, 72, 10, new EaterAI(), world, world.entities.Count));
                        }
                    }

                    if (message[1] == "EntityPos")
                    {
                        // Fields: [2] entity index, [3] x, [4] y, [5] sender id. Updates sent by
                        // this client are skipped because its own values are already current.
                        if (id != (int.Parse(message[5])))
                        {
                            // Scanning for the index means an index outside the local list is
                            // ignored instead of throwing.
                            for (int i = 0; i < world.entities.Count; i++)
                            {
                                if (i == int.Parse(message[2]))
                                {
                                    world.entities[i].x = int.Parse(message[3]);
                                    world.entities[i].y = int.Parse(message[4]);
                                }

                            }
                        }
                    }
                    if (message[1] == "EntityHealth")
                    {
                        // Fields: [2] entity index, [3] new health, [4] sender id; the same skip
                        // and index rules apply as for EntityPos.
                        if (id != (int.Parse(message[4])))
                        {
                            for (int i = 0; i < world.entities.Count; i++)
                            {
                                if (i == int.Parse(message[2]))
                                {
                                    world.entities[i].health = int.Parse(message[3]);
                                }

                            }
                        }
                    }
                }
            }
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            mouse = Content.Load<Texture2D>("Textures/mouse2");
            title = Content.Load<Texture2D>("Textures/gui/titles/blox");
            play = Content.Load<Texture2D>("Textures/gui/buttons/play");
            tex = Content.Load<Texture2D>("Textures/Player");

            Textures.hurt = Content.Load<SoundEffect>("sound/hurt");

            Blocks.grass = Content.Load<Texture2D>("Textures/Blocks/grass");
            Blocks.dirt = Content.Load<Texture2D>("Textures/Blocks/dirt");
            Blocks.air = Content.Load<Texture2D>("Textures/Blocks/air");
            Blocks.snake_tank = Content.Load<Texture2D>("Textures/Blocks/snake_tank");
            Blocks.dirt_corrupted = Content.Load<Texture2D>("Textures/Blocks/dirt_corrupted");
            Blocks.grass_corrupted = Content.Load<Texture2D>("Textures/Blocks/grass_corrupted");
            Blocks.cursed_sandbox = Content.Load<Texture2D>("Textures/Blocks/cursedSandbox");
            Blocks.water_solid = Content.Load<Texture2D>("Textures/Blocks/water_solid");

            Textures.font = Content.Load<SpriteFont>("Textures/font");
            Textures.largeFont = Content.Load<SpriteFont>("Textures/large");

            Textures.deathslitherer_body = Content.Load<Texture2D>("Textures/entities/deathslitherer_body");
            Textures.deathslitherer_head = Content.Load<Texture2D>("Textures/entities/deathslitherer_head");
            Textures.eater_mechanical_frame1 = Content.Load<Texture2D>("Textures/entities/eater_mechanical_frame1");
            Textures.eater_mechanical_frame2 = Content.Load<Texture2D>("Textures/entities/eater_mechanical_frame2");
            Textures.scorpion = Content.Load<Texture2D>("Textures/entities/scorpion");
            Textures.squid_frame1 = Content.Load<Texture2D>("Textures/entities/squid-frame1");
            Textures.squid_frame2 = Content.Load<Texture2D>("Textures/entities/squid-frame2");


            Textures.pick = Content.Load<Texture2D>("Textures/items/pick");
            Textures.yoyo = Content.Load<Texture2D>("Textures/items/yoyo");
            Textures.dirt = Content.Load<Texture2D>("Textures/items/dirt");

            Textures.x = Content.Load<Texture2D>("Textures/x");

            titlescreen = Content.Load<Song>("sound/music/intro");
            day = Content.Load<Song>("sound/music/day");

            Textures.day = Content.Load<Song>("sound/music/day");
            // The file holds either the text "noworld", which asks for a fresh generated world, or
            // the grid written by saveWorld.
            string worlddata = System.IO.File.ReadAllText("worlds/world.wld");
            if (worlddata == "noworld")
            {
                WorldGenerator.Generate();
                world = new World(WorldGenerator.blocks);
                Console.WriteLine("generated world");
            }
            else
            {
                world = loadWorld(worlddata);
            }
        }

        /// <summary>
        /// Rebuilds a 300×100 grid from the saveWorld format: columns are separated by '-' and
        /// cells by ','. Each cell holds a block id from 0 to 7. Any cell that is empty or does not
        /// parse stays 0 and becomes air.
        /// </summary>
        World loadWorld(string worlddata)
        {
            int[][] ids = new int[300][];
            for (int i = 0; i < ids.Length; i++)
            {
                ids[i] = new int[100];
            }
            //find ids

            string[] rows = worlddata.Split('-');
            for (int i = 0; i < rows.Length; i++)
            {
                string[] cols = rows[i].Split(',');
                int j = 0;
                while (j < cols.Length)
                {
                    // Trailing separators from saveWorld are handled here. Each row gives 101
                    // parts, and the last one falls outside ids[i]. The text also gives 301 rows,
                    // and the last one is outside ids. Both throw and are silently skipped.
                    try
                    {
                        ids[i][j] = int.Parse(cols[j]);
                    }
                    catch (Exception) { }
                    
                    j++;
                }
            }

            Block[][] blocks = new Block[300][];
            for (int i = 0; i < blocks.Length; i++)
            {
                blocks[i] = new Block[100];
            }

            // Ids must stay in step with saveWorld: 0 air, 1 dirt, 2 grass, 3 dirt_corrupted, 4
            // grass_corrupted, 5 snake_tank, 6 cursed_sandbox, 7 solid_water; any other number
            // leaves that slot null.
            for (int i = 0; i < ids.Length; i++)
            {
                for (int j = 0; j < blocks[i].Length; j++)
                {
                    if (ids[i][j] == 0)
                    {
                        // Blocks are given their grid indices i and j as position, the same way
                        // WorldGenerator creates them.
                        blocks[i][j] = new Block(Blocks.air, i, j, "air");
                    }
                    if (ids[i][j] == 1)
                    {
                        blocks[i][j] = new Block(Blocks.dirt, i, j, "dirt");
                    }
                    if (ids[i][j] == 2)
                    {
                        blocks[i][j] = new Block(Blocks.grass, i, j, "grass");
                    }
                    if (ids[i][j] == 3)
                    {
                        blocks[i][j] = new Block(Blocks.dirt_corrupted, i, j, "dirt_corrupted");
                    }
                    if (ids[i][j] == 4)
                    {
                        blocks[i][j] = new Block(Blocks.grass_corrupted, i, j, "grass_corrupted");
                    }
                    if (ids[i][j] == 5)
                    {
                        blocks[i][j] = new Block(Blocks.snake_tank, i, j, "snake_tank");
                    }
                    if (ids[i][j] == 6)
                    {
                        blocks[i][j] = new Block(Blocks.cursed_sandbox, i, j, "cursed_sandbox");
                    }
                    if (ids[i][j] == 7)
                    {
                        blocks[i][j] = new Block(Blocks.water_solid, i, j, "solid_water");
                    }
                }
            }
            return new World(blocks);
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.Escape))
                Exit();

            // Hosting is a one-way switch: holding LeftShift at any time turns it on for the rest
            // of the run.
            if(Keyboard.GetState().IsKeyDown(Keys.LeftShift))
            {
                ishost = true;
            }

            // Starts the title music once, on the first Update.
            if(song == 0)
            {
                MediaPlayer.Play(titlescreen);
                song = 1;
            }

            if(gameState == 1)
            {

                player.update(world);
            }

            MouseState ms = Mouse.GetState();
            mx = ms.X;
            my = ms.Y;
            if (gameState == 1)
            {
                if(ishost == true)
                {
                    // The host sends every entity's position every frame, tagged with its own id;
                    // other clients apply these by list index.
                    for (int i = 0; i < world.entities.Count; i++)
                    {
                        Debug.WriteLine("IMA HOSTA");
                        Entity e = world.entities[i];
                        ws.Send("@PLEXI x %Chat% Send Blox^EntityPos^" + i + "^" + e.x + "^" + e.y + "^" + id);
                    }
                }

                // Checks every block's rectangle against the mouse, so the block under the cursor
                // is found without converting mouse coordinates to grid indices.
                for (int x = 0; x < world.blocks.Length; x++)
                {
                    for (int y = 0; y < world.blocks[x].Length; y++)
                    {
                        if (blockEditTimeout < 1)
                        {
                            if (world.blocks[x][y].rect.Contains(mx, my))
                            {


                                if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                                {
                                    // Placing needs holding 2 on an air block; digging needs
                                    // holding 0 on a non-air block; holding 1 changes nothing
                                    // here.
                                    if (world.blocks[x][y].type == "air")
                                    {
                                        if (player.holding == 2)
                                        {
                                            world.blocks[x][y] = new Block(Blocks.dirt, x * 20, y * 20, "dirt");
                                            ws.Send("@PLEXI x %Chat% Send Blox^SetBlock^" + x + "^" + y + "^" + "dirt");
                                        }
                                    }
                                    else
                                    {
                                        if (player.holding == 0)
                                        {
                                            // Clicking a snake_tank, cursed_sandbox or solid_water
                                            // block with holding 0 keeps the block and only
                                            // requests a boss. The entity is created when the
                                            // matching Spawn message is received.
                                            if (world.blocks[x][y].type == "snake_tank")
                                            {
                                                ws.Send("@PLEXI x %Chat% Send Blox^Spawn^DeathSlitherer");
                                            }
                                            else if (world.blocks[x][y].type == "cursed_sandbox")
                                            {
                                                ws.Send("@PLEXI x %Chat% Send Blox^Spawn^ScorpionQueen");
                                            }
                                            else if (world.blocks[x][y].type == "solid_water")
                                            {
                                                ws.Send("@PLEXI x %Chat% Send Blox^Spawn^GiantSquid");
                                            }
                                            if (world.blocks[x][y].type != "snake_tank" && world.blocks[x][y].type != "cursed_sandbox" && world.blocks[x][y].type != "solid_water")
                                            {
                                                world.blocks[x][y] = new Block(Blocks.air, x * 20, y * 20, "air");
                                                ws.Send("@PLEXI x %Chat% Send Blox^SetBlock^"+x+"^"+y+"^"+"air");

                                            }
                                        }
                                    }
                                    // Any left click on a block restarts the cooldown, even one
                                    // that changed nothing. Set to 10 and decremented to 9 in the
                                    // same frame, the value reaches 0 ten frames later, so at most
                                    // one edit every ten frames.
                                    blockEditTimeout = 10;
                                }
                            }
                        }
                    }
                }

                KeyboardState kbs = Keyboard.GetState();
                // Z/1, X/2 and C/3 select holding 0, 1 and 2; if several keys are down, the later
                // check wins.
                if(kbs.IsKeyDown(Keys.Z) || kbs.IsKeyDown(Keys.D1))
                {
                    player.holding = 0;
                }
                if (kbs.IsKeyDown(Keys.X) || kbs.IsKeyDown(Keys.D2))
                {
                    player.holding = 1;
                }
                if (kbs.IsKeyDown(Keys.C) || kbs.IsKeyDown(Keys.D3))
                {
                    player.holding = 2;
                }
                blockEditTimeout--;
                // Same area as the "Save" label drawn in Draw; the world is written again every
                // frame while the button stays held.
                Rectangle save = new Rectangle(600, 400, 50, 30);
                if(save.Contains(ms.X,ms.Y))
                {
                    if (ms.LeftButton == ButtonState.Pressed)
                    {
                        saveWorld(world);
                    }
                }
                // Sends this client's scroll offsets every in-game frame; other clients store them
                // in the Pos branch of the message handler.
                ws.Send("@PLEXI x %Chat% Send Blox^Pos^" + id + "^" + world.worldx + "^" + world.worldy);
                
            }
            else if(gameState == 0)
            {
              
                // Same rectangle as the Play button drawn in Draw; the click is ignored until
                // ingame is true.
                Rectangle playRect = new Rectangle(350, 200, 100, 50);
                if(playRect.Contains(mx,my))
                {
                    if (Mouse.GetState().LeftButton == ButtonState.Pressed && ingame)
                    {
                        gameState = 1;
                        MediaPlayer.Stop();
                        MediaPlayer.Play(day);
                        song = 2;
                    }
                }

                Rectangle reset = new Rectangle(350, 300, 100, 30);
                if (reset.Contains(ms.X, ms.Y))
                {
                    if (ms.LeftButton == ButtonState.Pressed)
                    {
                        // Marks the save file as "noworld", so the next start generates a world
                        // again unless the player saves first.
                        System.IO.File.WriteAllText("worlds/world.wld","noworld");
                        WorldGenerator.Generate();
                        world = new World(WorldGenerator.blocks);
                        // The new World starts without a player reference, so the current one is
                        // reattached; it may still be null before the own "Me" message arrives.
                        world.player = player;
                    }
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Writes the block ids of the world field as text readable by loadWorld. Each of the 300
        /// columns becomes 100 ids, each followed by ',', and each column ends with '-'. The result
        /// looks like "0,0,1,...,2,-0,0,...".
        /// </summary>
        void saveWorld(World tosave)
        {
            int[][] ids = new int[300][];
            for (int i = 0; i < ids.Length; i++)
            {
                ids[i] = new int[100];
            }
            for (int i = 0; i < world.blocks.Length; i++)
            {
                for (int j = 0; j < world.blocks[i].Length; j++)
                {
                    // Uses the same id table as loadWorld; a type not listed here keeps the
                    // default 0 and is saved as air.
                    if(world.blocks[i][j].type == "air")
                    {
                        ids[i][j] = 0;
                    }
                    if (world.blocks[i][j].type == "dirt")
                    {
                        ids[i][j] = 1;
                    }
                    if (world.blocks[i][j].type == "grass")
                    {
                        ids[i][j] = 2;
                    }
                    if (world.blocks[i][j].type == "dirt_corrupted")
                    {
                        ids[i][j] = 3;
                    }
                    if (world.blocks[i][j].type == "grass_corrupted")
                    {
                        ids[i][j] = 4;
                    }
                    if (world.blocks[i][j].type == "snake_tank")
                    {
                        ids[i][j] = 5;
                    }
                    if (world.blocks[i][j].type == "cursed_sandbox")
                    {
                        ids[i][j] = 6;
                    }
                    if (world.blocks[i][j].type == "solid_water")
                    {
                        ids[i][j] = 7;
                    }
                }
            }
            
            //save ids

            string build = "";

            for (int i = 0; i < ids.Length; i++)
            {
                string row = "";
                for (int j = 0; j < ids[i].Length; j++)
                {
                    row = row + ids[i][j] + ",";
                }
                build = build + row + "-";
            }
            System.IO.File.WriteAllText("worlds/world.wld", build);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            if (gameState == 1)
            {
                spriteBatch.Begin();
                world.render(spriteBatch);
                lock (players)
                {
                    foreach(Player p in players)
                    {
                        // Every player is drawn relative to the local world offset, so remote
                        // players appear in this client's view.
                        p.hostx = world.worldx;
                        p.hosty = world.worldy;
                        p.render(spriteBatch);
                    }
                }
                spriteBatch.Draw(mouse, new Rectangle(mx, my, 30, 30), Color.White);

                spriteBatch.DrawString(Textures.largeFont, "Save", new Vector2(600, 400), Color.Green);
                spriteBatch.End();
            }
            else if(gameState == 0)
            {
                spriteBatch.Begin();
                spriteBatch.Draw(title, new Rectangle(250, 10, 300, 100), Color.White);
                spriteBatch.Draw(play, new Rectangle(350, 200, 100, 50), Color.White);
                spriteBatch.Draw(mouse, new Rectangle(mx, my, 30, 30), Color.White);
                spriteBatch.DrawString(Textures.largeFont, "Reset World", new Vector2(350, 300), Color.Red);
                spriteBatch.End();
            }

            // The "HOSTING" label gets its own Begin/End pair, so it is drawn on both the title
            // screen and in game.
            if (ishost)
            {
                spriteBatch.Begin();
                spriteBatch.DrawString(Textures.largeFont, "HOSTING", new Vector2(0, 60), Color.Red);
                spriteBatch.End();


            }
            // Reads world every frame, so world must already exist; LoadContent creates it before
            // the first Draw.
            Debug.WriteLine(world.worldx);
            base.Draw(gameTime);
        }
    }
}
