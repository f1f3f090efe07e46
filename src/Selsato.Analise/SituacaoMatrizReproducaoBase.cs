/*
 * Catalogue of reproduction situations. Short string codes map first to a Codigos value and then,
 * for top-level codes, to a shared SituacaoMatrizReproducao with its sub-situations. GetByCodigo
 * resolves a situation and GetByCodigoSubSituacao resolves a sub-situation inside it. Both rely on
 * GetCodigoEnum, which rejects unknown codes. SituacaoMatrizReproducao and
 * SubSituacaoMatrizReproducao derive from this class and share Codigo, Nome and the enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selsato.Analise
{
    public class SituacaoMatrizReproducaoBase
    {
        /// <summary>
        /// VaziaNormal, VaziaAtrasada, VaziaPEV and the two Gestante confirmation values appear
        /// only as sub-situations, grouped under Vazia and Gestante.
        /// </summary>
        public enum Codigos
        {
            Nenhum = 0,
            Vazia = 1,
            VaziaNormal = 2,
            VaziaAtrasada = 3,
            VaziaPEV = 4,
            Inseminada = 5,
            Implantada = 6,
            Coberta = 7,
            Gestante = 8,
            GestanteUmaConfirmacaoPrenhez = 9,
            GestanteMaisUmaConfirmacaoPrenhez = 10
        }


        private const string SInseminada = "IS";
        private const string SImplantada = "IM";
        private const string SCoberta = "CB";
        private const string SGestante = "GE";
        private const string SGestanteMaisUmaConfirmacaoPrenhez = "GEM";
        private const string SGestanteUmaConfirmacaoPrenhez = "GEU";
        private const string SVazia = "VZ";
        private const string SVaziaNormal = "VZN";
        private const string SVaziaAtrasada = "VZA";
        private const string SVaziaPev = "VZP";
        private const string SNaoSeAplica = "NA";
        /// <summary>
        /// Both "NA" and the empty string map to Nenhum, so a blank code is accepted as meaning no
        /// situation.
        /// </summary>
        static Dictionary<string, Codigos> SCodigoMap = new Dictionary<string, Codigos> {
            {SInseminada, Codigos.Inseminada},
            {SImplantada, Codigos.Implantada},
            {SCoberta, Codigos.Coberta},
            {SGestante, Codigos.Gestante},
            {SGestanteMaisUmaConfirmacaoPrenhez, Codigos.GestanteMaisUmaConfirmacaoPrenhez},
            {SGestanteUmaConfirmacaoPrenhez, Codigos.GestanteUmaConfirmacaoPrenhez},
            {SVazia, Codigos.Vazia},
            {SVaziaNormal, Codigos.VaziaNormal},
            {SVaziaAtrasada, Codigos.VaziaAtrasada},
            {SVaziaPev, Codigos.VaziaPEV},
            {SNaoSeAplica, Codigos.Nenhum},
            {string.Empty, Codigos.Nenhum}};


        /// <summary>
        /// Only top-level codes are keys here. Inseminada, Implantada and Coberta each hold one
        /// sub-situation with their own code, while Gestante and Vazia hold the detailed ones.
        /// Nenhum maps to an empty situation.
        /// </summary>
        private static readonly Dictionary<Codigos, SituacaoMatrizReproducao> SSituacoes = new Dictionary<Codigos, SituacaoMatrizReproducao>
            {
                { Codigos.Inseminada, new SituacaoMatrizReproducao() { Codigo = Codigos.Inseminada, Nome = "Inseminada" }.AddSubSituacao(Codigos.Inseminada, "Inseminada") },
                { Codigos.Implantada, new SituacaoMatrizReproducao() { Codigo = Codigos.Implantada, Nome = "Implantada" }.AddSubSituacao(Codigos.Implantada, "Implantada") },
                { Codigos.Coberta, new SituacaoMatrizReproducao() { Codigo = Codigos.Coberta, Nome = "Coberta" }.AddSubSituacao(Codigos.Coberta, "Coberta") },
                { Codigos.Gestante, new SituacaoMatrizReproducao() { Codigo = Codigos.Gestante, Nome = "Gestante" }.AddSubSituacao(Codigos.GestanteUmaConfirmacaoPrenhez, "Gestante com uma confirmação de prenhez").AddSubSituacao(Codigos.GestanteMaisUmaConfirmacaoPrenhez, "Gestante com mais de uma confirmação de prenhez") },
                { Codigos.Vazia, new SituacaoMatrizReproducao() { Codigo = Codigos.Vazia, Nome = "Vazia" }.AddSubSituacao(Codigos.VaziaNormal, "Vazia normal").AddSubSituacao(Codigos.VaziaAtrasada, "Vazia atrasada").AddSubSituacao(Codigos.VaziaPEV, "Vazia PEV") },
                { Codigos.Nenhum, SituacaoMatrizReproducao.Empty }
            };

        public SituacaoMatrizReproducaoBase() { }
        public Codigos Codigo { get; set; }
        public string Nome { get; set; }

        private static Codigos GetCodigoEnum(string codigo)
        {
            // Unknown codes throw ArgumentException. A null code throws from the dictionary itself
            // before this check.
            if (!SCodigoMap.TryGetValue(codigo, out var cod))
            {
                throw new ArgumentException($"Código '{codigo} da situação de reprodução inválido.");
            }
            return cod;
        }

        public static SituacaoMatrizReproducao GetByCodigo(string codigo)
        {
            // Sub-situation codes such as "VZN" pass GetCodigoEnum but are not keys in SSituacoes,
            // so the indexer throws KeyNotFoundException for them. Only "IS", "IM", "CB", "GE",
            // "VZ", "NA" and the empty string resolve.
            return SSituacoes[GetCodigoEnum(codigo)];
        }

        public static SubSituacaoMatrizReproducao GetByCodigoSubSituacao(string codigoSituacao, string codigoSubSituacao)
        {
            // The situation code is resolved first, so an invalid one throws even when no
            // sub-situation is requested.
            var situacao = GetByCodigo(codigoSituacao);
            // A null or empty sub code, or one that maps to Nenhum such as "NA", yields the empty
            // sub-situation.
            if (!string.IsNullOrEmpty(codigoSubSituacao))
            {
                var codSubSituacaoEnum = GetCodigoEnum(codigoSubSituacao);
                if (codSubSituacaoEnum != Codigos.Nenhum)
                {
                    // The sub code must belong to the chosen situation. ("GE", "GEU") finds the
                    // one-confirmation sub-situation, while ("VZ", "GEU") throws
                    // ArgumentException.
                    return situacao.SubSituacoes.FirstOrDefault(ss => ss.Codigo == codSubSituacaoEnum) ??
                        throw new ArgumentException($"Código da subsituação de reprodução inválido. Código situação: {codigoSituacao}, Código subsituação {codigoSubSituacao} ");
                }
            }
            return SubSituacaoMatrizReproducao.Empty;
        }

        public static SituacaoMatrizReproducao[] Situacoes
        {
            // Excludes the Nenhum entry and sorts by name, giving Coberta, Gestante, Implantada,
            // Inseminada, Vazia in a new array on each read.
            get { return SSituacoes.Values.Where(s => s.Codigo != Codigos.Nenhum).OrderBy(s => s.Nome).ToArray(); }
        }

    }
}
