/*
 * Event data that carries one view, fixed at construction.
 */
using System;

namespace Galrovik.UI.MVC
{
    public class ControllerEventArgs : System.EventArgs
    {
        public IView View { get; private set; }

        public ControllerEventArgs(IView view)
        {
            View = view;
        }
    }
}
