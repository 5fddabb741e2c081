/*
 * The main window creates the controller with itself before anything else, then builds a Game menu
 * and a Level menu with one item per map in the model. Arrow keys become unit direction steps for
 * the controller, and closing the form calls the controller's exit. A Level item only sets the
 * static Model.Level, so the chosen map shows up at the next new game.
 */
using System.Windows.Forms;

namespace MVC_Pacman
{
    /// <summary>
    /// Главное окно: меню игры и уровней, стрелки управляют игроком. Контроллер рисует на этой форме.
    /// </summary>
    class MainForm : Form
    {
        public Controller.Controller Controller;

        public MainForm()
        {
            Text = "MVC Pacman";
            // The controller must exist before the loop below, because the loop reads
            // Controller.Model.Maps.Count.
            Controller = new Controller.Controller(this);

            MenuItem LevelMenu = new MenuItem("Уровень");
            for (int i = 0; i < Controller.Model.Maps.Count; i = i + 1)
            {
                // A C# for loop shares one i across all iterations. Without this per-iteration
                // copy, every delegate would see the final i, which equals Maps.Count.
                int Index = i;
                LevelMenu.MenuItems.Add("Уровень " + (i + 1), delegate { Model.Model.Level = Index; });
            }
            Menu = new MainMenu(new MenuItem[]
            {
                new MenuItem("Игра", new MenuItem[]
                {
                    new MenuItem("Новая игра", delegate { Controller.NewGame(); }),
                    new MenuItem("Пауза", delegate { Controller.StopGame(); }),
                    new MenuItem("Продолжить", delegate { Controller.ResumeGame(); }),
                    new MenuItem("Выход", delegate { Close(); })
                }),
                LevelMenu
            });
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Each arrow key sends one unit direction; other keys are ignored. Two arrows in one
            // event cannot happen, since KeyCode holds a single key.
            if (e.KeyCode == Keys.Left) { Controller.MovePlayer(-1, 0); }
            if (e.KeyCode == Keys.Right) { Controller.MovePlayer(1, 0); }
            if (e.KeyCode == Keys.Up) { Controller.MovePlayer(0, -1); }
            if (e.KeyCode == Keys.Down) { Controller.MovePlayer(0, 1); }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The exit runs before the form closes. The level test expects this to leave a
            // settings.xml that the next MainForm reads back.
            Controller.ExitGame();
            base.OnFormClosing(e);
        }
    }
}
