/*
 * Parameterless signal that LevelManager fires just before loading a scene.
 */
using Zenject;

namespace LoadLevelManager.Signals
{
    public class UnLoadLevel : Signal<UnLoadLevel>
    {
    }
}
