/*
 * A dialog that gathers phone numbers into the public _mobiles dictionary, keyed by number with
 * empty values, from whichever tab is selected when Import is clicked. Only the text-file tab and
 * the paste tab add entries; the other tabs add nothing, but Import still closes the dialog with
 * OK. Read _mobiles after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WelreNor.UI.Controls;

namespace WelreNor.UI.Controls.Sms
{
    /// <summary>
    /// 从通讯录界面导入手机号到新消息界面。
    /// </summary>
    public class FormSmsImportMobile : Form_Base
    {
        Label label1;
        Ctl_ImageTextButton _bnImport;
        Ctl_ImageTextButton _bnCancel;
        TextBox _tbMobiles;
        TabControl _tcImportFrom;
        TabPage _tpAllSearchedMobile;
        TabPage _tpFilteredSearch;
        TabPage _tpNotebook;
        TabPage _tpExcel;
        TabPage _tpCopy;
        TabPage _tpEAP;
        #region Designer
        TextBox _tbEAPUserPwd;
        Label label3;
        TextBox _tbEAPUserMobile;
        Label label2;
        Label label4;
        Label label5;
        Label label7;
        Label label6;
        Label label8;
        Label label9;
        Label label10;
        TabPage _tpCRM;
        Label label11;
        TextBox _tbCrmUserPwd;
        Label label12;
        TextBox _tbCrmUserMobile;
        Label label13;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        /// <summary>
        /// 最终生成的手机号码列表。
        /// </summary>
        public Dictionary<string, string> _mobiles = new Dictionary<string, string>();
        /// <summary>
        /// 构建。
        /// </summary>
        public FormSmsImportMobile()
        {
            InitializeComponent();
        }

        void _bnImport_Click(object sender, EventArgs e)
        {
            // The source is chosen by comparing the selected page with each tab field, so a page
            // added later falls through every branch and adds nothing.
            TabPage _tabPage = _tcImportFrom.SelectedTab;
            if (_tabPage == this._tpAllSearchedMobile ||
                _tabPage == this._tpFilteredSearch)
            {            
            }
            else if (_tabPage == this._tpNotebook)
            {
                OpenFileDialog _dlg = new OpenFileDialog();
                _dlg.Filter = "记事本文件（*.txt）|*.txt";
                // If the file dialog is cancelled, nothing is added, yet the dialog still closes
                // with OK below.
                if (_dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The whole file is read at once, and a read failure throws out of this click
                    // handler.
                    string[] lines = File.ReadAllLines(_dlg.FileName);
                    foreach (string line in lines)
                    {
                        _mobiles[line] = "";
                    }
                }
            }
            else if (_tabPage == this._tpExcel)
            {

            }
            else if (_tabPage == this._tpCopy)
            {
                // Lines splits the multiline text box at line breaks, and the same indexer
                // assignment removes duplicates.
                string[] lines = _tbMobiles.Lines;
                foreach (string line in lines)
                {
                    _mobiles[line] = "";
                }
            }

            // OK is set whatever tab was chosen and whether or not any number was added.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void _bnCancel_Click(object sender, EventArgs e)
        {
            // Cancel is reported, and this handler leaves _mobiles unchanged.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #region Designer
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSmsImportMobile));
            this.label1 = new System.Windows.Forms.Label();
            this._bnImport = new WelreNor.UI.Controls.Ctl_ImageTextButton(this.components);
            this._bnCancel = new WelreNor.UI.Controls.Ctl_ImageTextButton(this.components);
            this._tbMobiles = new System.Windows.Forms.TextBox();
            this._tcImportFrom = new System.Windows.Forms.TabControl();
            this._tpAllSearchedMobile = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this._tpFilteredSearch = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this._tpNotebook = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this._tpExcel = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this._tpCopy = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this._tpEAP = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this._tbEAPUserPwd = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this._tbEAPUserMobile = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._tpCRM = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this._tbCrmUserPwd = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this._tbCrmUserMobile = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this._tcImportFrom.SuspendLayout();
            this._tpAllSearchedMobile.SuspendLayout();
            this._tpFilteredSearch.SuspendLayout();
            this._tpNotebook.SuspendLayout();
            this._tpExcel.SuspendLayout();
            this._tpCopy.SuspendLayout();
            this._tpEAP.SuspendLayout();
            this._tpCRM.SuspendLayout();
            this.SuspendLayout();
            // 
            // _sysbnMinnimize
            // 
            this._sysbnMinnimize.Location = new System.Drawing.Point(621, 1);
            // 
            // _sysbnMaximize
            // 
            this._sysbnMaximize.Location = new System.Drawing.Point(641, 1);
            // 
            // _sysbnClose
            // 
            this._sysbnClose.Location = new System.Drawing.Point(661, 1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(14, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "请选择号码来源：";
            // 
            // _bnImport
            // 
            this._bnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._bnImport.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnImport.AnimateStateChanging = false;
            this._bnImport.AutoChangeCheckStateOnClick = false;
            this._bnImport.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnImport.BackColorHover = System.Drawing.Color.Coral;
            this._bnImport.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnImport.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnImport.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnImport.Column1Width = 3;
            this._bnImport.Column3Width = 3;
            this._bnImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnImport.ImgDisabled = null;
            this._bnImport.ImgFocus = null;
            this._bnImport.ImgHover = null;
            this._bnImport.ImgNormal = null;
            this._bnImport.ImgPush = null;
            this._bnImport.IsChecked = false;
            this._bnImport.Line1Height = 3;
            this._bnImport.Line3Height = 3;
            this._bnImport.Location = new System.Drawing.Point(444, 391);
            this._bnImport.Name = "_bnImport";
            this._bnImport.Size = new System.Drawing.Size(88, 28);
            this._bnImport.TabIndex = 6;
            this._bnImport.Text = "导入";
            this._bnImport.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnImport.TextMargin = 0;
            this._bnImport.TooltipCaption = null;
            this._bnImport.Click += new System.EventHandler(this._bnImport_Click);
            // 
            // _bnCancel
            // 
            this._bnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._bnCancel.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnCancel.AnimateStateChanging = false;
            this._bnCancel.AutoChangeCheckStateOnClick = false;
            this._bnCancel.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnCancel.BackColorHover = System.Drawing.Color.Coral;
            this._bnCancel.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnCancel.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnCancel.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnCancel.Column1Width = 3;
            this._bnCancel.Column3Width = 3;
            this._bnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnCancel.ImgDisabled = null;
            this._bnCancel.ImgFocus = null;
            this._bnCancel.ImgHover = null;
            this._bnCancel.ImgNormal = null;
            this._bnCancel.ImgPush = null;
            this._bnCancel.IsChecked = false;
            this._bnCancel.Line1Height = 3;
            this._bnCancel.Line3Height = 3;
            this._bnCancel.Location = new System.Drawing.Point(560, 391);
            this._bnCancel.Name = "_bnCancel";
            this._bnCancel.Size = new System.Drawing.Size(88, 28);
            this._bnCancel.TabIndex = 7;
            this._bnCancel.Text = "取消";
            this._bnCancel.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnCancel.TextMargin = 0;
            this._bnCancel.TooltipCaption = null;
            this._bnCancel.Click += new System.EventHandler(this._bnCancel_Click);
            // 
            // _tbMobiles
            // 
            this._tbMobiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this._tbMobiles.Location = new System.Drawing.Point(40, 35);
            this._tbMobiles.Multiline = true;
            this._tbMobiles.Name = "_tbMobiles";
            this._tbMobiles.Size = new System.Drawing.Size(570, 250);
            this._tbMobiles.TabIndex = 5;
            // 
            // _tcImportFrom
            // 
            this._tcImportFrom.Controls.Add(this._tpAllSearchedMobile);
            this._tcImportFrom.Controls.Add(this._tpFilteredSearch);
            this._tcImportFrom.Controls.Add(this._tpNotebook);
            this._tcImportFrom.Controls.Add(this._tpExcel);
            this._tcImportFrom.Controls.Add(this._tpCopy);
            this._tcImportFrom.Controls.Add(this._tpEAP);
            this._tcImportFrom.Controls.Add(this._tpCRM);
            this._tcImportFrom.Location = new System.Drawing.Point(12, 56);
            this._tcImportFrom.Name = "_tcImportFrom";
            this._tcImportFrom.SelectedIndex = 0;
            this._tcImportFrom.Size = new System.Drawing.Size(661, 310);
            this._tcImportFrom.TabIndex = 8;
            // 
            // _tpAllSearchedMobile
            // 
            this._tpAllSearchedMobile.Controls.Add(this.label4);
            this._tpAllSearchedMobile.Location = new System.Drawing.Point(4, 22);
            this._tpAllSearchedMobile.Name = "_tpAllSearchedMobile";
            this._tpAllSearchedMobile.Padding = new System.Windows.Forms.Padding(3);
            this._tpAllSearchedMobile.Size = new System.Drawing.Size(653, 284);
            this._tpAllSearchedMobile.TabIndex = 0;
            this._tpAllSearchedMobile.Text = "搜索到的所有手机号";
            this._tpAllSearchedMobile.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(216, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(221, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "把刚才搜索到的所有手机号都导入到这里";
            // 
            // _tpFilteredSearch
            // 
            this._tpFilteredSearch.Controls.Add(this.label5);
            this._tpFilteredSearch.Location = new System.Drawing.Point(4, 22);
            this._tpFilteredSearch.Name = "_tpFilteredSearch";
            this._tpFilteredSearch.Padding = new System.Windows.Forms.Padding(3);
            this._tpFilteredSearch.Size = new System.Drawing.Size(653, 307);
            this._tpFilteredSearch.TabIndex = 1;
            this._tpFilteredSearch.Text = "搜索界面过滤后的手机号";
            this._tpFilteredSearch.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(162, 147);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(329, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "把刚才搜索到的所有手机号，经过关键字过滤，再导入到这里";
            // 
            // _tpNotebook
            // 
            this._tpNotebook.Controls.Add(this.label7);
            this._tpNotebook.Controls.Add(this.label6);
            this._tpNotebook.Location = new System.Drawing.Point(4, 22);
            this._tpNotebook.Name = "_tpNotebook";
            this._tpNotebook.Padding = new System.Windows.Forms.Padding(3);
            this._tpNotebook.Size = new System.Drawing.Size(653, 307);
            this._tpNotebook.TabIndex = 2;
            this._tpNotebook.Text = "记事本";
            this._tpNotebook.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(162, 175);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(245, 12);
            this.label7.TabIndex = 3;
            this.label7.Text = "手机号必须是一行一个，不能包含其它内容。";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(162, 147);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(269, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "选择一个记事本文件，把里面的手机号导入进来。";
            // 
            // _tpExcel
            // 
            this._tpExcel.Controls.Add(this.label8);
            this._tpExcel.Location = new System.Drawing.Point(4, 22);
            this._tpExcel.Name = "_tpExcel";
            this._tpExcel.Padding = new System.Windows.Forms.Padding(3);
            this._tpExcel.Size = new System.Drawing.Size(653, 307);
            this._tpExcel.TabIndex = 3;
            this._tpExcel.Text = "EXCEL";
            this._tpExcel.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(285, 147);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "暂不支持EXCEL";
            // 
            // _tpCopy
            // 
            this._tpCopy.Controls.Add(this.label9);
            this._tpCopy.Controls.Add(this._tbMobiles);
            this._tpCopy.Location = new System.Drawing.Point(4, 22);
            this._tpCopy.Name = "_tpCopy";
            this._tpCopy.Padding = new System.Windows.Forms.Padding(3);
            this._tpCopy.Size = new System.Drawing.Size(653, 307);
            this._tpCopy.TabIndex = 4;
            this._tpCopy.Text = "直接复制";
            this._tpCopy.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(38, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(365, 12);
            this.label9.TabIndex = 6;
            this.label9.Text = "手机号复制到下面的文本框，必须是一行一个，不能包含其它内容。";
            // 
            // _tpEAP
            // 
            this._tpEAP.Controls.Add(this.label10);
            this._tpEAP.Controls.Add(this._tbEAPUserPwd);
            this._tpEAP.Controls.Add(this.label3);
            this._tpEAP.Controls.Add(this._tbEAPUserMobile);
            this._tpEAP.Controls.Add(this.label2);
            this._tpEAP.Location = new System.Drawing.Point(4, 22);
            this._tpEAP.Name = "_tpEAP";
            this._tpEAP.Padding = new System.Windows.Forms.Padding(3);
            this._tpEAP.Size = new System.Drawing.Size(653, 307);
            this._tpEAP.TabIndex = 5;
            this._tpEAP.Text = "企业应用平台EAP";
            this._tpEAP.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(77, 80);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(215, 12);
            this.label10.TabIndex = 4;
            this.label10.Text = "从示例企业EAP系统中导入全部客户信息。";
            // 
            // _tbEAPUserPwd
            // 
            this._tbEAPUserPwd.Location = new System.Drawing.Point(253, 195);
            this._tbEAPUserPwd.Name = "_tbEAPUserPwd";
            this._tbEAPUserPwd.PasswordChar = '*';
            this._tbEAPUserPwd.Size = new System.Drawing.Size(202, 21);
            this._tbEAPUserPwd.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(176, 198);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "EAP帐号密码";
            // 
            // _tbEAPUserMobile
            // 
            this._tbEAPUserMobile.Location = new System.Drawing.Point(253, 157);
            this._tbEAPUserMobile.Name = "_tbEAPUserMobile";
            this._tbEAPUserMobile.Size = new System.Drawing.Size(202, 21);
            this._tbEAPUserMobile.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(176, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "EAP帐号手机";
            // 
            // _tpCRM
            // 
            this._tpCRM.Controls.Add(this.label11);
            this._tpCRM.Controls.Add(this._tbCrmUserPwd);
            this._tpCRM.Controls.Add(this.label12);
            this._tpCRM.Controls.Add(this._tbCrmUserMobile);
            this._tpCRM.Controls.Add(this.label13);
            this._tpCRM.Location = new System.Drawing.Point(4, 22);
            this._tpCRM.Name = "_tpCRM";
            this._tpCRM.Padding = new System.Windows.Forms.Padding(3);
            this._tpCRM.Size = new System.Drawing.Size(653, 307);
            this._tpCRM.TabIndex = 6;
            this._tpCRM.Text = "客户管理系统CRM";
            this._tpCRM.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(137, 85);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(245, 12);
            this.label11.TabIndex = 9;
            this.label11.Text = "从示例企业客户管理系统中导入全部客户信息。";
            // 
            // _tbCrmUserPwd
            // 
            this._tbCrmUserPwd.Location = new System.Drawing.Point(283, 187);
            this._tbCrmUserPwd.Name = "_tbCrmUserPwd";
            this._tbCrmUserPwd.PasswordChar = '*';
            this._tbCrmUserPwd.Size = new System.Drawing.Size(202, 21);
            this._tbCrmUserPwd.TabIndex = 8;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(206, 190);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 12);
            this.label12.TabIndex = 7;
            this.label12.Text = "CRM帐号密码";
            // 
            // _tbCrmUserMobile
            // 
            this._tbCrmUserMobile.Location = new System.Drawing.Point(283, 149);
            this._tbCrmUserMobile.Name = "_tbCrmUserMobile";
            this._tbCrmUserMobile.Size = new System.Drawing.Size(202, 21);
            this._tbCrmUserMobile.TabIndex = 6;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(206, 152);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(71, 12);
            this.label13.TabIndex = 5;
            this.label13.Text = "CRM帐号手机";
            // 
            // FormSmsImportMobile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(685, 442);
            this.Controls.Add(this._tcImportFrom);
            this.Controls.Add(this._bnCancel);
            this.Controls.Add(this._bnImport);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormSmsImportMobile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导入手机号码";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._bnImport, 0);
            this.Controls.SetChildIndex(this._bnCancel, 0);
            this.Controls.SetChildIndex(this._tcImportFrom, 0);
            this.Controls.SetChildIndex(this._sysbnMinnimize, 0);
            this.Controls.SetChildIndex(this._sysbnMaximize, 0);
            this.Controls.SetChildIndex(this._sysbnClose, 0);
            this.Controls.SetChildIndex(this._sysbnColorSetting, 0);
            this._tcImportFrom.ResumeLayout(false);
            this._tpAllSearchedMobile.ResumeLayout(false);
            this._tpAllSearchedMobile.PerformLayout();
            this._tpFilteredSearch.ResumeLayout(false);
            this._tpFilteredSearch.PerformLayout();
            this._tpNotebook.ResumeLayout(false);
            this._tpNotebook.PerformLayout();
            this._tpExcel.ResumeLayout(false);
            this._tpExcel.PerformLayout();
            this._tpCopy.ResumeLayout(false);
            this._tpCopy.PerformLayout();
            this._tpEAP.ResumeLayout(false);
            this._tpEAP.PerformLayout();
            this._tpCRM.ResumeLayout(false);
            this._tpCRM.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
