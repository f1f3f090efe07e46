/*
 * Holds the data context for a repository, either assigned from outside through DataContext or
 * created on demand by name through ApplicationBroker, and disposes only a context it created
 * itself.
 */
using System;
using System.Data.Entity;

namespace Galrovik.Data
{
    public class RepositoryBase : IDisposable
    {
        DbContext _dbContext;
        DbContext _internalDbContext;

        protected DbContext DbContext
        {
            get
            {
                if (_dbContext == null)
                {
                    if (!string.IsNullOrEmpty(DataContextName))
                    {
                        // Both fields get the created context, so Dispose can tell it apart from
                        // one assigned through the DataContext setter.
                        _internalDbContext = _dbContext = ApplicationBroker.Current.Create<DbContext>(DataContextName);
                    }
                    else
                    {
                        throw new Exception("A propriedade DataContext não foi definida");
                    }
                }

                return _dbContext;
            }
        }

        public IDataContext DataContext
        {
            // Reading this creates the context if needed and returns null when the context does
            // not implement IDataContext.
            get { return DbContext as IDataContext; }
            set { _dbContext = (DbContext)value; }
        }

        public string DataContextName { get; set; }

        public void Dispose()
        {
            if (_internalDbContext != null)
                _internalDbContext.Dispose();
        }
    }
}
