/*
 * These tests drive the model directly with SetLevel and Tick and never start the game, so only
 * their own calls advance the state. The model comes from a new MainForm for each test instance.
 */
using System;
using MVC_Pacman.Model;
using Xunit;

namespace MVC_Pacman.Tests
{
    // Правила шага модели: поедание яблок, стены, границы карты, поведение танков.
    public class ModelTests
    {
        Model.Model Model = new MainForm().Controller.Model;

        [Fact]
        public void PlayerEatsTouchedApplesAndScores()
        {
            Model.SetLevel(0);
            Model.Player.MoveTo(9, 15);
            // With no direction, the player does not move, and no apple overlaps its cell.
            Model.Tick();
            Assert.Equal(128, Model.Apples.Count);

            Model.Player.DirX = 1;
            // One step of 1/24 to the right overlaps two apples at once, so both are eaten. The
            // position is kept because no wall is hit.
            Model.Tick();
            Assert.Equal(126, Model.Apples.Count);
            Assert.Equal(2, Model.Player.Ball);
            Assert.Equal(9 + 1F / 24, Model.Player.X);
        }

        [Fact]
        public void WallStopsPlayerAndMapHoldsIt()
        {
            Model.SetLevel(1);
            Model.Player.MoveTo(9, 17);
            Model.Player.DirY = -1;
            // The step up meets a wall, so Y is restored to 17.
            Model.Tick();
            Assert.Equal(17, Model.Player.Y);

            // DirY is zero, yet 18.7 lies past the map height, so the clamp is expected to pull Y
            // back to 18.
            Model.Player.MoveTo(0, 18.7F);
            Model.Player.DirX = -1;
            Model.Player.DirY = 0;
            Model.Tick();
            Assert.Equal(0, Model.Player.X);
            Assert.Equal(18, Model.Player.Y);
        }

        [Fact]
        public void TankTurnsAtWallAndTankAndStaysInMap()
        {
            Model.SetLevel(1);
            Model.Tanks.Clear();
            // A fixed seed makes the tank's random turn repeatable.
            Model.Rnd = new Random(1);
            Tank Tank = new Tank(Model, 5, 14.97F);
            Model.Tick();
            Assert.NotEqual(1, Tank.DirY);
            Assert.True(Tank.Y < 15);

            Tank Other = new Tank(Model, 9, 5);
            Tank.MoveTo(8.05F, 5);
            Tank.DirX = 1;
            Tank.DirY = 0;
            Other.DirY = 0;
            Other.DirX = -1;
            // The moving tank meets the other one, which is expected to reverse its direction.
            Tank.Tick();
            Assert.Equal(1, Other.DirX);

            Tank.MoveTo(0, 2);
            Tank.DirX = -1;
            Tank.DirY = 0;
            // A step left from X 0 must be clamped at the map edge.
            Tank.Tick();
            Assert.Equal(0, Tank.X);
        }
    }
}
