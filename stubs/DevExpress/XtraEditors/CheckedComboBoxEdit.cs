// Stand-in for DevExpress.XtraEditors.CheckedComboBoxEdit, CheckedListBoxControl and their
// repository items (DevExpress is not served). Both show the items' descriptions with check boxes
// (the list in place, the combo box in a drop-down under its text, which lists the checked ones).
// A check written by the user raises ItemCheck with the item's index; the drop-down's checks are
// kept when it closes normally and undone when it is cancelled (Escape), and each close raises
// CloseUp with that close mode. Sorting orders what is shown, not the Items collection.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled)
        {
            Value = value;
            Description = description;
            CheckState = checkState;
            Enabled = enabled;
        }

        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; }
        public override string ToString() => Description;
    }

    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {
        internal event EventHandler Changed;

        public CheckedListBoxItem Add(object value, string description, CheckState checkState, bool enabled)
        {
            var item = new CheckedListBoxItem(value, description, checkState, enabled);
            Add(item);
            return item;
        }

        protected override void InsertItem(int index, CheckedListBoxItem item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; }
        public CheckState State { get; }
    }

    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(PopupCloseMode closeMode) { CloseMode = closeMode; }
        public PopupCloseMode CloseMode { get; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    public enum EditValueTypeCollection { CSV, List }

    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, unlike DevExpress, where they bracket
        /// initialization so that settings made between them take effect at EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItem
    {
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public bool AllowFocused { get; set; }
        public bool AllowMultiSelect { get; set; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        /// <summary>
        /// EditValueType is only stored, and this stub's editor has no EditValue at all, unlike
        /// DevExpress, where EditValue holds the checked items' values as one comma-separated
        /// string or as a list, as this setting chooses.
        /// </summary>
        public EditValueTypeCollection EditValueType { get; set; }

        public event CloseUpEventHandler CloseUp;

        internal void RaiseCloseUp(object sender, PopupCloseMode mode)
        {
            CloseUp?.Invoke(sender, new CloseUpEventArgs(mode));
        }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons)
                Add(button);
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class CheckedListBoxControl : UserControl, ISupportInitialize
    {
        readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        CheckedListBoxItem[] _shown = new CheckedListBoxItem[0];
        bool _filling;

        public CheckedListBoxControl() : this(new CheckedListBoxItemCollection())
        {
            Items.Changed += (s, e) => Fill();
        }

        internal CheckedListBoxControl(CheckedListBoxItemCollection items)
        {
            Items = items;
            _list.ItemCheck += (s, e) =>
            {
                if (_filling)
                    return;
                var item = _shown[e.Index];
                item.CheckState = e.NewValue;
                ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(Items.IndexOf(item), e.NewValue));
            };
            Controls.Add(_list);
        }

        public CheckedListBoxItemCollection Items { get; }
        public bool CheckOnClick { get => _list.CheckOnClick; set => _list.CheckOnClick = value; }
        /// <summary>
        /// IncrementalSearch and SelectionMode are only stored and change nothing in the shown
        /// list, unlike DevExpress, where they decide whether typing finds an item and how items
        /// are selected.
        /// </summary>
        public bool IncrementalSearch { get; set; }
        public SelectionMode SelectionMode { get; set; }
        public SortOrder SortOrder { get; set; }

        public event Controls.ItemCheckEventHandler ItemCheck;

        /// <summary>Shows the items again as they are now.</summary>
        internal void Fill()
        {
            _filling = true;
            // Under Mono a refilled list keeps drawing the old check boxes unless it is redrawn whole.
            _list.BeginUpdate();
            _list.Items.Clear();
            _shown = (SortOrder == SortOrder.None ? Items.AsEnumerable() : SortOrder == SortOrder.Ascending
                ? Items.OrderBy(i => i.Description) : Items.OrderByDescending(i => i.Description)).ToArray();
            foreach (var item in _shown)
                _list.Items.Add(item.Description, item.CheckState);
            _list.EndUpdate();
            _filling = false;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckedComboBoxEdit : Control
    {
        readonly ToolStripDropDown _popup = new ToolStripDropDown { AutoClose = true };
        readonly CheckedListBoxControl _list;
        CheckState[] _before;
        bool _cancel;

        public CheckedComboBoxEdit()
        {
            Properties.Items.Changed += (s, e) => Invalidate();
            _popup.Closing += (s, e) => _cancel = e.CloseReason == ToolStripDropDownCloseReason.Keyboard;
            _popup.Closed += (s, e) => Close(_cancel ? PopupCloseMode.Cancel : PopupCloseMode.Normal);
            _list = new CheckedListBoxControl(Properties.Items);
            _popup.Items.Add(new ToolStripControlHost(_list) { AutoSize = false });
            BackColor = SystemColors.Window;
            Cursor = Cursors.Hand;
        }

        public RepositoryItemCheckedComboBoxEdit Properties { get; } = new RepositoryItemCheckedComboBoxEdit();

        public override string Text
        {
            get => string.Join(", ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Description));
            set { }
        }

        public bool IsPopupOpen => _before != null;

        public void ShowPopup()
        {
            if (IsPopupOpen)
                return;
            _before = Properties.Items.Select(i => i.CheckState).ToArray();
            _list.Fill();
            _popup.Items[0].Size = new Size(Width, 20 + 18 * Math.Min(10, Properties.Items.Count));
            if (IsHandleCreated)
                _popup.Show(this, new Point(0, Height));
        }

        public void ClosePopup() => Close(PopupCloseMode.Normal);

        public void CancelPopup() => Close(PopupCloseMode.Cancel);

        void Close(PopupCloseMode mode)
        {
            if (!IsPopupOpen)
                return;
            if (mode == PopupCloseMode.Cancel)
                for (var i = 0; i < _before.Length && i < Properties.Items.Count; i++)
                    Properties.Items[i].CheckState = _before[i];
            _before = null;
            _cancel = false;
            if (_popup.Visible)
                _popup.Close();
            Invalidate();
            Properties.RaiseCloseUp(this, mode);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ShowPopup();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(e.Graphics, Text + "  ▾", Font, new Rectangle(3, 0, Width - 6, Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
