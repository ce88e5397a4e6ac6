using System;
using System.Collections.Generic;
using System.Windows.Forms;

using WelreNor.App;
using WelreNor.DataMgr;
using WelreNor.DataType;
using WelreNor.DataType.NetEdu;
using WelreNor.Msgs;
using WelreNor.Misc;
using WelreNor.UI.Controls;

namespace WelreNor.UI.Forms
{
	public partial class Form_CoupleChat : Form_Base
	{
		public readonly long AccountChatWith;

		public static bool HasBufferdMsgs { get { return _chatMsgReceived.Count > 0; } }

		#region 静态函数

		private static void AddChatForm(Form_CoupleChat chatForm)
		{
            // Only one window per account is kept. An older window for the same account is removed
            // and disposed before the new one is registered.
            if( _chatForms.TryGetValue(chatForm.AccountChatWith, out var the_chatForm) )
            {
                _chatForms.Remove(chatForm.AccountChatWith);
				the_chatForm.Dispose();
            }
			_chatForms.Add(chatForm.AccountChatWith, chatForm);
		}

		private static void RemoveChatForm(long accountChatWith)
		{
			_chatForms.Remove(accountChatWith);
		}

		public static void StartCoupleChatMgr()
		{
			ListenMsg(true);
		}

		public static void ShowChatForm(long accountIDChatWith)
		{
            if( !_chatForms.TryGetValue( accountIDChatWith, out var the_chatForm ) || the_chatForm == null )
            {
                the_chatForm = new Form_CoupleChat(accountIDChatWith);
            }

            if( !the_chatForm.Visible )
            {
                the_chatForm.Show();
                the_chatForm.WindowState = FormWindowState.Normal;
            }

            the_chatForm.Activate();

            // 显示消息
			if( _chatMsgReceived.ContainsKey(accountIDChatWith) )
			{
				// Messages held while the window was closed are shown once and then dropped from
				// the buffer, so a second call does not show them again.
				the_chatForm.AppendChatContents( _chatMsgReceived[accountIDChatWith].ToArray() );
                _chatMsgReceived.Remove(accountIDChatWith);
			}

			// 消息已经全显示出来了，图标灭掉
			if( _chatMsgReceived.Count == 0 && InterfaceMgr.IMainForm.INotifyIcon != null )
			{
				InterfaceMgr.IMainForm.INotifyIcon.StopFlashTrayIcon();
			}
		}

		/// <summary>
		/// 显示所有未读的消息（打开相应消息窗口）
		/// </summary>
		public static void ShowAllReceivedMsgs()
		{
			// Copies the keys first, because ShowChatForm removes entries from _chatMsgReceived
			// while this loop runs. Account 0 gets no chat window and its held messages are dropped.
			foreach( var accountWithMsg in new List<long>(_chatMsgReceived.Keys) )
			{
				if( accountWithMsg == 0 )
				{
					_chatMsgReceived.Remove(accountWithMsg);
					continue;
				}

				ShowChatForm(accountWithMsg);
			}

			if( _chatMsgReceived.Count == 0 && InterfaceMgr.IMainForm.INotifyIcon != null )
			{
				InterfaceMgr.IMainForm.INotifyIcon.StopFlashTrayIcon();
			}
		}

