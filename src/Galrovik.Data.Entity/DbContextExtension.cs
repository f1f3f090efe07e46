/*
 * Reads the key property name of an entity type from the Entity Framework metadata of the
 * context's object set.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace Galrovik.Data
{
    public static class DbContextExtension
    {
        /// <summary>
        /// Retorna o nome da propriedade da chave primária da classe gerenciada pelo <see cref="DbContext"/>
        /// </summary>
        public static String GetUIdPropertyName<TDomain> (this DbContext dbContext) where TDomain : class
        {
            // With a composite key only the first key member name is returned; FirstOrDefault
            // gives null when the type has no key members.
            var nomePropriedade = ((EntityTypeBase) ((IObjectContextAdapter) dbContext).ObjectContext.CreateObjectSet<TDomain>().EntitySet.ElementType).KeyMembers.Select (k => k.Name).FirstOrDefault();

            if (nomePropriedade != null)
                return nomePropriedade;
                
            throw new Exception(string.Format("Foi encontrado mais de uma propriedade UID encontrada para a classe {0}", nameof(TDomain)));
        }


    }
}
