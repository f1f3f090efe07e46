// Stand-in for DevExpress.XtraBars.Navigation.NavigationFrame (DevExpress is not served): a panel
// whose controls are its pages, the front one shown.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
    public class NavigationFrame : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}
