/*
 * Keeps the history of open windows and decides how they hand over. A full window replaces the
 * top: the old top hides and the new one shows from the hide callback. A popup stacks over the
 * top, which stays visible but stops listening. Pop reverses whichever handover applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Acme.Gui
{
    public class NavigationStack
    {
        private IWindowManager _top;
        private readonly List<IWindowManager> _stack = new List<IWindowManager>();

        public void Push(IWindowManager controller)
        {
            // Pushing the window already on top does nothing.
            if (_top != null && _top.Equals(controller))
            {
                return;
            }

            // A window already deeper in the stack is moved to the top rather than added twice:
            // [A, B, C] then Push(A) gives [B, C, A].
            if (_stack.Contains(controller))
            {
                _stack.Remove(controller);
            }

            if (_top != null)
            {
                if (controller is IPopUp)
                {
                    _top.Unlisten();
                }
                else
                {
                    // The new window shows only after the old one has hidden; popUpState is false
                    // in this case, so it is not shown a second time below.
                    _top.Hide(() => controller.Show());
                }
            }

            // Evaluated before _top is replaced: the very first window and any popup are shown
            // directly.
            var popUpState = _top == null || controller is IPopUp;
            _stack.Add(controller);
            _top = controller;

            if (popUpState)
            {
                controller.Show();
            }
        }

        /// <summary>
        /// Hands the value to the window before pushing, so the data is in place when Show runs; a
        /// window that does not implement IOpen&lt;T&gt; throws.
        /// </summary>
        public void Push<T>(IWindowManager controller, T value)
        {
            var open = controller as IOpen<T>;

            if (open == null)
            {
                throw new Exception("This window need to inhereited from IOpen<T> class for open");
            }

            open.Open(value);
            Push(controller);
        }

        /// <summary>
        /// The last window is never popped, so back at the root, or with no window, does nothing.
        /// </summary>
        public void Pop()
        {
            if (_stack.Count <= 1)
            {
                return;
            }

            var close = _stack.Last();
            _stack.RemoveAt(_stack.Count - 1);
            _top = _stack.Last();

            // Under a popup the window below never hid, so it only needs to listen again; under a
            // full window it must be shown.
            if (close is IPopUp)
            {
                close.Close(_top.Listen);
            }
            else
            {
                close.Close(_top.Show);
            }
        }

        /// <summary>
        /// The top window is unlistened but not hidden, and the stack is emptied.
        /// </summary>
        public void ClearStack()
        {
            _stack.Clear();

            if (_top != null)
            {
                _top.Unlisten();
                _top = null;
            }
        }
    }
}
