using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelreNor.DataType.IoT;

namespace GatewayServer_EXE
{
    /// <summary>
    /// 温湿计读数列表，可用 Form_SelectMac 按信标 MAC 过滤
    /// </summary>
    public class Form_HT : Form
    {
        /// <summary>
        /// 出现过的信标 MAC，供 Form_SelectMac 选择
        /// </summary>
        internal List<string> _scannedMacs = new List<string>();
        internal DgvShowMode _dgvShowMode = DgvShowMode.All;
        internal List<string> _selectedMacs = new List<string>();

        /// <summary>
        /// 调用者的引用
        /// </summary>
        private Form_Main _mainForm = null;

        /**
         * 构造函数
         **/
        public Form_HT(Form_Main mainForm)
        {
            InitializeComponent();
            this._mainForm = mainForm;
        }

        /// <summary>
        /// 该信标的读数是否显示：全部设备，或部分设备中勾选了的
        /// </summary>
        internal static bool IsMacShown(DgvShowMode mode, List<string> selectedMacs, string beaconMac)
        {
            return mode == DgvShowMode.All || selectedMacs.Contains(beaconMac);
        }

        /// <summary>
        /// 每条温湿度读数（UI 线程调用）
        /// </summary>
        public void DealWithReceivedData(HTLog log)
        {
            if (this._dgv.IsDisposed) return;

            #region 记录已经出现过的mac
            if (!_scannedMacs.Contains(log.BeaconMac))
            {
                _scannedMacs.Add(log.BeaconMac);
            }
            #endregion

            int index = this._dgv.Rows.Add(log.DATE_CREATE.ToString("yyyy-MM-dd HH:mm:ss.fff"), log.GatewayMac, log.BeaconMac,
                log.Temperature.ToString("0.00"), log.Humidity.ToString("0.00"), log.BeaconRSSI, log.BeaconBatteryPercent);
            DataGridViewRow row = this._dgv.Rows[index];
            row.Visible = IsMacShown(_dgvShowMode, _selectedMacs, log.BeaconMac);
            if (row.Visible)
            {
                this._dgv.FirstDisplayedScrollingRowIndex = index;
            }

            UpdateLineCountLabel();
        }

        /// <summary>
        /// 设置显示方式，已有的行也按它过滤
        /// </summary>
        internal void SetShowMode(DgvShowMode mode, List<string> selectedMacs)
        {
            _dgvShowMode = mode;
            _selectedMacs = selectedMacs;
            foreach (DataGridViewRow row in this._dgv.Rows)
            {
                row.Visible = IsMacShown(_dgvShowMode, _selectedMacs, row.Cells[this.colBeaconMac.Index].Value.ToString());
            }
            UpdateLineCountLabel();
        }

        // 显示的行数
        private void UpdateLineCountLabel()
        {
            this._lblLineCount.Text = this._dgv.Rows.GetRowCount(DataGridViewElementStates.Visible).ToString();
        }

        private void _bnSelectMac_Click(object sender, EventArgs e)
        {
            Form_SelectMac dlg = new Form_SelectMac(_dgvShowMode, _scannedMacs, _selectedMacs);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                SetShowMode(dlg._dgvShowMode, dlg._selectedMacs);
            }
        }

        // 清空接收区
        private void _bnClear_Click(object sender, EventArgs e)
        {
            this._dgv.Rows.Clear();
            _scannedMacs.Clear();
            UpdateLineCountLabel();
        }

