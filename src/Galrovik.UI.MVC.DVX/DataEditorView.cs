/*
 * Provides a record editor whose toolbar offers new, list, delete, save, and save-and-close
 * actions, all carried out through the CRUD controller. Bound editors write into bdsMain, and
 * bdsMain always points at the current Model. Every handler except Delete first calls EndEdit so
 * that pending edits reach the model. It then saves through SaveCurrent and moves on to another
 * screen or closes only when the save did not return an Error. Delete reports its result and
 * closes without saving first.
 */
using Galrovik.Data;
using Galrovik.Feedback;
using DevExpress.XtraBars.Navigation;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Galrovik.UI.MVC.DVX
{
    /// <summary>
    /// This class handles the creation of data edition views.
    /// </summary>
    /// <seealso cref="Galrovik.UI.MVC.DVX.ChildView"/>
    /// <seealso cref="IDataEditorView"/>
    public partial class DataEditorView : ChildView, IDataEditorView
    {
        #region Properties
        /// <summary>
        /// The base controller viewed as the CRUD interface. Save, Add, List, Delete, Message and
        /// CloseDataEditor are all reached through this property.
        /// </summary>
        protected ICRUDControllerBase Controller => (base.Controller as ICRUDControllerBase);

        public override object Model
        {
            get => base.Model;
            set
            {
                base.Model = value;
                // Keeps the binding source pointing at the same object as the model, so bound
                // editors show the newly assigned record.
                bdsMain.DataSource = value;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns false only for an Error result. When silent, an Error is not reported. OK is
        /// always reported. Any other kind is not reported but still counts as success.
        /// </summary>
        private bool SaveCurrent(bool silent)
        {
            // saving memory changes persisting on db
            var msg = Controller.Save(Model);

            // just for the form being displayed along with a status bar
            if ((msg.Kind == Kind.Error) && (!silent))
                Controller.Message(msg);
            else if (msg.Kind == Kind.OK)
                Controller.Message(msg);

            return msg.Kind != Kind.Error;
        }
        #endregion

        #region Ctor
        public DataEditorView() => this.InitializeComponent();
        #endregion
        
        #region Auto generated designer code
        private DevExpress.XtraBars.Navigation.NavButton btnAdd;
        private DevExpress.XtraBars.Navigation.NavButton btnList;
        private DevExpress.XtraBars.Navigation.NavButton btnDelete;
        private DevExpress.XtraBars.Navigation.NavButton btnSave;
        private DevExpress.XtraBars.Navigation.NavButton btnSaveAndClose;
        /// <summary>
        /// Protected, so derived editors can bind their own controls to it. It is created with
        /// components as its container, so disposing components also disposes it.
        /// </summary>
        protected System.Windows.Forms.BindingSource bdsMain;
        private System.ComponentModel.IContainer components;

        private void btnAdd_ElementClick(object sender, NavElementEventArgs e)
        {
            // The pending record is saved quietly first. If that save fails, the screen stays put
            // so no changes are lost.
            bdsMain.EndEdit();
            if (SaveCurrent(true))
                Controller.Add(GetViewStyle());
        }

        /// <summary>
        /// Unlike Save, Save &amp; Close and Delete, Add and List have no try block, so an
        /// exception from them is not published here.
        /// </summary>
        private void btnList_ElementClick(object sender, NavElementEventArgs e)
        {
            bdsMain.EndEdit();
            // Quiet save, as in Add. If Save returns Error, nothing is shown, the editor stays
            // open, and neither List nor CloseDataEditor runs.
            if (SaveCurrent(true))
            {
                Controller.List(GetViewStyle());
                // Runs after List, so the editor closes only once the list has been requested.
                Controller.CloseDataEditor();
            }
        }

        private void btnDelete_ElementClick(object sender, NavElementEventArgs e)
        {
            try
            {
                // The delete result is always reported and the editor then closes. Only an
                // exception keeps it open, and that exception is published instead of propagating.
                Controller.Message(Controller.Delete(Model));
                Controller.CloseDataEditor();
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        private void btnSave_ElementClick(object sender, NavElementEventArgs e)
        {
            try
            {
                // Pushes values still held by bound editors into the model, so they are included
                // in the save.
                bdsMain.EndEdit();
                // Not silent, so an Error is reported to the user. The result is ignored here, so
                // the editor stays open either way.
                SaveCurrent(false);
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        private void btnSaveAndClose_ElementClick(object sender, NavElementEventArgs e)
        {
            try
            {
                bdsMain.EndEdit();
                // Closes only when the save did not return an Error.
                if (SaveCurrent(false))
                    Controller.CloseDataEditor();
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        /// <summary>
        /// Disposes the designer-owned components, bdsMain among them, before the base class
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The five buttons are appended to the inherited toolBar in this order: Add, List, Delete,
        /// Save, Save &amp; Close. Each button's ElementClick is wired to its handler here, so
        /// removing a line below detaches that action.
        /// </summary>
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
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            this.bdsMain = new System.Windows.Forms.BindingSource(this.components);
            this.btnAdd = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnList = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnDelete = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnSave = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnSaveAndClose = new DevExpress.XtraBars.Navigation.NavButton();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMain)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Buttons.Add(this.btnAdd);
            this.toolBar.Buttons.Add(this.btnList);
            this.toolBar.Buttons.Add(this.btnDelete);
            this.toolBar.Buttons.Add(this.btnSave);
            this.toolBar.Buttons.Add(this.btnSaveAndClose);
            this.toolBar.Size = new System.Drawing.Size(905, 40);
            // 
            // btnAdd
            // 
            this.btnAdd.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.btnAdd.Caption = "Novo";
            this.btnAdd.Name = "btnAdd";
            toolTipTitleItem1.Text = "Cria um novo registro";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnAdd.SuperTip = superToolTip1;
            this.btnAdd.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.btnAdd_ElementClick);
            // 
            // btnList
            // 
            this.btnList.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.btnList.Caption = "Listar";
            this.btnList.Name = "btnList";
            toolTipTitleItem2.Text = "Lista os registros cadastrados";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnList.SuperTip = superToolTip2;
            this.btnList.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.btnList_ElementClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.btnDelete.Caption = "Excluir";
            this.btnDelete.Name = "btnDelete";
            toolTipTitleItem3.Text = "Exclui o registro corrente";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnDelete.SuperTip = superToolTip3;
            this.btnDelete.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.btnDelete_ElementClick);
            // 
            // btnSave
            // 
            this.btnSave.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.btnSave.Caption = "Salvar";
            this.btnSave.Name = "btnSave";
            toolTipTitleItem4.Text = "Salva as alterações pendentes";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnSave.SuperTip = superToolTip4;
            this.btnSave.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.btnSave_ElementClick);
            // 
            // btnSaveAndClose
            // 
            this.btnSaveAndClose.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.btnSaveAndClose.Caption = "Salvar & Fechar";
            this.btnSaveAndClose.Name = "btnSaveAndClose";
            toolTipTitleItem5.Text = "Salva as alterações pendentes e fecha a tela de edição";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnSaveAndClose.SuperTip = superToolTip5;
            this.btnSaveAndClose.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.btnSaveAndClose_ElementClick);
            // 
            // DataEditorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataEditorView";
            this.Size = new System.Drawing.Size(905, 431);
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMain)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
