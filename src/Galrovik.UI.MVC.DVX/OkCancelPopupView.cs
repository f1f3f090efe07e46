/*
 * Popup view that adds Ok and Cancel buttons to the inherited button panel and turns a click or
 * key press into a PopupResult. Accept and Cancel each ask an overridable hook whether to proceed:
 * on true they set Accept or Cancel and close the view, and on false they set NoAction and leave
 * it open. When AllowAcceptAsync is set, accepting goes to DoAcceptAsync instead, and the base
 * class sets no result there. Once the view has loaded, Enter and Escape on the parent form reach
 * the same paths as the buttons.
 */
using Galrovik;
using DevExpress.XtraBars.Navigation;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Galrovik.UI.MVC.DVX
{
    //----------------------------------------------------

    public class OkCancelPopupView : PopupView
    {
        // Auto-generated instance fields - do not modify!
        private IContainer components;
        /// <summary>
        /// The Ok button is protected, so subclasses can reach it; the Cancel button stays private.
        /// </summary>
        protected NavButton btnOk;
        private NavButton btnCancel;

        //----------------------------------------------------
        public OkCancelPopupView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Without a parent form no key handler is attached, so Enter and Escape do nothing
            // through this route.
            if (ParentForm != null)
                ParentForm.KeyUp += new KeyEventHandler(ParentForm_KeyUp);
        }

        private void ParentForm_KeyUp(
            object sender, 
            KeyEventArgs e)
        {
            // Return goes through InvokeAccept so the async setting applies as it does for the Ok
            // button. Escape calls Cancel directly, and neither key has the try/catch that the
            // click handlers use.
            if (e.KeyCode == Keys.Return)
                InvokeAccept();

            if (e.KeyCode == Keys.Escape)
                Cancel();
        }

        #region Components
        //----------------------------------------------------

        public Boolean Accept()
        {
            // For example, if DoAccept returns false, the result becomes NoAction, Close is
            // skipped, and the method returns false.
            PopupResult = DoAccept()
                ? PopupResult.Accept
                : PopupResult.NoAction;

            if (PopupResult == PopupResult.Accept)
                Close();

            return (PopupResult == PopupResult.Accept);
        }

        //----------------------------------------------------

        public void AcceptAsync()
        {
            // Unlike Accept, this path sets no PopupResult and calls no Close; the base
            // DoAcceptAsync does nothing.
            DoAcceptAsync();
        }

        //----------------------------------------------------( Cancel

        public Boolean Cancel()
        {
            // Cancel mirrors Accept: a false DoCancel leaves the view open with NoAction.
            PopupResult = DoCancel() 
                ? PopupResult.Cancel 
                : PopupResult.NoAction;

            if (PopupResult == PopupResult.Cancel)
                Close();

            return (PopupResult == PopupResult.Cancel);
        }

        //----------------------------------------------------) Cancel
        #endregion
        #region Properties

        protected Boolean AllowAcceptAsync { get; set; }

        #endregion
        #region Overridable methods

        /// <summary>
        /// By default accept and cancel both succeed, so either one closes the view.
        /// </summary>
        protected virtual Boolean DoAccept()
        {
            return true;
        }

        protected virtual void DoAcceptAsync()
        {
            return; 
        }

        protected virtual Boolean DoCancel()
        {
            return true;
        }
        #endregion
        #region Events, delegates & handlers

        private void DialogView_KeyUp(
            Object sender, 
            KeyEventArgs e)
        {
        
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        private void btnOk_ElementClick(
            Object sender, 
            NavElementEventArgs e)
        {
            // Exceptions raised while accepting are passed to ExceptionManager.Publish instead of
            // leaving the click handler.
            try
            {
                InvokeAccept();
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        protected virtual void InvokeAccept()
        {
            // This flag is the only thing that picks between the synchronous and asynchronous
            // accept.
            if (AllowAcceptAsync)
                AcceptAsync();
            else
                Accept();
        }

        private void btnCancel_ElementClick(
            Object sender, 
            NavElementEventArgs e)
        {
            try
            {
                Cancel();
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }
        #endregion
        // Default component disposal logic
        #region Default Component disposal logic
        //----------------------------------------------------

        protected override void Dispose(Boolean disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && components != null)
                components.Dispose();
             
            base.Dispose(disposing);
        }
        #endregion
        #region Visual component designer logic

        // Methods to create and switch visual components; do not modify!
        //----------------------------------------------------
        private void InitializeComponent()
        {
            btnOk = new NavButton();
            btnCancel = new NavButton();
            ((ISupportInitialize)buttonsPanel).BeginInit();
            SuspendLayout();
            // buttonsPanel
            buttonsPanel.Buttons.Add(btnOk);
            buttonsPanel.Buttons.Add(btnCancel);
            // btnOk
            btnOk.Alignment = NavButtonAlignment.Right;
            btnOk.Caption = "Ok";
            btnOk.Name = "btnOk";
            btnOk.ElementClick += btnOk_ElementClick;
            // btnCancel
            btnCancel.Alignment = NavButtonAlignment.Right;
            btnCancel.Caption = "Cancelar";
            btnCancel.Name = "btnCancel";
            btnCancel.ElementClick += btnCancel_ElementClick;
            // DialogView
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "OkCancelDialogView";
            ((ISupportInitialize)buttonsPanel).EndInit();
            ResumeLayout(false);
        }


        //----------------------------------------------------
        #endregion
    }

    //////////////////////////////////////////////////////////
}
