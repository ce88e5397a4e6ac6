/*
 * Lists the colors read from ColorTable.txt in the application folder as numbered grid rows, each
 * with its name and a check box, and shows each color as the back color of its name cell. The
 * check-box column (index 2) drives everything: a click is committed at once, the change handler
 * clears other rows when MultiSelect is false, then reports the change to subscribers.
 * SelectedColors collects the checked rows. The filter box hides rows whose name does not contain
 * its text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using WelreNor.Misc;

namespace WelreNor.UI.Controls
{
    public partial class Ctl_ColorTable : UserControl
    {
        /// <summary>
        /// When false, checking a row clears every other row; rows already checked stay checked
        /// until the next check.
        /// </summary>
        private bool _multiSelect = true;
        public bool MultiSelect
        {
            get
            {
                return _multiSelect;
            }
            set
            {
                _multiSelect = value;
            }
        }

        public Dictionary<string, Color> SelectedColors
        {
            get
            {
                // Keys come from the names loaded in the constructor, so Add does not meet a
                // duplicate.
                Dictionary<string, Color> ls = new Dictionary<string, Color>();
                foreach (DataGridViewRow row in _dgvColorTable.Rows)
                {
                    bool selected = ConvertEx.ToBool(row.Cells[2].Value, false);
                    if (selected)
                    {
                        string colorName = row.Cells[1].Value.ToString();
                        // The color is not stored as a value but read back from the name cell's
                        // back color.
                        Color colorValue = row.Cells[1].Style.BackColor;
                        ls.Add(colorName, colorValue);
                    }
                }
                return ls;
            }
        }
        public event Ctl_ColorTable_ColorSelectChanged OnColorSelectChanged;

        public Ctl_ColorTable()
        {
            InitializeComponent();
            Dictionary<string, Color> colorTable = ParseColorFile();
            // IDs start at 1 and follow the order the dictionary is enumerated.
            int id = 1;
            foreach (KeyValuePair<string, Color> kv in colorTable)
            {
                int rowIndex = _dgvColorTable.Rows.Add(id++, kv.Key, false);
                DataGridViewHelper.SetCellBackColor(_dgvColorTable.Rows[rowIndex].Cells[1], kv.Value);
            }
        }

        private Dictionary<string, Color> ParseColorFile()
        {
            Dictionary<string, Color> ls = new Dictionary<string, Color>();
            // A missing file gives an empty dictionary and an empty grid.
            string sFile = Application.StartupPath + @"\ColorTable.txt";
            if (File.Exists(sFile))
            {
                List<string> lines = new List<string>(File.ReadAllLines(sFile));
                for (int i = 0; i < lines.Count; i++)
                {
                    if (string.IsNullOrEmpty(lines[i].Trim()))
                    {
                        // Stepping i back keeps the next line from being skipped after the
                        // removal.
                        lines.RemoveAt(i--);
                    }
                }
                // Each color takes three non-blank lines: two name parts, then a line holding the
                // color between double quotes. For example, "A", "B" and x"#FF0000"y give the name
                // "AB" with FromHtml("#FF0000"); a later entry with the same name replaces the
                // earlier one.
                for (int i = 0; i < lines.Count; i += 3)
                {
                    string name = lines[i] + lines[i + 1];
                    string colorText = lines[i + 2].Split('"')[1];
                    Color color = ColorTranslator.FromHtml(colorText);
                    ls[name] = color;
                }
            }
            return ls;
        }

        private void _dgvColorTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Only the check-box column counts; edits in other columns are ignored.
            if (e.ColumnIndex == 2)
            {
                DataGridViewRow row = _dgvColorTable.Rows[e.RowIndex];
                bool isSelected = ConvertEx.ToBool(row.Cells[e.ColumnIndex].Value, false);
                if (isSelected && !MultiSelect)
                {
                    foreach (DataGridViewRow item in _dgvColorTable.Rows)
                    {
                        if (item != row)
                        {
                            // These assignments can raise this handler again for the other rows;
                            // there isSelected is false, so this loop does not run again.
                            item.Cells[2].Value = false;
                        }
                    }
                }
                if (OnColorSelectChanged != null)
                {
                    string colorName = ConvertEx.ToString(row.Cells[1].Value);
                    Color colorValue = row.Cells[1].Style.BackColor;
                    // Each subscriber is called in turn with the name, color and new checked
                    // state.
                    foreach (Delegate del in OnColorSelectChanged.GetInvocationList())
                    {
                        del.DynamicInvoke(new object[] { colorName, colorValue, isSelected });
                    }
                }
            }
        }

        private void _tbFilter_TextChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in _dgvColorTable.Rows)
            {
                string color = ConvertEx.ToString(row.Cells[1].Value);
                // Matching is case-sensitive; an empty filter shows every row.
                row.Visible = color.Contains(_tbFilter.Text);
            }
        }

        private void _dgvColorTable_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (_dgvColorTable.IsCurrentCellDirty)
            {
                // Committing at once makes a check-box click raise CellValueChanged right away,
                // not only when the cell loses focus.
                _dgvColorTable.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
    }
}
