/*
 * Creates objects by Spring.NET object id from the registry's context, with a generic overload
 * that casts the result; Current holds the one instance.
 */
using Spring.Context.Support;

namespace Galrovik
{
    public sealed class ApplicationBroker
    {
        public static ApplicationBroker Current
        {
            get;
            private set;
        }

        private ApplicationBroker()
        {
        }

        static ApplicationBroker()
        {
            Current = new ApplicationBroker();
        }

        public object Create(string classId, params object[] args)
        {
            return ContextRegistry.GetContext().GetObject(classId, args);
        }

        public TClass Create<TClass>(string classId, params object[] args)
        {
            // The cast throws InvalidCastException when the created object is not a TClass.
            return (TClass)Create(classId, args);
        }
    }
}
