// Stand-in for DevExpress.XtraEditors' plain editors and containers (DevExpress is not served),
// each the nearest Windows Forms control: labels, buttons (a drop-down button opens its popup menu
// below itself), group and panel boxes, and the save-file dialog. Borders and appearances are
// plain properties.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum PopupCloseMode { Normal, Cancel, Immediate, ButtonClick, CloseUpKey }
    public enum DropDownArrowStyle { Default, SplitButton, Show, Hide, ShowFocusRectangle }
    public enum FilterEditorViewMode { Visual, Text, VisualAndText, TextAndVisual, Standard }

    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new BorderStyles BorderStyle { get; set; }
    }

    public class SimpleButton : Button
    {
    }

    public class DropDownButton : Button
    {
        public PopupMenu DropDownControl { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            DropDownControl?.Show(this, new Point(0, Height));
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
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
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Ellipsis, Close, Right, Left, Up, Down, OK, Plus, Minus, Undo, Redo, Delete, Search, Clear, Separator, Combo }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; }
    }
}
