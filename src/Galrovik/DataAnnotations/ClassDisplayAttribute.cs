/*
 * Gives a class singular and plural display names. DataAnnotationHelper reads only an attribute
 * declared directly on the type and falls back to the type name when there is none.
 */
using System;
namespace Galrovik.DataAnnotations
{


    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false,Inherited=true)]
    public class ClassDisplayAttribute : Attribute
    {

        #region SingularName
        public String SingularName { get; set; }
        #endregion SingularName

        #region PluralName
        public String PluralName { get; set; }
        #endregion PluralName

        public ClassDisplayAttribute(String singularName, String pluralName)
        {
            SingularName = singularName;
            PluralName = pluralName;
        }
    }
}
