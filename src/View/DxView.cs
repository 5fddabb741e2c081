/*
 * Flip is the per-frame step. It advances the model with Tick, then draws the background, walls,
 * apples, tanks, the player and the score into a new offscreen bitmap. Next it swaps that bitmap
 * into Frame under a lock and asks the form's thread to repaint. The Paint handler draws Frame
 * under the same lock, so the two threads share only that field. StartLevel sets Back from the
 * current map and must run before Flip draws.
 */
using System.Drawing;
using System.Windows.Forms;
using MVC_Pacman.Model;

namespace MVC_Pacman.View
{
    /// <summary>
    /// Рисует игру средствами System.Drawing: поток отрисовки собирает кадр вне экрана, а FlipForm
    /// выводит последний кадр в своем потоке, по 24 пикселя на клетку карты.
    /// </summary>
    class DxView : IView
    {
        private Controller.Controller Controller;
        private Model.Model Model;
        private Bitmap Back;
        private Bitmap Frame;

        public DxView(Controller.Controller Controller, Model.Model Model)
        {
            this.Controller = Controller;
            this.Model = Model;
            // Until the first Flip stores a frame, Paint draws nothing.
            Controller.FlipForm.Paint += FlipFormPaint;
        }

        // окно рисуется и обновляется только в своем потоке: под Mono окно не терпит вызовов из потока отрисовки
        private void FlipFormPaint(object sender, PaintEventArgs e)
        {
            // This lock is the same one Flip holds while it disposes and replaces Frame, so a
            // frame is never disposed mid-draw.
            lock (this)
            {
                if (Frame != null)
                {
                    e.Graphics.DrawImage(Frame, 0, 0);
                }
            }
        }

        public void StartLevel()
        {
            CreateBackgroundFromBitmap(Model.CurrentMap.Back);
        }

        public void CreateBackgroundFromBitmap(Bitmap Bit)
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

            // Positions run from 0 to Width inclusive, so the frame is one cell larger than the
            // map size. A width of 18, for example, gives 19 × 24 = 456 pixels.
            int Width = (Model.CurrentMap.Width + 1) * 24, Height = (Model.CurrentMap.Height + 1) * 24;
            Bitmap Next = new Bitmap(Width, Height);
            using (Graphics Canvas = Graphics.FromImage(Next))
            {
                // The background bitmap is stretched to fill the whole frame, whatever its own
                // size.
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
                // The pie starts at 30 degrees and sweeps 300, which leaves a 60 degree mouth
                // facing right.
                Canvas.FillPie(Brushes.Yellow, Model.Player.X * 24, Model.Player.Y * 24, 24, 24, 30, 300);
                Canvas.DrawString("Очки: " + Model.Player.Ball, SystemFonts.DefaultFont, Brushes.White, 0, 0);
            }
            lock (this)
            {
                if (Frame != null)
                {
                    Frame.Dispose();
                }
                Frame = Next;
            }
            // BeginInvoke queues Invalidate on the form's thread and returns without waiting. The
            // Paint that follows then draws the frame stored just above.
            Controller.FlipForm.BeginInvoke(new MethodInvoker(Controller.FlipForm.Invalidate));
        }
    }
}
