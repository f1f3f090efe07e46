using System;
using System.Reflection;

namespace Selsato.Tests
{
    /// <summary>Reads the private fields of forms and controls (their designer's controls) in the tests.</summary>
    public static class Campos
    {
        /// <summary>The instance field <c>name</c> of <c>owner</c>, declared in its type or in a base type.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }
    }
}
