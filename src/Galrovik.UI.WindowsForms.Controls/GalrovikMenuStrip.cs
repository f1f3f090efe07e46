/*
 * Derives a MenuStrip with no added behavior, hosted at design time by the general
 * ControlDesigner.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace Galrovik.UI.WindowsForms.Controls
{
    [Designer(typeof(ControlDesigner))]
    public class GalrovikMenuStrip : MenuStrip
    {
        public GalrovikMenuStrip()
        {

        }
    }
}
