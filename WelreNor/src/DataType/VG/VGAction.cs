/*
 * Defines the edit actions on VG items, their network encoding, and an undo/redo history. Each
 * action writes its VGActionType as an int and then its own fields. ReadFromNetworkPackage2 reads
 * that int back and dispatches to the matching subclass, which reads only the fields that follow
 * it. VGActionPair bundles a redo action with its undo action. VGActions keeps a list of these
 * pairs with a cursor; it applies the chosen action to the editor's data set, raises it on the
 * editor, and refreshes the undo and redo button states after every change.
 */
using System;
using System.Collections.Generic;

namespace WelreNor.DataType.VG
{
    public class VGActionBase : INetworkPackageSupport
    {
        private VGActionType _actionType;
        public VGActionBase(VGActionType type)
        {
            _actionType = type;
        }
        /// <summary>
        /// Writes only the type tag; every override calls this first so that the tag comes before
        /// its fields, which is the order ReadFromNetworkPackage2 expects.
        /// </summary>
        public virtual void WriteToNetworkPackage(Data package)
        {
            package.WriteInt((int)_actionType);
        }
        /// <summary>
        /// Always throws, so every action type that can be read must override it; overrides read
        /// only what follows the tag, because the dispatcher has already consumed it.
        /// </summary>
        public virtual void ReadFromNetworkPackage(Data package)
        {
            throw new Exception("需要派生类实现！");
        }
        public static VGActionBase ReadFromNetworkPackage2(Data package)
        {
            VGActionType actionType = (VGActionType)package.ReadInt();
            switch (actionType)
            {
                case VGActionType.Add:
                    VGAAddVGItem addItem = new VGAAddVGItem();
                    addItem.ReadFromNetworkPackage(package);
                    return addItem;
                case VGActionType.Replace:
                    VGAReplaceVGItem replaceItem = new VGAReplaceVGItem();
                    replaceItem.ReadFromNetworkPackage(package);
                    return replaceItem;
                case VGActionType.Remove:
                    VGARemoveVGItems removeItem = new VGARemoveVGItems();
                    removeItem.ReadFromNetworkPackage(package);
                    return removeItem;
                case VGActionType.Clear:
                    VGAClearVGItems clearItem = new VGAClearVGItems();
                    clearItem.ReadFromNetworkPackage(package);
                    return clearItem;
                case VGActionType.DocGotoPage:
                    VGADocGotoPage gotoItem = new VGADocGotoPage();
                    gotoItem.ReadFromNetworkPackage(package);
                    return gotoItem;
                // An unknown tag yields null and nothing more is read, so the remaining bytes of
                // that action stay in the package.
                default:
                    return null;
            }

        }
    }
    public class VGAAddVGItem : VGActionBase
    {
        public List<VGIBase> Items = new List<VGIBase>();

        public VGAAddVGItem() : base(VGActionType.Add) { }
        public override void WriteToNetworkPackage(Data package)
        {
            base.WriteToNetworkPackage(package);
            // Nulls are removed from the list itself before the count is written, so the count
            // always matches the items written and the caller's list is changed.
            while (Items.Contains(null))
            {
                Items.Remove(null);
            }
            package.WriteInt(Items.Count);
            foreach (var item in Items)
            {
                item.WriteToNetworkPackage(package);
            }
        }
        /// <summary>
        /// Items are appended to the existing list, each decoded through VGIBase's own dispatcher,
        /// so reading twice into one instance accumulates items.
        /// </summary>
        public override void ReadFromNetworkPackage(Data package)
        {
            int count = package.ReadInt();
            for (int i = 0; i < count; i++)
            {
                VGIBase item = VGIBase.ReadFromNetworkPackage2(package);
                Items.Add(item);
            }

        }
    }
    public class VGARemoveVGItems : VGActionBase
    {
        public List<short> ItemIDs = new List<short>();
        public VGARemoveVGItems() : base(VGActionType.Remove) { }
        public override void WriteToNetworkPackage(Data package)
        {
            base.WriteToNetworkPackage(package);
            package.WriteShortList(ItemIDs);
        }
        public override void ReadFromNetworkPackage(Data package)
        {
            // Replaces the list outright rather than appending, unlike the add and replace
            // actions.
            ItemIDs = package.ReadShortList();
        }
    }
    public class VGAReplaceVGItem : VGActionBase
    {
        public List<VGIBase> Items = new List<VGIBase>();
        public VGAReplaceVGItem() : base(VGActionType.Replace) { }
        public override void WriteToNetworkPackage(Data package)
        {
            base.WriteToNetworkPackage(package);
            while (Items.Contains(null))
            {
                Items.Remove(null);
            }
            package.WriteInt(Items.Count);
            foreach (var item in Items)
            {
                item.WriteToNetworkPackage(package);
            }
        }
        public override void ReadFromNetworkPackage(Data package)
        {
            int count = package.ReadInt();
            for (int i = 0; i < count; i++)
            {
                VGIBase item = VGIBase.ReadFromNetworkPackage2(package);
                Items.Add(item);
            }
        }
    }
    public class VGAClearVGItems : VGActionBase
    {
        public VGAClearVGItems() : base(VGActionType.Clear) { }
        public override void WriteToNetworkPackage(Data package)
        {
            base.WriteToNetworkPackage(package);
        }
        /// <summary>
        /// Clear carries nothing beyond the tag, so there is nothing to read.
        /// </summary>
        public override void ReadFromNetworkPackage(Data package)
        {
        }
    }
    public class VGADocGotoPage : VGActionBase
    {
        public short DocItemID;
        public int Page;
        public VGADocGotoPage() : base(VGActionType.DocGotoPage) { }
        public override void WriteToNetworkPackage(Data package)
        {
            base.WriteToNetworkPackage(package);
            package.WriteShort(DocItemID);
            package.WriteInt(Page);
        }
        /// <summary>
        /// Must read in the same order as written: short item id, then int page.
        /// </summary>
        public override void ReadFromNetworkPackage(Data package)
        {
            DocItemID = package.ReadShort();
            Page = package.ReadInt();
        }
    }


