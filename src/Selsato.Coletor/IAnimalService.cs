/*
 * Declares a farm's animal operations on top of the generic data, pull and push service
 * interfaces. These cover list and single lookups by farm, number, electronic tag or UID, and
 * updates to an animal after weaning or weighing. They also cover insertions started from combo
 * boxes. Single lookups return one Animal, list lookups return an IList<Animal>, and the combo
 * insertions return the combo's list as IList<object>.
 */
using System;
using System.Collections.Generic;
using Galrovik.Data;
using Galrovik.Service;

namespace Selsato.Coletor
{
    /// <summary>
    /// Contract for the animals of a farm, with data access and pull/push sync.
    /// </summary>
    public interface IAnimalService : IDataService<int, Animal>, IServicePull<int, Animal>, IServicePush<int, Animal>
    {
        /// <summary>
        /// FindAllByFazenda takes a non-nullable farm id, while findAnimalByFazenda takes an int?,
        /// as ParametroService's lookups do.
        /// </summary>
        IList<Animal> FindAllByFazenda(int idFaz);
        IList<Animal> FindReprodutorAllByFazenda(int idFaz);
        IList<Animal> FindAllReprodutorByFazendaBySemen(int idFaz);
        IList<Animal> FindAnimalAllByFazenda(int idFaz);
        Animal FindReprodutorByNumeroAndFazenda(string numero, int idFazenda);
        IList<Animal> FindMatrizLactacaoAllByFazenda(int idFaz);
        IList<Animal> FindMatrizAllByFazenda(int idFaz);
        IList<Animal> FindMamandoByFazenda(int idFaz);
        Animal FindReprodutorByFazendaBySemen(int idFaz);
        Animal FindReprodutorByBrincoEletronicoAndFazenda(string brincoeletronico, int idFazenda);
        IList<Animal> findAnimalByFazenda(int? idFaz);
        Animal FindByBrincoAndFazenda(string numero, int idFazenda);
        Animal FindByBrincoMamandoAndFazenda(string numero, int idFazenda);
        Animal FindByBrincoEletronicoAndFazenda(string brincoEletronico, int idFazenda);
        /// <summary>
        /// atualizaAnimalDesmama requires the weaning date, whereas atualizaAnimalPesagem and
        /// atualizaAnimalDeletePesagem take it as DateTime?, alongside the animal's identity and
        /// category fields.
        /// </summary>
        void atualizaAnimalDesmama(int idFaz, long idAnimal, string numero, string brincoeletronico, string categoria, string sexo, string tipo, int? cdcategoria, DateTime dataDesmama, decimal? ultimopeso, decimal? ultGMD);
        void atualizaAnimalPesagem(int idFaz, long idAnimal, string numero, string brincoeletronico, string categoria, string sexo, string tipo, int? cdcategoria, DateTime dataPeso, DateTime? dataDesmama, decimal? ultimopeso, decimal? ultGMD);
        void atualizaAnimalDeletePesagem(int idFaz, long idAnimal, string numero, string brincoeletronico, string categoria, string sexo, string tipo, int? cdcategoria, DateTime? dataDesmama);
        void insereAnimalInseminacao(int idFaz, string numero, string brincoEletr, string sexo, string tipoAni, DateTime dataUltTentativa);
        /// <summary>
        /// Takes an int, which is narrower than the long Animal.UID.
        /// </summary>
        Animal FindByUId(int Uid);
        void DeletaAnimaisByFazenda(int idFazenda);

        /// <summary>
        /// The ByCombo insertions add the animal to the combo's list and return that list; the
        /// Matriz ones and InsereAnimal first ask the category in a dialog.
        /// </summary>
        IList<object> InsereSemenByCombo(ComboAux aux);
        IList<object> InsereMatrizInseminacaoByCombo(ComboAux aux);
        IList<object> InsereMatrizDiagnosticoPartoByCombo(ComboAux aux);
        IList<object> InsereMatrizLactacaoByCombo(ComboAux aux);
        IList<object> InsereAnimal(ComboAux aux);
        /// <summary>
        /// Takes a DataOperation, the same enum that ParametroService passes to Save, together with
        /// the combo's list as IList&lt;object&gt;.
        /// </summary>
        void SalvarAnimal(Animal animal, DataOperation operacao, IList<object> lista);
        bool ValidaAnimal(Animal animal);
    }
}
