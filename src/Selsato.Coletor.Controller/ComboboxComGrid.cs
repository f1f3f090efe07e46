/*
 * A filterable drop-down made of a text box and a grid bound to collectionList, whose items are
 * cast to ChaveValor when filtering. Typing in tbxFiltro re-filters the grid by key or value and
 * resizes it. Clicking a row, or pressing Enter or Tab, copies that row's hidden Chave into the
 * text box. On leaving the box, text that matches no key is cleared, and the user is asked whether
 * to create it through funcaoInsercao. AtualizaListaAsync reloads the grid from a background
 * thread after a 500 ms pause, marshalled onto the UI thread.
 */
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Selsato.Coletor.Controller
{
    public partial class ComboboxComGrid : UserControl
    {
        /// <summary>
        /// Items must be ChaveValor, because the filter query in tbxFiltro_TextChanged casts every
        /// element to that type.
        /// </summary>
        public List<object> collectionList;
        public object txtBrincoEletronico;
        List<ChaveValor> animais;
        /// <summary>
        /// Called from tbxFiltro_Leave with the current list and the rejected text; the list it
        /// returns replaces collectionList.
        /// </summary>
        public Func<ComboAux, IList<object>> funcaoInsercao;

        /// <summary>
        /// Hides UserControl.Text, so reading or writing Text goes to the filter box and fires its
        /// TextChanged.
        /// </summary>
        public new string Text { get => tbxFiltro.Text; set => tbxFiltro.Text = value; }

        public ComboboxComGrid()
        {
            InitializeComponent();
            collectionList = new List<object>();
        }
        public void DimensionarAlturaElargura()
        {
            dgvLista.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvLista.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvLista.AutoResizeRowHeadersWidth(DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders);
            // The width is the sum of every column's Width, including the two hidden 5-pixel
            // columns.
            dgvLista.Width = dgvLista.Columns.Cast<DataGridViewColumn>().Sum(x => x.Width);
        }
        public void AtualizaListaAsync()
        {
            AtualizaListaAsync("");
        }
        public void AtualizaListaAsync(string valorCampo)
        {
            // Setting the text here filters the grid immediately through TextChanged, before the
            // background reload runs.
            this.tbxFiltro.Text = valorCampo;
            var _myThread = new System.Threading.Thread(AtualizaLista);
            _myThread.Start();
        }
        public void AtualizaLista()
        {
            System.Threading.Thread.Sleep(500);
            // Because this runs on the thread started above, the DataSource assignment is sent to
            // the UI thread through Invoke.
            if (this.InvokeRequired)
            {
                SetListCallback d = new SetListCallback(DefinirLista);
                if (collectionList != null)
                {
                    this.Invoke(d, new object[] { new List<object> { collectionList } });
                }
            }
            else
            {
                // An empty list leaves the current DataSource in place.
                if (collectionList != null && collectionList.Count > 0)
                {
                    dgvLista.DataSource = collectionList;
                }
            }
        }
        private void DefinirLista(List<object> items)
        {
            if (collectionList != null && collectionList.Count > 0)
            {
                dgvLista.DataSource = collectionList;
            }
        }
        private delegate void SetListCallback(List<object> items);

        private bool VerificaValor(string valor)
        {
            foreach (object item in this.collectionList)
            {
                // ChaveValor.ToString returns Chave, so this is an exact, case-sensitive match on
                // the key.
                if (item.ToString().Equals(valor)) return true;
            }
            return false;
        }

        /// <summary>
        /// When focus moved into the grid, the list stays open and the partial text is kept
        /// unchecked. Otherwise the first visible row is taken before VerificaValor runs, so the
        /// check sees the picked key rather than the partial text.
        /// </summary>
        private void tbxFiltro_Leave(object sender, EventArgs e)
        {
            if (!dgvLista.Focused)
            {
                if (dgvLista.Rows.Count > 0)
                    EncontraAnimalEcarrega(0);
                dgvLista.Visible = false;
            }
            // Empty text also fails the check, unless an item's key is itself empty. It is cleared
            // without a prompt, because the prompt needs a non-empty value.
            if (!dgvLista.Focused && !VerificaValor(this.Text))
            {
                string valor = this.Text;
                this.Text = "";
                if (!string.IsNullOrEmpty(valor) && funcaoInsercao != null)
                {
                    var result = MessageBox.Show("O item informado não foi encontrado na listagem. Deseja cadastrá-lo?", "Coletor SELSATO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        var aux = new ComboAux { lista = collectionList, valorRef = valor };
                        int count = collectionList.Count;
                        collectionList = funcaoInsercao(aux).ToList();
                        // A longer list is taken to mean the new item was appended. For example, 4
                        // items becoming 5 reloads the list with item 5's key as the filter text.
                        if (collectionList != null && collectionList.Count > count)
                        {
                            var listagem = collectionList.LastOrDefault();
                            AtualizaListaAsync(listagem.ToString());
                        }
                    }
                }
            }
        }

        private void EncontraAnimalEcarrega(int i)
        {
            DataGridViewRow row = dgvLista.Rows[i];
            // Writing the text fires TextChanged, which shows the grid again, so hiding it must
            // come after this line. The Chave cell must not be null.
            tbxFiltro.Text = row.Cells["Chave"].Value.ToString();
            dgvLista.Visible = false;
        }
        /// <summary>
        /// Only _ChaveValor is a visible (fill) column; Chave and Valor are bound to hidden columns
        /// and are used for matching and filtering.
        /// </summary>
        public class ChaveValor
        {
            public string Chave { get; set; }
            public string Valor { get; set; }
            public string _ChaveValor { get; set; }

            public override string ToString()
            {
                return Chave;
            }
        }
        private void tbxFiltro_TextChanged(object sender, EventArgs e)
        {
            dgvLista.Visible = true;

            if (tbxFiltro.Text != string.Empty)
            {
                // Matching is case-insensitive on both Chave and Valor.
                var VarLista =
                   (from ChaveValor i in collectionList
                    where (i.Chave.ToLowerInvariant().Contains(tbxFiltro.Text.ToLowerInvariant())) ||
                    (i.Valor.ToLowerInvariant().Contains(tbxFiltro.Text.ToLowerInvariant()))
                    select i).ToList();

                dgvLista.DataSource = VarLista;
                // More than 10 matches gives a grid 5 rows tall, 1 to 10 matches give one row
                // each, and none gives 34 pixels. For example, 3 matches with 34-pixel rows give a
                // height of 102.
                if (VarLista.Count > 10)
                    dgvLista.Height = dgvLista.Rows[0].Height * 5;
                else
                {
                    if (VarLista.Count > 0)
                        dgvLista.Height = VarLista.Count * dgvLista.Rows[0].Height;
                    else
                        dgvLista.Height = 34;
                }
                dgvLista.Refresh();
            }
            else
            {
                dgvLista.DataSource = collectionList;
                dgvLista.Refresh();
                // An empty filter shows the whole list at a fixed 170-pixel height.
                dgvLista.Height = 170;
            }
        }

        private void tbxFiltro_Enter(object sender, EventArgs e)
        {
            if (tbxFiltro.Text == string.Empty)
            {
                dgvLista.Visible = true;
            }
        }

        private void dgvLista_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                EncontraAnimalEcarrega(e.RowIndex);
        }
        private void dgvLista_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter or Tab on a row picks it.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                if (this.dgvLista.CurrentRow != null)
                {
                    int currentRowIndex = this.dgvLista.CurrentRow.Index;
                    EncontraAnimalEcarrega(currentRowIndex);
                }
            }
            else
            {
                if (e.KeyCode == Keys.Escape)
                {
                    tbxFiltro.Focus();
                    dgvLista.Visible = false;
                }
                else
                {
                    // Up and Down stay in the grid for navigation. Any other key sends focus back
                    // to the box so typing continues in the filter.
                    if (e.KeyCode != Keys.Down && e.KeyCode != Keys.Up) tbxFiltro.Focus();
                }
            }
        }

        private void tbxFiltro_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvLista.Visible = true;
                // Moving focus into the grid makes tbxFiltro_Leave see dgvLista.Focused, so it
                // keeps the list open.
                dgvLista.Focus();
            }

            if (e.KeyCode == Keys.Up)
            {
                dgvLista.Visible = false;
            }

            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                // With no current cell the null-conditional yields null, the comparison is false,
                // and nothing is picked.
                if (dgvLista.CurrentCell?.RowIndex > -1)
                {
                    EncontraAnimalEcarrega(dgvLista.CurrentCell.RowIndex);
                }
            }

        }

        private void dgvLista_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, which is skipped.
            if (e.RowIndex >= 0)
                EncontraAnimalEcarrega(e.RowIndex);
        }
    }
}
