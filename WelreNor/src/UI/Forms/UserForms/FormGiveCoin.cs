/*
 * A borderless dialog takes a receiver account and a coin amount; the give button validates both
 * and stops with a message box at the first failure, while cancel closes the form.
 */
using WelreNor.Misc;
using WelreNor.ResMgr;
using WelreNor.UI;
using WelreNor.UI.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Forms.UserForms
{
    public class FormGiveCoin : Form_Base
    {
        private System.ComponentModel.IContainer components;

        private Label label1;
        private TextBox _tbReceiverAccId;
        private Label label2;
        private Ctl_ImageTextButton _bnGive;
        private Ctl_ImageTextButton _bnCancel;
        /// <summary>
        /// Its default DropDown style lets the user type amounts besides the 10 to 1000 presets, so
        /// its text is validated before use.
        /// </summary>
        private ComboBox _cbbCoinToGive;

        public FormGiveCoin() : base()
        {
            InitializeComponent();
            // Set after InitializeComponent, which stretches the background image over the form.
            this.BackgroundImage = Res.GetImage("DBG.png");
        }
        #region event handlers
        private void _bnGive_Click(object sender, EventArgs e)
        {
            if (!StringCheck.IsMobile(_tbReceiverAccId.Text))
            {
                MessageBox.Show("对方帐号错误，请重新输入！", "提示");
                return;
            }
            if (!StringCheck.IsNumber(_cbbCoinToGive.Text))
            {
                MessageBox.Show("赠送金币数量必须是数字，请重新输入！");
                return;
            }
            // Example: choosing "50" parses to 50 and passes the check below.
            int x = int.Parse(_cbbCoinToGive.Text);
            if (x <= 0)
            {
                MessageBox.Show(this, "赠送金币数量应该大于0！");
                return;
            }
        }

        private void _bnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region windows form designer
        /// <summary>
        /// Disposing the container also disposes both image buttons created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGiveCoin));
            this.label1 = new Label();
            this._tbReceiverAccId = new TextBox();
            this.label2 = new Label();
            this._bnGive = new Ctl_ImageTextButton(this.components);
            this._bnCancel = new Ctl_ImageTextButton(this.components);
            this._cbbCoinToGive = new ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(44, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "对方帐号";
            // 
            // _tbReceiverAccId
            // 
            this._tbReceiverAccId.Location = new System.Drawing.Point(129, 48);
            this._tbReceiverAccId.Name = "_tbReceiverAccId";
            this._tbReceiverAccId.Size = new System.Drawing.Size(148, 21);
            this._tbReceiverAccId.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(44, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "赠送金币个数";
            // 
            // _bnGive
            // 
            this._bnGive.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnGive.AnimateStateChanging = false;
            this._bnGive.AutoChangeCheckStateOnClick = false;
            this._bnGive.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnGive.BackColorHover = System.Drawing.Color.Coral;
            this._bnGive.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnGive.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnGive.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnGive.Column1Width = 3;
            this._bnGive.Column3Width = 3;
            this._bnGive.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnGive.ImgDisabled = null;
            this._bnGive.ImgHover = null;
            this._bnGive.ImgNormal = null;
            this._bnGive.ImgPush = null;
            this._bnGive.IsChecked = false;
            this._bnGive.Line1Height = 3;
            this._bnGive.Line3Height = 3;
            this._bnGive.Location = new System.Drawing.Point(111, 145);
            this._bnGive.Name = "_bnGive";
            this._bnGive.Size = new System.Drawing.Size(79, 23);
            this._bnGive.TabIndex = 2;
            this._bnGive.Text = "赠送";
            this._bnGive.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnGive.TextMargin = 0;
            this._bnGive.TooltipCaption = null;
            this._bnGive.Click += _bnGive_Click;
            // 
            // _bnCancel
            // 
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
            this._bnCancel.ImgHover = null;
            this._bnCancel.ImgNormal = null;
            this._bnCancel.ImgPush = null;
            this._bnCancel.IsChecked = false;
            this._bnCancel.Line1Height = 3;
            this._bnCancel.Line3Height = 3;
            this._bnCancel.Location = new System.Drawing.Point(198, 145);
            this._bnCancel.Name = "_bnCancel";
            this._bnCancel.Size = new System.Drawing.Size(79, 23);
            this._bnCancel.TabIndex = 3;
            this._bnCancel.Text = "取消";
            this._bnCancel.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnCancel.TextMargin = 0;
            this._bnCancel.TooltipCaption = null;
            this._bnCancel.Click += _bnCancel_Click;
            // 
            // _cbbCoinToGive
            // 
            this._cbbCoinToGive.FormattingEnabled = true;
            this._cbbCoinToGive.Items.AddRange(new object[] {
            "10",
            "20",
            "50",
            "100",
            "200",
            "500",
            "1000"});
            this._cbbCoinToGive.Location = new System.Drawing.Point(129, 85);
            this._cbbCoinToGive.Name = "_cbbCoinToGive";
            this._cbbCoinToGive.Size = new System.Drawing.Size(148, 20);
            this._cbbCoinToGive.TabIndex = 1;
            // 
            // FormGiveCoin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CanDragClient = true;
            this.ClientSize = new System.Drawing.Size(328, 198);
            this.Controls.Add(this._cbbCoinToGive);
            this.Controls.Add(this._bnCancel);
            this.Controls.Add(this._bnGive);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._tbReceiverAccId);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormGiveCoin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "赠送金币";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
