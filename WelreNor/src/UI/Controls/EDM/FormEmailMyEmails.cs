using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using WelreNor.DataMgr;
using WelreNor.DataType.NetEdu;

namespace WelreNor.UI.Controls.EDM
{
    /// <summary>
    /// 设置群发用的自己的邮箱帐号（邮箱、密码、是否启用），保存后存到 MyEmailAccFilePath。
    /// </summary>
    internal class FormEmailMyEmails : Form_Base
    {
        /// <summary>
        /// 当前帐号的邮箱帐号文件（List&lt;MyEmail&gt; 的二进制序列化）。
        /// </summary>
        public static string MyEmailAccFilePath
        {
            get { return AccountMgr.MeFolder + "\\MyEmails.dll"; }
        }

        /// <summary>
        /// 对话框的结果：保存过时是表格里的帐号，否则是传进来的帐号。
        /// </summary>
        public List<MyEmail> EmailAccounts;

        private DataGridView _view;
        private DataGridViewTextBoxColumn _colAddr;
        private DataGridViewTextBoxColumn _colPwd;
        private DataGridViewCheckBoxColumn _colUsing;
        private Button _bnSave;

        public FormEmailMyEmails(List<MyEmail> emailAccounts)
        {
            InitializeComponent();
            EmailAccounts = emailAccounts;
            foreach (var v in emailAccounts)
            {
                _view.Rows.Add(v.Addr, v.Pwd, v.Using);
            }
        }

        private void _bnSave_Click(object sender, EventArgs e)
        {
            _view.EndEdit();
            List<MyEmail> list = new List<MyEmail>();
            foreach (DataGridViewRow row in _view.Rows)
            {
                if (row.IsNewRow || row.Cells[0].Value == null) continue;
                MyEmail email = new MyEmail();
                email.Addr = row.Cells[0].Value.ToString();
                email.Pwd = row.Cells[1].Value == null ? "" : row.Cells[1].Value.ToString();
                email.Using = row.Cells[2].Value is bool && (bool)row.Cells[2].Value;
                list.Add(email);
            }
            EmailAccounts = list;
            using (FileStream fs = new FileStream(MyEmailAccFilePath, FileMode.Create))
            {
                new BinaryFormatter().Serialize(fs, list);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this._view = new DataGridView();
            this._colAddr = new DataGridViewTextBoxColumn();
            this._colPwd = new DataGridViewTextBoxColumn();
            this._colUsing = new DataGridViewCheckBoxColumn();
            this._bnSave = new Button();
            ((System.ComponentModel.ISupportInitialize)(this._view)).BeginInit();
            this.SuspendLayout();
            // 
            // _view
            // 
            this._view.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._view.Columns.AddRange(new DataGridViewColumn[] { this._colAddr, this._colPwd, this._colUsing });
            this._view.Location = new System.Drawing.Point(12, 40);
            this._view.Name = "_view";
            this._view.RowHeadersVisible = false;
            this._view.Size = new System.Drawing.Size(456, 200);
            // 
            // _colAddr
            // 
            this._colAddr.HeaderText = "邮箱";
            this._colAddr.Width = 220;
            // 
            // _colPwd
            // 
            this._colPwd.HeaderText = "密码";
            this._colPwd.Width = 150;
            // 
            // _colUsing
            // 
            this._colUsing.HeaderText = "启用";
            this._colUsing.Width = 60;
            // 
            // _bnSave
            // 
            this._bnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._bnSave.Location = new System.Drawing.Point(398, 250);
            this._bnSave.Name = "_bnSave";
            this._bnSave.Size = new System.Drawing.Size(70, 26);
            this._bnSave.Text = "保存";
            this._bnSave.Click += new EventHandler(this._bnSave_Click);
            // 
            // FormEmailMyEmails
            // 
            this.ClientSize = new System.Drawing.Size(480, 288);
            this.Controls.Add(this._view);
            this.Controls.Add(this._bnSave);
            this.Name = "FormEmailMyEmails";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "我的邮箱";
            ((System.ComponentModel.ISupportInitialize)(this._view)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