        private void Form_HT_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 主窗体不再转发，下次点击按钮重新打开
            this._mainForm._tsensorDlg = null;
        }

        #region Windows Form Designer generated code
        internal System.Windows.Forms.DataGridView _dgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGatewayMac;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBeaconMac;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTemperature;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHumidity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRssi;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBattery;
        private System.Windows.Forms.Button _bnSelectMac;
        private System.Windows.Forms.Button _bnClear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _lblLineCount;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._dgv = new System.Windows.Forms.DataGridView();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGatewayMac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBeaconMac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTemperature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHumidity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRssi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBattery = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._bnSelectMac = new System.Windows.Forms.Button();
            this._bnClear = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this._lblLineCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // _dgv
            // 
            this._dgv.AllowUserToAddRows = false;
            this._dgv.AllowUserToDeleteRows = false;
            this._dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTime,
            this.colGatewayMac,
            this.colBeaconMac,
            this.colTemperature,
            this.colHumidity,
            this.colRssi,
            this.colBattery});
            this._dgv.Location = new System.Drawing.Point(12, 50);
            this._dgv.Name = "_dgv";
            this._dgv.ReadOnly = true;
            this._dgv.RowHeadersVisible = false;
            this._dgv.RowTemplate.Height = 23;
            this._dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgv.Size = new System.Drawing.Size(876, 488);
            this._dgv.TabIndex = 0;
            // 
            // colTime
            // 
            this.colTime.HeaderText = "时间";
            this.colTime.Name = "colTime";
            this.colTime.Width = 170;
            // 
            // colGatewayMac
            // 
            this.colGatewayMac.HeaderText = "网关MAC";
            this.colGatewayMac.Name = "colGatewayMac";
            this.colGatewayMac.Width = 140;
            // 
            // colBeaconMac
            // 
            this.colBeaconMac.HeaderText = "信标MAC";
            this.colBeaconMac.Name = "colBeaconMac";
            this.colBeaconMac.Width = 140;
            // 
            // colTemperature
            // 
            this.colTemperature.HeaderText = "温度(°C)";
            this.colTemperature.Name = "colTemperature";
            this.colTemperature.Width = 90;
            // 
            // colHumidity
            // 
            this.colHumidity.HeaderText = "湿度(%RH)";
            this.colHumidity.Name = "colHumidity";
            this.colHumidity.Width = 90;
            // 
            // colRssi
            // 
            this.colRssi.HeaderText = "RSSI";
            this.colRssi.Name = "colRssi";
            this.colRssi.Width = 70;
            // 
            // colBattery
            // 
            this.colBattery.HeaderText = "电量(%)";
            this.colBattery.Name = "colBattery";
            this.colBattery.Width = 80;
            // 
            // _bnSelectMac
            // 
            this._bnSelectMac.Location = new System.Drawing.Point(12, 14);
            this._bnSelectMac.Name = "_bnSelectMac";
            this._bnSelectMac.Size = new System.Drawing.Size(90, 25);
            this._bnSelectMac.TabIndex = 1;
            this._bnSelectMac.Text = "选择设备";
            this._bnSelectMac.UseVisualStyleBackColor = true;
            this._bnSelectMac.Click += new System.EventHandler(this._bnSelectMac_Click);
            // 
            // _bnClear
            // 
            this._bnClear.Location = new System.Drawing.Point(118, 14);
            this._bnClear.Name = "_bnClear";
            this._bnClear.Size = new System.Drawing.Size(75, 25);
            this._bnClear.TabIndex = 2;
            this._bnClear.Text = "清空";
            this._bnClear.UseVisualStyleBackColor = true;
            this._bnClear.Click += new System.EventHandler(this._bnClear_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(215, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "行数：";
            // 
            // _lblLineCount
            // 
            this._lblLineCount.AutoSize = true;
            this._lblLineCount.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this._lblLineCount.Location = new System.Drawing.Point(262, 18);
            this._lblLineCount.Name = "_lblLineCount";
            this._lblLineCount.Size = new System.Drawing.Size(16, 16);
            this._lblLineCount.TabIndex = 4;
            this._lblLineCount.Text = "0";
            // 
            // Form_HT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 550);
            this.Controls.Add(this._lblLineCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._bnClear);
            this.Controls.Add(this._bnSelectMac);
            this.Controls.Add(this._dgv);
            this.Name = "Form_HT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "温湿计";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_HT_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
