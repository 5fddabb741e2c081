/*
 * Each test builds the whole game through a new MainForm, after deleting settings.xml and
 * resetting the static Level. Parallel runs are disabled because the tests share that static field
 * and a settings file in the working directory. Tests that start a game stop it in finally, so no
 * frames keep ticking into the next test.
 */
using System.IO;
using System.Threading;
using MVC_Pacman.Model;
using MVC_Pacman.View;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MVC_Pacman.Tests
{
    // Игра целиком, как ее собирает главное окно: меню, контроллер, поток отрисовки, settings.xml.
    public class GameTests
    {
        MainForm Form;

        public GameTests()
        {
            // With no file, the model keeps its defaults of Level 0 and Accelerate 1.
            File.Delete("settings.xml");
            Model.Model.Level = 0;
            Form = new MainForm();
            Form.Show();
        }

        [Fact]
        public void StartMakesControllerModelAndView()
        {
            Assert.Same(Form, Form.Controller.FlipForm);
            Assert.Equal(2, Form.Controller.Model.Maps.Count);
            Assert.IsType<DxView>(Form.Controller.View);
        }

        [Fact]
        public void NewGameBuildsLevelAndStartsAfresh()
        {
            Form.Controller.NewGame();
            try
            {
                // NewGame is expected to size the form to the first map.
                Assert.Equal(461, Form.Width);
                Assert.Equal(510, Form.Height);
                Assert.Equal(128, Form.Controller.Model.Apples.Count);
                Assert.Equal(18, Form.Controller.Model.CurrentMap.Walls.Count);
                Form.Controller.Model.Player.Ball = 5;
                // A second new game must rebuild all apples and reset the score that was set to 5
                // above.
                Form.Controller.NewGame();
                Assert.Equal(128, Form.Controller.Model.Apples.Count);
                Assert.Equal(0, Form.Controller.Model.Player.Ball);
            }
            finally
            {
                Form.Controller.StopGame();
            }
        }

        [Fact]
        public void PauseFreezesAndResumeGoesOn()
        {
            Form.Controller.NewGame();
            try
            {
                // While paused, MovePlayer still records a direction, but nothing ticks, so X
                // stays at the start position 9.
                Form.Controller.StopGame();
                Form.Controller.MovePlayer(-1, 0);
                Thread.Sleep(200);
                Assert.Equal(9, Form.Controller.Model.Player.X);
                Form.Controller.ResumeGame();
                // After resuming, ticks apply the left direction and X drops below 9.
                Thread.Sleep(500);
                Assert.True(Form.Controller.Model.Player.X < 9);
            }
            finally
            {
                Form.Controller.StopGame();
            }
        }

        [Fact]
        public void LevelMenuChoosesNextGameAndExitKeepsIt()
        {
            // Menu index 1 is the Level menu and its item 1 is the second level, which sets Level
            // to 1.
            Form.Menu.MenuItems[1].MenuItems[1].PerformClick();
            Form.Controller.NewGame();
            Form.Controller.StopGame();
            Assert.Equal(112, Form.Controller.Model.Tanks.Count);
            Assert.Empty(Form.Controller.Model.Apples);

            Form.Controller.Model.Accelerate = 2;
            Form.Controller.ExitGame();
            // Level is reset before reload, so the asserts can only pass if the new MainForm reads
            // both values from the file that ExitGame wrote.
            Model.Model.Level = 0;
            Assert.Equal(2, new MainForm().Controller.Model.Accelerate);
            Assert.Equal(1, Model.Model.Level);
        }
    }
}
