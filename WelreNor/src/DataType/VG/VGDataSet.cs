/*
 * Holds the drawing items of one editor and is the single place that edits, paints, hit-tests and
 * routes input to them. Readers copy Items under its lock and then work on the copy, so item
 * callbacks can change the list while it is being walked. When a VGIDoc is present it takes over:
 * painting, selection and input go only to it, and new items are kept only if it accepts them as
 * sub-items. DoVGAction applies add, replace, remove, clear and page actions and returns the
 * action that reverses each, which is how undo is built. FromFile and ToFile move the whole list
 * through an encrypted Data package.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WelreNor.Misc;

namespace WelreNor.DataType.VG;
public class VGDataSet : IDisposable
{
	/// <summary>
	/// Editor this set belongs to; it is assigned to every item added, and is used to repaint and
	/// to refresh scrolling after changes.
	/// </summary>
	private readonly IVGEditor _VGEditor;

	/// <summary>
	/// Serves both as the item store and as the lock object guarding it. List order is paint order
	/// and the order in which items receive input.
	/// </summary>
	public List<VGIBase> Items = new List<VGIBase>();

	/// <summary>
	/// Returns a new list on every call, so callers may add to it without touching Items;
	/// SelectedItemsAndEditingItem relies on this.
	/// </summary>
	public List<VGIBase> SelectedItems
	{
		get
		{
			List<VGIBase> list;
			lock (Items)
			{
				list = new List<VGIBase>(Items);
			}
			List<VGIBase> list2 = new List<VGIBase>();
			foreach (VGIBase item in list)
			{
				if (item.Selected)
				{
					list2.Add(item);
				}
			}
			return list2;
		}
	}

	public List<short> SelectedItemIDs
	{
		get
		{
			List<VGIBase> list;
			lock (Items)
			{
				list = new List<VGIBase>(Items);
			}
			List<short> list2 = new List<short>();
			foreach (VGIBase item in list)
			{
				if (item.Selected)
				{
					list2.Add(item.ID);
				}
			}
			return list2;
		}
	}

	/// <summary>
	/// First item whose Editing flag is set, or null when no item is being edited.
	/// </summary>
	public VGIBase EditingItem
	{
		get
		{
			List<VGIBase> list;
			lock (Items)
			{
				list = new List<VGIBase>(Items);
			}
			foreach (VGIBase item in list)
			{
				if (item.Editing)
				{
					return item;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// An item that is both selected and editing appears twice in the result.
	/// </summary>
	public List<VGIBase> SelectedItemsAndEditingItem
	{
		get
		{
			List<VGIBase> selectedItems = SelectedItems;
			VGIBase editingItem = EditingItem;
			if (editingItem != null)
			{
				selectedItems.Add(editingItem);
			}
			return selectedItems;
		}
	}

	public List<short> SelectedItemsAndEditingItemIDs
	{
		get
		{
			List<short> selectedItemIDs = SelectedItemIDs;
			if (EditingItem != null)
			{
				selectedItemIDs.Add(EditingItem.ID);
			}
			return selectedItemIDs;
		}
	}

	/// <summary>
	/// Only the first VGIDoc is ever returned; any later one in the list is ignored here.
	/// </summary>
	public VGIDoc UniqueVGIDoc
	{
		get
		{
			lock (Items)
			{
				foreach (VGIBase item in Items)
				{
					if (item is VGIDoc)
					{
						return item as VGIDoc;
					}
				}
			}
			return null;
		}
	}

	public VGDataSet(IVGEditor vgEditor)
	{
		_VGEditor = vgEditor;
	}

	/// <summary>
	/// Copies item references, not the items, so both sets share the same objects; each shared item
	/// is then pointed at the new editor.
	/// </summary>
	public VGDataSet(IVGEditor vgEditor, VGDataSet sourceToCopy)
		: this(vgEditor)
	{
		lock (Items)
		{
			Items = new List<VGIBase>(sourceToCopy.Items);
			foreach (VGIBase item in Items)
			{
				item.VGEditor = vgEditor;
			}
		}
	}

	/// <summary>
	/// With a doc present only the doc paints. Otherwise one null entry is dropped first, since
	/// List.Remove removes only the first match, and items paint in list order, so later ones draw
	/// on top.
	/// </summary>
	public void OnPaint(Graphics g)
	{
		VGIDoc uniqueVGIDoc = UniqueVGIDoc;
		if (uniqueVGIDoc != null)
		{
			uniqueVGIDoc.OnPaint(g);
			return;
		}
		List<VGIBase> list;
		lock (Items)
		{
			Items.Remove(null);
			list = new List<VGIBase>(Items);
		}
		foreach (VGIBase item in list)
		{
			item.OnPaint(g);
		}
	}

	/// <summary>
	/// Items read from the decrypted data go straight into Items rather than through Add.
	/// Afterwards a replace action is raised for every item in the list, including any that were
	/// there before the load.
	/// </summary>
	public void FromFile(string fileName, bool append)
	{
		Data data = new Data(File.ReadAllBytes(fileName));
		data.Decrypt();
		while (!data.IsReadEnd)
		{
			Items.Add(VGIBase.ReadFromNetworkPackage2(data));
		}
		foreach (VGIBase item in Items)
		{
			VGAReplaceVGItem replaceAction = new VGAReplaceVGItem();
			replaceAction.Items.Add(item);
			_VGEditor.RaiseVGAction(replaceAction);
		}
		_VGEditor.VGPaintPanel.Invalidate();
	}

	/// <summary>
	/// Items are written in list order and the package is encrypted last, matching the
	/// decrypt-then-read order in FromFile.
	/// </summary>
	public void ToFile(string fileName, bool append)
	{
		Data data = new Data();
		foreach (VGIBase item in Items)
		{
			item.WriteToNetworkPackage(data);
		}
		data.Encrypt();
		File.WriteAllBytes(fileName, data.Stream);
	}

	/// <summary>
	/// Each incoming item gets a fresh ID before Add so it cannot clash with an existing one; the
	/// items are moved by reference, not copied.
	/// </summary>
	public void Merge(VGDataSet dataSet)
	{
		foreach (VGIBase item in dataSet.Items)
		{
			item.ID = VGFactory.GenerateVGItemID();
			Add(item);
		}
	}

	public void SelectAll()
	{
		List<VGIBase> list;
		lock (Items)
		{
			list = new List<VGIBase>(Items);
		}
		foreach (VGIBase item in list)
		{
			item.Selected = true;
		}
	}

	public void SelectNone()
	{
		List<VGIBase> list;
		lock (Items)
		{
			list = new List<VGIBase>(Items);
		}
		foreach (VGIBase item in list)
		{
			item.Selected = false;
		}
	}

	public void SetAllEditable(bool editable)
	{
		lock (Items)
		{
			foreach (VGIBase item in Items)
			{
				item.Editable = editable;
			}
		}
	}

	/// <summary>
	/// Only ever sets Selected; items outside the rectangle keep their current state. With a doc,
	/// only the doc and its sub-items on the current page are tested, and IDs with no matching item
	/// are skipped.
	/// </summary>
	public void SelectTest(Rectangle selectedArea)
	{
		VGIDoc uniqueVGIDoc = UniqueVGIDoc;
		if (uniqueVGIDoc != null)
		{
			if (uniqueVGIDoc.HitTest(selectedArea))
			{
				uniqueVGIDoc.Selected = true;
			}
			List<short> subItemsInSpecifiedPage = uniqueVGIDoc.GetSubItemsInSpecifiedPage(uniqueVGIDoc.CurrPageIndex);
			foreach (short item in subItemsInSpecifiedPage)
			{
				VGIBase subItem = GetVGItem(item);
				if (subItem != null && subItem.HitTest(selectedArea))
				{
					subItem.Selected = true;
				}
			}
			return;
		}
		List<VGIBase> list;
		lock (Items)
		{
			list = new List<VGIBase>(Items);
		}
		foreach (VGIBase item2 in list)
		{
			if (item2.HitTest(selectedArea))
			{
				item2.Selected = true;
			}
		}
	}

	/// <summary>
	/// Returns the inverse action for undo: add and replace are undone by removing the same IDs,
	/// remove and clear by replacing with saved copies, and a page change by returning to the
	/// previous page. Any other action type throws.
	/// </summary>
	public VGActionBase DoVGAction(VGActionBase vgAction)
	{
		if (vgAction is VGAAddVGItem)
		{
			VGAAddVGItem addAction = vgAction as VGAAddVGItem;
			foreach (VGIBase item in addAction.Items)
			{
				Add(item);
			}
			_VGEditor.VGPaintPanel.Invalidate();
			VGARemoveVGItems undoAction = new VGARemoveVGItems();
			foreach (VGIBase item in addAction.Items)
			{
				if (item != null)
				{
					undoAction.ItemIDs.Add(item.ID);
				}
			}
			return undoAction;
		}
		if (vgAction is VGAReplaceVGItem)
		{
			VGAReplaceVGItem replaceAction = vgAction as VGAReplaceVGItem;
			// IDs are taken before Replace runs; replacing items 3 and 7, for example, yields an
			// undo that removes 3 and 7.
			VGARemoveVGItems undoAction = new VGARemoveVGItems();
			foreach (VGIBase item in replaceAction.Items)
			{
				if (item != null)
				{
					undoAction.ItemIDs.Add(item.ID);
				}
			}
			Replace(replaceAction.Items);
			_VGEditor.VGPaintPanel.Invalidate();
			return undoAction;
		}
		if (vgAction is VGARemoveVGItems)
		{
			VGARemoveVGItems removeAction = vgAction as VGARemoveVGItems;
			VGAReplaceVGItem undoAction = new VGAReplaceVGItem();
			// Copies must be taken before Remove, because Remove disposes the originals; IDs with
			// no item yield null, which CopyVGItems skips.
			undoAction.Items.AddRange(CopyVGItems(GetVGItem(removeAction.ItemIDs)));
			Remove(removeAction.ItemIDs);
			_VGEditor.VGPaintPanel.Invalidate();
			return undoAction;
		}
		if (vgAction is VGAClearVGItems)
		{
			VGAReplaceVGItem undoAction = new VGAReplaceVGItem();
			// The serialized copies survive the Dispose calls that Clear makes on every original.
			undoAction.Items.AddRange(CopyVGItems(Items));
			Clear();
			_VGEditor.VGPaintPanel.Invalidate();
			return undoAction;
		}
		if (vgAction is VGADocGotoPage)
		{
			VGADocGotoPage gotoAction = vgAction as VGADocGotoPage;
			VGADocGotoPage undoAction = new VGADocGotoPage();
			undoAction.DocItemID = gotoAction.DocItemID;
			VGIDoc doc = GetVGItem(gotoAction.DocItemID) as VGIDoc;
			// If no doc has this ID, the undo keeps its default Page and nothing else changes.
			if (doc != null)
			{
				undoAction.Page = doc.CurrPageIndex;
			}
			if (doc != null)
			{
				doc.CurrPageIndex = gotoAction.Page;
				doc.ShowPage(gotoAction.Page);
			}
			return undoAction;
		}
		throw new Exception();
	}

	/// <summary>
	/// Deep-copies by writing every item into one package and reading them all back, so the copies
	/// keep their IDs but share no objects with the originals. Null entries are skipped, so the
	/// result can be shorter than the input.
	/// </summary>
	private static List<VGIBase> CopyVGItems(IEnumerable<VGIBase> items)
	{
		Data data = new Data();
		foreach (VGIBase item in items)
		{
			if (item != null)
			{
				item.WriteToNetworkPackage(data);
			}
		}
		Data copyData = new Data(data.Stream);
		List<VGIBase> copies = new List<VGIBase>();
		while (!copyData.IsReadEnd)
		{
			copies.Add(VGIBase.ReadFromNetworkPackage2(copyData));
		}
		return copies;
	}

	/// <summary>
	/// The editor is assigned first. If a doc exists, the item is stored only when the doc's
	/// AddSubItem accepts its ID and is otherwise dropped. The doc itself goes in directly, because
	/// no doc is present yet when it is added.
	/// </summary>
	public void Add(VGIBase item)
	{
		item.VGEditor = _VGEditor;
		VGIDoc uniqueVGIDoc = UniqueVGIDoc;
		if (uniqueVGIDoc != null)
		{
			if (uniqueVGIDoc.AddSubItem(item.ID))
			{
				lock (Items)
				{
					Items.Add(item);
				}
			}
		}
		else
		{
			lock (Items)
			{
				Items.Add(item);
			}
		}
		_VGEditor.VGPaintPanel_RefreshAutoScrollInfo();
	}

	/// <summary>
	/// Keeps list position: the old item with a matching ID is disposed and the new one takes its
	/// slot, so paint order is unchanged; with no match the item is appended. A null item is logged
	/// and ignored.
	/// </summary>
	public void Replace(VGIBase item)
	{
		if (item == null)
		{
			Logger.WriteLine("函数VGDataSet.Replace得到item参数为空", withDateTime: true, "E", false);
			return;
		}
		lock (Items)
		{
			bool flag = false;
			for (int i = 0; i < Items.Count; i++)
			{
				if (item.ID == Items[i].ID)
				{
					Items[i].Dispose();
					Items[i] = item;
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				Items.Add(item);
			}
		}
		_VGEditor.VGPaintPanel_RefreshAutoScrollInfo();
	}

	public void Replace(IEnumerable<VGIBase> items)
	{
		foreach (VGIBase item in items)
		{
			Replace(item);
		}
	}

	public void Remove(VGIBase item)
	{
		Remove(item.ID);
		_VGEditor.VGPaintPanel_RefreshAutoScrollInfo();
	}

	/// <summary>
	/// Removes and disposes only the first item with this ID; an unknown ID removes nothing.
	/// </summary>
	public void Remove(short id)
	{
		for (int i = 0; i < Items.Count; i++)
		{
			if (Items[i].ID == id)
			{
				Items[i].Dispose();
				Items.RemoveAt(i);
				break;
			}
		}
		_VGEditor.VGPaintPanel_RefreshAutoScrollInfo();
	}

	/// <summary>
	/// Decrementing i re-checks the slot the next item has shifted into: with [A,B,C] and ids
	/// {A,B}, A goes at i=0, i drops back to 0, B is now there and goes too, leaving [C].
	/// </summary>
	public void Remove(List<short> ids)
	{
		for (int i = 0; i < Items.Count; i++)
		{
			if (ids.Contains(Items[i].ID))
			{
				Items[i].Dispose();
				Items.RemoveAt(i);
				i--;
			}
		}
	}

	public void Clear()
	{
		lock (Items)
		{
			foreach (VGIBase item in Items)
			{
				if (item != null)
				{
					lock (item)
					{
						item.Dispose();
					}
				}
			}
			Items.Clear();
		}
		_VGEditor.VGPaintPanel_RefreshAutoScrollInfo();
	}

	public void DocGotoPage(short docItemID, int page)
	{
		VGIDoc doc = GetVGItem(docItemID) as VGIDoc;
		if (doc != null)
		{
			doc.CurrPageIndex = page;
			doc.ShowPage(page);
		}
	}

	public void RemoveSelectedItems()
	{
		for (int i = 0; i < Items.Count; i++)
		{
			if (Items[i].Selected)
			{
				Items[i].Dispose();
				Items.RemoveAt(i);
				i--;
			}
		}
		_VGEditor.VGPaintPanel_RefreshAutoScrollInfo();
	}

	/// <summary>
	/// Removes items that are selected or editing, stepping the index back after each removal as
	/// Remove(List&lt;short&gt;) does.
	/// </summary>
	public void RemoveSelectedAndEditingItems()
	{
		for (int i = 0; i < Items.Count; i++)
		{
			if (Items[i].Selected || Items[i].Editing)
			{
				Items[i].Dispose();
				Items.RemoveAt(i);
				i--;
			}
		}
		_VGEditor.VGPaintPanel_RefreshAutoScrollInfo();
	}

	/// <summary>
	/// Keeps only items whose IDs are listed; an empty list removes everything.
	/// </summary>
	public void ClearExcept(List<short> exceptItemIDs)
	{
		for (int i = 0; i < Items.Count; i++)
		{
			if (!exceptItemIDs.Contains(Items[i].ID))
			{
				Items[i].Dispose();
				Items.RemoveAt(i);
				i--;
			}
		}
		_VGEditor.VGPaintPanel_RefreshAutoScrollInfo();
	}

	/// <summary>
	/// Walks a freshly built list, so clearing the flags cannot disturb the loop.
	/// </summary>
	public void SelectNoneAndEditNone()
	{
		foreach (VGIBase item in SelectedItemsAndEditingItem)
		{
			item.Editing = false;
			item.Selected = false;
		}
	}

	/// <summary>
	/// Takes no lock itself; GenerateVGItemID calls it while holding the Items lock.
	/// </summary>
	public bool ContainsVGItemID(short itemID)
	{
		foreach (VGIBase item in Items)
		{
			if (item.ID == itemID)
			{
				return true;
			}
		}
		return false;
	}

	public VGIBase GetVGItem(short itemID)
	{
		lock (Items)
		{
			foreach (VGIBase item in Items)
			{
				if (item.ID == itemID)
				{
					return item;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Returns one entry per requested ID in the same order, with null where no item matches.
	/// </summary>
	public List<VGIBase> GetVGItem(IEnumerable<short> itemIDs)
	{
		List<VGIBase> list = new List<VGIBase>();
		foreach (short itemID in itemIDs)
		{
			list.Add(GetVGItem(itemID));
		}
		return list;
	}

	/// <summary>
	/// Input is ignored while the editor disallows user control. A doc gets only left and right
	/// clicks; without a doc every item receives the click and other buttons are ignored.
	/// </summary>
	public void VG_OnMouseClick(MouseEventArgs e)
	{
		if (!_VGEditor.AllowUserControl)
		{
			return;
		}
		VGIDoc uniqueVGIDoc = UniqueVGIDoc;
		if (uniqueVGIDoc != null)
		{
			if (e.Button == MouseButtons.Left)
			{
				uniqueVGIDoc.OnLButtonClick(e);
			}
			else if (e.Button == MouseButtons.Right)
			{
				uniqueVGIDoc.OnRButtonClick(e);
			}
			return;
		}
		List<VGIBase> list;
		lock (Items)
		{
			list = new List<VGIBase>(Items);
		}
		if (e.Button == MouseButtons.Left)
		{
			foreach (VGIBase item in list)
			{
				item.OnLButtonClick(e);
			}
		}
		else
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			foreach (VGIBase item2 in list)
			{
				item2.OnRButtonClick(e);
			}
		}
	}

	public void VG_OnMouseDown(MouseEventArgs e)
	{
		if (!_VGEditor.AllowUserControl)
		{
			return;
		}
		VGIDoc uniqueVGIDoc = UniqueVGIDoc;
		if (uniqueVGIDoc != null)
		{
			if (e.Button == MouseButtons.Left)
			{
				uniqueVGIDoc.OnLButtonDown(e);
			}
			else if (e.Button == MouseButtons.Right)
			{
				uniqueVGIDoc.OnRButtonDown(e);
			}
			return;
		}
		List<VGIBase> list;
		lock (Items)
		{
			list = new List<VGIBase>(Items);
		}
		if (e.Button == MouseButtons.Left)
		{
			foreach (VGIBase item in list)
			{
				item.OnLButtonDown(e);
			}
		}
		else
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			foreach (VGIBase item2 in list)
			{
				item2.OnRButtonDown(e);
			}
		}
	}

	public void VG_OnMouseUp(MouseEventArgs e)
	{
		if (!_VGEditor.AllowUserControl)
		{
			return;
		}
		VGIDoc uniqueVGIDoc = UniqueVGIDoc;
		if (uniqueVGIDoc != null)
		{
			if (e.Button == MouseButtons.Left)
			{
				uniqueVGIDoc.OnLButtonUp(e);
			}
			else if (e.Button == MouseButtons.Right)
			{
				uniqueVGIDoc.OnRButtonUp(e);
			}
			return;
		}
		List<VGIBase> list;
		lock (Items)
		{
			list = new List<VGIBase>(Items);
		}
		if (e.Button == MouseButtons.Left)
		{
			foreach (VGIBase item in list)
			{
				item.OnLButtonUp(e);
			}
		}
		else
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			foreach (VGIBase item2 in list)
			{
				item2.OnRButtonUp(e);
			}
		}
	}

	public void VG_OnMouseDoubleClick(MouseEventArgs e)
	{
		if (!_VGEditor.AllowUserControl)
		{
			return;
		}
		VGIDoc uniqueVGIDoc = UniqueVGIDoc;
		if (uniqueVGIDoc != null)
		{
			if (e.Button == MouseButtons.Left)
			{
				uniqueVGIDoc.OnLButtonDoubleClick(e);
			}
			else if (e.Button == MouseButtons.Right)
			{
				uniqueVGIDoc.OnRButtonDoubleClick(e);
			}
			return;
		}
		List<VGIBase> list;
		lock (Items)
		{
			list = new List<VGIBase>(Items);
		}
		if (e.Button == MouseButtons.Left)
		{
			foreach (VGIBase item in list)
			{
				item.OnLButtonDoubleClick(e);
			}
		}
		else
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			foreach (VGIBase item2 in list)
			{
				item2.OnRButtonDoubleClick(e);
			}
		}
	}

	/// <summary>
	/// Each item handles the move before setting its cursor, so the cursor follows the state the
	/// move has just produced.
	/// </summary>
	public void VG_OnMouseMove(MouseEventArgs e)
	{
		if (!_VGEditor.AllowUserControl)
		{
			return;
		}
		VGIDoc uniqueVGIDoc = UniqueVGIDoc;
		if (uniqueVGIDoc != null)
		{
			uniqueVGIDoc.OnMouseMove(e);
			uniqueVGIDoc.OnSetCursor();
			return;
		}
		List<VGIBase> list;
		lock (Items)
		{
			list = new List<VGIBase>(Items);
		}
		foreach (VGIBase item in list)
		{
			item.OnMouseMove(e);
			item.OnSetCursor();
		}
	}

	public void VG_OnMouseWheel(MouseEventArgs e)
	{
		if (!_VGEditor.AllowUserControl)
		{
			return;
		}
		VGIDoc uniqueVGIDoc = UniqueVGIDoc;
		if (uniqueVGIDoc != null)
		{
			uniqueVGIDoc.OnMouseWheel(e);
			return;
		}
		List<VGIBase> list;
		lock (Items)
		{
			list = new List<VGIBase>(Items);
		}
		foreach (VGIBase item in list)
		{
			item.OnMouseWheel(e);
		}
	}

	/// <summary>
	/// Items see the key first. Delete then raises a remove action for the selected IDs so the
	/// deletion can be undone, and Ctrl+A with no other modifier selects everything and switches
	/// the factory tool to Select.
	/// </summary>
	public void VG_ProcessCmdKey(ref Message msg, Keys keyData)
	{
		if (!_VGEditor.AllowUserControl)
		{
			return;
		}
		VGIDoc uniqueVGIDoc = UniqueVGIDoc;
		if (uniqueVGIDoc != null)
		{
			uniqueVGIDoc.ProcessCmdKey(ref msg, keyData);
		}
		else
		{
			List<VGIBase> list;
			lock (Items)
			{
				list = new List<VGIBase>(Items);
			}
			foreach (VGIBase item in list)
			{
				item.ProcessCmdKey(ref msg, keyData);
			}
		}
		if (keyData == Keys.Delete)
		{
			VGARemoveVGItems removeAction = new VGARemoveVGItems();
			removeAction.ItemIDs = SelectedItemIDs;
			_VGEditor.RaiseVGAction(removeAction);
		}
		else if (Control.ModifierKeys == Keys.Control && msg.WParam.ToInt32() == (int)Keys.A)
		{
			SelectAll();
			VGFactory.CurrentType = VGIType.Select;
		}
	}

	public void VG_OnPaintPanelScroll(ScrollEventArgs se)
	{
		if (!_VGEditor.AllowUserControl)
		{
			return;
		}
		VGIDoc uniqueVGIDoc = UniqueVGIDoc;
		if (uniqueVGIDoc != null)
		{
			uniqueVGIDoc.OnPaintPanelScroll(se);
			return;
		}
		List<VGIBase> list;
		lock (Items)
		{
			list = new List<VGIBase>(Items);
		}
		foreach (VGIBase item in list)
		{
			item.OnPaintPanelScroll(se);
		}
	}

	/// <summary>
	/// Disposing the set disposes and removes every item through Clear.
	/// </summary>
	public void Dispose()
	{
		Clear();
	}
}
