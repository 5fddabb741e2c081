/*
 * Defines an 18 by 18 level: the constructor loads back01.bmp as the background and adds the map
 * to Model.Maps, and BuildLevel fills the grid row by row, puts the player at (9, 15) and creates
 * the apples.
 */
using System.Drawing;

namespace MVC_Pacman.Model
{
    class AppleMap : Map
    {
        public AppleMap(Model Model)
        {
            Back = new Bitmap("back01.bmp");

            Model.Maps.Add(this);
        }

        public override void BuildLevel(Model Model)
        {
            //size of map
            SetSize(18, 18);

            // Even rows have a '1' in the last column and odd rows a '1' in the first, each string
            // holding 18 characters.
            LineMap(0, "                 1");
            LineMap(1, "1                 ");
            LineMap(2, "                 1");
            LineMap(3, "1                 ");
            LineMap(4, "                 1");
            LineMap(5, "1                 ");
            LineMap(6, "                 1");
            LineMap(7, "1                 ");
            LineMap(8, "                 1");
            LineMap(9, "1                 ");
            LineMap(10, "                 1");
            LineMap(11, "1                 ");
            LineMap(12, "                 1");
            LineMap(13, "1                 ");
            LineMap(14, "                 1");
            LineMap(15, "1                 ");
            LineMap(16, "                 1");
            LineMap(17, "1                 ");
            
            Model.Player.X = 9; Model.Player.Y = 15;

            // j takes the 8 odd values 1 to 15 and i the values 1 to 16, giving 128 apples; the
            // last one sits at (16.5, 17.6).
            for (int j = 1; j < 17; j = j + 2)
            {
                for (int i = 1; i < 17; i = i + 1)
                {
                    new Apple(Model, (float)(j * 1.1), (float)(i * 1.1));
                }
            }
        }
    }
}
