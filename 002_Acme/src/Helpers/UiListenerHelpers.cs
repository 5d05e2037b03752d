/*
 * Short wrappers for adding and removing Button click and Slider change listeners.
 */
using System;
using UnityEngine.UI;

namespace Acme.Helpers
{
    public static class UiListenerHelpers
    {
        public static void ListenClick(this Button button, Action callback)
        {
            // The Invoke method group makes a delegate whose target is this Action, so
            // UnlistenClick with the same Action instance compares equal and removes it.
            button.onClick.AddListener(callback.Invoke);
        }
        
        public static void ListenClick<T>(this Button button, Action<T> callback, T value)
        {
            // The closure has no reference kept anywhere, so it can only be removed through
            // UnlistenAll.
            button.onClick.AddListener(() =>
            {
                callback.Invoke(value);
            });
        }
        
        public static void UnlistenClick(this Button button, Action callback)
        {
            button.onClick.RemoveListener(callback.Invoke);
        }

        public static void UnlistenAll(this Button button)
        {
            // RemoveAllListeners clears only listeners added from script, not those set in the
            // Inspector.
            button.onClick.RemoveAllListeners();
        }

        public static void ListenChange(this Slider slider, Action<float> callback)
        {
            slider.onValueChanged.AddListener(callback.Invoke);
        }

        public static void UnlistenAll(this Slider slider)
        {
            slider.onValueChanged.RemoveAllListeners();
        }
    }
}
