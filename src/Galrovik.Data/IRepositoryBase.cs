/*
 * Common contract for disposable repositories exposing a settable data context and its name.
 */
using System;

namespace Galrovik.Data
{
	public interface IRepositoryBase : IDisposable
	{
		IDataContext DataContext
		{
			get;
			set;
		}

		String DataContextName
		{
			get;
			set;
		}
	}
}
