using Selsato.Coletor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Selsato.Coletor.Controller
{
    /// <summary>
    /// Drop-down that filters its items as the user types and, on leaving with an unknown value,
    /// can ask to register it through funcaoInsercao.
    /// </summary>
    public class ColetorComboBox : ComboBox
    {
        private delegate void SetListCallback(object[] items);

        public IList<object> collectionList;
        private ColetorComboBox combo;
        private string nomeReferencia;
        private Color corPadrao;
        public Func<ComboAux, IList<object>> funcaoInsercao;
        public object txtBrincoEletronico;
        public List<Object> objetos = new List<Object>();

        public ColetorComboBox()
        {
        }

        public ColetorComboBox(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Método que atualiza uma lista.
        /// </summary>
        public void AtualizaListaAsync()
        {
            AtualizaListaAsync(null, "");
        }

        /// <summary>
        /// Sobrecarga do método AtualizaListaAsync.
        /// </summary>
        /// <param name="combo"></param>
        public void AtualizaListaAsync(ColetorComboBox combo)
        {
            AtualizaListaAsync(combo, "");
        }

        /// <summary>
        /// Sobrecarga do método AtualizaListaAsync.
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="nomeReferencia"></param>
        public void AtualizaListaAsync(ColetorComboBox combo, string nomeReferencia)
        {
            this.nomeReferencia = nomeReferencia;
            this.combo = combo;
            statusComboCarregando(true);
            // The list is prepared on a worker thread, so every change to the control must go back
            // to the UI thread through Invoke.
            Thread t = new Thread(AtualizaLista);
            t.Start();
        }

        /// <summary>
        /// Método que altera o status do combo durante a fase de carregamento
        /// lista, como por exemplo, na troca da cor da fonte e alteração do conteúdo.
        /// </summary>
        /// <param name="EhCarregando"></param>
        void statusComboCarregando(bool EhCarregando)
        {
            // The loading hint is shown on the combo passed to AtualizaListaAsync, not on this
            // control; with no combo, nothing changes.
            if (combo == null)
                return;

            if (EhCarregando)
            {
                // The current colour is saved here and restored when loading ends, so a second
                // loading call before the first ends would save Silver as the default.
                corPadrao = combo.ForeColor;
                combo.ForeColor = Color.Silver;
                combo.Text = "Carregando...";
            }
            else
            {
                combo.ForeColor = corPadrao;
                combo.Text = "";
            }
        }

        /// <summary>
        /// MÉTODO UTILIZADO PELA THREAD.
        /// Método atualiza e prepara uma lista para ser adiconada ao combo.
        /// </summary>
        public void AtualizaLista()
        {
            // The 500 ms pause keeps the "Carregando..." hint visible before the list replaces it.
            Thread.Sleep(500);
            object[] aux = null;

            if (collectionList != null)
                 aux = collectionList.ToArray();

            // When called from the worker thread, the list is applied on the UI thread only if
            // collectionList was not null; otherwise the loading hint stays on.
            if (InvokeRequired)
            {
                SetListCallback d = new SetListCallback(DefinirLista);

                if (aux != null)
                    Invoke(d, new object[] { aux });
            }
            else
            {
                if (collectionList != null && collectionList.Count > 0)
                    Items.AddRange(collectionList.ToArray());
                else if (objetos != null && objetos.Count>0)
                    DataSource = objetos;
            }
        }

        /// <summary>
        /// Método Delegate
        /// </summary>
        /// <param name="items"></param>
        private void DefinirLista(object[] items)
        {
            // Items from collectionList take precedence; objetos is used as DataSource only when
            // collectionList is empty.
            if (collectionList != null && collectionList.Count > 0)
            {
                Items.Clear();
                Items.AddRange(items);
                statusComboCarregando(false);
            }
            else if (objetos != null && objetos.Count > 0)
            {
                statusComboCarregando(false);
                DataSource = objetos;
            }
            else
                statusComboCarregando(false);

            // Reselects nomeReferencia, so after an insertion the new item ends up selected in the
            // linked combo.
            if (combo != null)
                combo.SelectedIndex = combo.FindStringExact(nomeReferencia);
        }

        /// <summary>
        /// Método OnTextUpdate herdado por ComboBox.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextUpdate(EventArgs e)
        {
          
            // Changing Items or DataSource clears the typed text, so it is saved here and restored
            // afterwards, with the caret at its end.
            var t = this.Text;
            if (DataSource == null)
            {
                // Matching is a case-insensitive substring search; for example, "bo" matches "Boi"
                // and "Lobo".
                var Matches = collectionList.Where(x => x.ToString().ToLower().Contains(this.Text.ToLower())).ToList();
                Items.Clear();

                if (this.Text != string.Empty)
                    Items.AddRange(Matches.ToArray());
                else
                    Items.AddRange(collectionList.ToArray());
            }
            else
            {
                // In DataSource mode the filter starts from objetos, so a shorter text brings back
                // what a longer one left out; an empty text restores objetos.
                var Matches = objetos;
                Matches = Matches.Where(x => x.ToString().ToLower().Contains(this.Text.ToLower())).ToList();

                if (this.Text != string.Empty)
                    DataSource = Matches;
                else
                    DataSource = objetos;
            }

            DroppedDown = true;
            this.Text = t;
            SelectionStart = this.Text.Length;

            base.OnTextUpdate(e);
        }

        /// <summary>
        /// Método OnTextChanged herdado por ComboBox.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Clearing the text restores the full list that earlier filtering removed.
            if (this.Text == string.Empty && collectionList != null && collectionList.Count > 0)
            {
                Items.Clear();
                Items.AddRange(collectionList.ToArray());
            }
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Método OnLeave herdado por ComboBox.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            if (!VerificaValor(this.Text))
            {
                var valorDigitado = this.Text;
                // A value not present in Items is always cleared, whether or not it is then
                // registered.
                this.Text = "";

                if (!string.IsNullOrEmpty(valorDigitado) && funcaoInsercao != null)
                {
                    if (MessageBox.Show("O item informado não foi encontrado na listagem. " + 
						"Deseja cadastrá-lo?", "Coletor SELSATO", MessageBoxButtons.YesNo, MessageBoxIcon.Question) 
						== DialogResult.Yes)
                    {
                        var combo = new ComboAux { lista = collectionList, valorRef = valorDigitado };

                        if (txtBrincoEletronico != null && !string.IsNullOrEmpty((txtBrincoEletronico as DevExpress.XtraEditors.TextEdit).Text))
                        {
                            combo.valorBrinco = (txtBrincoEletronico as DevExpress.XtraEditors.TextEdit).Text;
                        }

                        // A larger count after funcaoInsercao is taken as a successful insertion,
                        // and the last element as the new item.
                        var totalBefore = collectionList.Count;
                        collectionList = funcaoInsercao(combo);

                        if (collectionList != null && collectionList.Count > totalBefore)
                        {
                            nomeReferencia = collectionList.LastOrDefault().ToString();
                            AtualizaListaAsync(this.combo, nomeReferencia);
                        }
                    }
                }
            }

            if(!string.IsNullOrEmpty(Text) && combo != null)
                combo.SelectedIndex = combo.FindStringExact(Text);

            base.OnLeave(e);
        }

        /// <summary>
        /// Método que verifca se o valor passado como parâmetro pertence ou não a lista.
        /// </summary>
        /// <param name="valor"></param>
        /// <returns></returns>
        private bool VerificaValor(string valor)
        {
            // Comparison is exact and case-sensitive, unlike the filter in OnTextUpdate.
            foreach (object item in Items)
            {
                if (item.ToString().Equals(valor))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Método Herdado por ComboBox - Método chamado ao criar e ativar um ComboBox.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Items set in the designer become collectionList, which is the source for all later
            // filtering.
            collectionList = Items.OfType<object>().ToList();
            // The drop-down shows ten rows at a time.
            DropDownHeight = ItemHeight * 10;
        }

    }
}
