/*
 * Indicator entity that holds display fields, a target direction stored as a string column,
 * default limits and a list of Meta targets. Creating and finding targets both scope them to the
 * farm of the current analysis environment. When no target applies, lookup falls back to the
 * default limits.
 */
using System.Collections.Generic;
using System.Linq;

namespace Selsato.Analise
{
    public class Indicador : IndicadorBase
    {
        /// <summary>
        /// Grupo de Indicador
        /// </summary>
        public virtual GrupoIndicador Grupo { get; set; }
        public string Descricao { get; set; }
        public string Unidade { get; set; }
        public TipoMeta TipoMeta
        {
            // Casts the first character of TipoMetaAsString to the enum, so "R" gives Reducao. A
            // null or empty string throws here.
            get { return (TipoMeta)TipoMetaAsString[0]; }
            set { TipoMetaAsString = Galrovik.ConvertHelper.ValueAsString(value); }
        }
        /// <summary>
        /// Coluna do Database
        /// </summary>
        public string TipoMetaAsString { get; set; }
        public string NomeTipoMeta { get { return Galrovik.DataAnnotations.DataAnnotationHelper.GetEnumDescription(this.TipoMeta); } }
        public decimal LimiteInferiorPadrao { get; set; }
        public decimal LimiteSuperiorPadrao { get; set; }
        /// <summary>
        /// Cria uma instancia de Meta com os valores default atribuidos ao Indicador
        /// </summary>
        public Meta CreateMeta()
        {
            // A new target is valid from today, belongs to the current environment's farm and is
            // appended to Metas, so the indicator owns it.
            Meta m = new Meta() { Indicador = this, InicioVigencia = System.DateTime.Now.Date, UIDFazenda = AnaliseEnvironmentManager.Current.AmbienteCorrente.Fazenda.UID };
            Metas.Add(m);
            return m;
        }

        public Meta FindMetaPeriodo(System.DateTime dataReferencia)
        {
            int uidFazenda = AnaliseEnvironmentManager.Current.AmbienteCorrente.Fazenda.UID;
            // Among this farm's targets, takes the latest one already in force. With targets
            // starting on day 10 and day 40 and a reference of day 25, the day-10 target is
            // chosen.
            var meta = Metas.Where(m => m.UIDFazenda == uidFazenda).OrderByDescending(m => m.InicioVigencia).FirstOrDefault(m => m.InicioVigencia <= dataReferencia);
            if (meta == null)
            {
                // With no target in force, returns an unsaved target that carries the default
                // limits. It is not added to Metas and has no Indicador set.
                meta = new Meta() { LimiteInferior = LimiteInferiorPadrao, LimiteSuperior = LimiteSuperiorPadrao, InicioVigencia = System.DateTime.MinValue };
            }
            return meta;
        }
        public virtual IList<Meta> Metas { get; set; } = new List<Meta>();
    }
}
