/*
 * Checks one domain object against the validation attributes on its public properties and reports
 * each failing attribute as an error message in the ValidatorArgs it is given. Property values are
 * read at each DoValidate call, so repeated runs see later changes to the object. Per-item checks
 * on collections go to CollectionValidationAttribute.ValidateItems.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Galrovik.Validation
{
    public class DataAnnotationValidator<TDomain> : Validator where TDomain : class
    {
        private TDomain _domain;

       

        public DataAnnotationValidator(TDomain domain)
        {
            _domain = domain;
        }

        /// <summary>
        /// Only public instance properties with at least one ValidationAttribute are checked.
        /// CollectionValidationItemAttribute is excluded here.
        /// </summary>
        protected override void DoValidate(ValidatorArgs args)
        {
            foreach (var property in _domain.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).Where(p => p.GetCustomAttributes<ValidationAttribute>(false).Any()).Select(p => p).ToArray())
            { 
              // The exclusion compares exact types, so a subclass of
              // CollectionValidationItemAttribute is still checked here.
              ValidationAttribute[] annotations = property.GetCustomAttributes<ValidationAttribute>(false).Where(ca => ca.GetType() != typeof(Galrovik.DataAnnotations.CollectionValidationItemAttribute)).ToArray();
                var value = property.GetValue(_domain);
                DisplayAttribute display = null;
                foreach (
                    var annotation in annotations)
                {
                    // Item checks run only when the collection attribute itself passes; a failing
                    // one adds its error and skips ValidateItems.
                    if (!annotation.IsValid(value))
                    {
                        // DisplayAttribute is fetched at most once per property, on the first
                        // failure, and reused for later failures.
                        if(display == null)
                           display = property.GetCustomAttribute<DisplayAttribute>();
                        // The error text uses the DisplayAttribute name when present, otherwise
                        // the property name.
                        string message = annotation.FormatErrorMessage(display != null ? display.Name : property.Name);
                        // The text goes through String.Format again with no arguments, so braces
                        // left in it throw.
                        args.AddErrorMessage(message);
                    }
                    else if (annotation is Galrovik.DataAnnotations.CollectionValidationAttribute)
                    {
                       ((Galrovik.DataAnnotations.CollectionValidationAttribute)annotation).ValidateItems(property, ((ICollection)value), args);
                    }
                }
            }
        }

        public object ValidateAttribute { get; set; }
    }
}
