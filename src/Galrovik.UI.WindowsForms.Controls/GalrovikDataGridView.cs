/*
 * Derives a DataGridView, unchanged except that the Windows Forms designer hosts it with the
 * general ControlDesigner.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace Galrovik.UI.WindowsForms.Controls
{
    [Designer(typeof(ControlDesigner))]
    public class GalrovikDataGridView : DataGridView
    {
        public GalrovikDataGridView() : base()
        {

        }
    }
}