    public class VGActionPair : INetworkPackageSupport
    {
        public VGActionBase Redo, Undo;
        /// <summary>
        /// Redo is written before Undo and read back in the same order; both must be non-null when
        /// writing.
        /// </summary>
        public void WriteToNetworkPackage(Data package)
        {
            Redo.WriteToNetworkPackage(package);
            Undo.WriteToNetworkPackage(package);
        }
        public void ReadFromNetworkPackage(Data package)
        {
            Redo = VGActionBase.ReadFromNetworkPackage2(package);
            Undo = VGActionBase.ReadFromNetworkPackage2(package);
        }
    }
    /// <summary>
    /// CurrentVGActionPairIndex points at the last applied pair, and -1 means there is nothing to
    /// undo; with three pairs and the cursor at 2, CanUndo is true and CanRedo is false, and after
    /// one Undo the cursor is 1 and both are true.
    /// </summary>
    public class VGActions
    {
        private IVGEditor _vgEditor;
        public bool CanRedo
        {
            get { return CurrentVGActionPairIndex < (Items.Count - 1); }
        }
        public bool CanUndo
        {
            get { return CurrentVGActionPairIndex >= 0; }
        }
        public int Count { get { return Items.Count; } }
        List<VGActionPair> Items = new List<VGActionPair>();
        int CurrentVGActionPairIndex = -1;

        public VGActions(IVGEditor editor)
        {
            _vgEditor = editor;
            _vgEditor.UndoButtonEnabled = CanUndo;
            _vgEditor.RedoButtonEnabled = CanRedo;
        }
        public void OnNewActionPairOccured(VGActionPair actionPair)
        {
            // A new action discards every pair after the cursor, which drops the redo history;
            // e.g. with five pairs and the cursor at 1, pairs 2 to 4 are removed, the new pair
            // becomes index 2, and the cursor moves to 2.
            while (Items.Count > 0 && CurrentVGActionPairIndex < (Items.Count - 1))
            {
                Items.RemoveAt(CurrentVGActionPairIndex + 1);
            }
            Items.Add(actionPair);
            CurrentVGActionPairIndex += 1;

            _vgEditor.UndoButtonEnabled = CanUndo;
            _vgEditor.RedoButtonEnabled = CanRedo;
        }
        public bool Redo()
        {
            lock (Items)
            {
                if (CanRedo)
                {
                    // Pre-increment moves the cursor onto the next pair before its Redo action is
                    // applied.
                    VGActionBase action = Items[++CurrentVGActionPairIndex].Redo;
                    _vgEditor.VGDataSet.DoVGAction(action);
                    _vgEditor.RaiseVGAction(action);

                    _vgEditor.UndoButtonEnabled = CanUndo;
                    _vgEditor.RedoButtonEnabled = CanRedo;
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }
        public bool Undo()
        {
            lock (Items)
            {
                if (CanUndo)
                {
                    // The current pair's Undo is taken before the cursor steps back, so a
                    // following Redo re-applies this same pair.
                    VGActionBase action = Items[CurrentVGActionPairIndex].Undo;
                    CurrentVGActionPairIndex -= 1;
                    _vgEditor.VGDataSet.DoVGAction(action);
                    _vgEditor.RaiseVGAction(action);

                    _vgEditor.UndoButtonEnabled = CanUndo;
                    _vgEditor.RedoButtonEnabled = CanRedo;
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }
        /// <summary>
        /// Empties the history without applying any action, so the data set keeps its current
        /// state.
        /// </summary>
        public void Clear()
        {
            Items.Clear();
            CurrentVGActionPairIndex = -1;
            _vgEditor.UndoButtonEnabled = CanUndo;
            _vgEditor.RedoButtonEnabled = CanRedo;
        }
    }
}
