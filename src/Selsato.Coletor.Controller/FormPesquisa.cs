/*
 * A search dialog over a DevExpress grid. CarregaDados binds the data and seeds the find panel.
 * Enter or a double-click stores the first column of the first selected row in valorSelecionado
 * and closes the form; Escape closes it without changing that value.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;


namespace Selsato.Coletor.Controller
{
    public partial class FormPesquisa : Form
    {
        /// <summary>
        /// The caller reads this after the form closes. It stays unset when the user cancels.
        /// </summary>
        public string valorSelecionado { get; set; }

        #region Construtor
        public FormPesquisa()
        {
            InitializeComponent();
            gcPesquisa.Load += dgvPesquisa_Load;
        }
        #endregion

        #region Métodos
        public void CarregaDados(Object obj, string val)
        {
            this.gcPesquisa.DataSource = obj;
            // With FindMode.Always, this text filters the rows as soon as they are bound.
            this.gvPesquisa.FindFilterText = val;
        }
        #endregion

        #region Eventos
        private void dgvPesquisa_Load(object sender, EventArgs e)
        {
            GridControl grid = sender as GridControl;
            GridView view = grid.MainView as GridView;
            // With KeyPreview, the form sees Enter and Escape even while focus is in the find
            // panel's editor.
            this.KeyPreview = true;
            this.KeyDown += dgvPesquisa_KeyDown;
        }

        private void dgvPesquisa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int[] linhasSelecionadas = gvPesquisa.GetSelectedRows();
                if (linhasSelecionadas.Length == 0)
                    return;
                // Columns[0] is the first column of the view; its cell value is converted to a
                // string.
                valorSelecionado = Convert.ToString(gvPesquisa.GetRowCellValue(linhasSelecionadas[0], gvPesquisa.Columns[0]));
                this.Close();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();

            }

        }
        /// <summary>
        /// This makes the find panel open only on the first paint.
        /// </summary>
        bool isFirstPaint = true;
        private void dgvPesquisa_PaintEx(object sender, PaintExEventArgs e)
        {
            if (isFirstPaint)
            {
                if (!this.gvPesquisa.FindPanelVisible)
                {
                    this.gvPesquisa.ShowFindPanel();
                }
                this.gvPesquisa.ShowFindPanel();
            }
            isFirstPaint = false;

        }

        /// <summary>
        /// This runs on the grid control's DoubleClick. When no row is selected, the form stays
        /// open.
        /// </summary>
        private void dgvPesquisa_Click(object sender, EventArgs e)
        {
            int[] linhasSelecionadas = gvPesquisa.GetSelectedRows();
            if (linhasSelecionadas.Length == 0)
                return;
            valorSelecionado = Convert.ToString(gvPesquisa.GetRowCellValue(linhasSelecionadas[0], gvPesquisa.Columns[0]));
            this.Close();
        }
        #endregion
    }
}
