/*
 * Runs the game from the UI side: the constructor builds the Model and then a DxView over it, and
 * a background thread calls View.Flip over and over while a game runs. NewGame, StopGame and
 * ResumeGame share the isStartGame and isStopGame flags, and each time drawing restarts they
 * replace ThreadRendering with a new thread. StartLevel loads a level in the Model and resizes
 * FlipForm to fit its map.
 */
using System;
using System.Threading;
using MVC_Pacman.Model;
using MVC_Pacman.View;
using System.Windows.Forms;

namespace MVC_Pacman.Controller
{
    class Controller
    {
        public IView View;
        public Model.Model Model;
        //отображение для вывода графики. Форма ссылается на Flip, т.е. на перерисовку для отрисовки игрового процесса
        public Form FlipForm;

        Thread ThreadRendering;

        public bool isStartGame = false;
        public bool isStopGame = false;

        /// <summary>
        /// The Model must exist before DxView is made because the view receives this.Model; the
        /// thread created here is never started, since NewGame and ResumeGame each replace it with
        /// a new one before starting.
        /// </summary>
        public Controller(Form cFlipForm)
        {
            // Конструктор контроллера, создает модельный и графический компонент
            // В Конструкторе инициализируются объекты, расчитанные на игру в реальном времени.

            Model = new MVC_Pacman.Model.Model(this);
            FlipForm = cFlipForm;
            View = new MVC_Pacman.View.DxView(this, this.Model);

            ThreadRendering = new Thread(new ThreadStart(Rendering));
        }

        public void MovePlayer(float DirX, float DirY)
        {
            // Вызывается при смене направления движения в модельном объекте "Игрок"
            
            Model.Player.DirX = DirX;
            Model.Player.DirY = DirY;
        }

        public void StartLevel(int Index)
        {
            Model.SetLevel(Index);
            // For an 18 by 18 map the form becomes (18 + 1) * 24 + 5 = 461 pixels wide and (18 +
            // 1) * 24 + 54 = 510 pixels high.
            FlipForm.Width = (Model.CurrentMap.Width + 1) * 24 + 5;
            FlipForm.Height = (Model.CurrentMap.Height + 1) * 24 + 54;
        }

        /// <summary>
        /// The loop has no exit condition, so the thread ends only when StopGame or ExitGame aborts
        /// it.
        /// </summary>
        public void Rendering()
        {
            // Вызывается по окончанию создания карты, непрерывный цикл перерисовки изображения
            while (true)
            {
                View.Flip();
                Thread.Sleep(10);
            }
        }

        public void NewGame()
        {
            Model.Player.Ball = 0;
            // On the first call the level from the static Model.Level is loaded and drawing
            // starts; on later calls the running game is stopped, the same level is reloaded and
            // ResumeGame starts drawing again.
            if (!isStartGame)
            {
                isStartGame = true;
                StartLevel(MVC_Pacman.Model.Model.Level);
                this.View.StartLevel();

                if (!isStopGame)
                {
                    // A new Thread object is made in both branches because a .NET thread cannot be
                    // started a second time.
                    ThreadRendering = new Thread(new ThreadStart(Rendering));
                    ThreadRendering.Start();
                }
                else
                {
                    ThreadRendering = new Thread(new ThreadStart(Rendering));
                    ThreadRendering.Start();
                }
            }
            else
            {
                //Если уже игра была начата, то начинаем новую с теми же настройками уровня
                StopGame();
                StartLevel(MVC_Pacman.Model.Model.Level);
                View.StartLevel();
                ResumeGame();
            }
        }

        public void StopGame()
        {
            if (isStartGame)
            {
                isStartGame = false;
                isStopGame = true;

                ThreadRendering.Abort();
                // The 100 ms pause is spent before returning, so NewGame reloads the level only
                // after it.
                Thread.Sleep(100);
            }
        }

        public void ResumeGame()
        {
            if (!isStartGame)
            {
                isStartGame = true;
                isStopGame = false;

                ThreadRendering = new Thread(new ThreadStart(Rendering));
                ThreadRendering.Start();
            }
        }

        public void ExitGame()
        {
            // Settings are written before the rendering thread is aborted; a suspended thread is
            // left as it is.
            Model.SaveSettingsToXML("settings.xml");
            if (ThreadRendering.ThreadState != ThreadState.Suspended)
            { ThreadRendering.Abort(); }
        }

        public void GameOver()
        {                       
            MessageBox.Show("Игра окончена, кол-во очков " + Model.Player.Ball);
            StopGame();
        }
    }
}
