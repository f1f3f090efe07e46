/*
 * Reads and writes per-farm settings stored as key and value pairs in Parametro rows, through
 * DataService's inherited Find and Save. Lookups build a Filter on Chave, UIDFazenda or Valor and
 * return the first match or null. The list helpers work on an in-memory list, which
 * UpdateBDParametroList then writes back row by row. validaParametroPeso compares a weight with a
 * limit held as text and shows a warning box when the limit is exceeded.
 */
using Galrovik.Data;
using Galrovik.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Selsato.Coletor
{
    public class ParametroService: DataService<int, Parametro>, IParametroService
    {
        /// <summary>
        /// Returns the Valor of the first setting matching the key and farm, or null when none does.
        /// </summary>
        public string getParametroValueByChaveAndFazendaID(string chave, int? idFaz)
        {
            var filter = new Filter<Parametro>(a => a.Chave == chave && a.UIDFazenda == idFaz);
            return Find(filter).FirstOrDefault()?.Valor;
        }

        /// <summary>
        /// Matches on the key alone, so when the same key is stored for several farms it returns
        /// whichever row Find yields first.
        /// </summary>
        public string getParametroValueByChave(string chave)
        {
            var filter = new Filter<Parametro>(a => a.Chave == chave);
            return Find(filter).FirstOrDefault()?.Valor;
        }

        public Parametro getParametroByChaveAndFazendaID(string chave, int? idFaz)
        {
            var filter = new Filter<Parametro>(a => a.Chave == chave && a.UIDFazenda == idFaz);
            return Find(filter).FirstOrDefault();
        }

        public IList<Parametro> findParametroByFazenda(int? idFaz)
        {
            var filter = new Filter<Parametro>(p => p.UIDFazenda == idFaz);
            return Find(filter).ToList();
        }

        /// <summary>
        /// Scans the in-memory list in order and returns the first item whose Chave equals key
        /// under ordinal, case-sensitive string equality, or null when none matches.
        /// </summary>
        public Parametro getParametroByKeyForList(IList<Parametro> lista, string key)
        {
            foreach (var item in lista)
            {
                if (item.Chave == key)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Saves each item with DataOperation.Update, one call per row; an empty list saves
        /// nothing.
        /// </summary>
        public void UpdateBDParametroList(IList<Parametro> lista)
        {
            foreach (var item in lista)
            {
                Save(item, DataOperation.Update);
            }
        }

        /// <summary>
        /// Parametro does not override Equals, so IndexOf finds only this same instance, and a
        /// different object with the same key is appended as a new entry.
        /// </summary>
        public void AdicionaParametroLista(IList<Parametro> lista, Parametro parametro)
        {
            if (lista.IndexOf(parametro) >= 0)
            {
                lista[lista.IndexOf(parametro)] = parametro;
            }
            else
            {
                lista.Add(parametro);
            }
        }

        public Parametro getParametroByFazendaAndValor(int idFaz, string valor)
        {
            var filter = new Filter<Parametro>(a => a.UIDFazenda == idFaz && a.Valor == valor);
            return Find(filter).FirstOrDefault();
        }

        /// <summary>
        /// Convert.ToDecimal parses valor with the current culture, and a null valor converts to 0.
        /// With valor "500", a peso of 520 warns and returns false, while 500 returns true. A null
        /// peso makes the lifted comparison false, so it passes.
        /// </summary>
        public bool validaParametroPeso(int idfazenda, decimal? peso, string valor)
        {
            if (peso > Convert.ToDecimal(valor))
            {
                MessageBox.Show(Mensagens.MSG0021, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
