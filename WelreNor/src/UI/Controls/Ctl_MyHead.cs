/*
 * Shows the user's header image stretched to fit, with a 2-pixel border whose color switches while
 * the mouse is over it. Mouse enter and leave set a hover flag and invalidate, and the repaint
 * picks the border color from that flag. When the app has initialized, the image is reloaded from
 * AccountMgr.Me.HeaderImage after each account-info change result, whatever its outcome.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelreNor.App;
using WelreNor.DataMgr;

namespace WelreNor.UI.Controls
{
    public class Ctl_MyHead : PictureBox
    {
        private bool _hover; //鼠标滑过
        private System.ComponentModel.IContainer components = null;

        public Ctl_MyHead()
        {
            this.InitializeComponent();
            this.SizeMode = PictureBoxSizeMode.StretchImage;
            // When Apps.HasInitialed is false the handler is never attached, so this control then
            // gets no image updates.
            if (Apps.HasInitialed)
            {
                Apps.E_Account.ModifyAccountInfoResult += E_Account_ModifyAccountInfoResult;
            }
        }

        void E_Account_ModifyAccountInfoResult(bool success, string error)
        {
            this.Image = AccountMgr.Me.HeaderImage;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The border is drawn after the base paint so it sits on top of the image.
            base.OnPaint(pe);
            if (!_hover)
            {
                PaintEx.DrawControlBorder(pe.Graphics, this.ClientRectangle, Colors.MyHeaderBorderNormal, 2);
                return;
            }
            PaintEx.DrawControlBorder(pe.Graphics, this.ClientRectangle, Colors.MyHeaderBorderHover, 2);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this._hover = true;
            // Invalidate forces OnPaint to run again, so the border color follows the new hover
            // state.
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this._hover = false;
            this.Invalidate();
        }

        private void Ctl_MyHead_MouseClick(object sender, MouseEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            this.Cursor = Cursors.Hand;
            this.MouseClick += new MouseEventHandler(this.Ctl_MyHead_MouseClick);
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }
    }
}
