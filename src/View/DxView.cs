using System.Drawing;
using MVC_Pacman.Model;

namespace MVC_Pacman.View
{
    /// <summary>
    /// Рисует игру средствами System.Drawing: кадр собирается вне экрана и выводится на FlipForm,
    /// по 24 пикселя на клетку карты.
    /// </summary>
    class DxView : IView
    {
        private Controller.Controller Controller;
        private Model.Model Model;
        private Bitmap Back;

        public DxView(Controller.Controller Controller, Model.Model Model)
        {
            this.Controller = Controller;
            this.Model = Model;
        }

        public void StartLevel()
        {
            CreateBackgroupFromBitmap(Model.CurrentMap.Back);
        }

        public void CreateBackgroupFromBitmap(Bitmap Bit)
        {
            Back = Bit;
        }

        public void Flip()
        {
            // до первой новой игры рисовать нечего
            if (Model.CurrentMap == null)
            {
                return;
            }
            Model.Tick();

            int Width = (Model.CurrentMap.Width + 1) * 24, Height = (Model.CurrentMap.Height + 1) * 24;
            using (Bitmap Frame = new Bitmap(Width, Height))
            using (Graphics Canvas = Graphics.FromImage(Frame))
            {
                Canvas.DrawImage(Back, 0, 0, Width, Height);
                foreach (ModelObject Wall in Model.CurrentMap.Walls)
                {
                    Canvas.FillRectangle(Brushes.SteelBlue, Wall.X * 24, Wall.Y * 24, 24, 24);
                }
                foreach (Apple Apple in Model.Apples)
                {
                    Canvas.FillEllipse(Brushes.Red, Apple.X * 24 + 4, Apple.Y * 24 + 4, 16, 16);
                }
                foreach (Tank Tank in Model.Tanks)
                {
                    Canvas.FillRectangle(Brushes.OliveDrab, Tank.X * 24 + 2, Tank.Y * 24 + 2, 20, 20);
                }
                Canvas.FillPie(Brushes.Yellow, Model.Player.X * 24, Model.Player.Y * 24, 24, 24, 30, 300);
                Canvas.DrawString("Очки: " + Model.Player.Ball, SystemFonts.DefaultFont, Brushes.White, 0, 0);

                using (Graphics Screen = Controller.FlipForm.CreateGraphics())
                {
                    Screen.DrawImage(Frame, 0, 0);
                }
            }
        }
    }
}
