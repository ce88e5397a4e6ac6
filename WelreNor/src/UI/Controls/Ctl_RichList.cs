/*
 * A ListView that keeps one row per item, keyed by the item's ID converted to a string, so adding,
 * removing and lookups all go through that key. Each Add call also switches the list to details
 * view with a non-clickable header.
 */
using WelreNor.Misc;

using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
	public class Ctl_RichList : ListView
	{
		private IContainer components;

		public Ctl_RichList()
		{
			InitializeComponent();
		}

		public Ctl_RichList(IContainer container)
		{
			container.Add(this);

			InitializeComponent();
		}

		public ListViewItem Add(IRichListItem item)
		{
			View = System.Windows.Forms.View.Details;
			HeaderStyle = ColumnHeaderStyle.Nonclickable;

			// An ID already present returns null instead of adding a second row.
			if (!Items.ContainsKey(ConvertEx.ToString(item.ID)))
			{
				ListViewItem li = new ListViewItem();
				li.Text = item.Name;
				li.Name = ConvertEx.ToString(item.ID);
				return Items.Add(li);
			}

			return null;
		}

		public void Remove(long id)
		{
			Items.RemoveByKey(ConvertEx.ToString(id));
		}

		public bool Contains(long id)
		{
			return Items.ContainsKey(ConvertEx.ToString(id));
		}

		public bool OnlyContainsIDs(long[] IDs)
		{
			// The count must match before each ID is looked up by its key.
			if (Items.Count != IDs.Length)
			{
				return false;
			}

			foreach (long id in IDs)
			{
				if (!Contains(id))
				{
					return false;
				}
			}

			return true;
		}

		protected override void OnDrawItem(DrawListViewItemEventArgs e)
		{
			base.OnDrawItem(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			SetStyle(ControlStyles.ResizeRedraw, true);
		}
	}
}
