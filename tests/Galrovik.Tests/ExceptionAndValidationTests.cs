using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using Galrovik.DataAnnotations;
using Galrovik.Feedback;
using Galrovik.Validation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galrovik.Tests
{
    public class ExceptionAndValidationTests
    {
        /// <summary>
        /// Text shown for unexpected exceptions and for faults that carry no UserMessage.
        /// </summary>
        const string Generic = "Ocorreu um erro inesperado no sistema. Contacte o administrador do sistema para maiores detalhes.";

        [Fact]
        public void ExceptionManager_PublishesTheMessageOfEachKindOfException()
        {
            var business = ExceptionManager.Publish(new BusinessException("Operação recusada", "Preço inválido"));
            Assert.Equal("Operação recusada", business.Text);
            Assert.Equal("Preço inválido", business.Errors.Single().Text);
            // As a fault's detail, the message crosses the service boundary with its entries.
            var serializer = new DataContractSerializer(typeof(UserMessage));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, business);
            stream.Position = 0;
            Assert.Equal("Preço inválido", ((UserMessage)serializer.ReadObject(stream)).Errors.Single().Text);

            var detail = new UserMessage("Vindo do serviço", Kind.Warning);
            // A fault with a UserMessage detail publishes that same instance, and
            // CreateFaultException wraps it so it comes back the same way.
            Assert.Same(detail, ExceptionManager.Publish(new FaultException<UserMessage>(detail, "falha")));
            Assert.Same(detail, ExceptionManager.Publish(ExceptionManager.CreateFaultException(new BusinessException(detail))));
            // A fault without a detail gets the generic text.
            Assert.Equal(Generic, ExceptionManager.Publish(new FaultException("falha")).Text);

            var unexpected = ExceptionManager.Publish(new InvalidOperationException("interno"));
            // The inner text is hidden from the user, kept only in Data as an
            // ExceptionDetail<string>, and the kind is Error.
            Assert.Equal(Generic, unexpected.Text);
            Assert.Equal(Kind.Error, unexpected.Kind);
            Assert.Equal("interno", ((ExceptionDetail<string>)unexpected.Data).Detail);

            // Unlike InvalidOperationException, an ApplicationException's own message is shown.
            Assert.Equal("Texto da aplicação", ExceptionManager.Publish(new ApplicationException("Texto da aplicação")).Text);
        }

        public class Item
        {
            public string Codigo { get; set; }
            public int Quantidade { get; set; }
        }

        public class Pedido
        {
            [Required, Display(Name = "Cliente")]
            public string Nome { get; set; }

            [StringLength(5)]
            public string Sigla { get; set; }

            [CollectionValidation]
            [CollectionValidationItem(typeof(RequiredPlusAttribute), "Codigo", "sem código")]
            [CollectionValidationItem(typeof(RequiredPlusAttribute), "Quantidade", "Item {0} sem quantidade", 0)]
            public List<Item> Itens { get; set; }

            [Lookup(typeof(RequiredPlusAttribute), "Codigo", "Escolha um item principal", "")]
            public Item Principal { get; set; }
        }

        class PedidoValidator : DomainValidator<Pedido>
        {
            public PedidoValidator(Pedido pedido) : base(pedido) { }

            protected override void DoValidate(Pedido domain, ValidatorArgs args)
            {
                if (domain.Sigla == "XX")
                    args.AddWarningMessage("Sigla {0} reservada", domain.Sigla);
            }
        }

        [Fact]
        public void Validators_CheckAnnotationsItemsLookupsAndDomainRules()
        {
            var pedido = new Pedido
            {
                Sigla = "XX",
                Itens = new List<Item> { new Item { Codigo = "A", Quantidade = 1 }, new Item { Quantidade = 0 } },
                Principal = new Item { Codigo = "" }
            };

            var annotations = new DataAnnotationValidator<Pedido>(pedido).Validate();
            // Sorted because the order of the errors is not fixed. The four are: Nome missing
            // (reported under its Display name), item 2 without a code, item 2 with quantity 0,
            // and Principal with an empty code. Sigla "XX" is within length 5.
            Assert.Equal(new[] { "Escolha um item principal", "Item 2 sem quantidade", "Linha 2 sem código", "The Cliente field is required." },
                annotations.Errors.Select(m => m.Text).OrderBy(t => t));

            // An empty list fails the collection's own rule; a valid order has no errors.
            Assert.Single(new DataAnnotationValidator<Pedido>(new Pedido { Nome = "a", Itens = new List<Item>(), Principal = new Item { Codigo = "A" } }).Validate().Errors);
            var valido = new Pedido { Nome = "Ana", Sigla = "AB", Itens = new List<Item> { new Item { Codigo = "A", Quantidade = 2 } }, Principal = new Item { Codigo = "A" } };
            Assert.Equal(0, new DataAnnotationValidator<Pedido>(valido).Validate().Count);

            var domain = new PedidoValidator(pedido).Validate();
            Assert.Equal("Sigla XX reservada", domain.Warnings.Single().Text);
            // A result with only warnings has Kind.Warning.
            Assert.Equal(Kind.Warning, domain.Kind);

            var handler = new ValidationHandler();
            handler.RegisterValidator(new IValidator[] { new DataAnnotationValidator<Pedido>(pedido), new PedidoValidator(pedido) });
            var all = handler.Validate();
            // The handler adds up both validators: 4 errors from the annotations and 1 warning
            // from the domain rule. Any error makes the kind Error.
            Assert.Equal(4, all.ErrorCount);
            Assert.Equal(1, all.WarningCount);
            Assert.Equal(Kind.Error, all.Kind);
        }
    }
}
