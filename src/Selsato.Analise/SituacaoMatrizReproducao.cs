/*
 * Reproduction situation that owns an ordered list of sub-situations, each built with a back
 * reference to it. AddSubSituacao returns the same instance so the base class table can chain
 * calls while defining each situation.
 */
using System.Collections.Generic;

namespace Selsato.Analise
{
    public class SituacaoMatrizReproducao : SituacaoMatrizReproducaoBase
    {
        public IEnumerable<SubSituacaoMatrizReproducao> SubSituacoes { get { return _subSituacoes; } }

        public SituacaoMatrizReproducao()
        {
        }

        private readonly List<SubSituacaoMatrizReproducao> _subSituacoes = new List<SubSituacaoMatrizReproducao>();

        static SituacaoMatrizReproducao SEmpty;
        public static new SituacaoMatrizReproducao Empty
        {
            get
            {
                // Returns SEmpty when it is set, and otherwise a new situation with code Nenhum
                // and an empty name.
                return SEmpty ?? new SituacaoMatrizReproducao
                {
                    Codigo = Codigos.Nenhum,
                    Nome = string.Empty
                };
            }
        }

        public SituacaoMatrizReproducao AddSubSituacao(Codigos codigo, string nome)
        {
            _subSituacoes.Add(new SubSituacaoMatrizReproducao(this)
            {
                Codigo = codigo,
                Nome = nome
            });
            return this;
        }

        public bool PossuiSubSituacoes { get { return _subSituacoes.Count > 0; } }
    }
}
