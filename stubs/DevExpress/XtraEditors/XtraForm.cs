// Stand-in for DevExpress.XtraEditors.XtraForm (DevExpress is not served): a plain form; skins are
// not drawn.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }
}
