/*
 * Shows system broadcast notices in two modes: a read-only popup in the corner of the primary
 * screen for broadcasts received from the network, and an editable dialog whose content is sent to
 * chosen accounts. StartSystemBroadcastReceiver registers a static handler, and each incoming
 * broadcast gets its own new form shown in play mode. The edit path starts at Show(long[]), which
 * stores the recipients that _bnSend_Click later packs with the image, text and URL into an
 * MSystemBroadcast sent over TCP. The EditMode property switches control visibility, height and
 * placement between the two modes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using WelreNor.Msgs;
using WelreNor.DataType;
using WelreNor.App;
using WelreNor.ResMgr;
using WelreNor.DataMgr;

namespace WelreNor.UI.Forms
{
	public partial class Form_SystemBroadcast : Form_Base
	{
		#region 接收广播
		public static void StartSystemBroadcastReceiver()
		{
			ListenMsg(true);
		}

		private static void ListenMsg(bool listen)
		{
			if (listen)
			{
				Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Common_SystemBroadcast), OnMsg_SystemBroadcast);
			}
			else
			{
				Apps.Network.UnregMsgHandler(new MsgKey(MsgNames.Common_SystemBroadcast), OnMsg_SystemBroadcast);
			}
		}

		private static void OnMsg_SystemBroadcast(Msg msg)
		{
			// The handler may be called off the UI thread, so it re-posts itself through the main
			// form and returns; the form is then created on the UI thread.
			if (InterfaceMgr.IMainForm.InvokeRequired)
			{
				InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_SystemBroadcast), msg);
				return;
			}

			MSystemBroadcast msg_trans = msg as MSystemBroadcast;

			Form_SystemBroadcast form = new Form_SystemBroadcast();
			form.Show(msg_trans);
		}

		/// <summary>
		/// The URL box sits at y 200 with height 87, so only the 304 edit height reveals it; both
		/// 200 heights cut it off.
		/// </summary>
		private const int Height_PlayMode = 200;
		private const int Height_EditMode_NoURL = 200;
		private const int Height_EditMode_URL = 304;
		#endregion

		#region 界面模式
		private bool EditMode
		{
			get
			{
				// The mode is read back from the text box's ReadOnly flag, so there is no separate
				// field to keep in step.
				return !_text.ReadOnly;
			}
			set
			{
				if (value)
				{
					_img.BorderStyle = BorderStyle.FixedSingle;
					_text.ReadOnly = false;

					_bnOK.Visible = false;
					_cbURL.Visible = true;
					this.Height = Height_EditMode_NoURL;

					CenterToScreen();
				}
				else
				{
					this.StartPosition = FormStartPosition.Manual;

					_text.SelectionStart = _text.Text.Length;
					_text.SelectionLength = 0;
					_text.ReadOnly = true;

					_bnOK.Visible = true;
					_cbURL.Visible = false;

					_img.BorderStyle = BorderStyle.None;

					this.Height = Height_PlayMode;

					Rectangle rect = Screen.PrimaryScreen.WorkingArea;
					// Height is set above before this line, so the bottom edge lands exactly on
					// the bottom of the working area.
					this.Location = new Point(rect.Right - this.Width, rect.Bottom - this.Height);
				}
			}
		}
		#endregion

		#region ctor
		public Form_SystemBroadcast()
		{
			InitializeComponent();

			_text.Text = TextBoxHelp;
		}
		#endregion

		#region 外部调用方法
		/// <summary>
		/// 播放通知
		/// </summary>
		/// <param name="msg"></param>
		public void Show(MSystemBroadcast msg)
		{
			_img.Image = msg.BroadcastMsg.Img;
			_text.Text = msg.BroadcastMsg.Text;
			_tbURL.Text = msg.BroadcastMsg.URL;

			EditMode = false;

			// Showing is posted to the main form's message loop, so this method returns before the
			// form appears.
			InterfaceMgr.IMainForm.BeginInvoke(new MethodInvoker(Show));
		}

		/// <summary>
		/// 编辑通知（由系统管理员可以编辑发送）
		/// </summary>
		/// <param name="accountIDs">要发送的目标用户ID</param>
		public void Show(long[] accountIDs)
		{
			_accountIDSentTo = accountIDs;
			EditMode = true;

			InterfaceMgr.IMainForm.BeginInvoke(new MethodInvoker(Show));
		}
		#endregion

		#region 私有数据
		/// <summary>
		/// 发送给谁
		/// </summary>
		private long[] _accountIDSentTo;
		#endregion

		private const string TextBoxHelp = "输入通知内容……";

		#region 编辑模式UI操作
		private void _img_Click(object sender, EventArgs e)
		{
			if (EditMode)
			{
				OpenFileDialog dlg = new OpenFileDialog();

				dlg.Filter = "图片(*.bmp;*.jpg;*.gif;*.wmf)|*.bmp;*.jpg;*.gif;*.wmf|所有文件(*.*)|*.*";
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					Image img = Res.GetImageFromFullPath(dlg.FileName);

					//太大的话，压缩一下
					int maxPixel = 14098;
					// 14098 is 106 × 133, the picture box size; a 200 × 200 image (40000 pixels)
					// is redrawn into 106 × 133 without keeping its aspect ratio, while smaller
					// images are kept and zoomed by the box.
					if (img.Width * img.Height > maxPixel)
					{
						//压缩至106*133
						Bitmap bmNew = new Bitmap(106, 133);
						Graphics.FromImage(bmNew).DrawImage(
							img,
							new Rectangle(0, 0, bmNew.Width, bmNew.Height),
							new Rectangle(0, 0, img.Width, img.Height),
							GraphicsUnit.Pixel
						);

						_img.Image = bmNew;
						return;
					}

					_img.Image = img;
				}
			}
		}

		private void _bnSend_Click(object sender, EventArgs e)
		{
			Bitmap imgCopy = null;
			if (_img.Image != null)
			{
				// The sent image is a copy scaled to the picture box size, not the image as
				// loaded.
				imgCopy = new Bitmap(_img.Image, _img.Size);
			}

			MSystemBroadcast msg = new MSystemBroadcast(
				_accountIDSentTo,
				new BroadcastMsg(
					imgCopy,
					_text.Text,
					_tbURL.Text
				),
				PeerNames.Server
			);

			Apps.Network.TcpSend(msg);

			this.Close();
		}

		private void _text_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the exact placeholder set by the constructor is cleared, so typed text is never
			// wiped by a click.
			if(_text.Text == TextBoxHelp)
			{
				_text.Text = null;
			}
		}

		private void _cbURL_CheckedChanged(object sender, EventArgs e)
		{
			if(_cbURL.Checked == true)
			{
				this.Height = Height_EditMode_URL;
			}
			else
			{
				this.Height = Height_EditMode_NoURL;
			}
		}
		#endregion

		#region 播放模式UI操作
		private void _bnOK_Click(object sender, EventArgs e)
		{
			// Only absolute http or https addresses are opened; anything else just closes the
			// form.
			if(Uri.IsWellFormedUriString(_tbURL.Text, UriKind.Absolute)
				&& (_tbURL.Text.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
					|| _tbURL.Text.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
			{
				Process.Start(_tbURL.Text);
			}
			Close();
		}
		#endregion
	}
}
