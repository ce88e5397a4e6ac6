/*
 * Linear search that returns the index of the first element Equals to the item, or -1 when none
 * matches.
 */
using System;
using System.Collections.Generic;

namespace WelreNor.Collections
{
	public class ListHelper<T>
	{
		public static int FindIndex(List<T> items, T item)
		{
			for (int i = 0; i < items.Count; i++)
			{
				if (items[i].Equals(item))
					return i;
			}
			return -1;
		}
	}
}
