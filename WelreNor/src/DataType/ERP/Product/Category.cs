/*
 * Holds a set of category paths whose levels are joined by '|' and answers tree queries over them
 * without building a tree. Roots are the distinct first segments. Children of a path are found by
 * prefix matching and cut to the next level.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelreNor.DataType.ERP.Product {
	/// <summary>
	/// 类别
	/// Category:"门禁系统" "门禁系统|门禁设备" "门禁系统|门禁设备|通道门禁设备"
	/// </summary>
	[Serializable]
	public class Category {
		List<string>	_items = new List<string>();

		public Category() {
		}
		/// <summary>
		/// Null input leaves the set empty; null or empty entries and duplicates are dropped, and
		/// first-seen order is kept.
		/// </summary>
		public Category(IEnumerable<string> items) {
			_items.Clear();
			if (items == null) return;
			foreach (string item in items) {
				if (item == null || item.Length == 0) continue;
				if (_items.Contains(item)) continue;
				_items.Add(item);
			}
		}

		/// <summary>
		/// Returns the levels from root down, so "A|B|C" gives A, B, C; null gives an empty array.
		/// </summary>
		public string[] GetParentChain(string node) {
			if (node == null) return new string[0];
			return node.Split('|');
		}
		public string[] GetRootItems() {
			List<string> children = new List<string>();
			foreach (string item in _items) {
				if (item == null) continue;
				string[] strs = item.Split('|');
				if (strs.Length == 0) continue;
				if (!children.Contains(strs[0]))
					children.Add(strs[0]);
			}
			return children.ToArray();
		}
		public string[] GetChildren(string itemIn) {
			// The trailing '|' keeps "A" from matching a sibling such as "AB|X".
			if (!itemIn.EndsWith("|")) itemIn = itemIn + "|";
			List<string> children = new List<string>();
			foreach (string item in _items) {
				// With items "A|B", "A|B|C" and "A|D", GetChildren("A") gives "A|B" and "A|D".
				// Each match is cut to the level just below itemIn, and repeats are skipped.
				if (item.IndexOf(itemIn) == 0) {
					string name		= item.Substring(itemIn.Length);
					string name2	= (name.Contains("|") ? name.Substring(0, name.IndexOf('|')) : name);
					string value	= itemIn + name2;
					if (!children.Contains(value)) {
						children.Add(value);
					}
				}
			}
			return children.ToArray();
		}
		/// <summary>
		/// Gives the last level of a path, so "A|B|C" gives "C"; null gives an empty string.
		/// </summary>
		public static string GetItemName(string item) {
			if (item == null) return "";
			string[] strs = item.Split('|');
			if (strs.Length == 0) return "";
			return strs[strs.Length - 1];
		}
	}
}
