/*
 * Finds the property marked with [Key] on a domain object by reflection and uses it to read the
 * object's identifier or decide whether the object is new, meaning its identifier is unset.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Galrovik
{
    public static class DomainHelper
    {
        /// <summary>
        /// A null object, a null or DBNull identifier, an empty string, or a zero Int32 or Int64
        /// all count as new; any other identifier type throws.
        /// </summary>
        public static bool IsNew(object domain)
        {

            if (domain != null)
            {
                var p = DomainHelper.GetUIDPropertyInfo(domain);

                // The type comes from the getter's declared return type, so an int? property is
                // handled by the Int32 branch.
                var type = p.GetGetMethod().ReturnType;
                var identity = p.GetValue(domain);

                if (ConvertHelper.IsNull(identity))
                    return true;

                if (type == typeof(string))
                    return string.IsNullOrEmpty(Convert.ToString(identity));
                else
                if (type == typeof(int) || type == typeof(int?))
                    return ConvertHelper.ToInt(identity, 0) == 0;
                else
                if (type == typeof(long) || type == typeof(long?))
                    return ConvertHelper.ToInt64(identity, 0) == 0;
                else
                    throw new Exception("O identificador único da classe de domínio deve ser do tipo Int32, Int64 ou string. Tipo atual: " + type);

                
            }

            return true;
        }

        public static object GetUIDValue(object domain)
        {
            if (domain != null)
                return DomainHelper.GetUIDPropertyInfo(domain).GetValue(domain);

            return null;
        }

        /// <summary>
        /// Retorna à propriedade que está marcada com Key, que é considerada como como UID
        /// </summary>
        public static PropertyInfo GetUIDPropertyInfo(object domain)
        {
            return DomainHelper.GetUIDPropertyInfo(domain.GetType());
        }

        /// <summary>
        /// Retorna à propriedade que está marcada com Key, que é considerada como como UID
        /// </summary>
        public static PropertyInfo GetUIDPropertyInfo(Type domainType)
        {
            // First throws InvalidOperationException when no property has [Key]; with several,
            // GetProperties does not guarantee which comes first.
            return domainType.GetProperties().Where(property => property.GetCustomAttribute<KeyAttribute>() != null).First();
        }
    }
}
