/*
 * Connects a text box holding an animal number to animal lookups within the current farm. The
 * constructor takes the farm from ColetorEnvironment and loads a summary list for that farm's UID
 * through the supplied selection function. carregaDadosAnimal looks up the typed number and, if it
 * is missing, can offer to register it before searching again. btnPesquisarNumero_Click opens a
 * search form over the summary list and copies the chosen value back into the text box.
 */
using Galrovik;
using Selsato.Coletor.Constantes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Selsato.Coletor.Controller
{
    public class PesquisaAnimal
    {
        public Fazenda fazenda;
        private IList<object> animais;
        public TextEdit cmbNumero;
        private IAnimalService animalService;
        /// <summary>
        /// This function receives the current list and the typed text in a ComboAux, and the list
        /// it returns replaces animais.
        /// </summary>
        public Func<ComboAux, IList<Object>> funcaoInsercao;
        public Func<int, IList<Animal>> funcaoSelecao;
        public PesquisaAnimal(Func<int, IList<Animal>> funcaoSelecao, TextEdit cmbNumero, Func<ComboAux, IList<Object>> funcaoInsercao)
        {
            this.fazenda = ColetorEnvironment.Current.FazendaCorrente;
            this.cmbNumero = cmbNumero;
            this.animalService = ApplicationBroker.Current.CreateAnimalService();
            // Only Numero, Nome and Categoria are kept for each animal, and a null Nome becomes an
            // empty string.
            this.animais = funcaoSelecao(this.fazenda.UID).Select(o => new AnimalResumido { Numero = o.Numero, Nome = o.Nome != null ? o.Nome : "", Categoria = o.Categoria }).ToList<object>();
            this.funcaoInsercao = funcaoInsercao;
        }

       public Animal carregaDadosAnimal()
        {
            if (!string.IsNullOrEmpty(cmbNumero.Text))
            {

                // The lookup uses the trimmed text and is limited to the farm captured by the
                // constructor.
                Animal a = ApplicationBroker.Current.CreateAnimalService().FindByBrincoAndFazenda(cmbNumero.Text?.Trim(), this.fazenda.UID);
                if (a == null && !string.IsNullOrEmpty(cmbNumero.Text))
                {
                    // With no insertion function, or when the user answers No, the null result
                    // from the first lookup is returned.
                    if (funcaoInsercao != null)
                    {
                        if (MessageBox.Show("O item informado não foi encontrado na listagem. Deseja cadastrá-lo?", "Coletor SELSATO", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            var aux = new ComboAux
                            {
                                lista = animais,
                                valorRef = cmbNumero.Text
                            };

                            int quant = animais.Count;
                            animais = funcaoInsercao(aux);
                            // A second lookup is made after insertion, so the returned Animal
                            // comes from the service. It is still null if the insertion did not
                            // store a matching number.
                            a = ApplicationBroker.Current.CreateAnimalService().FindByBrincoAndFazenda(cmbNumero.Text?.Trim(), this.fazenda.UID);
                        }
                    }
                }
               
                return a;
            }
            return null;
        }

        /// <summary>
        /// Matching is an exact, case-sensitive comparison of each entry's ToString() with valor,
        /// so it depends on how the list entries format themselves. An empty list gives false.
        /// </summary>
        private bool VerificaValorNoDataset(string valor)
        {
            foreach (var a in animais)
            {
                if (a.ToString().Equals(valor))
                {
                    return true;
                }
            }
            return false;
        }

        public void btnPesquisarNumero_Click()
        {
            using (FormPesquisa f = new FormPesquisa())
            {
                f.CarregaDados(this.animais, this.cmbNumero.Text);
                f.ShowDialog();
                // An empty or null selection, such as when the dialog is closed without a choice,
                // leaves the typed text unchanged.
                cmbNumero.Text = string.IsNullOrEmpty(f.valorSelecionado) ? cmbNumero.Text : f.valorSelecionado;
            }
        }
    }
}
