/*
 * Plain exception that carries only a caller-supplied message and adds no other data.
 */
using System;

namespace Galrovik.Data
{
	public class DomainNotFoundException : Exception
	{
		public DomainNotFoundException(string message)
			: base(message)
		{

		}
	}
}
