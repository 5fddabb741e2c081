namespace MVC_Pacman.Model
{
    // объект модели размером в одну клетку карты; стены карты - простые ModelObject
    class ModelObject
    {
        public float X;
        public float Y;

        public void MoveTo(float X, float Y)
        {
            this.X = X;
            this.Y = Y;
        }
    }
}
