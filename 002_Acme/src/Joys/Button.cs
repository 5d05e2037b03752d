/*
 * Plain data holder for three button state flags with no logic of its own.
 */
namespace Acme.Joys
{
    public class Button
    {
        public bool JustPressed;
        public bool Pressed;
        public bool Released;
    }
}
