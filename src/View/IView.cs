using System.Drawing;

namespace MVC_Pacman.View
{
    /// <summary>
    /// Graphics side of the game; Flip is called from the render thread about every 10 ms, so
    /// implementations must tolerate being called off the UI thread.
    /// </summary>
    interface IView
    {
        /// <summary>
        /// Вызывает перерисовку изображения
        /// </summary>
        void Flip();
        

        /// <summary>
        /// вызывается модельным компонентом при начале уровня
        /// </summary>
        void StartLevel();


        /// <summary>
        /// вызывается контроллером для отображения полученного фонового изображения,
        /// для 3d-графики из этого изображения создается текстура, такой метод желательно,
        /// но может и не вызываться.
        /// </summary>
        /// <param name="Bit"></param>
        void CreateBackgroundFromBitmap(Bitmap Bit);
    }
}
