/*
 * Lists records in a read-only grid with check-box multi-selection, and forwards the toolbar's
 * new, edit, delete and refresh clicks to the CRUD controller. The controller fills the list
 * through IDataListView.List and then reports single changes through UpdateView. UpdateView
 * changes the bound list in place instead of reloading it. The grid is bound to bdsMain only when
 * the view loads at run time.
 */
using Galrovik.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

namespace Galrovik.UI.MVC.DVX
{
    /// <summary>
    /// Define a view for listing records on a grid.
    /// </summary>
    /// <seealso cref="Galrovik.UI.MVC.DVX.ChildView"/>
    /// <seealso cref="IDataListView"/>
    public partial class DataListView : ChildView, IDataListView
    {
        #region Properties
        /// <summary>
        /// Hides the base Controller with a cast to ICRUDControllerBase, which yields null if the
        /// base controller does not implement that interface.
        /// </summary>
        protected ICRUDControllerBase Controller => (base.Controller as ICRUDControllerBase);
        #endregion

        #region Ctor
        public DataListView() => InitializeComponent();
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            // The binding happens only at run time, so in the designer the grid stays unbound.
            if (!DesignMode)                
                gridControl.DataSource = bdsMain;
            base.OnLoad(e);
        }
        
        #region Event Handling
        /// <summary>
        /// Passes the record under the binding source's cursor. The new-record handler below passes
        /// null instead.
        /// </summary>
        private void ButtonShowEditor_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)            
            => Controller.Edit(bdsMain.Current, GetViewStyle());

        private void ButtonShowNew_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
            => Controller.Edit(null, GetViewStyle());

        private void ButtonRefreshEditor_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
            => Controller.Refresh();

        private void ButtonDelete_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            // Turns the checked row handles into their row objects. With nothing checked, an empty
            // array is passed to Delete. Delete's result goes straight to Message.
            var models = gridView.GetSelectedRows().Select(ri => gridView.GetRow(ri)).ToArray();
            Controller.Message(Controller.Delete(models));
        }
        #endregion

        #region IDataListView
        /// <summary>
        /// Replaces the whole data source, which discards any in-place changes made earlier by
        /// UpdateView.
        /// </summary>
        void IDataListView.List(System.Collections.Generic.IEnumerable<object> models)
            => bdsMain.DataSource = models;
        #endregion

        #region IDataOperationObserver
        /// <summary>
        /// Update and Delete find the listed entry by comparing controller-supplied UIDs, so the
        /// incoming model need not be the same instance as the listed one. For example, an Update
        /// for a model with UID 7 replaces the listed item whose UID is 7. Append adds the model at
        /// the end, and any other operation is ignored.
        /// </summary>
        public void UpdateView(object model, DataOperation operation)
        {
            if((operation == DataOperation.Update) || (operation == DataOperation.Delete)) 
            {                
                // A model with a null UID cannot be matched, so nothing changes.
                var modelUid = Controller.GetUIDValue(model);
                if (modelUid != null)
                {
                    var current = bdsMain.Cast<object>().FirstOrDefault(m => modelUid.Equals(Controller.GetUIDValue(m)));
                    if (current != null)
                    {
                        var itemIndex = bdsMain.List.IndexOf(current);
                        if (itemIndex >= 0)
                        {
                            if (operation == DataOperation.Update)
                            {
                                bdsMain.List[itemIndex] = model;
                                // Writing to the underlying list raises no change notification
                                // from the binding source, so ResetItem is needed to make the grid
                                // redraw that row.
                                bdsMain.ResetItem(itemIndex);
                            }
                            else bdsMain.RemoveAt(itemIndex);
                        }
                    }
                }
            }
            else if (operation == DataOperation.Append)
            {
                bdsMain.Add(model);
            }
        }
        #endregion
        private void gridView_DoubleClick(object sender, EventArgs e)
        {

        }
        #region Auto generated designer code

        private DevExpress.XtraBars.Navigation.NavButton btnAdd;
        private DevExpress.XtraBars.Navigation.NavButton btnEdit;
        private DevExpress.XtraBars.Navigation.NavButton btnDelete;
        private DevExpress.XtraBars.Navigation.NavButton btnRefresh;
        /// <summary>
        /// Protected so derived list views can reach the bound records.
        /// </summary>
        protected System.Windows.Forms.BindingSource bdsMain;
        protected DevExpress.XtraGrid.GridControl gridControl;
        protected DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private System.ComponentModel.IContainer components;
        #region Disposing
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Initializing
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            this.bdsMain = new System.Windows.Forms.BindingSource(this.components);
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAdd = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnEdit = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnDelete = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnRefresh = new DevExpress.XtraBars.Navigation.NavButton();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            //
            // toolBar
            //             
            this.toolBar.Buttons.Add(this.btnAdd);
            this.toolBar.Buttons.Add(this.btnEdit);
            this.toolBar.Buttons.Add(this.btnDelete);
            this.toolBar.Buttons.Add(this.btnRefresh);
            this.toolBar.Size = new System.Drawing.Size(578, 40);
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 40);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(578, 356);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.ReadOnly = true;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            // 
            // btnAdd
            // 
            this.btnAdd.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.btnAdd.Caption = "Novo";
            this.btnAdd.Name = "btnAdd";
            toolTipTitleItem1.Text = "Exibe a tela para criação de um novo registro";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnAdd.SuperTip = superToolTip1;
            this.btnAdd.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.ButtonShowNew_ElementClick);
            // 
            // btnEdit
            // 
            this.btnEdit.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.btnEdit.Caption = "Editar";
            this.btnEdit.Name = "btnEdit";
            toolTipTitleItem2.Text = "Coloca o registro selecionado em estado de edição";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnEdit.SuperTip = superToolTip2;
            this.btnEdit.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.ButtonShowEditor_ElementClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.btnDelete.Caption = "Excluir";
            this.btnDelete.Name = "btnDelete";
            toolTipTitleItem3.Text = "Excluir o(s) registro(s) selecionado(s)";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnDelete.SuperTip = superToolTip3;
            this.btnDelete.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.ButtonDelete_ElementClick);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.btnRefresh.Caption = "Atualizar";
            this.btnRefresh.Name = "btnRefresh";
            toolTipTitleItem4.Text = "Refaz a leitura dos dados";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnRefresh.SuperTip = superToolTip4;
            this.btnRefresh.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.ButtonRefreshEditor_ElementClick);
            // 
            // DataListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Name = "DataListView";
            this.Size = new System.Drawing.Size(578, 396);
            this.Controls.SetChildIndex(this.toolBar, 0);
            this.Controls.SetChildIndex(this.gridControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion        
    }
}    
