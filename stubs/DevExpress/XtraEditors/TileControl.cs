// Stand-in for DevExpress.XtraEditors.TileControl and its tiles (DevExpress is not served).
// The control lays its groups out left to right, each group's tiles top to bottom in RowCount
// rows, one button per tile showing its text and image at its size; a click raises the tile's
// ItemClick and its SuperTip is the button's tooltip. Looks are plain properties.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum TileItemSize { Default, Small, Medium, Wide, Large }
    public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum TileControlImageToTextAlignment { None, Left, Top, Right, Bottom }
    public enum TileItemContentShowMode { Default, Always, Hover }
    public enum TileItemBorderVisibility { Auto, Always, Never }

    public class TileItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    public class TileItemEventArgs : EventArgs
    {
        public TileItemEventArgs(TileItem item) { Item = item; }
        public TileItem Item { get; }
    }

    public delegate void TileItemClickEventHandler(object sender, TileItemEventArgs e);

    public class TileItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public TileItemSize ItemSize { get; set; }
        public TileItemContentAlignment ImageAlignment { get; set; }
        public TileItemContentAlignment TextAlignment { get; set; }
        public TileControlImageToTextAlignment ImageToTextAlignment { get; set; }
        public int ImageToTextIndent { get; set; }
        public TileItemContentShowMode TextShowMode { get; set; }
        public TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();

        public event TileItemClickEventHandler ItemClick;

        internal void RaiseItemClick()
        {
            ItemClick?.Invoke(this, new TileItemEventArgs(this));
        }
    }

    public class TileGroup
    {
        public TileGroup() { Items = new TileItemCollection(this); }
        public string Text { get; set; }
        public TileItemCollection Items { get; }
        internal TileControl Control { get; set; }
    }

    public class TileItemCollection : Collection<TileItem>
    {
        readonly TileGroup _group;
        internal TileItemCollection(TileGroup group) { _group = group; }

        /// <summary>
        /// Only insertions rebuild the tiles in this stub; removing or replacing a tile, or
        /// changing a tile's text or image after it is added, stays unseen until something else
        /// rebuilds, unlike DevExpress, which updates the control.
        /// </summary>
        protected override void InsertItem(int index, TileItem item)
        {
            base.InsertItem(index, item);
            _group.Control?.RebuildTiles();
        }
    }

    public class TileGroupCollection : Collection<TileGroup>
    {
        readonly TileControl _control;
        internal TileGroupCollection(TileControl control) { _control = control; }

        protected override void InsertItem(int index, TileGroup item)
        {
            item.Control = _control;
            base.InsertItem(index, item);
            _control.RebuildTiles();
        }
    }

    public class TileControl : Panel
    {
        readonly ToolTip _toolTip = new ToolTip();

        public TileControl()
        {
            Groups = new TileGroupCollection(this);
        }

        public TileGroupCollection Groups { get; }
        public TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();
        public AppearanceObject AppearanceText { get; } = new AppearanceObject();
        public bool AllowSmoothScrolling { get; set; }
        public int ColumnCount { get; set; }
        public int RowCount { get; set; } = 3;
        public bool ShowText { get; set; }
        public int MaxId { get; set; }
        public TileItemBorderVisibility ItemBorderVisibility { get; set; }
        /// <summary>
        /// ItemPadding is only stored; each tile gets a fixed margin of 5 pixels and no inner
        /// padding in this stub, unlike DevExpress, where ItemPadding pads each tile's content.
        /// </summary>
        public Padding ItemPadding { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RebuildTiles();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            RebuildTiles();
        }

        static Size GetTileSize(TileItemSize size)
        {
            switch (size)
            {
                case TileItemSize.Small: return new Size(70, 70);
                case TileItemSize.Wide: return new Size(310, 150);
                case TileItemSize.Large: return new Size(310, 310);
                default: return new Size(150, 150);
            }
        }

        static ContentAlignment ToContentAlignment(TileItemContentAlignment alignment)
        {
            return alignment == TileItemContentAlignment.Default
                ? ContentAlignment.MiddleCenter
                : (ContentAlignment)Enum.Parse(typeof(ContentAlignment), alignment.ToString());
        }

        /// <summary>Builds the tiles again from the groups once the control has a window.</summary>
        internal void RebuildTiles()
        {
            if (!IsHandleCreated)
                return;

            SuspendLayout();
            Controls.Clear();

            var groupsPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, WrapContents = false, BackColor = BackColor, ContextMenuStrip = ContextMenuStrip };
            Controls.Add(groupsPanel);

            if (ShowText && !string.IsNullOrEmpty(Text))
            {
                Controls.Add(new Label { Text = Text, Dock = DockStyle.Top, AutoSize = true, Font = AppearanceText.Font ?? Font, ForeColor = AppearanceText.ForeColor.IsEmpty ? ForeColor : AppearanceText.ForeColor });
            }

            foreach (var group in Groups)
            {
                var groupPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, BackColor = BackColor, ContextMenuStrip = ContextMenuStrip, MaximumSize = new Size(0, Math.Max(1, RowCount) * 160 + 30) };
                groupPanel.Controls.Add(new Label { Text = group.Text, AutoSize = true, ForeColor = AppearanceText.ForeColor.IsEmpty ? ForeColor : AppearanceText.ForeColor });
                groupsPanel.Controls.Add(groupPanel);

                foreach (var item in group.Items)
                {
                    groupPanel.Controls.Add(CreateTileButton(item));
                }
            }

            ResumeLayout(true);
        }

        Button CreateTileButton(TileItem item)
        {
            var backColor = !item.AppearanceItem.Normal.BackColor.IsEmpty ? item.AppearanceItem.Normal.BackColor
                : !AppearanceItem.Normal.BackColor.IsEmpty ? AppearanceItem.Normal.BackColor : Color.SteelBlue;

            // Only Top places the image apart from the text here; Left, Right and Bottom overlay
            // image and text, unlike DevExpress, which puts the image on that side of the text.
            var button = new Button
            {
                Text = item.Text,
                Image = item.Image,
                Size = GetTileSize(item.ItemSize),
                Margin = new Padding(5),
                FlatStyle = FlatStyle.Flat,
                BackColor = backColor,
                ForeColor = AppearanceItem.Normal.ForeColor.IsEmpty ? ForeColor : AppearanceItem.Normal.ForeColor,
                Font = AppearanceItem.Normal.Font ?? Font,
                ImageAlign = ToContentAlignment(item.ImageAlignment),
                TextAlign = ToContentAlignment(item.TextAlignment),
                TextImageRelation = item.ImageToTextAlignment == TileControlImageToTextAlignment.Top ? TextImageRelation.ImageAboveText : TextImageRelation.Overlay,
                ContextMenuStrip = ContextMenuStrip,
                Tag = item
            };

            button.Click += (s, e) => item.RaiseItemClick();
            button.KeyUp += (s, e) => OnKeyUp(e);

            if (item.SuperTip != null)
                _toolTip.SetToolTip(button, item.SuperTip.ToString());

            return button;
        }
    }
}
