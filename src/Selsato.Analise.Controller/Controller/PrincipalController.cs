/*
 * Adds two help actions that pass the manual and video-lesson URLs from ApplicationEnvironment to
 * Process.Start, which opens each with the system's handler.
 */
using Galrovik;
using System.Diagnostics;

namespace Selsato.Analise.Controller
{
    public class PrincipalController : Galrovik.UI.MVC.PrincipalController
    {
        public void ShowManual()
        {
            Process.Start(ApplicationEnvironment.Current.GetUrlManual());
        }

        public void ShowVideoAula()
        {
            Process.Start(ApplicationEnvironment.Current.GetUrlVideoAula());
        }

    }
}
