/*
 * Lays out the selection dialog: six button-styled radio buttons stacked in a left flow panel, a
 * WebBrowser filling the rest, a URL row along the top, and OK/Cancel buttons. All six radio
 * buttons share one click handler, which sends the browser to a special folder or reveals the URL
 * row. The URL row starts visible until that handler first hides it. OK and Cancel close the
 * dialog through DialogResult, after which the caller reads the browser's current address.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

using Microsoft.Win32.SafeHandles;

using NPOI.SS.Formula.Functions;

using System.Data.SqlClient;
using System.Data.Common;
using NPOI.POIFS.Crypt;
using WelreNor.UI.Controls;

namespace WelreNor.UI
{
    /// <summary>
    /// Form_BrowseSelect 的摘要说明。
    /// </summary>
    public partial class Form_BrowseSelect : Form_Base
    {
        /// <summary>
        /// Container for non-visual designer components; it may stay null when the designer adds
        /// none, so Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
  
        protected override void Dispose( bool disposing )
        {
            // Managed children are released only on an explicit Dispose, not when called from the
            // finalizer.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call must run in both cases so the form's window handle and child controls
            // are released.
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this._bnLatestVisitedFiles = new System.Windows.Forms.RadioButton();
            this._bnDesktop = new System.Windows.Forms.RadioButton();
            this._bnMyDocument = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this._bnMyComputer = new System.Windows.Forms.RadioButton();
            this._bnNetNeightber = new System.Windows.Forms.RadioButton();
            this._bnURL = new System.Windows.Forms.RadioButton();
            this._browser = new System.Windows.Forms.WebBrowser();
            this._bnOK = new WelreNor.UI.Controls.Ctl_Button();
            this._bnCancel = new WelreNor.UI.Controls.Ctl_Button();
            this._tbPath = new WelreNor.UI.Controls.Ctl_TextBox();
            this._lblURL = new System.Windows.Forms.Label();
            this._bnOpenURL = new WelreNor.UI.Controls.Ctl_Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _bnLatestVisitedFiles
            // 
            this._bnLatestVisitedFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this._bnLatestVisitedFiles.Appearance = System.Windows.Forms.Appearance.Button;
            this._bnLatestVisitedFiles.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._bnLatestVisitedFiles.Location = new System.Drawing.Point(3, 3);
            this._bnLatestVisitedFiles.Name = "_bnLatestVisitedFiles";
            this._bnLatestVisitedFiles.Size = new System.Drawing.Size(115, 73);
            this._bnLatestVisitedFiles.TabIndex = 0;
            this._bnLatestVisitedFiles.TabStop = true;
            this._bnLatestVisitedFiles.Text = "最近访问文档";
            this._bnLatestVisitedFiles.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._bnLatestVisitedFiles.UseVisualStyleBackColor = true;
            this._bnLatestVisitedFiles.Click += new System.EventHandler(this._bnRadioButton_Click);
            // 
            // _bnDesktop
            // 
            this._bnDesktop.Appearance = System.Windows.Forms.Appearance.Button;
            this._bnDesktop.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._bnDesktop.Location = new System.Drawing.Point(3, 82);
            this._bnDesktop.Name = "_bnDesktop";
            this._bnDesktop.Size = new System.Drawing.Size(115, 73);
            this._bnDesktop.TabIndex = 1;
            this._bnDesktop.TabStop = true;
            this._bnDesktop.Text = "桌面";
            this._bnDesktop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._bnDesktop.UseVisualStyleBackColor = true;
            this._bnDesktop.Click += new System.EventHandler(this._bnRadioButton_Click);
            // 
            // _bnMyDocument
            // 
            this._bnMyDocument.Appearance = System.Windows.Forms.Appearance.Button;
            this._bnMyDocument.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._bnMyDocument.Location = new System.Drawing.Point(3, 161);
            this._bnMyDocument.Name = "_bnMyDocument";
            this._bnMyDocument.Size = new System.Drawing.Size(115, 73);
            this._bnMyDocument.TabIndex = 2;
            this._bnMyDocument.TabStop = true;
            this._bnMyDocument.Text = "我的文档";
            this._bnMyDocument.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._bnMyDocument.UseVisualStyleBackColor = true;
            this._bnMyDocument.Click += new System.EventHandler(this._bnRadioButton_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this._bnLatestVisitedFiles);
            this.flowLayoutPanel1.Controls.Add(this._bnDesktop);
            this.flowLayoutPanel1.Controls.Add(this._bnMyDocument);
            this.flowLayoutPanel1.Controls.Add(this._bnMyComputer);
            this.flowLayoutPanel1.Controls.Add(this._bnNetNeightber);
            this.flowLayoutPanel1.Controls.Add(this._bnURL);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(120, 470);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // _bnMyComputer
            // 
            this._bnMyComputer.Appearance = System.Windows.Forms.Appearance.Button;
            this._bnMyComputer.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._bnMyComputer.Location = new System.Drawing.Point(3, 240);
            this._bnMyComputer.Name = "_bnMyComputer";
            this._bnMyComputer.Size = new System.Drawing.Size(115, 73);
            this._bnMyComputer.TabIndex = 3;
            this._bnMyComputer.TabStop = true;
            this._bnMyComputer.Text = "我的电脑";
            this._bnMyComputer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._bnMyComputer.UseVisualStyleBackColor = true;
            this._bnMyComputer.Click += new System.EventHandler(this._bnRadioButton_Click);
            // 
            // _bnNetNeightber
            // 
            this._bnNetNeightber.Appearance = System.Windows.Forms.Appearance.Button;
            this._bnNetNeightber.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._bnNetNeightber.Location = new System.Drawing.Point(3, 319);
            this._bnNetNeightber.Name = "_bnNetNeightber";
            this._bnNetNeightber.Size = new System.Drawing.Size(115, 73);
            this._bnNetNeightber.TabIndex = 4;
            this._bnNetNeightber.TabStop = true;
            this._bnNetNeightber.Text = "网上邻居";
            this._bnNetNeightber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._bnNetNeightber.UseVisualStyleBackColor = true;
            this._bnNetNeightber.Click += new System.EventHandler(this._bnRadioButton_Click);
            // 
            // _bnURL
            // 
            this._bnURL.Appearance = System.Windows.Forms.Appearance.Button;
            this._bnURL.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._bnURL.Location = new System.Drawing.Point(3, 398);
            this._bnURL.Name = "_bnURL";
            this._bnURL.Size = new System.Drawing.Size(115, 73);
            this._bnURL.TabIndex = 5;
            this._bnURL.TabStop = true;
            this._bnURL.Text = "网址";
            this._bnURL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._bnURL.UseVisualStyleBackColor = true;
            this._bnURL.Click += new System.EventHandler(this._bnRadioButton_Click);
            // 
            // _browser
            // 
            this._browser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._browser.Location = new System.Drawing.Point(140, 42);
            this._browser.MinimumSize = new System.Drawing.Size(20, 20);
            this._browser.Name = "_browser";
            this._browser.Size = new System.Drawing.Size(528, 394);
            this._browser.TabIndex = 4;
            // 
            // _bnOK
            // 
            this._bnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnOK.Location = new System.Drawing.Point(467, 460);
            this._bnOK.Name = "_bnOK";
            this._bnOK.Size = new System.Drawing.Size(75, 23);
            this._bnOK.TabIndex = 5;
            this._bnOK.Text = "确定";
            this._bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // _bnCancel
            // 
            this._bnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnCancel.Location = new System.Drawing.Point(568, 460);
            this._bnCancel.Name = "_bnCancel";
            this._bnCancel.Size = new System.Drawing.Size(75, 23);
            this._bnCancel.TabIndex = 6;
            this._bnCancel.Text = "取消";
            this._bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // _tbPath
            // 
            this._tbPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbPath.Location = new System.Drawing.Point(196, 14);
            this._tbPath.Name = "_tbPath";
            this._tbPath.Size = new System.Drawing.Size(384, 21);
            this._tbPath.TabIndex = 7;
            // 
            // _lblURL
            // 
            this._lblURL.AutoSize = true;
            this._lblURL.Location = new System.Drawing.Point(149, 18);
            this._lblURL.Name = "_lblURL";
            this._lblURL.Size = new System.Drawing.Size(41, 12);
            this._lblURL.TabIndex = 8;
            this._lblURL.Text = "网址：";
            // 
            // _bnOpenURL
            // 
            this._bnOpenURL.Location = new System.Drawing.Point(593, 12);
            this._bnOpenURL.Name = "_bnOpenURL";
            this._bnOpenURL.Size = new System.Drawing.Size(75, 23);
            this._bnOpenURL.TabIndex = 9;
            this._bnOpenURL.Text = "打开网址";
            this._bnOpenURL.Click += new System.EventHandler(this._bnOpenURL_Click);
            // 
            // Form_BrowseSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 508);
            this.Controls.Add(this._bnOpenURL);
            this.Controls.Add(this._lblURL);
            this.Controls.Add(this._tbPath);
            this.Controls.Add(this._bnCancel);
            this.Controls.Add(this._bnOK);
            this.Controls.Add(this._browser);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "Form_BrowseSelect";
            this.Text = "请选择";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// _bnRadioButton_Click tells these apart by comparing sender with each field and throws
        /// for any other sender, so a newly added button needs its own branch.
        /// </summary>
        private System.Windows.Forms.RadioButton _bnLatestVisitedFiles;
        private System.Windows.Forms.RadioButton _bnDesktop;
        private System.Windows.Forms.RadioButton _bnMyDocument;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// These two leave the folder name empty, so the browser goes to the handler's fallback
        /// path.
        /// </summary>
        private System.Windows.Forms.RadioButton _bnMyComputer;
        private System.Windows.Forms.RadioButton _bnNetNeightber;
        private System.Windows.Forms.RadioButton _bnURL;
        /// <summary>
        /// Its current Url is what FileName reports, so the chosen location is whatever page is
        /// shown when the dialog closes.
        /// </summary>
        private System.Windows.Forms.WebBrowser _browser;
        private Ctl_Button _bnOK;
        private Ctl_Button _bnCancel;
        /// <summary>
        /// _bnOpenURL_Click trims this text and passes it to Navigate.
        /// </summary>
        private Ctl_TextBox _tbPath;
        private System.Windows.Forms.Label _lblURL;
        private Ctl_Button _bnOpenURL;
        #endregion
    }
}
