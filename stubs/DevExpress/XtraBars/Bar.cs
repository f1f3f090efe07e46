// Stand-in for DevExpress.XtraBars.Bar and BarManager (DevExpress is not served): a bar is a plain
// strip; the manager only exists to own it.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class Bar : ToolStrip
    {
    }

    public class BarManager : Component
    {
        public BarManager(IContainer container) { container.Add(this); }
    }
}
