/*
 * Turns data-annotation attributes on model properties, enums and classes into display metadata.
 * GetDisplayInfo(PropertyInfo) is the core. The other overloads reduce an expression, or a type
 * plus property name, to a PropertyInfo and pass it in. It merges the Display, Appearance, Key,
 * Required and Formatter attributes into a DisplayInfo. Static per-type alignment and formatter
 * tables fill in what the attributes leave unset; they are filled once in the static constructor
 * and only read afterward. Separate helpers find the key property, an enum value's description and
 * a class's singular or plural title.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace Galrovik.DataAnnotations
{
    public static class DataAnnotationHelper
    {
        #region Private Members
        /// <summary>
        /// Default alignment per exact type: the numeric types and their nullable forms align
        /// Right, and DateTime and DateTime? align Center.
        /// </summary>
        private static Dictionary<Type, TextAlign> SAlignByType;
        /// <summary>
        /// Default formatter per exact type. Each entry is one shared instance, so every
        /// DisplayInfo for an int property refers to the same IntegerFormatterAttribute object, and
        /// changing its properties affects all of them.
        /// </summary>
        private static Dictionary<Type, FormatterAttribute> SFormattersByType;
        /// <summary>
        /// Runs once before first use; Dictionary.Add throws on a duplicate key, so each type may
        /// appear only once in each table.
        /// </summary>
        static DataAnnotationHelper()
        {
            SAlignByType = new Dictionary<Type, TextAlign>();
            SFormattersByType = new Dictionary<Type, FormatterAttribute>();

            SAlignByType.Add(typeof(int), TextAlign.Right);
            SAlignByType.Add(typeof(short), TextAlign.Right);
            SAlignByType.Add(typeof(long), TextAlign.Right);
            SAlignByType.Add(typeof(decimal), TextAlign.Right);
            SAlignByType.Add(typeof(double), TextAlign.Right);
            SAlignByType.Add(typeof(float), TextAlign.Right);
            // Nullable types are Type objects distinct from their underlying types, so both forms
            // need their own entries.
            SAlignByType.Add(typeof(int?), TextAlign.Right);
            SAlignByType.Add(typeof(short?), TextAlign.Right);
            SAlignByType.Add(typeof(long?), TextAlign.Right);
            SAlignByType.Add(typeof(decimal?), TextAlign.Right);
            SAlignByType.Add(typeof(double?), TextAlign.Right);
            SAlignByType.Add(typeof(float?), TextAlign.Right);
            SAlignByType.Add(typeof(DateTime), TextAlign.Center);
            SAlignByType.Add(typeof(DateTime?), TextAlign.Center);


            SFormattersByType.Add(typeof(int), new IntegerFormatterAttribute());
            SFormattersByType.Add(typeof(short), new IntegerFormatterAttribute());
            SFormattersByType.Add(typeof(long), new IntegerFormatterAttribute());
            SFormattersByType.Add(typeof(decimal), new NumericFormatterAttribute());
            SFormattersByType.Add(typeof(double), new NumericFormatterAttribute());
            SFormattersByType.Add(typeof(float), new NumericFormatterAttribute());
            SFormattersByType.Add(typeof(int?), new IntegerFormatterAttribute());
            SFormattersByType.Add(typeof(short?), new IntegerFormatterAttribute());
            SFormattersByType.Add(typeof(long?), new IntegerFormatterAttribute());
            SFormattersByType.Add(typeof(decimal?), new NumericFormatterAttribute());
            SFormattersByType.Add(typeof(double?), new NumericFormatterAttribute());
            SFormattersByType.Add(typeof(float?), new NumericFormatterAttribute());
            SFormattersByType.Add(typeof(DateTime), new DateTimeFormatterAttribute());
            SFormattersByType.Add(typeof(DateTime?), new DateTimeFormatterAttribute());
            // bool has a formatter but no alignment entry, so boolean properties align Left.
            SFormattersByType.Add(typeof(bool), new BooleanFormatterAttribute());
            SFormattersByType.Add(typeof(bool?), new BooleanFormatterAttribute());
        }
        #endregion

        /// <summary>
        /// Returns the first public property carrying [Key] in GetProperties order, or null when
        /// none has one.
        /// </summary>
        public static PropertyInfo GetKeyProp(Type modelType)
        {
            return modelType.GetProperties().Where(p => p.GetCustomAttribute<KeyAttribute>() != null).FirstOrDefault();
        }

        public static PropertyInfo GetKeyProp<TModel>()
        {
            return GetKeyProp(typeof(TModel));
        }

        /// <summary>
        /// Lets callers name a property with a lambda such as m =&gt; m.Name instead of a string.
        /// </summary>
        public static DisplayInfo GetDisplayInfoFor<TModel, TProperty>(Expression<Func<TModel, TProperty>> expression)
        {
            return GetDisplayInfo(ReflectionHelper.GetPropertyInfoForExpression(expression));
        }

        /// <summary>
        /// Because TProperty is fixed to object, a value-type member such as m =&gt; m.Age arrives
        /// wrapped in a Convert node in the expression tree.
        /// </summary>
        public static DisplayInfo GetDisplayInfoFor<TModel>(Expression<Func<TModel, object>> expression)
        {
            return GetDisplayInfoFor<TModel, object>(expression);
        }

        /// <summary>
        /// Resolves fullPropertyName on type through ReflectionHelper.GetFullPropertyInfo, then
        /// builds the DisplayInfo from the resulting PropertyInfo.
        /// </summary>
        public static DisplayInfo GetDisplayInfo(Type type, String fullPropertyName)
        {
            return GetDisplayInfo(ReflectionHelper.GetFullPropertyInfo(type, fullPropertyName, true));
        }

        /// <summary>
        /// Matches the exact type only, so string, enum and other unlisted types get Left.
        /// </summary>
        private static TextAlign GetAlignByType(Type type)
        {
            if (SAlignByType.ContainsKey(type))
            {
                return SAlignByType[type];
            }
            return TextAlign.Left;
        }

        /// <summary>
        /// Unlisted types get the shared FormatterAttribute.None instead of null, so
        /// DisplayInfo.Formatter is never null from this path.
        /// </summary>
        private static FormatterAttribute GetFormatterByType(Type type)
        {
            if (SFormattersByType.ContainsKey(type))
            {
                return SFormattersByType[type];
            }
            return FormatterAttribute.None;
        }

        /// <summary>
        /// Text and ShortText fall back to the property name only when there is no DisplayAttribute
        /// at all; a DisplayAttribute with no Name gives a null Text. With a DisplayAttribute that
        /// sets no Order, GetOrder returns null and DisplayInfo.Visible is false.
        /// </summary>
        public static DisplayInfo GetDisplayInfo(PropertyInfo propertyInfo)
        {
            var displayAttribute = propertyInfo.GetCustomAttribute<DisplayAttribute>();
            var appearanceAttribute = propertyInfo.GetCustomAttribute<AppearanceAttribute>();
            var keyAttribute = propertyInfo.GetCustomAttribute<KeyAttribute>();
            var requiredAttribute = propertyInfo.GetCustomAttribute<RequiredAttribute>();
            // Generic lookup also matches subclasses: applying two different formatter attributes,
            // or two RequiredPlusAttribute entries for the Required lookup, throws
            // AmbiguousMatchException.
            var formatterAttribute = propertyInfo.GetCustomAttribute<FormatterAttribute>();

            var displayInfo = new DisplayInfo()
            {
                Text = displayAttribute != null ? displayAttribute.Name : propertyInfo.Name,
                ShortText = displayAttribute != null ? displayAttribute.ShortName : propertyInfo.Name,
                Description = displayAttribute != null ? displayAttribute.Description : String.Empty,
                Prompt = displayAttribute != null ? displayAttribute.Prompt : String.Empty,
                Order = displayAttribute != null ? displayAttribute.GetOrder() : TypesHelper.NullInt,
                Width = appearanceAttribute != null ? appearanceAttribute.DisplaySize : TypesHelper.NullInt,
                IsKey = (keyAttribute != null),
                Required = requiredAttribute != null,
                RequiredMessage = requiredAttribute != null ? requiredAttribute.ErrorMessage : String.Empty,
            };
            // The table lookups below use the type from ReflectionHelper.GetPropertyType rather
            // than PropertyType directly.
            Type type = ReflectionHelper.GetPropertyType(propertyInfo);
            // An explicitly applied formatter wins; otherwise the per-type default is used.
            displayInfo.Formatter = formatterAttribute != null ? formatterAttribute : GetFormatterByType(type);
            // Example: an int property with [Appearance(10)] keeps Align NoSet and gets Right from
            // the table, while [Appearance(10, TextAlign.Center)] gets Center.
            displayInfo.Align = appearanceAttribute != null && appearanceAttribute.Align != TextAlign.NoSet ? appearanceAttribute.Align : GetAlignByType(type);
            return displayInfo;
        }

        /// <summary>
        /// Extension-method form, so callers can write value.GetEnumDescription().
        /// </summary>
        public static String GetEnumDescription(this Enum value)
        {
            return GetDescriptionForEnum(value);
        }

        /// <summary>
        /// A null value gives an empty string.
        /// </summary>
        public static String GetDescriptionForEnum(Enum value)
        {
            if (value != null)
            {
                // GetField finds only a single defined member name. A combined flags value or an
                // undefined one such as (SomeEnum)99 prints as "A, B" or "99", so no field is
                // found and the method returns an empty string.
                FieldInfo fi = value.GetType().GetField(value.ToString());
                if (fi != null)
                {
                    DescriptionAttribute attribute =
                        Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute)) as DescriptionAttribute;
                    // Without a DescriptionAttribute the member name itself is returned.
                    if (attribute != null)
                        return attribute.Description;
                    else
                        return value.ToString();
                }
            }
            return String.Empty;
        }

        public static String GetSingularDomainTitle(Type type)
        {
            return GetClassTitle(type, true);
        }

        public static String GetPluralDomainTitle(Type type)
        {
            return GetClassTitle(type, false);
        }

        /// <summary>
        /// Only an attribute declared on domainType itself is found, because inherit is false; when
        /// present, its name is returned even if that name is null.
        /// </summary>
        private static String GetClassTitle(Type domainType, Boolean singular)
        {
            object[] attr = domainType.GetCustomAttributes(typeof(ClassDisplayAttribute), false);
            var mattr = (attr.Length > 0) ? attr[0] as ClassDisplayAttribute : null;

            if (mattr == null)
            {
                return domainType.Name;
            }
            return singular ? mattr.SingularName : mattr.PluralName;
        }
    }
}
