/*
 * marshal_context collects helpers in a linked list and, on Dispose, disposes each entry that
 * implements IDisposable, first to last; context_node_base carries only a static flag.
 */
using System;
using System.Collections.Generic;

namespace msclr.interop
{
	internal class context_node_base
	{
		public static bool _Needs_Context = true;
	}

	internal class marshal_context : IDisposable
	{
		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		public marshal_context()
		{
		}

		private void DisposeCleanUpList()
		{
			LinkedList<object>.Enumerator clean_up_iter = _clean_up_list.GetEnumerator();
			// Calling MoveNext before the loop skips the body for an empty list; entries that are
			// not IDisposable are passed over.
			if( clean_up_iter.MoveNext() )
			{
				do
				{
					IDisposable disposable = clean_up_iter.Current as IDisposable;
					if (disposable != null)
						disposable.Dispose();
				}
				while( clean_up_iter.MoveNext() );
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeCleanUpList();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
