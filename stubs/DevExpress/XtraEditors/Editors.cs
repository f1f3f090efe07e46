// Stand-in for DevExpress.XtraEditors' plain editors and containers (DevExpress is not served),
// each the nearest Windows Forms control: labels (sized to their text), buttons (a drop-down button
// opens its popup menu below itself), group and panel boxes, the save-file dialog, a check box
// (Click comes before the check changes, as in DevExpress), a track bar editor, and a split
// container whose fixed panel keeps its size (SplitterPosition). Repository items for the track
// bar, picture, hyperlink and check editors. Borders, captions of split panels and appearances are
// plain properties.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum PopupCloseMode { Normal, Cancel, Immediate, ButtonClick, CloseUpKey }
    public enum DropDownArrowStyle { Default, SplitButton, Show, Hide, ShowFocusRectangle }
    public enum FilterEditorViewMode { Visual, Text, VisualAndText, TextAndVisual, Standard }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// BorderStyle is only stored and no border is drawn in this stub, unlike DevExpress, where
        /// the label draws the chosen border.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
    }

    public class SimpleButton : Button
    {
    }

    public class DropDownButton : Button
    {
        public PopupMenu DropDownControl { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        /// <summary>
        /// DropDownArrowStyle is ignored, so any click on the button opens the menu in this stub,
        /// unlike DevExpress, where a split button raises Click from its main part and opens the
        /// menu only from its arrow.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            DropDownControl?.Show(this, new Point(0, Height));
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupElementLocation CustomHeaderButtonsLocation { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public class SplitGroupPanel : Panel
    {
        public bool ShowCaption { get; set; }
    }

    public class SplitContainerControl : SplitContainer
    {
        int _splitterPosition;

        public SplitContainerControl()
        {
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
        }

        public new SplitGroupPanel Panel1 { get; } = new SplitGroupPanel { Dock = DockStyle.Fill };
        public new SplitGroupPanel Panel2 { get; } = new SplitGroupPanel { Dock = DockStyle.Fill };
        public bool ShowCaption { get; set; }

        public new SplitFixedPanel FixedPanel
        {
            get => (SplitFixedPanel)base.FixedPanel;
            set { base.FixedPanel = (FixedPanel)value; SplitterPosition = _splitterPosition; }
        }

        /// <summary>The fixed panel's size (Panel1's when none is fixed).</summary>
        public int SplitterPosition
        {
            get => _splitterPosition;
            // A position that does not fit the control's current width or height is kept but not
            // applied, and it is not applied later when the control grows unless FixedPanel is set
            // again, unlike DevExpress, which keeps applying it.
            set
            {
                _splitterPosition = value;
                var size = Orientation == Orientation.Vertical ? Width : Height;
                var distance = FixedPanel == SplitFixedPanel.Panel2 ? size - value - SplitterWidth : value;
                if (distance > 0 && distance < size)
                    SplitterDistance = distance;
            }
        }
    }

    /// <summary>An editor holding a value.</summary>
    public class BaseEdit : Control
    {
        object _editValue;

        public object EditValue
        {
            get => _editValue;
            // Every set raises EditValueChanged in this stub, even when the new value equals the
            // old one, unlike DevExpress, which raises it only when the value changes.
            set { _editValue = value; OnEditValueChanged(); }
        }

        public event EventHandler EditValueChanged;

        protected virtual void OnEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A track bar in the range its repository item has when the value is set.</summary>
    public class TrackBarControl : BaseEdit
    {
        readonly TrackBar _trackBar = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None };
        readonly RepositoryItemTrackBar _properties;

        public TrackBarControl(RepositoryItemTrackBar properties)
        {
            _properties = properties;
            _trackBar.ValueChanged += (s, e) => EditValue = _trackBar.Value;
            EditValueChanged += (s, e) => properties.RaiseEditValueChanged(this);
            Controls.Add(_trackBar);
            Size = new Size(150, 30);
        }

        protected override void OnEditValueChanged()
        {
            _trackBar.Minimum = _properties.Minimum;
            _trackBar.Maximum = _properties.Maximum;
            var value = Convert.ToInt32(EditValue);
            if (value >= _trackBar.Minimum && value <= _trackBar.Maximum)
                _trackBar.Value = value;
            base.OnEditValueChanged();
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            AutoCheck = false;
            Properties.CaptionChanged += (s, e) => Text = Properties.Caption;
        }

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public string ToolTip { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Checked = !Checked;
        }
    }

    public class XtraSaveFileDialog : Component
    {
        public string Title { get; set; }
        public string Filter { get; set; }
        public string FileName { get; set; }
        public FormStartPosition StartPosition { get; set; }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (var dialog = new SaveFileDialog { Title = Title, Filter = Filter, FileName = FileName })
            {
                var result = dialog.ShowDialog(owner);
                FileName = dialog.FileName;
                return result;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum PictureStoreMode { Default, Image, ByteArray }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Ellipsis, Close, Right, Left, Up, Down, OK, Plus, Minus, Undo, Redo, Delete, Search, Clear, Separator, Combo }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 10;
        public AppearanceObject LabelAppearance { get; } = new AppearanceObject();

        /// <summary>Raised with the editor whose value the user changed.</summary>
        public event EventHandler EditValueChanged;

        internal void RaiseEditValueChanged(BaseEdit editor) => EditValueChanged?.Invoke(editor, EventArgs.Empty);
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureStoreMode PictureStoreMode { get; set; }
    }

    /// <summary>A grid column edited by it shows its values as links; a click on one raises Click.</summary>
    public class RepositoryItemHyperLinkEdit : RepositoryItem
    {
        public bool AutoHeight { get; set; }

        public event EventHandler Click;

        internal void RaiseClick(object sender) => Click?.Invoke(sender, EventArgs.Empty);
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string _caption;

        public string Caption { get => _caption; set { _caption = value; CaptionChanged?.Invoke(this, EventArgs.Empty); } }

        internal event EventHandler CaptionChanged;
    }
}
