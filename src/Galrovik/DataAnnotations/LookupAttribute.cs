using System;
using System.ComponentModel.DataAnnotations;

namespace Galrovik.DataAnnotations
{
    /// <summary>
    /// Atributo que serve para colocar na Domain as propriedades que são chaves estangeiras de entidades de consulta
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class LookupAttribute : ValidationAttribute
    {
        /// <summary>
        /// A public field, not a property. It is copied into a RequiredPlusAttribute on every
        /// validation.
        /// </summary>
        public Object[] NullValues;

        #region PropertyName
        public String PropertyName { get; set; }
        #endregion PropertyName

        #region ValidatorType
        public Type ValidatorType { get; set; }
        #endregion ValidatorType

        /// <summary>
        /// A new validator is built on each call, so changes to NullValues apply at once.
        /// ValidatorType must be a ValidationAttribute or the cast throws.
        /// </summary>
        private ValidationAttribute CreateValidation()
        {
            ValidationAttribute attr = (ValidationAttribute)ReflectionHelper.Create(ValidatorType);
            if (attr is RequiredPlusAttribute)
            {
                ((RequiredPlusAttribute)attr).NullValues = NullValues;
            }
            return attr;
        }

        /// <param name="validatorType">Tipo de validador a ser utilizado</param>
        /// <param name="propertyName">Nome da propriedade que será validada</param>
        /// <param name="errorMessage">Mensagem de erro (do Resource) caso a validação não passe</param>
        /// <param name="nullValues">Lista de valores considerados nulos</param>
        public LookupAttribute(Type validatorType, String propertyName, String errorMessage, params Object[] nullValues)
        {
            PropertyName = propertyName;
            ErrorMessage = errorMessage;
            ValidatorType = validatorType;
            NullValues = nullValues;
        }

        /// <summary>
        /// The check runs on the PropertyName member read from value, not on value itself. Whatever
        /// the validator returns for that member is the result.
        /// </summary>
        public override bool IsValid(object value)
        {
            ValidationAttribute validation = CreateValidation();
            var propVal = ReflectionHelper.GetFullPropertyValue(value, PropertyName);
            return validation.IsValid(propVal);
        }
    }
}
