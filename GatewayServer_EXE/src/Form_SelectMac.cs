/*
 * Shows a dialog for choosing whether every device or only checked MAC addresses are shown. The
 * constructor stores the current mode and the lists, and the controls are filled only when the
 * form is shown. OK writes the chosen mode and the checked MACs back into the public fields, which
 * the caller reads after an OK result; Cancel leaves them as passed in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GatewayServer_EXE
{
    public partial class Form_SelectMac : Form
    {
        /// <summary>
        /// Read by the caller after the dialog closes with OK.
        /// </summary>
        public DgvShowMode _dgvShowMode;
        private List<string> _allMacs;
        public List<string> _selectedMacs;

        public Form_SelectMac(DgvShowMode dgvShowMode, List<string> allMacs, List<string> selectedMacs)
        {
            InitializeComponent();
            _dgvShowMode = dgvShowMode;
            _allMacs = allMacs;
            _selectedMacs = selectedMacs;
        }

        private void InitCtrls()
        {
            _rbAll.Checked = (_dgvShowMode == DgvShowMode.All);
            // Any mode other than All selects the partial option, which makes the list and clear
            // button visible.
            _rbPartial.Checked = (_dgvShowMode != DgvShowMode.All);
            _clbMacs.Visible = _rbPartial.Checked;
            _bnClearSelection.Visible = _rbPartial.Checked;
            
            // Items keep the order of _allMacs; with allMacs [A,B,C] and selected [B], only index
            // 1 starts checked.
            _clbMacs.Items.AddRange(_allMacs.ToArray());
            for (int i = 0; i < _clbMacs.Items.Count; i++)
            {
                string mac = _clbMacs.Items[i].ToString();
                if (_selectedMacs.Contains(mac))
                {
                    _clbMacs.SetItemChecked(i, true);
                }
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            
            InitCtrls();
        }

        private void _bnOK_Click(object sender, EventArgs e)
        {
            _dgvShowMode = _rbAll.Checked ? DgvShowMode.All : DgvShowMode.Partial;
            // A new list replaces the field, so the list passed to the constructor is not altered;
            // checked items are collected even when All is chosen.
            _selectedMacs = new List<string>();
            for (int i = 0; i < _clbMacs.Items.Count; i++)
            {
                if (_clbMacs.GetItemChecked(i))
                    _selectedMacs.Add(_clbMacs.Items[i].ToString());
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _bnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void _rbPartial_CheckedChanged(object sender, EventArgs e)
        {
            _clbMacs.Visible = _rbPartial.Checked;
            _bnClearSelection.Visible = _rbPartial.Checked;
        }

        private void _bnClearSelection_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _clbMacs.Items.Count; i++)
            {
                _clbMacs.SetItemChecked(i, false);
            }
        }
    }
}
