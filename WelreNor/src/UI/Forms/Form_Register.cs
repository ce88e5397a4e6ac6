using System;
using System.Drawing;
using System.Windows.Forms;
using WelreNor.App;
using WelreNor.DataType.ERP.User;

namespace WelreNor.UI.Forms
{
    /// <summary>
    /// 注册新帐号：用Apps.F_Account.RegAccount发送注册请求，E_Account的注册结果到来时显示新帐号。
    /// </summary>
    public class Form_Register : Form_Base
    {
        private long _newAccountId;
        /// <summary>
        /// 注册成功后服务器分配的帐号，没有注册成功时为0
        /// </summary>
        public long NewAccountId
        {
            get { return _newAccountId; }
        }

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox _tbName;
        private TextBox _tbPassword;
        private TextBox _tbPassword2;
        private TextBox _tbEmail;
        private TextBox _tbQQ;
        private Label _lblResult;
        private Button _bnRegister;
        private Button _bnClose;

        public Form_Register()
        {
            InitializeComponent();
            Apps.E_Account.RegAccountResult += E_Account_RegAccountResult;
        }

        /// <summary>
        /// 清空QQ号输入框
        /// </summary>
        public void ReloadQQInputBox()
        {
            _tbQQ.Text = "";
        }

        private void _bnRegister_Click(object sender, EventArgs e)
        {
            if (_tbName.Text.Length == 0 || _tbPassword.Text.Length == 0)
            {
                _lblResult.Text = "请输入姓名和密码";
                return;
            }
            if (_tbPassword.Text != _tbPassword2.Text)
            {
                _lblResult.Text = "两次输入的密码不一致";
                return;
            }

            User acc = new User();
            acc.Name = _tbName.Text;
            acc.Pwd = _tbPassword.Text;
            acc.Email = _tbEmail.Text;
            acc.QQ = _tbQQ.Text;

            _bnRegister.Enabled = false;
            _lblResult.Text = "正在注册……";
            Apps.F_Account.RegAccount(acc);
        }

        private void E_Account_RegAccountResult(bool success, long accountID, string erro)
        {
            if (success)
            {
                _newAccountId = accountID;
                _lblResult.Text = "注册成功，您的帐号是：" + accountID.ToString();
            }
            else
            {
                _bnRegister.Enabled = true;
                _lblResult.Text = "注册失败：" + erro;
            }
        }

        private void _bnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form_Register_FormClosed(object sender, FormClosedEventArgs e)
        {
            Apps.E_Account.RegAccountResult -= E_Account_RegAccountResult;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this._tbName = new TextBox();
            this._tbPassword = new TextBox();
            this._tbPassword2 = new TextBox();
            this._tbEmail = new TextBox();
            this._tbQQ = new TextBox();
            this._lblResult = new Label();
            this._bnRegister = new Button();
            this._bnClose = new Button();
            this.SuspendLayout();
            Label[] labels = { label1, label2, label3, label4, label5 };
            string[] texts = { "姓名", "密码", "确认密码", "Email", "QQ" };
            TextBox[] boxes = { _tbName, _tbPassword, _tbPassword2, _tbEmail, _tbQQ };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].BackColor = Color.Transparent;
                labels[i].Location = new Point(30, 48 + i * 30);
                labels[i].Text = texts[i];
                boxes[i].Location = new Point(100, 45 + i * 30);
                boxes[i].Size = new Size(180, 21);
                boxes[i].TabIndex = i;
            }
            this._tbPassword.PasswordChar = '*';
            this._tbPassword2.PasswordChar = '*';
            // 
            // _lblResult
            // 
            this._lblResult.BackColor = Color.Transparent;
            this._lblResult.ForeColor = Color.MediumVioletRed;
            this._lblResult.Location = new Point(30, 198);
            this._lblResult.Name = "_lblResult";
            this._lblResult.Size = new Size(260, 18);
            // 
            // _bnRegister
            // 
            this._bnRegister.Location = new Point(124, 224);
            this._bnRegister.Name = "_bnRegister";
            this._bnRegister.Size = new Size(75, 23);
            this._bnRegister.TabIndex = 5;
            this._bnRegister.Text = "注册";
            this._bnRegister.Click += new EventHandler(this._bnRegister_Click);
            // 
            // _bnClose
            // 
            this._bnClose.Location = new Point(205, 224);
            this._bnClose.Name = "_bnClose";
            this._bnClose.Size = new Size(75, 23);
            this._bnClose.TabIndex = 6;
            this._bnClose.Text = "关闭";
            this._bnClose.Click += new EventHandler(this._bnClose_Click);
            // 
            // Form_Register
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(320, 266);
            this.Controls.AddRange(labels);
            this.Controls.AddRange(boxes);
            this.Controls.Add(this._lblResult);
            this.Controls.Add(this._bnRegister);
            this.Controls.Add(this._bnClose);
            this.MaximizeBox = false;
            this.Name = "Form_Register";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "注册帐号";
            this.FormClosed += new FormClosedEventHandler(this.Form_Register_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
