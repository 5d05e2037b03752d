/*
 * The constructor ignores its ZombieView, and Initialize and Refresh have empty bodies.
 */
namespace Prototype 
{
    public class ZombieAi
    {
        public ZombieAi(ZombieView view)
        {
        }

        public void Initialize()
        {
        }

        public void Refresh()
        {
        }
    }
}
