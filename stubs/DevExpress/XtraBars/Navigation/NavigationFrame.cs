// Stand-in for DevExpress.XtraBars.Navigation.NavigationFrame (DevExpress is not served): a panel
// whose controls are its pages, the front one shown; transitions are plain properties.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
    public class TransitionAnimationProperties
    {
        public int FrameInterval { get; set; }
    }

    public class NavigationFrame : Panel, ISupportInitialize
    {
        public TransitionAnimationProperties TransitionAnimationProperties { get; } = new TransitionAnimationProperties();
        public Utils.Animation.Transitions TransitionType { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
