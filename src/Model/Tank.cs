/*
 * Moves one tank per Tick along its direction, scaled by Model.Accelerate, and turns it when it
 * runs into something. Hits on apples and the player are ignored, a hit on another tank turns that
 * tank around, and a one in 70 chance forces a turn even on open ground. A new direction is found
 * by probing one small step along each axis direction, and the final position is clamped to the
 * current map.
 */
namespace MVC_Pacman.Model
{
    class Tank : ModelObject
    {
        private Model Model;

        public float DirX = 0;
        public float DirY = 1;

        // конструктор, создает объект, помещает его в коллекцию Tanks, задает начальное
        // положение в координатах модели
        public Tank(Model Model, float X, float Y)
        {
            this.Model = Model;
            Model.Tanks.Add(this);
            MoveTo(X, Y);
        }

        // метод, вызываемый моделью для отображения логики поведения объекта Tanks
        //   в модели

        public void Tick()
        {
            float startX = X, startY = Y;

            // This is 1/24, the distance one step DirX / 24 covers when DirX is 1 and Accelerate
            // is 1.
            float Step_of_coordinate = 0.041666668F;

            // With DirX = 1 and Accelerate = 2, X grows by 2 / 24, about 0.083, per Tick; the move
            // is made first and only then checked for a collision.
            X += DirX / 24 * Model.Accelerate;
            Y += DirY / 24 * Model.Accelerate;

            ModelObject Collision = Model.Collision(this, 0.0F);

            if (Collision != null)
            {
                // Types are matched by their full name as a string, so only the exact Apple and
                // Player types are skipped.
                if (Collision.GetType().ToString() == "MVC_Pacman.Model.Apple")
                { Collision = null; }
            }

            if (Collision != null)
            {
                if (Collision.GetType().ToString() == "MVC_Pacman.Model.Player")
                {
                    Collision = null;
                }
            }

            // случайная смена направления движения
            if (Model.Rnd.Next(70) == 39)
            {
                // Next(70) returns 0 to 69, so this fires with chance 1/70; because Collision is
                // then this tank, the tank branch below reverses this tank's own direction and
                // restores its start before the search for a new one.
                Collision = this;
            }

            //(в случае, когда guard двигается навстречу guard).
            if (Collision != null)
            {
                // On hitting another tank, that tank is turned around while this one goes back to
                // where it began the Tick.
                if (Collision.GetType().ToString() == "MVC_Pacman.Model.Tank")
                {
                    Tank CollisionTank = (Tank)Collision;
                    CollisionTank.DirX = -CollisionTank.DirX;
                    CollisionTank.DirY = -CollisionTank.DirY;
                    X = startX;
                    Y = startY;
                }
            }

            // Если на пути танка возникла преграда, попробовать изменить направление движения,
            // в том числе, уже в текущем цикле

            if (Collision != null)
            {
                bool Already = false;
                //Добавил 100 попыток для того чтобы не только 1 свободный выход был
                //А например туннель
                for (int a = 0; a < 100; a = a + 1)
                {
                    if (Already == false)
                    {
                        // The previous probe or the blocked move left X and Y away from the start,
                        // so each probe begins from it again.
                        X = startX;
                        Y = startY;
                        int K = Model.Rnd.Next(0, 4);//случайное направление при его выборе
                        X = X + Step_of_coordinate;
                        Collision = Model.Collision(this, 0.0F);
                        if (Collision == null && !Already && K == 0)//если есть
                        {
                            // On success the tank keeps the probed position, so it has already
                            // moved one step in the new direction this Tick.
                            DirX = 1; DirY = 0; Already = true;
                            break;
                        }

                        X = startX;
                        Y = startY;
                        Y = Y + Step_of_coordinate;
                        Collision = Model.Collision(this, 0.0F);
                        if (Collision == null && !Already && K == 1)
                        {
                            DirX = 0; DirY = 1; Already = true;
                            break;
                        }
                        X = startX;
                        Y = startY;
                        X = X - Step_of_coordinate;
                        Collision = Model.Collision(this, 0.0F);
                        if (Collision == null && !Already && K == 2)
                        {
                            DirX = -1; DirY = 0; Already = true;
                            break;
                        }
                        X = startX;
                        Y = startY;
                        Y = Y - Step_of_coordinate;
                        Collision = Model.Collision(this, 0.0F);
                        if (Collision == null && !Already && K == 3)
                        {
                            DirX = 0; DirY = -1; Already = true;
                            break;
                        }
                        X = startX; Y = startY;
                    }
                }
            }

            // Keeps X within 0 to Width and Y within 0 to Height; on an 18 wide map an X of 18.3
            // becomes 18.
            if (X < 0)
            {
                X = 0;
            }
            if (X > Model.CurrentMap.Width)
            {
                X = Model.CurrentMap.Width;
            }
            if (Y > Model.CurrentMap.Height)
            {
                Y = Model.CurrentMap.Height;
            }
            if (Y < 0)
            {
                Y = 0;
            }
        }
    }
}
