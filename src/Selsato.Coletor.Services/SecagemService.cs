/*
 * Stores and lists dry-off records for a farm in the local database through the inherited
 * DataService Find and Save. Both listing methods return only records with EnviadoWEB 0, ordered
 * by Data. insereSecagem and editaSecagem first run validaDadosSecagem and save only when it
 * passes; otherwise the user sees a warning box and the caller gets false.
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
    /// <summary>
    /// Dry-off records per farm; queries return only records not yet sent to the web (EnviadoWEB ==
    /// 0).
    /// </summary>
    public class SecagemService : DataService<int, Secagem>, ISecagemService
    {
        // Cria a lista de secagems
        public IList<Secagem> FindAllByFazenda(int idFaz)
        {
            var filtro = new Filter<Secagem>(p => p.UIDFazenda == idFaz &&
            p.EnviadoWEB == 0);
            filtro.AddOrderBy("Data");
            return Find(filtro).ToList();
        }

        // Pesquisa lista de secagems pela fazenda e data
        public IList<Secagem> FindAllByFazendaAndData(int idFaz, DateTime dataAplic)
        {
            // Comparing day, month and year separately ignores the time of day, so a record at
            // 14:30 on a date matches a dataAplic of midnight on that same date.
            var filtro = new Filter<Secagem>(p => p.UIDFazenda == idFaz &&
            p.Data.Day == dataAplic.Day &&
            p.Data.Month == dataAplic.Month &&
            p.Data.Year == dataAplic.Year &&
            p.EnviadoWEB == 0);
            filtro.AddOrderBy("Data");
            return Find(filtro).ToList();
        }

        // Insere uma secagem na tabela
        public bool insereSecagem(int idFaz, string numero, string brincoEletr,
            DateTime dataSecagem, string motivoSecagem)
        {
            // -1 is passed as the id because a new record has no UID yet.
            if (!validaDadosSecagem(idFaz, numero, dataSecagem, -1, motivoSecagem))
                return false;
            var secagemNovo = new Secagem
            {
                UIDFazenda = idFaz,
                Numero = numero,
                BrincoEletronico = brincoEletr,
                Data = dataSecagem,
                MotivoSecagem = motivoSecagem,
            };
            Save(secagemNovo, DataOperation.Create);
            return true;
        }

        //Altera uma entry da tabela de secagens 
        public bool editaSecagem(Secagem parto)
        {
            if (!validaDadosSecagem(parto.UIDFazenda, parto.Numero, parto.Data, parto.UID, parto.MotivoSecagem))
                return false;

            Save(parto, DataOperation.Update);
            return true;
        }

        // Faz a validação dos Dados da secagem
        public bool validaDadosSecagem(int idFaz, string numero, DateTime dataSecagem, int idSecagem, string motivoSecagem)
        {
            // Checks stop at the first failure, so a blank or whitespace-only number is reported
            // before the reason is looked at.
            if (string.IsNullOrWhiteSpace(numero))
            {
                MessageBox.Show("Número é um campo obrigatório!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (string.IsNullOrWhiteSpace(motivoSecagem))
            {
                MessageBox.Show("Motivo de secagem é um campo obrigatório!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Both fields are non-blank here.
            return true;
        }
    }
}
