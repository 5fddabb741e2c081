namespace MVC_Pacman.Model
{
    class Player : ModelObject
    {
        // направление движения, задается контроллером
        public float DirX = 0;
        public float DirY = 0;

        // кол-во очков (съеденных яблок)
        public int Ball = 0;
    }
}
