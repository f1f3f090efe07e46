/*
 * Reads dairy-cow rows for the current farm from the FMatrizes source and turns them into Matriz
 * objects. It keeps only animals in the selected sectors or animals with no sector.
 */
using Galrovik;
using Galrovik.Data;
using System.Collections.Generic;
using System.Linq;

namespace Selsato.Analise
{

    /// <summary>
    /// Row shape for the FMatrizes query. Database.SqlQuery fills it by matching result column
    /// names to these property names.
    /// </summary>
    class MatrizDAL
    {
        public string NumeroAnimal { get; set; }
        public string NomeAnimal { get; set; }
        public int CodigoAnimal { get; set; }
        /// <summary>
        /// Nullable because an animal may have no sector. Such rows pass the sector filter whatever
        /// is selected.
        /// </summary>
        public int? CodigoSetor { get; set; }
        public string NomeSetor { get; set; }
        public string NomeTipoAnimal { get; set; }
        public string NomeCategoria { get; set; }
        public string CodigoSituacaoProdutiva { get; set; }
        public string CodigoSituacaoReprodutiva { get; set; }
        public string CodigoSubSituacaoReprodutiva { get; set; }
        public string NomeGrauSangue { get; set; }
        public int? DiasPosParto { get; set; }
        public decimal? Del { get; set; }
        public decimal? Producao { get; set; }
    }


    public class MatrizSourceRepository : RepositoryBase, IMatrizSourceRepository
    {
        public IEnumerable<Matriz> FindMatrizes(ParametroApuracao parametro)
        {
            var setores = parametro.Ambiente.SetoresSelecionados.Select(s => s.UID).ToArray();

            // SqlQuery returns a plain enumerable, so the sector filter runs in memory after all
            // farm rows are read. Take selected sectors {1, 2}: a row with sector 2 is kept,
            // sector 3 is dropped, and null is kept. With no sectors selected, only rows without a
            // sector remain.
            var selected = this.DbContext.Database.SqlQuery<MatrizDAL>("SELECT * FROM FMatrizes WHERE uidFazenda = " + parametro.Ambiente.Fazenda.UID).Where(m => !m.CodigoSetor.HasValue || setores.Contains(m.CodigoSetor.Value));
            // The result is lazy, so the query runs only when the caller enumerates it, and it
            // depends on the repository's context still being usable then.
            return selected.Select(m => new Matriz()
            {
                NumeroAnimal = m.NumeroAnimal,
                Categoria = m.NomeCategoria,
                CodigoAnimal = m.CodigoAnimal,
                CodigoSetor = m.CodigoSetor,
                Del = m.Del,
                Producao = m.Producao,
                DiasPosParto = m.DiasPosParto,
                GrauSangue = m.NomeGrauSangue,
                NomeAnimal = m.NomeAnimal,
                NomeSetor = m.NomeSetor,
                TipoAnimal = m.NomeTipoAnimal,
                SituacaoProducao = SituacaoMatrizProducao.GetByCodigo(m.CodigoSituacaoProdutiva?.Trim()),
                SituacaoReproducao = SituacaoMatrizReproducaoBase.GetByCodigo(m.CodigoSituacaoReprodutiva?.Trim()),
                SubSituacaoReproducao = SituacaoMatrizReproducaoBase.GetByCodigoSubSituacao(m.CodigoSituacaoReprodutiva?.Trim(), m.CodigoSubSituacaoReprodutiva?.Trim())
            });
        }

    }
}
