/*
 * Sub-situation of a reproduction situation, holding its parent in a protected property set at
 * construction. Empty returns SEmpty when it is set, and otherwise a new sub-situation with code
 * Nenhum and an empty name under an empty parent.
 */
namespace Selsato.Analise
{
    public class SubSituacaoMatrizReproducao : SituacaoMatrizReproducaoBase
    {
        static SubSituacaoMatrizReproducao SEmpty;
        protected SituacaoMatrizReproducao Situacao { get; private set; }

        public SubSituacaoMatrizReproducao(SituacaoMatrizReproducao situacao)
        {
            Situacao = situacao;
        }
        public static new SubSituacaoMatrizReproducao Empty
        {
            get
            {
                return SEmpty ?? new SubSituacaoMatrizReproducao(SituacaoMatrizReproducao.Empty)
                {
                    Codigo = Codigos.Nenhum,
                    Nome = string.Empty
                };
            }
        }
    }
}
