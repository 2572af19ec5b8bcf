using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	/// <summary>
	/// The few sequence helpers the game uses without System.Linq.
	/// </summary>
	public static class CollectionExtensions
	{
		public static bool Any<T>(this IEnumerable<T> items, Func<T, bool> predicate)
		{
			foreach (T item in items)
			{
				if (predicate(item))
				{
					return true;
				}
			}
			return false;
		}

		public static T FirstOrDefault<T>(this IEnumerable<T> items, Func<T, bool> predicate)
		{
			foreach (T item in items)
			{
				if (predicate(item))
				{
					return item;
				}
			}
			return default(T);
		}

		public static void Do<T>(this IEnumerable<T> items, Action<T> action)
		{
			foreach (T item in items)
			{
				action(item);
			}
		}

		/// <summary>
		/// A stable sort; before(a, b) is true when a goes before b.
		/// </summary>
		public static IEnumerable<T> SortBy<T>(this IEnumerable<T> items, Func<T, T, bool> before)
		{
			var sorted = new List<T>();
			foreach (T item in items)
			{
				int index = sorted.Count;
				while (index > 0 && before(item, sorted[index - 1]))
				{
					index--;
				}
				sorted.Insert(index, item);
			}
			return sorted;
		}

		public static List<T> ToList<T>(this IEnumerable<T> items)
		{
			return new List<T>(items);
		}
	}
}
