/*
 * Fires UnLoadLevel before loading a scene by name, so subscribers such as TextLocalization
 * release their subscriptions first.
 */
using LoadLevelManager.Signals;
using UnityEngine.SceneManagement;

namespace LoadLevelManager
{
    public class LevelManager
    {
        private readonly UnLoadLevel _unLoadLevel;

        public LevelManager(UnLoadLevel unLoadLevel)
        {
            _unLoadLevel = unLoadLevel;
        }
        
        public void LoadScene(string name)
        {
            _unLoadLevel.Fire();
            SceneManager.LoadScene(name);
        }
    }
}
