/*
 * Carries a settable CanContinue flag and serves as the argument of IView.Closing.
 */
using System;

namespace Galrovik.UI.MVC
{
    public class ContinueEventArgs : EventArgs
    {
        public bool CanContinue { get; set; } = true;

        public ContinueEventArgs(bool canContinue)
        {
            CanContinue = canContinue;
        }
    }
}
