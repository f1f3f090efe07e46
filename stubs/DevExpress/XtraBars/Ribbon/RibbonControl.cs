// Stand-in for DevExpress.XtraBars.Ribbon.RibbonControl (DevExpress is not served): a plain strip.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonControl : ToolStrip
    {
    }
}
