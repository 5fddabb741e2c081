namespace MVC_Pacman.Model
{
    class Apple : ModelObject
    {
        // конструктор, помещает яблоко в коллекцию Apples модели
        public Apple(Model Model, float X, float Y)
        {
            Model.Apples.Add(this);
            MoveTo(X, Y);
        }
    }
}
