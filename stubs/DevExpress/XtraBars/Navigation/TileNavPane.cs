// Stand-in for DevExpress.XtraBars.Navigation.TileNavPane and its NavButtons (DevExpress is not
// served): a strip of buttons showing their captions and images, left- or right-aligned, in their
// appearance's back colour; a click raises the button's ElementClick and its SuperTip, as it reads
// when the mouse comes over it, is the button's tooltip. The default category and its tile, the
// other appearances and SVG images are looks, plain properties.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    public enum NavButtonAlignment { Default, Left, Right }

    public class NavElementEventArgs : EventArgs
    {
    }

    public delegate void NavElementClickEventHandler(object sender, NavElementEventArgs e);

    public class NavElementImageOptions
    {
        readonly NavButton _button;
        internal NavElementImageOptions(NavButton button) { _button = button; }

        public Image Image { get => _button.Image; set => _button.Image = value; }
        public NavButtonAlignment Alignment
        {
            get => _button.TextImageRelation == TextImageRelation.TextBeforeImage ? NavButtonAlignment.Right : NavButtonAlignment.Left;
            set => _button.TextImageRelation = value == NavButtonAlignment.Right ? TextImageRelation.TextBeforeImage : TextImageRelation.ImageBeforeText;
        }
        /// <summary>
        /// SvgImage is never drawn in this stub, and only Image shows, unlike DevExpress, which
        /// renders the vector image.
        /// </summary>
        public Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
    }

    public class NavButton : ToolStripButton
    {
        SuperToolTip _superTip;

        public NavButton() { ImageOptions = new NavElementImageOptions(this); }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// AppearanceHovered is never read in this stub, unlike DevExpress, which paints the button
        /// with it while the mouse is over it.
        /// </summary>
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public NavElementImageOptions ImageOptions { get; }

        /// <summary>Shown as written: an ampersand is no mnemonic.</summary>
        public string Caption { get => Text?.Replace("&&", "&"); set => Text = value?.Replace("&", "&&"); }

        public new NavButtonAlignment Alignment
        {
            get => base.Alignment == ToolStripItemAlignment.Right ? NavButtonAlignment.Right : NavButtonAlignment.Left;
            set => base.Alignment = value == NavButtonAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
        }

        public SuperToolTip SuperTip
        {
            get => _superTip;
            set { _superTip = value; ToolTipText = value?.ToString(); }
        }

        public event NavElementClickEventHandler ElementClick;

        protected override void OnMouseEnter(EventArgs e)
        {
            ToolTipText = _superTip?.ToString();
            base.OnMouseEnter(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Appearance.BackColor.IsEmpty && Appearance.BackColor != Color.Transparent && BackColor != Appearance.BackColor)
                BackColor = Appearance.BackColor;
            base.OnPaint(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ElementClick?.Invoke(this, new NavElementEventArgs());
        }
    }

    public class NavButtonCollection : Collection<NavButton>
    {
        readonly TileNavPane _pane;
        internal NavButtonCollection(TileNavPane pane) { _pane = pane; }

        /// <summary>
        /// Only insertion reaches the strip in this stub: removing, replacing or clearing buttons
        /// in Buttons leaves the old ones shown, unlike DevExpress, where the pane follows its
        /// collection.
        /// </summary>
        protected override void InsertItem(int index, NavButton item)
        {
            base.InsertItem(index, item);
            _pane.Items.Insert(index, item);
        }
    }

    public class TileBarDropDownOptions
    {
        public Color BeakColor { get; set; }
    }

    public class TileBarItem
    {
        public TileBarDropDownOptions DropDownOptions { get; } = new TileBarDropDownOptions();
    }

    public class TileNavCategory
    {
        public string Name { get; set; }
        public object OwnerCollection { get; set; }
        public TileBarItem Tile { get; } = new TileBarItem();
    }

    public class TileNavPane : ToolStrip, ISupportInitialize
    {
        public TileNavPane()
        {
            AutoSize = false;
            GripStyle = ToolStripGripStyle.Hidden;
            Buttons = new NavButtonCollection(this);
        }

        public NavButtonCollection Buttons { get; }
        public TileNavCategory DefaultCategory { get; } = new TileNavCategory();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();

        public void BeginInit() { }
        public void EndInit() { }
    }
}
