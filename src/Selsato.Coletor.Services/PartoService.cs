/*
 * Lists, inserts, edits and validates calving entries for a farm. The lists cover only entries
 * with EnviadoWEB 0, ordered by Data. insereParto and editaParto both run validaDadosParto first,
 * save only when it passes and return false otherwise. The validation methods report the first
 * problem in a warning box. validaDadosPartoCria checks the calf fields separately and is not
 * called here.
 */
using Galrovik.Data;
using Galrovik.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Selsato.Coletor
{
    public class PartoService : DataService<int, Parto>, IPartoService
    {
        // Cria a lista de partos
        public IList<Parto> FindAllByFazenda(int idFaz)
        {
            var filtro = new Filter<Parto>(p => p.UIDFazenda == idFaz &&
            p.EnviadoWEB == 0);
            filtro.AddOrderBy("Data");
            return Find(filtro).ToList();
        }

        // Pesquisa lista de partos pela fazenda e data
        public IList<Parto> FindAllByFazendaAndData(int idFaz, DateTime dataAplic)
        {
            // Day, month and year are compared separately so the time of day in either value does
            // not affect the match.
            var filtro = new Filter<Parto>(p => p.UIDFazenda == idFaz &&
            p.Data.Day == dataAplic.Day &&
            p.Data.Month == dataAplic.Month &&
            p.Data.Year == dataAplic.Year &&
            p.EnviadoWEB == 0);
            filtro.AddOrderBy("Data");
            return Find(filtro).ToList();
        }

        // Insere um parto na tabela
        public bool insereParto(int idFaz, string numero, string brincoEletr, 
            DateTime dataParto, string tipoParto, decimal? ecc)
        {
            if (!validaDadosParto(idFaz, numero, dataParto, -1, tipoParto, ecc))
                return false;
            var partoNovo = new Parto
            {
                UIDFazenda = idFaz,
                Numero = numero,
                BrincoEletronico = brincoEletr,
                Data = dataParto,
                TipoParto = tipoParto,
                Ecc = ecc,
            };
            Save(partoNovo, DataOperation.Create);
            return true;
        }

        //Altera uma entry da tabela de partos
        public bool editaParto(Parto parto)
        {
            // Edits are checked with the same rules as inserts before the Update save.
            if (!validaDadosParto(parto.UIDFazenda, parto.Numero, parto.Data, parto.UID, parto.TipoParto, parto.Ecc))
                return false;

            Save(parto, DataOperation.Update);
            return true;
        }

        // Faz a validação dos Dados do parto
        public bool validaDadosParto(int idFaz, string numero, DateTime dataParto, int idParto, string tipoParto, decimal? ecc)
        {
            var eccMinimo = 1;
            var eccMaximo = 10;
            // Checks run in the order number, type, ECC, so only the first failure is reported.
            if (string.IsNullOrWhiteSpace(numero))
            {
                MessageBox.Show("Número é um campo obrigatório!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (string.IsNullOrWhiteSpace(tipoParto))
            {
                MessageBox.Show("Tipo de parto é um campo obrigatório!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The range is inclusive: ECC 1 and 10 pass, 0.5 and 10.5 fail, and a null ECC skips
            // the check.
            if (ecc != null && (ecc < eccMinimo || ecc > eccMaximo ))
            {
                MessageBox.Show("O valor do ECC não pode ser menor do que 1 e maior que 10", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        public bool validaDadosPartoCria(decimal? pesoCria, string numCria, string sexoCria)
        {
            // A null or zero weight makes this comparison false, so the number and sex requirement
            // applies only to positive weights.
            if(pesoCria > 0)
            {
                if(string.IsNullOrWhiteSpace(numCria) || string.IsNullOrWhiteSpace(sexoCria))
                {
                    MessageBox.Show("Como o Peso da cria foi informado então os campos de Número e Sexo da cria são obrigatórios!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            // Even without a weight, a number still requires a sex. Weight null, number "12" and
            // sex empty give this warning, while a sex with no number passes.
            if(!string.IsNullOrWhiteSpace(numCria) && string.IsNullOrWhiteSpace(sexoCria))
            {
                MessageBox.Show("Como o Número da cria foi informado então o campo de Sexo da cria é obrigatório!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
