/*
 * Validates a collection property in two ways. IsValid checks that the element count reaches
 * MinCount. ValidateItems runs per-element checks declared as CollectionValidationItemAttribute
 * entries on the same property. For each element in turn, every item attribute reads the value at
 * its CheckProperty, builds a new validator and, on failure, adds a numbered message to
 * ValidatorArgs.
 */
using System;
using System.Linq;
using System.Reflection;
using Galrovik.Validation;
using System.ComponentModel.DataAnnotations;
using System.Collections;

namespace Galrovik.DataAnnotations
{
    public class CollectionValidationAttribute : RequiredAttribute
    {
        #region MinCount
        public int MinCount { get; set; }
        #endregion MinCount

        public CollectionValidationAttribute() : base() { MinCount = 1; }

        /// <summary>
        /// A null value never passes: with MinCount positive the first branch rejects it, and with
        /// MinCount 0 the value != null check does. A non-null value must be an ICollection or the
        /// cast throws; for example, MinCount 1 with an empty list gives 0 &gt;= 1, which is false.
        /// </summary>
        public override bool IsValid(object value)
        {
            if (value == null && MinCount > 0)
            {
                return false;
            }
            return value != null && ((ICollection)value).Count >= MinCount;
        }

        public void ValidateItems(PropertyInfo propInfo, ICollection collection, ValidatorArgs args)
        {
            // Reverse flips the order in which reflection returns the attributes, which sets the
            // order of messages added for one element.
            var attrs = propInfo.GetCustomAttributes(typeof(CollectionValidationItemAttribute), false).Reverse();
            if (attrs.Count() > 0)
            {
                int lineNumber = 0;
                foreach (Object reg in collection)
                {
                    foreach (CollectionValidationItemAttribute attr in attrs)
                    {
                        try
                        {
                            Object regVal = ReflectionHelper.GetFullPropertyValue(reg, attr.CheckProperty);
                            if (!attr.CreateValidation().IsValid(regVal))
                            {
                                args.AddErrorMessage(attr.FormatMessage(lineNumber + 1));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure while reading or validating stops the whole run and is
                            // rethrown with the validator type and CheckProperty for context.
                            throw new Exception(String.Format("{0} Erro ao validar item de coleção: {1}. CheckProperty: {2}", GetType().FullName, attr.GetType().FullName, attr.CheckProperty), ex);
                        }
                    }
                    // Incremented once per element, after every attribute has checked it.
                    lineNumber++;
                }
            }
        }
    }
}
