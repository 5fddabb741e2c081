/*
 * Defines an 18 by 18 level whose only non-blank row is row 16, filled with '1'; the constructor
 * loads back01.bmp and adds the map to Model.Maps, and BuildLevel places the player at (9, 18.7)
 * and creates the tanks.
 */
using System.Drawing;

namespace MVC_Pacman.Model
{
    class TankMap : Map
    {
        public TankMap(Model Model)
        {
            Back = new Bitmap("back01.bmp");

            Model.Maps.Add(this);
        }

        public override void BuildLevel(Model Model)
        {
            //size of map
            SetSize(18, 18);

            LineMap(0, "                  ");
            LineMap(1, "                  ");
            LineMap(2, "                  ");
            LineMap(3, "                  ");
            LineMap(4, "                  ");
            LineMap(5, "                  ");
            LineMap(6, "                  ");
            LineMap(7, "                  ");
            LineMap(8, "                  ");
            LineMap(9, "                  ");
            LineMap(10, "                  ");
            LineMap(11, "                  ");
            LineMap(12, "                  ");
            LineMap(13, "                  ");
            LineMap(14, "                  ");
            LineMap(15, "                  ");
            LineMap(16, "111111111111111111");
            LineMap(17, "                  ");
            
            Model.Player.X = 9; Model.Player.Y = 18.7f;
            // i takes the 8 odd values 1 to 15 and j the values 1 to 14, giving 112 tanks at i *
            // 1.1 and j * 1.1, all with Y from 1.1 to 15.4, so every tank starts with Y below the
            // 16 of the filled row and the player's 18.7.
            for (int i = 1; i < 17; i = i + 2)
            {
                for (int j = 1; j < 15; j = j + 1)
                {
                    new Tank(Model, (float)(i * 1.1), (float)(j * 1.1));
                }
            }
        }
    }
}
