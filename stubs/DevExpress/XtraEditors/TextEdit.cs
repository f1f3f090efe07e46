// Stand-in for DevExpress.XtraEditors.TextEdit (DevExpress is not served): a text box.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
    }
}
