/*
 * The main window of the analysis app. It loads the environments, shows the current environment
 * and its sectors, and keeps the status bar and navigation buttons in step with the extractor
 * service and the last processing run. On load it starts the service if jobs are pending, and on
 * close it stops the service if nothing is pending. Every data refresh goes through RefreshViews,
 * which first writes the sector choice and reference date onto the current environment and then
 * asks the active analysis view to reload. Several handlers share the last known service status in
 * extratorServiceStatus, and OnClosed reads it.
 */
using Galrovik;
using Galrovik.DataAnnotations;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using Selsato.Analise.Controller;
using Selsato.Analise.Extrator;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Selsato.Analise.Views
{
    public partial class PrincipalView : Galrovik.UI.MVC.DVX.PrincipalViewSDI, IUpdateExecucaoInfoObserver, IExtratorManagerCallback
    {
        /// <summary>
        /// Milliseconds for tmUpdate. The constructor applies it, replacing the interval set in the
        /// designer.
        /// </summary>
        private const Int32 SIntervaloAtualizacao = 1000;
        /// <summary>
        /// Last service status this form read or set through a proxy. OnClosed decides from it
        /// whether to stop the service.
        /// </summary>
        private ExtratorServiceStatus extratorServiceStatus;
        private MenuView _menuView;
        /// <summary>
        /// These are kept as fields so that the observer Update can recolor the button and rewrite
        /// its tooltip after setup.
        /// </summary>
        private NavButton _btnStatusExtrator = new NavButton();
        private ToolTipTitleItem _btnStatusExtratorToolTipTitleItem = new ToolTipTitleItem();
        private ToolTipItem _btnStatusExtratorToolTipItem = new ToolTipItem();

        public PrincipalView()
        {
            InitializeComponent();

            // Items appear on the status bar in the order they are added here.
            statusBar.AddItem(mnAjuda);
            statusBar.AddItem(lblRefreshStatus);
            statusBar.AddItem(btnRefresh);
            statusBar.AddItem(lblDataValidade);
            btnStatusServico.Alignment = BarItemLinkAlignment.Right;
            statusBar.AddItem(btnStatusServico);

            lblDataValidade.Caption = "Validade: " + ControleValidade.Current.DataValidade.ToShortDateString();

            tmUpdate.Interval = SIntervaloAtualizacao;
            if (!DesignMode)
            {
                // Runs every time the UI thread goes idle. The refresh label shows only while the
                // timer is running, and the refresh button shows only when the active view is an
                // analysis view.
                Application.Idle += (s, ev) =>
                {
                    lblRefreshStatus.Visibility = tmUpdate.Enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
                    btnRefresh.Visibility = CurrentView is IAnaliseView ? BarItemVisibility.Always : BarItemVisibility.Never;
                };
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            var ambientes = ApplicationBroker.Current.CreateAmbienteService().GetAmbientes();
            bdsAmbiente.DataSource = ambientes;
            tmUpdate.Enabled = false;

            // Puts the environment selector right after the last left-aligned nav button. Last()
            // throws if no button is left-aligned.
            var navBtnPos = mainNavPanel.Buttons.IndexOf(mainNavPanel.Buttons.Where(b => b.Alignment == NavButtonAlignment.Left).Last());
            mainNavPanel.Buttons.Insert(navBtnPos + 1, navBtnSelecionaAmbiente);

            // The status button is appended after the selector has been inserted, so it ends up
            // last among the buttons.
            TrataBotoesStatusExtrator();
            TrataBotoesServicoExtrator();

            // Reads AmbienteCorrente without a null check, so a current environment must already
            // be set when the form loads.
            ExibeAmbienteCorrente();

            var pendingJobs = ApplicationBroker.Current.CreateExtratorService().FindAllPendingJobs().Count();
            var proxy = new ExtratorManagerClient(this);
            this.extratorServiceStatus = proxy.GetStatus();

            // Example: with 3 pending jobs and the service Stopped, Toggle is called so the jobs
            // get processed. With 0 pending jobs, the service is left as it is.
            if (pendingJobs > 0 && extratorServiceStatus != ExtratorServiceStatus.Ready)
            {
                this.extratorServiceStatus = proxy.Toggle();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            var proxy = new ExtratorManagerClient(this);
            var extratorService = ApplicationBroker.Current.CreateExtratorService();
            try
            {
                var pendings = extratorService.FindAllPendingJobs().Count();
                // Stops the service only when nothing is pending and the stored status is Ready.
                // Failures are published instead of thrown, so closing the form still completes.
                if (pendings == 0 && extratorServiceStatus == ExtratorServiceStatus.Ready)
                {
                    proxy.Toggle();
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        #region PRIVATE METHODS

        // Trata botões exibidos na barra de status
        private void TrataBotoesServicoExtrator()
        {
            // This proxy is captured by all four handlers below, so it stays alive as long as they
            // are attached.
            var proxy = new ExtratorManagerClient(this);
            proxy.Faulted += (s, ev) =>
            {
                TrataExibicaoBotoesServicoExtrator(ExtratorServiceStatus.Faulted);
            };
            // On reconnection, the status is asked for again rather than taken from the event.
            proxy.Connected += (s, ev) =>
            {
                TrataExibicaoBotoesServicoExtrator(proxy.GetStatus());
            };

            try
            {
                proxy.TryInitChannel();
                proxy.InitCallback();
                this.extratorServiceStatus = proxy.GetStatus();
                TrataExibicaoBotoesServicoExtrator(this.extratorServiceStatus);
            }
            catch
            {
                TrataExibicaoBotoesServicoExtrator(ExtratorServiceStatus.Faulted);
            }
            btnAcaoServico.ItemClick += (object s, ItemClickEventArgs ev) =>
            {
                try
                {
                    // Toggle returns the new status, which is stored and shown right away.
                    this.extratorServiceStatus = proxy.Toggle();
                    TrataExibicaoBotoesServicoExtrator(this.extratorServiceStatus);
                }
                catch (Exception ex)
                {
                    ExceptionManager.Publish(ex);
                }
            };
            btnSairServico.ItemClick += (object s, ItemClickEventArgs ev) =>
            {
                try
                {
                    proxy.TryFinish();
                }
                catch (Exception ex)
                {
                    ExceptionManager.Publish(ex);
                }
            };
        }

        // Trata botões exibidos na barra de navegação
        private void TrataBotoesStatusExtrator()
        {
            _btnStatusExtrator.Caption = "ST";
            _btnStatusExtrator.Appearance.BackColor = Color.Red;
            _btnStatusExtrator.Alignment = NavButtonAlignment.Right;
            _btnStatusExtrator.Appearance.TextOptions.HAlignment = HorzAlignment.Center;

            _btnStatusExtrator.ElementClick += BtnStatusExtrator_ElementClick;

            var btnSuperTooltip = new SuperToolTip();
            _btnStatusExtratorToolTipTitleItem.Text = "Status do último processamento";
            btnSuperTooltip.Items.Add(_btnStatusExtratorToolTipTitleItem);
            btnSuperTooltip.Items.Add(_btnStatusExtratorToolTipItem);

            mainNavPanel.Buttons.Add(_btnStatusExtrator);
            _btnStatusExtrator.SuperTip = btnSuperTooltip;

            // Registers this form, so the controller will call IUpdateExecucaoInfoObserver.Update
            // with each new execution info.
            ApplicationBroker.Current.CreateExecucaoInfoController().RegisterUpdateExecucaoInfoObserver(this);
        }
        private void TrataExibicaoBotoesServicoExtrator(ExtratorServiceStatus status)
        {
            // Ready maps to "Executando"/"Parar", Stopped maps to "Parado"/"Iniciar", and any
            // other status maps to "Desconectado"/"Iniciar". The exit item is hidden only for
            // Faulted.
            var btn = status != ExtratorServiceStatus.Ready ? "Iniciar" : "Parar";
            var statusServico = status == ExtratorServiceStatus.Ready ? "Executando" : (status == ExtratorServiceStatus.Stopped ? "Parado" : "Desconectado");
            btnStatusServico.Caption = statusServico;
            btnAcaoServico.Caption = btn;
            btnSairServico.Visibility = status == ExtratorServiceStatus.Faulted ? BarItemVisibility.Never : BarItemVisibility.Always;
        }

        #endregion

        protected override Galrovik.UI.MVC.IMenuView DoGetMenuView()
        {
            // The menu view is created on first request and the same instance is reused
            // afterwards.
            if (_menuView == null)
            {
                _menuView = new MenuView();
            }

            return _menuView;
        }

        private void tmUpdate_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped before refreshing, so each start gives one refresh.
                // Exceptions are swallowed because no user action started this refresh.
                tmUpdate.Enabled = false;
                RefreshViews(false);
            }
            catch
            {
            }
        }

        private void OnInputsCloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            // Refreshes only when the sector popup is closed without cancelling. The validation
            // error for having no sector checked is shown in a message box.
            if (e.CloseMode != PopupCloseMode.Cancel)
            {
                try
                {
                    RefreshViews(true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void btnRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                RefreshViews(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void navBtnSelecionaAmbiente_ElementClick(object sender, NavElementEventArgs e)
        {
            try
            {
                SelecionaAmbiente();
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        private void BtnStatusExtrator_ElementClick(object sender, NavElementEventArgs e)
        {
            try
            {
                ApplicationBroker.Current.CreateExecucaoInfoController().ShowInfoDetalhada();
                // Refreshes after the detail dialog returns.
                RefreshViews(true);
            }
            catch (Exception ex)
            {
                PrincipalController.Current.ShowMessage(ExceptionManager.Publish(ex));
            }
        }

        #region METODOS

        /// <summary>
        /// Copies the checked sectors onto the current environment only when displayValidations is
        /// true. A false call just updates DataReferencia.
        /// </summary>
        private void AssignParametrosAmbiente(Boolean displayValidations)
        {
            if (AnaliseEnvironmentManager.Current.AmbienteCorrente != null)
            {
                var ambiente = AnaliseEnvironmentManager.Current.AmbienteCorrente;
                var setores = this.cbbSetores.Properties.Items.Where(ite => ite.CheckState == CheckState.Checked).Select(ite => (Setor)ite.Value).ToList();
                if (displayValidations)
                {
                    // Throws when validating with no sector checked. The caller must catch it: the
                    // button and popup handlers show it in a message box, and DoShowView lets it
                    // propagate.
                    if (setores.Count == 0)
                    {
                        throw new Exception("Selecione pelo menos um setor");
                    }

                    ambiente.SetoresSelecionados = setores;
                }

                // Recuperar última data de atualização
                var executionInfo = ApplicationBroker.Current.CreateExecucaoInfoService().GetExecucaoInfoResumida(AnaliseEnvironmentManager.Current.AmbienteCorrente);
                // Uses the end time of the last run as the reference date. If that run has no end
                // time yet, the current time is used.
                ambiente.DataReferencia = executionInfo.DataFim.HasValue ? executionInfo.DataFim.Value : DateTime.Now;
            }
            else
            {
                // With no environment, nothing is assigned. A warning appears only when
                // validating, and the caller still refreshes the view.
                if (displayValidations) ShowWarning("Selecione um ambiente");
            }
        }



        private void RefreshViews(Boolean displayValidations)
        {
            // Cancels any pending timer refresh, so a manual refresh and a timer refresh cannot
            // both run.
            this.tmUpdate.Enabled = false;

            AssignParametrosAmbiente(displayValidations);

            var view = CurrentView as IAnaliseView;
            if (view != null)
            {
                view.RefreshData();
            }
        }

        /// <summary>
        /// Turns on the one-shot timer only when an analysis view is active. tmUpdate_Tick then
        /// performs the refresh.
        /// </summary>
        private void StartRefresh()
        {
            var view = CurrentView as IAnaliseView;
            if (view != null)
            {
                this.tmUpdate.Enabled = true;
            }
        }

        protected override void DoShowView(Galrovik.UI.MVC.IView view)
        {
            if (view is IAnaliseView)
            {
                // RefreshViews acts on CurrentView as it stands when called, which is before
                // base.DoShowView runs.
                RefreshViews(true);
            }

            base.DoShowView(view);
        }

        private void SelecionaAmbiente()
        {
            // A null result means nothing was selected, and the current display is kept.
            var ambiente = ApplicationBroker.Current.CreateAmbienteController().Seleciona();

            if (ambiente != null)
            {
                ExibeAmbienteCorrente();
            }
        }

        private void ExibeAmbienteCorrente()
        {
            var ambiente = AnaliseEnvironmentManager.Current.AmbienteCorrente;
            this.navBtnSelecionaAmbiente.Caption = ambiente.Nome;
            var setores = ambiente.Fazenda.Setores;
            // Rebuilds the sector list from the farm's sectors. A sector is checked only if it is
            // already in SetoresSelecionados.
            this.cbbSetores.Properties.Items.Clear();
            foreach (var setor in setores)
            {
                var selecionado = ambiente.SetoresSelecionados.Contains(setor);
                this.cbbSetores.Properties.Items.Add(setor, setor.Nome, selecionado ? CheckState.Checked : CheckState.Unchecked, true);
            }

            // Uses false here, so loading the list does not overwrite the selected sectors or
            // raise validation errors.
            RefreshViews(false);
        }

        #endregion

        #region IUpdateExecucaoInfoObserver Members

        void IUpdateExecucaoInfoObserver.Update(ExecucaoInfo execucaoInfo)
        {
            // The tooltip text is refreshed for every status. The color and caption change only
            // for the four statuses the switch handles.
            _btnStatusExtratorToolTipItem.Text = String.Format(Selsato.Analise.Properties.Resources.StatusExecucaoTooltip, execucaoInfo.StatusExecucao.GetEnumDescription(), execucaoInfo.DataInicio.ToShortDateTimeString(),
                (execucaoInfo.DataFim.HasValue ? execucaoInfo.DataFim.Value.ToShortDateTimeString() : null));

            switch (execucaoInfo.StatusExecucao)
            {
                case StatusExecucao.Pendente:
                    _btnStatusExtrator.Appearance.BackColor = Color.Gray;
                    _btnStatusExtrator.Caption = "Processamento pendente";
                    break;
                case StatusExecucao.Processando:
                    _btnStatusExtrator.Appearance.BackColor = Color.Blue;
                    _btnStatusExtrator.Caption = "Processando";
                    break;
                case StatusExecucao.Sucesso:
                    _btnStatusExtrator.Appearance.BackColor = Color.Green;
                    _btnStatusExtrator.Caption = "Processamento Concluído \nem " + (execucaoInfo.DataFim.HasValue ? execucaoInfo.DataFim.Value.ToShortDateTimeString() : null);
                    break;
                case StatusExecucao.Erro:
                    _btnStatusExtrator.Appearance.BackColor = Color.Red;
                    _btnStatusExtrator.Caption = "Processamento com Erro";
                    break;
            }

            // The tooltip title takes the button's current color, or keeps the previous one when
            // the status matched no case.
            _btnStatusExtratorToolTipTitleItem.Appearance.BackColor = _btnStatusExtrator.Appearance.BackColor;
        }
        /// <summary>
        /// Service callback that updates only the captions and visibility. The stored
        /// extratorServiceStatus is not changed here.
        /// </summary>
        public void OnAtualizaStatus(ExtratorServiceStatus novoStatus)
        {
            TrataExibicaoBotoesServicoExtrator(novoStatus);
        }

        #endregion

        private void MnManual_ItemClick(object sender, ItemClickEventArgs e)
        {
            ((PrincipalController)Galrovik.UI.MVC.PrincipalController.Current).ShowManual();
        }

        private void MnVideoAulas_ItemClick(object sender, ItemClickEventArgs e)
        {
            ((PrincipalController)Galrovik.UI.MVC.PrincipalController.Current).ShowVideoAula();
        }

        /// <summary>
        /// Overload that takes plain EventArgs. It starts the timed refresh instead of refreshing
        /// at once.
        /// </summary>
        private void OnInputsCloseUp(object sender, EventArgs e)
        {
            StartRefresh();
        }
    }
}
