/*
 * Defines the numeric codes the collector uses for calving type, calving difficulty grade,
 * collection equipment, dry-off reason and animal category. Members whose names differ from their
 * label carry a Description attribute with the Portuguese text, taken from System.ComponentModel.
 */
using System.ComponentModel;

namespace Selsato.Coletor
{
    public enum TipoParto
    {
        Normal=1,
        Auxiliado=2,
        Aborto=3,
        Natimorto=4,
        Induzido=5,
        Prematuro = 6,
        [Description("Vivo/Natimorto")]
        Vivo_Natimorto = 7

    }

    /// <summary>
    /// Members are declared out of numeric order, with Introducao_de_maos first but valued 4, so
    /// sorting by value differs from declaration order.
    /// </summary>
    public enum GrauParto
    {
        [Description("Introdução de mãos")]
        Introducao_de_maos = 4,
        [Description("Bezerro Puxado")]
        Bezerro_puxado = 1,
        [Description("Complicado")]
        Complicado = 3,
        [Description("Cesariana")]
        Cesariana = 2
    }

    /// <summary>
    /// The scales take 3 and 4 while the third wand takes 5, so only the explicit value identifies
    /// a device, not its position.
    /// </summary>
    public enum TipoEquipamento
    {
        [Description("Bastão Allflex")]
        Allflex = 1,
        [Description("Bastão Trutest")]
        Trutest = 2,
        [Description("Bastão Agrident")]
        Agrident = 5,
        [Description("Balança TruTest XR 5000")]
        BalancaTruTestXR5000 = 3,
        [Description("Balança Toledo MGR Campo 4000")]
        BalancaToletoMGRCampo4000 = 4
    }

    public enum TipoBastao
    {
        [Description("Bastão Allflex")]
        Allflex = 1
    }

    public enum MotivoSecagem
    {
        [Description("Baixa produção")]
        Baixa_producao = 1,
        Comportamento = 2,
        Mastite = 3,
        Outros = 4,
        Rotina = 5,
        [Description("Baixa/Venda da cria")]
        Baixa_venda_da_cria = 6,
        [Description("Movimentação própria ou da cria")]
        Movimentacao_propria_ou_da_cria = 7,
        [Description("Baixa/Venda do animal")]
        Baixa_venda_do_animal = 8,
        [Description("Problemas de casco")]
        Problemas_de_casco = 9,
        [Description("Animal doente")]
        Animal_doente = 10
    }
    
}

namespace Selsato.Coletor.Enums
{

    /// <summary>
    /// Without explicit values, Matriz is 0 and Nenhum is 6, so reordering members changes every
    /// stored number.
    /// </summary>
    public enum CategoriaAnimal
    {
        Matriz,
        Novilha,
        Reprodutor,
        FemeaMamando,
        MachoMamando,
        MachoEmCrescimento,
        Nenhum
    }


}