		private static void ListenMsg(bool listen)
		{
			if(	listen )
			{
				Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Common_Chat), OnMsg_Chat);
				InterfaceMgr.IMainForm.INotifyIcon.MouseClick += new NotifyIconMouseClickEventHandler(INotifyIcon_MouseClick);
			}
			else
			{
				Apps.Network.UnregMsgHandler(new MsgKey(MsgNames.Common_Chat), OnMsg_Chat);
				InterfaceMgr.IMainForm.INotifyIcon.MouseClick -= new NotifyIconMouseClickEventHandler(INotifyIcon_MouseClick);
			}
		}

		private static void INotifyIcon_MouseClick(object sender, MouseEventArgs e)
		{
			if( e.Button == MouseButtons.Left )
			{
				// 有聊天消息就显示消息
				if( HasBufferdMsgs )
				{
					ShowAllReceivedMsgs();
				}
				else
				{
                    // 显示主面板
				    InterfaceMgr.IMainForm.Visible = true;
				}
			}
		}

		private static void OnMsg_Chat(Msg m)
		{
			// Network messages can arrive off the UI thread. They are re-posted to the main form's
			// thread so that forms and the shared dictionaries are only touched there.
			if( InterfaceMgr.IMainForm.InvokeRequired )
			{
				InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_Chat), new object[] { m });
				return;
			}

			MChat msgChat = m as MChat;

            // No open window for the sender means the message is held per sender until the user
            // clicks the tray icon or opens that chat.
            if( _chatForms.TryGetValue( msgChat.AccountFrom, out var chat_form ) && chat_form != null )
            {
                chat_form.AppendChatContents(new MChat[] { msgChat });
            }
            else
            {
                // 开始闪烁
                InterfaceMgr.IMainForm.INotifyIcon.StartFlashTrayIcon();

                // 暂时存起来，等待用户点击时显示
                {
                    long accountChatWith = msgChat.AccountFrom;
                    if( !_chatMsgReceived.ContainsKey(accountChatWith) )
                    {
                        _chatMsgReceived.Add(accountChatWith, new List<MChat>());
                    }

                    _chatMsgReceived[accountChatWith].Add(msgChat);
                }
            }
		}

		#endregion

		#region 成员函数

		private Form_CoupleChat(long accountChatWith)
		{
			InitializeComponent();

			this.SetStyle(ControlStyles.ResizeRedraw, true);

			AccountChatWith = accountChatWith;

            _shareSettingCtl.MaterOfSharedFiles = accountChatWith;

			CenterToScreen();

			SetTitleText();

			// The form registers itself here, so opening it through ShowChatForm needs no separate
			// registration step.
			AddChatForm(this);

			{
				List<long> accounts = new List<long>();
				accounts.Add( AccountMgr.MeId );
				accounts.Add( accountChatWith );

                // The P2P group is built only after Apps is initialised. A window opened earlier
                // gets no group.
                if( Apps.HasInitialed )
                {
                    Apps.F_Misc.BuildP2PGroup(accounts);
                }
			}

			// History is keyed by the other account's ID. The same key is used when saving on
			// close.
			_chatboard.LoadChatHistory( "CoupleChatWith" + AccountChatWith.ToString() );
		}

		#region override

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);

			// 为了能够一启动就输入聊天信息
			_chatboard.FocusInputBox();
		}

		#endregion

		#region base class

		public void AppendChatContents(MChat[] msgs)
		{
			foreach( var m in msgs )
			{
				_chatboard.AppendChatContent(AccountMgr.GetAccountName(m.AccountFrom), m.Data);
			}

			// 当本窗口没有获得焦点时闪烁任务栏图标
			if( !this.ContainsFocus )
			{
				Win32APIs.FlashWindow(this.Handle, true);
			}
		}

		#endregion

		#region GUI

		private void Form_Chat_FormClosed(object sender, FormClosedEventArgs e)
		{
			_chatboard_VoiceChatEnableChanged(false);

			// The entry is removed before the history is saved, so a message arriving now is held
			// and flashes the tray instead of going to the closing window.
			RemoveChatForm(AccountChatWith);

			_chatboard.SaveChatHistory( "CoupleChatWith" + AccountChatWith.ToString() );
		}

		private void Form_Chat_Activated(object sender, EventArgs e)
		{
			// 为了能够一启动就输入聊天信息
			_chatboard.FocusInputBox();
		}

		private void SetTitleText()
		{
			string accountName = AccountMgr.GetAccountName(AccountChatWith);

			// The designer title has a placeholder that is swapped for the other person's name.
			Text = Text.Replace("×××", accountName);
		}

		private void _chatboard_OnSendMsg(Controls.Ctl_Chatboard chatboard, ChatData chatdata)
		{
			// A known peer name sends the message direct. Otherwise it is addressed to the server,
			// which passes it on.
			string peerName = AccountMgr.GetPeerNameFromAccountID( AccountChatWith );
			if( peerName != PeerNames.Unknown )
			{
				Apps.Network.TcpSend( new MChat(AccountMgr.MeId, AccountChatWith, chatdata, peerName) );
			}
			else
			{
				// 发送给服务器转发
				Apps.Network.TcpSend( new MChat(AccountMgr.MeId, AccountChatWith, chatdata, PeerNames.Server) );
			}
		}

        private void _chatboard_OnMicDataComing(byte[] data)
        {
        }

        private void _chatboard_VoiceChatEnableChanged(bool enabled)
        {
        }

		#endregion

		#endregion

		#region 成员变量

		private static Dictionary<long, Form_CoupleChat> _chatForms = new Dictionary<long, Form_CoupleChat>();

		private static readonly Dictionary<long, List<MChat>> _chatMsgReceived = new Dictionary<long, List<MChat>>();

		#endregion
	}
}
