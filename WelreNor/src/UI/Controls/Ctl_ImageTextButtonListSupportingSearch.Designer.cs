namespace WelreNor.UI.Controls
{
    partial class Ctl_ImageTextButtonListSupportingSearch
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
            this._tbKeyword = new WelreNor.UI.Controls.Ctl_TextBox();
            this._picboxSearch = new WelreNor.UI.Controls.Ctl_ImageButton();
            this._richButtonList = new WelreNor.UI.Controls.Ctl_ImageTextButtonList();
            this.SuspendLayout();
            // 
            // _tbKeyword
            // 
            this._tbKeyword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbKeyword.Location = new System.Drawing.Point(26, 3);
            this._tbKeyword.Name = "_tbKeyword";
            this._tbKeyword.Size = new System.Drawing.Size(122, 21);
            this._tbKeyword.TabIndex = 0;
            this._tbKeyword.Text = "搜索举例：初二 数学";
            this._tbKeyword.MouseClick += new System.Windows.Forms.MouseEventHandler(this._tbKeyword_MouseClick);
            this._tbKeyword.Leave += new System.EventHandler(this._tbKeyword_Leave);
            this._tbKeyword.TextChanged += new System.EventHandler(this._tbKeyword_TextChanged);
            // 
            // _picboxSearch
            // 
            this._picboxSearch.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._picboxSearch.AnimateStateChanging = true;
            this._picboxSearch.AutoChangeCheckStateOnClick = false;
            this._picboxSearch.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._picboxSearch.BackColorHover = System.Drawing.Color.Coral;
            this._picboxSearch.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._picboxSearch.BackColorTL = System.Drawing.Color.LightBlue;
            this._picboxSearch.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._picboxSearch.Column1Width = 0;
            this._picboxSearch.Column3Width = 0;
            this._picboxSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picboxSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._picboxSearch.ImgDisabled = global::WelreNor.ResMgr.Res.GetImage("Search.png");
            this._picboxSearch.ImgHover = global::WelreNor.ResMgr.Res.GetImage("Search.png");
            this._picboxSearch.ImgNormal = global::WelreNor.ResMgr.Res.GetImage("Search.png");
            this._picboxSearch.ImgPush = global::WelreNor.ResMgr.Res.GetImage("Search.png");
            this._picboxSearch.IsChecked = false;
            this._picboxSearch.Line1Height = 0;
            this._picboxSearch.Line3Height = 0;
            this._picboxSearch.Location = new System.Drawing.Point(2, 3);
            this._picboxSearch.Name = "_picboxSearch";
            this._picboxSearch.Size = new System.Drawing.Size(21, 21);
            this._picboxSearch.TabIndex = 5;
            this._picboxSearch.TabStop = false;
            this._picboxSearch.TooltipCaption = null;
            this._picboxSearch.Click += new System.EventHandler(this._picboxSearch_Click);
            // 
            // _richButtonList
            // 
            this._richButtonList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._richButtonList.AutoScroll = true;
            this._richButtonList.BackColor = System.Drawing.Color.White;
            this._richButtonList.ItemBackColorBR = System.Drawing.Color.Transparent;
            this._richButtonList.ItemBackColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(192)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this._richButtonList.ItemBackColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this._richButtonList.ItemBackColorTL = System.Drawing.Color.Transparent;
            this._richButtonList.ItemBackImageDisabled = null;
            this._richButtonList.ItemBackImageHover = null;
            this._richButtonList.ItemBackImageNormal = null;
            this._richButtonList.ItemBackImagePushed = null;
            this._richButtonList.ItemCheckMode = WelreNor.UI.Controls.ImageTxtButtonListItemCheckMode.None;
            this._richButtonList.ItemFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._richButtonList.ItemLayoutStyle = WelreNor.UI.Controls.RichButtonListItemLayoutStyle.V;
            this._richButtonList.ItemMargin = new System.Drawing.Point(1, 2);
            this._richButtonList.ItemTextAnchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this._richButtonList.ItemWidthOrHeight = 23;
            this._richButtonList.ItemWidthOrHeightAutomatic = false;
            this._richButtonList.Location = new System.Drawing.Point(3, 27);
            this._richButtonList.Name = "_richButtonList";
            this._richButtonList.Size = new System.Drawing.Size(144, 120);
            this._richButtonList.TabIndex = 1;
            this._richButtonList.Text = "ctl_RichButtonList1";
            this._richButtonList.ClickRichButton += new WelreNor.UI.Controls.ClickRichButtonEventHandler(this._richButtonList_ClickButton);
            this._richButtonList.DoubleClickRichButton += new WelreNor.UI.Controls.DoubleClickRichButtonEventHandler(this._richButtonList_DoubleClickRichButton);
            // 
            // Ctl_ImageTextButtonListSupportingSearch
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._picboxSearch);
            this.Controls.Add(this._tbKeyword);
            this.Controls.Add(this._richButtonList);
            this.Name = "Ctl_ImageTextButtonListSupportingSearch";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ctl_ImageButton _picboxSearch;
        private Ctl_TextBox _tbKeyword;
        protected Ctl_ImageTextButtonList _richButtonList;

    }
}
