/*
 * The model holds the whole game state: the player, the maps, the current map's tanks and apples,
 * and the static Level index. Level and Accelerate are read from settings.xml when the file
 * exists, and SaveSettingsToXML writes the same two elements. SetLevel must run before Tick or
 * Collision, because both use CurrentMap. Tick moves the player by its direction, eats every apple
 * it touches, undoes the step on other obstacles, ticks each tank, and reports game over on tank
 * contact.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MVC_Pacman.Model
{
    class Model
    {
        // индекс карты в Maps, строится при новой игре
        public static int Level = 0;

        public Controller.Controller Controller;
        public Player Player = new Player();
        public List<Map> Maps = new List<Map>();
        public List<Tank> Tanks = new List<Tank>();
        public List<Apple> Apples = new List<Apple>();
        public Map CurrentMap;
        public float Accelerate = 1;
        public Random Rnd = new Random();

        public Model(Controller.Controller Controller)
        {
            this.Controller = Controller;
            if (File.Exists("settings.xml"))
            {
                XElement Settings = XElement.Load("settings.xml");
                // A settings file lacking Level or Accelerate makes these explicit casts throw.
                // Because Level is static, a loaded value replaces whatever was set before.
                Level = (int)Settings.Element("Level");
                Accelerate = (float)Settings.Element("Accelerate");
            }

            // The created maps are discarded here, so they only reach Maps if their constructors
            // add them. The game tests expect two maps.
            new AppleMap(this);
            new TankMap(this);
        }

        public void SetLevel(int Index)
        {
            CurrentMap = Maps[Index];
            // Apples and tanks add themselves to these lists when they are built, so clearing
            // first stops a new game from keeping the previous level's objects. The player's score
            // is not reset here.
            Tanks.Clear();
            Apples.Clear();
            CurrentMap.BuildLevel(this);
        }

        // первая стена, танк, яблоко или игрок (кроме самого Obj), чья клетка пересекается с клеткой Obj
        public ModelObject Collision(ModelObject Obj, float Distance)
        {
            // Candidates are checked in the order walls, tanks, apples, player, and the first
            // match wins. When a wall and an apple both touch, the wall is returned.
            foreach (ModelObject Other in CurrentMap.Walls.Concat<ModelObject>(Tanks).Concat(Apples).Concat(new ModelObject[] { Player }))
            {
                // With Distance 0, two cells collide when both axis gaps are below 1. For example,
                // X 9 against 10 gives a gap of 1, so no hit; X 9+1/24 against 10 gives a gap of
                // about 0.958, so they hit.
                if (Other != Obj && Math.Abs(Other.X - Obj.X) < 1 + Distance && Math.Abs(Other.Y - Obj.Y) < 1 + Distance)
                {
                    return Other;
                }
            }
            return null;
        }

        // шаг модели, вызывается видом перед отрисовкой каждого кадра
        public void Tick()
        {
            if (Player.DirX != 0 || Player.DirY != 0)
            {
                float startX = Player.X, startY = Player.Y;
                // With DirX 1 and Accelerate 1, the step is 1/24 of a cell. The result is clamped
                // to the range 0 to Width inclusive, so from X 0 with DirX -1 the player stays at
                // 0.
                Player.X = Math.Max(0, Math.Min(Player.X + Player.DirX / 24 * Accelerate, CurrentMap.Width));
                Player.Y = Math.Max(0, Math.Min(Player.Y + Player.DirY / 24 * Accelerate, CurrentMap.Height));

                ModelObject Obstacle = Collision(Player, 0.0F);
                // The collision is queried again after each removal, because one step can touch
                // several apples. The model test eats two apples in a single tick.
                while (Obstacle is Apple)
                {
                    Apples.Remove((Apple)Obstacle);
                    Player.Ball = Player.Ball + 1;
                    if (Apples.Count == 0)
                    {
                        // Game over does not end this tick. The loop and the tank step still run
                        // afterwards.
                        Controller.GameOver();
                    }
                    Obstacle = Collision(Player, 0.0F);
                }

                // стена останавливает игрока
                if (Obstacle != null && !(Obstacle is Tank))
                {
                    // Any obstacle that is not an apple or a tank restores the position from
                    // before this step.
                    Player.MoveTo(startX, startY);
                }
            }

            foreach (Tank Tank in Tanks)
            {
                Tank.Tick();
            }

            // This check runs after the tanks have moved, so a tank driving into a still player
            // also ends the game.
            if (Collision(Player, 0.0F) is Tank)
            {
                Controller.GameOver();
            }
        }

        public void SaveSettingsToXML(string Path)
        {
            new XElement("Settings", new XElement("Level", Level), new XElement("Accelerate", Accelerate)).Save(Path);
        }
    }
}
