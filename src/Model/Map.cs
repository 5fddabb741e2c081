using System.Collections.Generic;
using System.Drawing;

namespace MVC_Pacman.Model
{
    abstract class Map
    {
        public Bitmap Back;
        public int Width;
        public int Height;
        public List<ModelObject> Walls = new List<ModelObject>();

        // задает размер карты и убирает стены прежней постройки
        public void SetSize(int Width, int Height)
        {
            this.Width = Width;
            this.Height = Height;
            Walls.Clear();
        }

        // '1' в строке карты - стена в клетке (столбец, Row)
        public void LineMap(int Row, string Cells)
        {
            for (int i = 0; i < Cells.Length; i = i + 1)
            {
                if (Cells[i] == '1')
                {
                    ModelObject Wall = new ModelObject();
                    Wall.MoveTo(i, Row);
                    Walls.Add(Wall);
                }
            }
        }

        // строит карту и расставляет на ней объекты модели
        public abstract void BuildLevel(Model Model);
    }
}
