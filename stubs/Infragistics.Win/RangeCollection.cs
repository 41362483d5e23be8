// Stand-in for the Infragistics WinForms library, written from this project's callers: a collection that takes several items at once.
using System.Collections.ObjectModel;

namespace Infragistics.Win
{
	public class RangeCollection<T> : Collection<T>
	{
		public void AddRange(T[] items)
		{
			foreach (T item in items)
			{
				Add(item);
			}
		}
	}
}
