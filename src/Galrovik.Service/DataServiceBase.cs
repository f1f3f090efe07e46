/*
 * Holds the data context and repository shared by services; assigning Repository also gives it the
 * current DataContext, so set DataContext first.
 */
using Galrovik.Data;

namespace Galrovik.Service
{
    public class DataServiceBase
    {
        private IRepositoryBase _repository;
        protected IRepositoryBase Repository
        {
            get { return _repository; }
            set
            {
                _repository = value;
                _repository.DataContext = this.DataContext;
            }
        }

        public IDataContext DataContext { get; set; }
    }
}
