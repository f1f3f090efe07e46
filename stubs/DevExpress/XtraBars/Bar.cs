// Stand-in for DevExpress.XtraBars.Bar, BarManager, the bar items and PopupMenu (DevExpress is not
// served). A bar is a strip and a popup menu a context menu; each item shows in them as a strip
// item (a button, a label, or a drop-down for a sub-item or a button that drops a popup menu) or a
// menu item, carrying its caption, image, tooltip, visibility, alignment and shortcut; a click
// raises the item's ItemClick. An edit item shows its editor (a track bar) and keeps its value;
// the manager keeps its items and sets a control's popup menu; dock controls and appearances are
// plain properties.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        readonly Action<BarItem> _added;
        internal LinksInfo(Action<BarItem> added) { _added = added; }

        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (var link in links)
                Add(link);
        }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            _added?.Invoke(item.Item);
        }
    }

    public class BarItemImageOptions
    {
        readonly BarItem _item;
        Image _image;
        internal BarItemImageOptions(BarItem item) { _item = item; }

        public Image Image { get => _image; set { _image = value; _item.Update(); } }
        public Image LargeImage { get; set; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
    }

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    public abstract class BarItem : Component
    {
        readonly List<ToolStripItem> _links = new List<ToolStripItem>();
        string _caption;
        BarItemVisibility _visibility;
        BarItemLinkAlignment _alignment;
        SuperToolTip _superTip;
        BarShortcut _shortcut;

        protected BarItem() { ImageOptions = new BarItemImageOptions(this); }

        public string Caption { get => _caption; set { _caption = value; Update(); } }
        public BarItemVisibility Visibility { get => _visibility; set { _visibility = value; Update(); } }
        public BarItemLinkAlignment Alignment { get => _alignment; set { _alignment = value; Update(); } }
        public SuperToolTip SuperTip { get => _superTip; set { _superTip = value; Update(); } }
        public BarItemImageOptions ImageOptions { get; }
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        public int Id { get; set; }
        public string Name { get; set; }
        public BarShortcut ItemShortcut { get => _shortcut; set { _shortcut = value; Update(); } }
        /// <summary>
        /// ShowItemShortcut is never read in this stub, so a menu link shows its shortcut even when
        /// this is False, unlike DevExpress, which then hides it.
        /// </summary>
        public DefaultBoolean ShowItemShortcut { get; set; }

        public event ItemClickEventHandler ItemClick;

        protected void OnItemClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        /// <summary>The item as shown in a bar, or in a menu.</summary>
        internal ToolStripItem CreateLink(bool inMenu)
        {
            var link = DoCreateLink(inMenu);
            _links.Add(link);
            Update();
            return link;
        }

        protected virtual ToolStripItem DoCreateLink(bool inMenu)
        {
            var link = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            link.Click += (s, e) => OnItemClick();
            return link;
        }

        internal void Update()
        {
            foreach (var link in _links)
            {
                link.Text = _caption;
                link.Image = ImageOptions.Image;
                link.ToolTipText = _superTip?.ToString();
                link.Available = _visibility == BarItemVisibility.Always || _visibility == BarItemVisibility.OnlyInRuntime;
                link.Alignment = _alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
                if (link is ToolStripMenuItem menuItem && _shortcut != null)
                    menuItem.ShortcutKeys = _shortcut.Key;
            }
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        /// <summary>
        /// The manager argument is ignored in this stub, unlike DevExpress, where this constructor
        /// also adds the item to that manager's Items.
        /// </summary>
        public BarButtonItem(BarManager manager, string caption) { Caption = caption; }

        public BarButtonStyle ButtonStyle { get; set; }
        public bool ActAsDropDown { get; set; }
        public PopupMenu DropDownControl { get; set; }

        protected override ToolStripItem DoCreateLink(bool inMenu)
        {
            if (inMenu || ButtonStyle != BarButtonStyle.DropDown || DropDownControl == null)
                return base.DoCreateLink(inMenu);
            return new ToolStripDropDownButton { DropDown = DropDownControl };
        }
    }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    /// <summary>
    /// No Checked state or check event in this stub, unlike DevExpress, whose BarCheckItem keeps
    /// and toggles a checked state.
    /// </summary>
    public class BarCheckItem : BarItem
    {
    }

    /// <summary>Shows its editor (a track bar); the value is shared by the item and its editors.</summary>
    public class BarEditItem : BarItem
    {
        readonly List<XtraEditors.BaseEdit> _editors = new List<XtraEditors.BaseEdit>();
        object _editValue;

        public XtraEditors.Repository.RepositoryItem Edit { get; set; }

        public object EditValue
        {
            get => _editValue;
            set
            {
                _editValue = value;
                foreach (var editor in _editors.Where(e => !Equals(e.EditValue, value)))
                    editor.EditValue = value;
            }
        }

        protected override ToolStripItem DoCreateLink(bool inMenu)
        {
            // Only a track-bar editor is hosted in this stub; any other Edit shows as a plain
            // button or menu item, unlike DevExpress, which shows the item's editor whatever its
            // kind.
            if (!(Edit is XtraEditors.Repository.RepositoryItemTrackBar trackBar))
                return base.DoCreateLink(inMenu);
            var editor = new XtraEditors.TrackBarControl(trackBar);
            if (_editValue != null)
                editor.EditValue = _editValue;
            editor.EditValueChanged += (s, e) => _editValue = editor.EditValue;
            _editors.Add(editor);
            return new ToolStripControlHost(editor);
        }
    }

    public class BarStaticItem : BarItem
    {
        protected override ToolStripItem DoCreateLink(bool inMenu)
        {
            return new ToolStripLabel();
        }
    }

    /// <summary>Shows its links as a drop-down.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { LinksPersistInfo = new LinksInfo(null); }

        public LinksInfo LinksPersistInfo { get; }

        protected override ToolStripItem DoCreateLink(bool inMenu)
        {
            var link = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            link.DropDownItems.AddRange(LinksPersistInfo.Select(l => l.Item.CreateLink(true)).ToArray());
            return link;
        }
    }

    public class SkinBarSubItem : BarSubItem
    {
    }

    public class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { }
        public BarManager(IContainer container) { container.Add(this); }

        public Collection<BarDockControl> DockControls { get; } = new Collection<BarDockControl>();
        public BarItems Items { get; } = new BarItems();
        public XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new XtraEditors.Repository.RepositoryItemCollection();
        public Control Form { get; set; }
        public int MaxItemId { get; set; }

        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            control.ContextMenuStrip = menu;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub, unlike DevExpress, where changes made
        /// between them are applied together at EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }
    }

    public class Bar : ToolStrip
    {
        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }

        public void AddItem(BarItem item)
        {
            Items.Add(item.CreateLink(false));
        }
    }

    public class PopupMenu : ContextMenuStrip, ISupportInitialize
    {
        public PopupMenu() { LinksPersistInfo = new LinksInfo(AddItem); }
        public PopupMenu(IContainer container) : this() { container.Add(this); }

        public LinksInfo LinksPersistInfo { get; }
        public BarManager Manager { get; set; }

        public void AddItem(BarItem item)
        {
            Items.Add(item.CreateLink(true));
        }

        public void ClearLinks()
        {
            Items.Clear();
        }

        public void ShowPopup(Point position)
        {
            Show(position);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
