// Stand-in for DevExpress.XtraBars.Navigation.TabPane and its pages (DevExpress is not served): a
// tab control whose pages show their PageText on their tabs.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
    public class TabNavigationPage : TabPage
    {
        public string PageText { get => Text; set => Text = value; }
    }

    public class TabPane : TabControl, ISupportInitialize
    {
        public TabPageCollection Pages => TabPages;
        public Size RegularSize { get; set; }

        public TabNavigationPage SelectedPage
        {
            get => SelectedTab as TabNavigationPage;
            set { if (value != null) SelectedTab = value; }
        }

        public int SelectedPageIndex { get => SelectedIndex; set => SelectedIndex = value; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
