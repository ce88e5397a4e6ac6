namespace WelreNor.UI.Controls
{
    partial class Ctl_ColorTable
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this._dgvColorTable = new System.Windows.Forms.DataGridView();
            this.ColorID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColorSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this._tbFilter = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this._dgvColorTable)).BeginInit();
            this.SuspendLayout();
            // 
            // _dgvColorTable
            // 
            this._dgvColorTable.AllowUserToAddRows = false;
            this._dgvColorTable.AllowUserToDeleteRows = false;
            this._dgvColorTable.AllowUserToResizeRows = false;
            this._dgvColorTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._dgvColorTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvColorTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColorID,
            this.ColorName,
            this.ColorSelected});
            this._dgvColorTable.Location = new System.Drawing.Point(3, 28);
            this._dgvColorTable.Name = "_dgvColorTable";
            this._dgvColorTable.RowHeadersVisible = false;
            this._dgvColorTable.RowTemplate.Height = 23;
            this._dgvColorTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvColorTable.Size = new System.Drawing.Size(360, 316);
            this._dgvColorTable.TabIndex = 0;
            this._dgvColorTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this._dgvColorTable_CellValueChanged);
            this._dgvColorTable.CurrentCellDirtyStateChanged += new System.EventHandler(this._dgvColorTable_CurrentCellDirtyStateChanged);
            // 
            // ColorID
            // 
            this.ColorID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColorID.HeaderText = "编号";
            this.ColorID.Name = "ColorID";
            this.ColorID.Width = 54;
            // 
            // ColorName
            // 
            this.ColorName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColorName.HeaderText = "色名";
            this.ColorName.MinimumWidth = 200;
            this.ColorName.Name = "ColorName";
            // 
            // ColorSelected
            // 
            this.ColorSelected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColorSelected.HeaderText = "选择";
            this.ColorSelected.MinimumWidth = 60;
            this.ColorSelected.Name = "ColorSelected";
            this.ColorSelected.Width = 60;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "过滤";
            // 
            // _tbFilter
            // 
            this._tbFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tbFilter.Location = new System.Drawing.Point(43, 5);
            this._tbFilter.Name = "_tbFilter";
            this._tbFilter.Size = new System.Drawing.Size(320, 21);
            this._tbFilter.TabIndex = 2;
            this._tbFilter.TextChanged += new System.EventHandler(this._tbFilter_TextChanged);
            // 
            // Ctl_ColorTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tbFilter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._dgvColorTable);
            this.Name = "Ctl_ColorTable";
            this.Size = new System.Drawing.Size(366, 347);
            ((System.ComponentModel.ISupportInitialize)(this._dgvColorTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView _dgvColorTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColorID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColorName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColorSelected;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _tbFilter;
    }
}
