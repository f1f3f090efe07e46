/*
 * Reads and writes Animal records through the inherited DataService Find, Save and Delete calls,
 * always scoped to a farm id. Every query except the delete skips records whose DataBaixa is set.
 * Most list queries sort by "numero" ascending, while the single-record lookups return the first
 * match or null. The update methods build a fresh Animal from their arguments and save it as an
 * Update. The ByCombo methods and InsereAnimal create an animal for the current farm taken from
 * ColetorEnvironment, some after asking the user for its kind in a ColetorMessageBoxAnimal dialog,
 * then append it to the ComboAux list and return that same list.
 */
namespace Selsato.Coletor
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using Galrovik.Data;
	using Galrovik.Service;
	using Selsato.Coletor.Enums;
	/// <summary>
	/// Inherits Find, Save and Delete from DataService&lt;int, Animal&gt;; every method here only
	/// builds a Filter or an Animal and hands it to those calls.
	/// </summary>
	public class AnimalService : DataService<int, Animal>, IAnimalService
    {      
		/// <summary>
		/// ToList materialises the query, so the caller gets its own list of the farm's active
		/// animals in "numero" order.
		/// </summary>
		public IList<Animal> FindAllByFazenda(int idFaz)
		{
			var f = new Filter<Animal>(a => a.UIDFazenda == idFaz && a.DataBaixa == null);
			f.AddOrderBy("numero",OrderByDirection.Asc);
			return Find(f).ToList();
		}

		public IList<Animal> FindReprodutorAllByFazenda(int idFaz)
		{
			// A reprodutor here is category id 2 or TipoAnimal "S". The same pair of conditions
			// appears in FindReprodutorByNumeroAndFazenda and
			// FindReprodutorByBrincoEletronicoAndFazenda, so a change to it must be made in all
			// three.
			var f = new Filter<Animal>(a => a.UIDFazenda == idFaz && (a.UIDCategoria==2|| a.TipoAnimal == "S") && a.DataBaixa == null);
			f.AddOrderBy("numero", OrderByDirection.Asc);
			return Find(f).ToList();
		}

		public IList<Animal> FindAllReprodutorByFazendaBySemen(int idFaz)
		{
			// Matches only TipoAnimal "S", the value InsereSemenByCombo writes, so records added
			// there show up in this list.
			var f = new Filter<Animal>(a => a.UIDFazenda == idFaz && a.TipoAnimal == "S" && a.DataBaixa == null);
			f.AddOrderBy("numero", OrderByDirection.Asc);
			return Find(f).ToList();
		}

		public IList<Animal> FindAnimalAllByFazenda(int idFaz)
		{
			// Uses the opposite TipoAnimal test to FindAllReprodutorByFazendaBySemen, splitting a
			// farm's active animals into semen records and the rest.
			var f = new Filter<Animal>(a => a.UIDFazenda == idFaz && a.TipoAnimal != "S" && a.DataBaixa == null);
			f.AddOrderBy("numero", OrderByDirection.Asc);
			return Find(f).ToList();
		}

		public Animal FindReprodutorByNumeroAndFazenda(string numero, int idFazenda)
		{
			var f = new Filter<Animal>(a => a.Numero == numero && a.UIDFazenda == idFazenda && (a.UIDCategoria == 2 || a.TipoAnimal == "S") && a.DataBaixa == null);
			// FirstOrDefault gives null when nothing matches; the filter has no ordering, so if
			// two active reprodutores share a Numero, this code does not decide which one is
			// returned.
			return Find(f).FirstOrDefault();
		}

		public IList<Animal> FindMatrizLactacaoAllByFazenda(int idFaz)
		{
			// Needs category 7 together with UIDProdutivo 4, the pair InsereMatrizLactacaoByCombo
			// writes. A Matriz added through InsereAnimal gets UIDProdutivo 3 and so is not listed
			// here.
			var f = new Filter<Animal>(a => a.UIDFazenda == idFaz && a.UIDCategoria == 7 && a.UIDProdutivo == 4 && a.DataBaixa == null);
			f.AddOrderBy("numero", OrderByDirection.Asc);
			return Find(f).ToList();
		}

		public IList<Animal> FindMatrizAllByFazenda(int idFaz)
		{
			// Categories 6 and 7 are the codes the insert methods in this class pair with
			// "Novilha" and "Vaca".
			var f = new Filter<Animal>(a => a.UIDFazenda == idFaz && (a.UIDCategoria == 6 || a.UIDCategoria == 7) && a.DataBaixa == null);
			f.AddOrderBy("numero", OrderByDirection.Asc);
			return Find(f).ToList();
		}

        public IList<Animal> FindMamandoByFazenda(int idFaz)
        {
            // Categories 1 and 5 are the codes InsereAnimal gives to male and female "Mamando". An
            // animal leaves this list once atualizaAnimalDesmama sets its DataDesmama.
            var f = new Filter<Animal>(a => a.UIDFazenda == idFaz && (a.UIDCategoria == 1|| a.UIDCategoria == 5) && a.DataDesmama ==null && a.DataBaixa == null);
            f.AddOrderBy("numero", OrderByDirection.Asc);
            return Find(f).ToList();
        }
        public Animal FindReprodutorByFazendaBySemen(int idFaz)
		{
			var f = new Filter<Animal>(a => a.UIDFazenda == idFaz && a.TipoAnimal == "S" && a.DataBaixa == null);
			// Returns one active semen record of the farm, with no ordering, so which one is
			// returned is not fixed by this code; null when the farm has none.
			return Find(f).FirstOrDefault();
		}

        public Animal FindReprodutorByBrincoEletronicoAndFazenda(string brincoeletronico, int idFazenda)
        {
            var f = new Filter<Animal>(a => a.BrincoEletronico == brincoeletronico && a.UIDFazenda == idFazenda && (a.UIDCategoria == 2 || a.TipoAnimal == "S") && a.DataBaixa == null);
            return Find(f).FirstOrDefault();
        }

        /// <summary>
        /// Same conditions as FindAllByFazenda but with no AddOrderBy, so row order is whatever the
        /// data layer returns.
        /// </summary>
        public IList<Animal> findAnimalByFazenda(int? idFaz)
		{
			var f = new Filter<Animal>(a => a.UIDFazenda == idFaz &&  a.DataBaixa == null);
			return Find(f).ToList();
		}
        public Animal FindByBrincoAndFazenda(string numero, int idFazenda)
		{
			// numero must not be null, because calling Equals on a null reference throws
			// NullReferenceException. An empty string returns null without running a query.
			if (numero.Equals(""))
			{
				return null;
			}

			var f = new Filter<Animal>(a => a.Numero == numero && a.UIDFazenda == idFazenda && a.DataBaixa == null);
			return Find(f).FirstOrDefault();
		}

        public Animal FindByBrincoMamandoAndFazenda(string numero, int idFazenda)
        {
            if (numero.Equals(""))
            {
                return null;
            }

            // Combines the number lookup with the same suckling conditions as
            // FindMamandoByFazenda, so a weaned animal with this Numero yields null.
            var f = new Filter<Animal>(a => a.Numero == numero && a.UIDFazenda == idFazenda && (a.UIDCategoria == 1 || a.UIDCategoria == 5) && a.DataDesmama == null && a.DataBaixa == null);
            return Find(f).FirstOrDefault();
        }

        public Animal FindByBrincoEletronicoAndFazenda(string brincoEletronico, int idFazenda)
		{
			// Same empty-string shortcut as FindByBrincoAndFazenda, applied to the electronic tag
			// instead of the number.
			if (brincoEletronico.Equals(""))
			{
				return null;
			}
			var f = new Filter<Animal>(a => a.BrincoEletronico == brincoEletronico && a.UIDFazenda == idFazenda && a.DataBaixa == null);
			
			return Find(f).FirstOrDefault();
		}


        /// <summary>
        /// The Animal is built from the arguments rather than loaded first, so only the properties
        /// listed here carry caller values. DataUltimaPesagem takes the weaning date, which makes
        /// the weaning weighing the latest weighing.
        /// </summary>
        public void atualizaAnimalDesmama(int idFaz, long idAnimal, string numero, string brincoeletronico, string categoria, string sexo, string tipo, int? cdcategoria,DateTime dataDesmama,decimal? ultimopeso, decimal? ultGMD)
        {
            var animal = new Animal
            {
                UIDFazenda = idFaz,
                UID = idAnimal,
                Numero = numero,
                BrincoEletronico = brincoeletronico,
                Categoria = categoria,
                Sexo = sexo,
                TipoAnimal = tipo,
                UIDCategoria = cdcategoria,
                DataDesmama= dataDesmama,
                UltimoPeso= ultimopeso,
                UltimoGMD= ultGMD,
                DataUltimaPesagem = dataDesmama
            };
            // Update targets the record identified by UID, taken from idAnimal.
            Save(animal, DataOperation.Update);
        }

        /// <summary>
        /// dataDesmama is nullable here, so weighing an unweaned animal can keep DataDesmama null
        /// and leave it in FindMamandoByFazenda.
        /// </summary>
        public void atualizaAnimalPesagem(int idFaz, long idAnimal, string numero, string brincoeletronico, string categoria, string sexo, string tipo, int? cdcategoria, DateTime dataPeso, DateTime? dataDesmama, decimal? ultimopeso, decimal? ultGMD)
        {
            var animal = new Animal
            {
                UIDFazenda = idFaz,
                UID = idAnimal,
                Numero = numero,
                BrincoEletronico = brincoeletronico,
                Categoria = categoria,
                Sexo = sexo,
                TipoAnimal = tipo,
                UIDCategoria = cdcategoria,
                UltimoPeso = ultimopeso,
                UltimoGMD = ultGMD,
                DataUltimaPesagem = dataPeso,
                DataDesmama = dataDesmama
            };
            Save(animal, DataOperation.Update);
        }

        /// <summary>
        /// Clears UltimoPeso, UltimoGMD and DataUltimaPesagem to null but still passes DataDesmama
        /// through, so a weaning date survives the deletion of a weighing.
        /// </summary>
        public void atualizaAnimalDeletePesagem(int idFaz, long idAnimal, string numero, string brincoeletronico, string categoria, string sexo, string tipo, int? cdcategoria, DateTime? dataDesmama)
        {
            var animal = new Animal
            {
                UIDFazenda = idFaz,
                UID = idAnimal,
                Numero = numero,
                BrincoEletronico = brincoeletronico,
                Categoria = categoria,
                Sexo = sexo,
                TipoAnimal = tipo,
                UIDCategoria = cdcategoria,
                DataDesmama = dataDesmama,
                UltimoPeso = null,
                UltimoGMD = null,
                DataUltimaPesagem = null
            };
            Save(animal, DataOperation.Update);
        }

        /// <summary>
        /// No UID is set because this is an Insert. UIDCategoria is also left unset, so the new
        /// record does not match the category-based finders.
        /// </summary>
        public void insereAnimalInseminacao(int idFaz, string numero, string brincoEletr, string sexo, string tipoAni, DateTime dataUltTentativa)
        {
            var animal = new Animal
            {
                UIDFazenda = idFaz,
                Numero = numero,
                BrincoEletronico = brincoEletr,
                Sexo = sexo,
                TipoAnimal = tipoAni,
                DataUltimaTentativa = dataUltTentativa
            };
            Save(animal, DataOperation.Insert);
        }

        public Animal FindByUId(int Uid)
		{
			// Uid is an int compared with UID, which takes a long in the update methods. An animal
			// whose DataBaixa is set yields null just like a missing one.
			var f = new Filter<Animal>(a => a.UID == Uid && a.DataBaixa == null);
            Animal animal = null;			
			if (!f.IsEmpty)
            {
                animal = Find(f).FirstOrDefault();
			}
			return animal;
		}

        public void DeletaAnimaisByFazenda(int idFazenda)
        {
            // Filters only on the farm, with no DataBaixa test, so records already marked with
            // DataBaixa are deleted too.
            var f = new Filter<Animal>(a => a.UIDFazenda == idFazenda);
            Delete(f);
        }

        public IList<object> InsereSemenByCombo(ComboAux aux)
        {
            // FazendaCorrente must be set before any ByCombo or InsereAnimal call, since its UID
            // is read without a null check.
            var fazenda = ColetorEnvironment.Current.FazendaCorrente;
            // UIDAnimalIncluido is set to 1 by every ByCombo insert and by InsereAnimal;
            // TipoAnimal "S" makes the record visible to the semen finders.
            var animal = new Animal
			{
				Numero = aux.valorRef,
				UIDFazenda = fazenda.UID,
                TipoAnimal = "S",
				UIDAnimalIncluido = 1
			};
			Save(animal, DataOperation.Insert);

			// aux.lista is the caller's own list, so Add changes it in place and the return value
			// is that same instance.
			var lista = aux.lista;
			lista.Add(animal);
			return lista;
        }

        public IList<object> InsereMatrizInseminacaoByCombo(ComboAux aux)
        {
            var fazenda = ColetorEnvironment.Current.FazendaCorrente;
            // Offers the Categorias button set. Only the Matriz and Novilha answers add an animal;
            // any other answer returns the list unchanged.
            var categoria = ColetorMessageBoxAnimal.Show(buttons: ColetorMessageBoxAnimal.Buttons.Categorias, text: "Qual a característica do animal que será adicionado?", captionButtonsSet: ColetorMessageBoxAnimal.Buttons.YesNo, icon: ColetorMessageBoxAnimal.Icon.Question, animateStyle: ColetorMessageBoxAnimal.AnimateStyle.FadeIn);
           
            var lista = aux.lista;

            // Here UIDReprodutivo is 1, while InsereMatrizDiagnosticoPartoByCombo and InsereAnimal
            // write 4 for the same kind of animal.
            if (categoria == CategoriaAnimal.Matriz)
            {
                var animal = new Animal
                {
                    Numero = aux.valorRef,
                    UIDFazenda = fazenda.UID,
                    BrincoEletronico = aux.valorBrinco,
                    Categoria = "Vaca",
                    Sexo = "F",
                    TipoAnimal = "A",
                    UIDCategoria = 7,
                    UIDProdutivo = 3,
                    UIDReprodutivo = 1,
                    UIDAnimalIncluido = 1
                };
                // Calls Save directly instead of SalvarAnimal, so the length limits in
                // ValidaAnimal are not checked on this path.
                Save(animal, DataOperation.Insert);
                lista.Add(animal);
            }

            if (categoria == CategoriaAnimal.Novilha)
            {
                var animal = new Animal
                {
                    Numero = aux.valorRef,
                    UIDFazenda = fazenda.UID,
                    BrincoEletronico = aux.valorBrinco,
                    Categoria = "Novilha",
                    Sexo = "F",
                    TipoAnimal = "A",
                    UIDCategoria = 6,
                    UIDReprodutivo = 1,
                    UIDAnimalIncluido = 1
                };
                Save(animal, DataOperation.Insert);
                lista.Add(animal);
            }



            return lista;
        }

        public IList<object> InsereMatrizDiagnosticoPartoByCombo(ComboAux aux)
        {
            var fazenda = ColetorEnvironment.Current.FazendaCorrente;
            // Uses the MatrizNovilha button set. Apart from that and UIDReprodutivo 4, the two
            // branches below match InsereMatrizInseminacaoByCombo.
            var categoria = ColetorMessageBoxAnimal.Show(buttons: ColetorMessageBoxAnimal.Buttons.MatrizNovilha, text: "Qual a característica do animal que será adicionado?", captionButtonsSet: ColetorMessageBoxAnimal.Buttons.YesNo, icon: ColetorMessageBoxAnimal.Icon.Question, animateStyle: ColetorMessageBoxAnimal.AnimateStyle.FadeIn);

            var lista = aux.lista;

            if (categoria == CategoriaAnimal.Matriz)
            {
                var animal = new Animal
                {
                    Numero = aux.valorRef,
                    UIDFazenda = fazenda.UID,
                    BrincoEletronico = aux.valorBrinco,
                    Categoria = "Vaca",
                    Sexo = "F",
                    TipoAnimal = "A",
                    UIDCategoria = 7,
                    UIDProdutivo = 3,
                    UIDReprodutivo = 4,
                    UIDAnimalIncluido = 1
                };
                Save(animal, DataOperation.Insert);
                lista.Add(animal);
            }

            if (categoria == CategoriaAnimal.Novilha)
            {
                var animal = new Animal
                {
                    Numero = aux.valorRef,
                    UIDFazenda = fazenda.UID,
                    BrincoEletronico = aux.valorBrinco,
                    Categoria = "Novilha",
                    Sexo = "F",
                    TipoAnimal = "A",
                    UIDCategoria = 6,
                    UIDReprodutivo = 4,
                    UIDAnimalIncluido =1
                };
                Save(animal, DataOperation.Insert);
                lista.Add(animal);
            }

            return lista;
        }

        public IList<object> InsereMatrizLactacaoByCombo(ComboAux aux)
        {
            var fazenda = ColetorEnvironment.Current.FazendaCorrente;
    
            // Asks nothing and sets no BrincoEletronico. Category 7 with UIDProdutivo 4 is exactly
            // what FindMatrizLactacaoAllByFazenda filters on.
            var animal = new Animal
            {
                Numero = aux.valorRef,
                UIDFazenda = fazenda.UID,               
                Categoria = "Vaca",
                Sexo = "F",
                TipoAnimal = "A",
                UIDCategoria = 7,
                UIDProdutivo = 4,
                UIDReprodutivo = 4,
                UIDAnimalIncluido = 1
            };
            Save(animal, DataOperation.Insert);
            var lista = aux.lista;
            lista.Add(animal);
            return lista;
        }


        public IList<object> InsereAnimal(ComboAux aux)
        {
            var fazenda = ColetorEnvironment.Current.FazendaCorrente;
            
            // The switch below has no default, so an answer outside the six listed cases saves
            // nothing and returns the list unchanged.
            var categoria = ColetorMessageBoxAnimal.Show(buttons: ColetorMessageBoxAnimal.Buttons.Categorias, text: "Qual a característica do animal que será adicionado?", captionButtonsSet: ColetorMessageBoxAnimal.Buttons.YesNoAbortCancelRetry, icon: ColetorMessageBoxAnimal.Icon.Question, animateStyle: ColetorMessageBoxAnimal.AnimateStyle.FadeIn);
           
            var lista = aux.lista;

            switch (categoria)
            {
                case CategoriaAnimal.Matriz:
                    var animalmatriz = new Animal
                    {
                        Numero = aux.valorRef,
                        UIDFazenda = fazenda.UID,
                        BrincoEletronico = aux.valorBrinco,
                        Categoria = "Vaca",
                        Sexo = "F",
                        TipoAnimal = "A",
                        UIDCategoria = 7,
                        UIDProdutivo = 3,
                        UIDReprodutivo = 4,
                        UIDAnimalIncluido = 1
                    };
                    SalvarAnimal(animalmatriz,DataOperation.Insert, lista);
                    break;
                case CategoriaAnimal.Novilha:
                    var animalnovilha = new Animal
                    {
                        Numero = aux.valorRef,
                        UIDFazenda = fazenda.UID,
                        BrincoEletronico = aux.valorBrinco,
                        Categoria = "Novilha",
                        Sexo = "F",
                        TipoAnimal = "A",
                        UIDCategoria = 6,
                        UIDReprodutivo = 4,
                        UIDAnimalIncluido = 1
                    };
                    SalvarAnimal(animalnovilha, DataOperation.Insert, lista);
                    break;
                // The reprodutor gets TipoAnimal "A" and category 2, so the reprodutor finders
                // match it through the category test, not the "S" test.
                case CategoriaAnimal.Reprodutor:
                    var animalreprodutor = new Animal
                    {
                        Numero = aux.valorRef,
                        UIDFazenda = fazenda.UID,
                        BrincoEletronico = aux.valorBrinco,
                        Categoria = "Reprodutor",
                        Sexo = "M",
                        TipoAnimal = "A",
                        UIDCategoria = 2,
                        UIDAnimalIncluido = 1
                    };
                    SalvarAnimal(animalreprodutor, DataOperation.Insert, lista);
                    break;
                case CategoriaAnimal.FemeaMamando:
                    var animalfemeamamando = new Animal
                    {
                        Numero = aux.valorRef,
                        UIDFazenda = fazenda.UID,
                        BrincoEletronico = aux.valorBrinco,
                        Categoria = "Mamando",
                        Sexo = "F",
                        TipoAnimal = "A",
                        UIDCategoria = 5,
                        UIDAnimalIncluido = 1
                    };
                    SalvarAnimal(animalfemeamamando, DataOperation.Insert, lista);
                    break;
                case CategoriaAnimal.MachoMamando:
                    var animalmachomamando = new Animal
                    {
                        Numero = aux.valorRef,
                        UIDFazenda = fazenda.UID,
                        BrincoEletronico = aux.valorBrinco,
                        Categoria = "Mamando",
                        Sexo = "M",
                        TipoAnimal = "A",
                        UIDCategoria = 1,
                        UIDAnimalIncluido = 1
                    };
                    SalvarAnimal(animalmachomamando, DataOperation.Insert, lista);
                    break;
                case CategoriaAnimal.MachoEmCrescimento:
                    var animalmachoemcrescimento = new Animal
                    {
                        Numero = aux.valorRef,
                        UIDFazenda = fazenda.UID,
                        BrincoEletronico = aux.valorBrinco,
                        Categoria = "Em crescimento",
                        Sexo = "M",
                        TipoAnimal = "A",
                        UIDCategoria = 3,
                        UIDAnimalIncluido = 1
                    };
                    SalvarAnimal(animalmachoemcrescimento, DataOperation.Insert, lista);
                    break;
            }
            return lista;
        }

        /// <summary>
        /// Validation comes first: an invalid animal shows a message box and returns with nothing
        /// saved and the list untouched. Save runs before Add, so an exception thrown by Save
        /// leaves the list unchanged.
        /// </summary>
        public void SalvarAnimal(Animal animal, DataOperation operacao, IList<object> lista)
        {            
                if (!ValidaAnimal(animal))
                {                
                    return;
                }
            Save(animal, operacao);
                lista.Add(animal);                  
        }

        /// <summary>
        /// Null fields pass. Because of else-if, only the first failing limit is reported: with a
        /// 21-character Numero and a 16-character BrincoEletronico, only the number message is
        /// shown. Showing the MessageBox from here ties the check to the UI thread.
        /// </summary>
        public bool ValidaAnimal(Animal animal)
        {
            var msgerro = "";
            if (animal.Numero != null && animal.Numero.Length > 20)
            {
                msgerro = "O campo número do animal não pode ser superior a 20 caracteres.";
            }
            else if (animal.BrincoEletronico != null && animal.BrincoEletronico.Length > 15)
            { 
                msgerro = "O campo brinco eletrônico não pode ser superior a 15 caracteres.";
            }     
            if (msgerro != "")
            {
                MessageBox.Show(msgerro);
                return false;
            }

            return true;
        }
    }

}
