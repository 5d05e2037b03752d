/*
 * An action named Pistol that reports itself finished on its first Refresh and keeps no state to
 * reset.
 */
namespace ActQueues
{
    public class ShootAction : IQueueAction
    {
        public string Uid => "Pistol";

        public bool Refresh(IQueueData data)
        {
            return true;
        }

        public void Reset()
        {
        }
    }
}
