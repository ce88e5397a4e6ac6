/*
 * Fills a CheckedListBox from one DataTable column and moves check marks between the list and
 * table rows, matching rows either by item text or by item value. Item values are read by
 * selecting each item in turn and reading SelectedValue, so the value-based methods change the
 * selection and leave it cleared. Methods that work on text use only Items and leave the selection
 * alone. Both check methods uncheck every item first, so afterwards exactly the items matching
 * some row are checked.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace WelreNor.UI
{
    public class CheckedListBoxHelper
    {
        /// <summary>
        /// Items are added as plain strings, so no ValueMember applies to them.
        /// </summary>
        public static void FillItems(CheckedListBox clb, DataTable dt, string columnName)
        {
            // Clearing first means a second call with the same table does not add each row again;
            // repeated values within one table still become separate items.
            clb.Items.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                var strItem = dr[columnName].ToString();
                clb.Items.Add(strItem);
            }
        }

        public static void CheckItemsByItemText(CheckedListBox clb, DataTable dt, string columnName)
        {
            ClearChecked(clb);
            foreach (DataRow dr in dt.Rows)
            {
                var str = dr[columnName].ToString();
                // FindStringExact matches the whole item text, so "Ab" does not check the item "Abc".
                var index = clb.FindStringExact(str);
                // FindStringExact returns -1 when no item matches, and that row is then skipped.
                if (index >= 0 && index < clb.Items.Count)
                    clb.SetItemChecked(index, true);
            }
        }

        public static void ClearChecked(CheckedListBox clb)
        {
            for (int i = 0; i < clb.Items.Count; ++i)
            {
                clb.SetItemChecked(i, false);
            }
        }

        public static void CheckItemsByItemValue(CheckedListBox clb, DataTable dt, string columnName)
        {
            ClearChecked(clb);
            foreach (DataRow dr in dt.Rows)
            {
                var value = dr[columnName];
                // Built again for every row; it changes the selection and clears it afterwards.
                var valueList = GetItemValueList(clb);
                // Values are compared as strings, so a table value of 5 matches an item whose
                // value is "5"; IndexOf takes the first match, so among items with equal values
                // only the first gets checked.
                var index = valueList.IndexOf(value.ToString());
                if (index >= 0 && index < clb.Items.Count)
                    clb.SetItemChecked(index, true);
            }
        }

        /// <summary>
        /// The value is read through SelectedValue, which needs a data-bound list, and the
        /// selection is empty afterwards.
        /// </summary>
        public static List<string> GetCheckedItemValues(CheckedListBox clb)
        {
            var valuesChecked = new List<string>();

            for (int i = 0; i < clb.Items.Count; ++i)
            {
                if (clb.GetItemChecked(i))
                {
                    clb.ClearSelected();
                    clb.SetSelected(i, true);
                    valuesChecked.Add(clb.SelectedValue.ToString());
                }
            }
            clb.ClearSelected();

            return valuesChecked;
        }

        public static List<string> GetCheckedItemTexts(CheckedListBox clb)
        {
            var textsChecked = new List<string>();

            for (int i = 0; i < clb.Items.Count; ++i)
            {
                if (clb.GetItemChecked(i))
                {
                    textsChecked.Add(clb.Items[i].ToString());
                }
            }

            return textsChecked;
        }

        /// <summary>
        /// Changes the selection and leaves it cleared.
        /// </summary>
        public static string GetItemValue(CheckedListBox clb, int index)
        {
            clb.ClearSelected();
            // An index outside 0..Items.Count-1 makes SetSelected throw before the selection is
            // read.
            clb.SetSelected(index, true);
            var value = clb.SelectedValue.ToString();
            clb.ClearSelected();
            return value;
        }

        /// <summary>
        /// Entry i of the returned list belongs to item i, which lets CheckItemsByItemValue turn a
        /// value's position into the item index it checks.
        /// </summary>
        public static List<string> GetItemValueList(CheckedListBox clb)
        {
            var valueList = new List<string>();
            for (int i = 0; i < clb.Items.Count; ++i)
            {
                clb.ClearSelected();
                clb.SetSelected(i, true);
                valueList.Add(clb.SelectedValue.ToString());
            }
            clb.ClearSelected();
            return valueList;
        }
    }
}
