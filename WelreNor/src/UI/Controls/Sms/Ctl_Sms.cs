/*
 * Holds a recipient grid (name, number, status) and a message box, and sends through a timer. Rows
 * come from typed entry or from the import dialog through AddTargetMobile. The duplicate filter,
 * remove and clear buttons also edit the list, and each of these list changes calls
 * RefreshProgressView to rebuild the count and coin label. The start click runs its checks,
 * enables stop, starts the 10-second timer and runs one tick at once. Each tick takes the first
 * waiting row, joins its number into a comma string and refreshes progress, and it clicks stop
 * when no waiting row is left. CalcSmsPrice feeds both the character label and the progress label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using WelreNor.DataMgr;
using WelreNor.Misc;
using WelreNor.UI.Forms;
using WelreNor.UI.Forms.UserForms;

namespace WelreNor.UI.Controls.Sms
{
	/// <summary>
	/// Recipient list, message editor and timed sender; the third grid column holds each row's
	/// status text, and "等待发送" marks rows still to send.
	/// </summary>
	public class Ctl_Sms : UserControl
	{

		/// <summary>
		/// The constructor downloads the word list to this path under the startup folder when no
		/// file is there, and the start click reads it.
		/// </summary>
		private string _invalidWordFileLocalPath = Application.StartupPath + "\\InvalidWord20111009.dll";
		/// <summary>
		/// 下载服务器的 aSale 目录（设置 aSaleUrlHeader），不设时用代码里写的服务器。
		/// </summary>
		public static string ASaleUrlHeader = System.Configuration.ConfigurationManager.AppSettings["aSaleUrlHeader"];

		/// <summary>
		/// A static field is set before any instance exists, so ASaleUrlHeader is already read
		/// here; when the setting is absent the built-in server is used.
		/// </summary>
		private string _invalidWordFileUrl = (ASaleUrlHeader ?? "http://downloads.example/aSale") + "/InvalidWord20111009.dll";

		/// <summary>
		/// This stays null until a start click finds the file, so a missing file leaves the check
		/// off.
		/// </summary>
		private List<string> _invalidWords;

		/// <summary>
		/// This is used only for the one synchronous download in MyInitControls.
		/// </summary>
		System.Net.WebClient _wc = new System.Net.WebClient();

		public Ctl_Sms()
		{
			// This must run first, because MyInitControls reads the grid and the progress bar it
			// creates.
			InitializeComponent();

			// DownloadFile is synchronous, so building the control can wait on the network when
			// the word file is missing.
			MyInitControls();

			this.BackgroundImage = ResMgr.Res.GetImage("MainDlg_ToolbarBG.png");
			this.BackgroundImageLayout = ImageLayout.Stretch;

		}

		/// <summary>
		/// True between start and stop, since only those two handlers toggle the stop button.
		/// </summary>
		public bool IsSending
		{
			get { return _bnStopSend.Enabled; }
		}

		/// <summary>
		/// 添加接收者
		/// </summary>
		public void AddTargetMobile(Dictionary<string, string> mobileAndName)
		{
			int invalidMobileCount = 0;
			// Keys are numbers and values are names, and valid entries are added to the bottom as
			// waiting rows. For example, 5 entries with 2 bad numbers add 3 rows and show a tip
			// with the count 2.
			foreach (var item in mobileAndName)
			{
				if (StringCheck.IsMobile(item.Key))
				{
					_lvReceiver.Rows.Add(new string[] { item.Value, item.Key, "等待发送" });
				}
				else
				{
					invalidMobileCount++;
				}
			}
			string tip = string.Format("有{0}个手机号码格式不对,没有加进来", invalidMobileCount);
			// The tip is shown only when at least one number was rejected.
			if (invalidMobileCount > 0)
			{
				MessageBox.Show(tip, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			RefreshProgressView();
		}

		#region 界面

		private void MyInitControls()
		{
			// This runs before any row exists, so the label reads 共0人 and the bar range is 0 to 0.
			_lblReceiverCount.Text = string.Format("共{0}人", _lvReceiver.Rows.Count.ToString());
			_progressBar.Minimum = 0;
			_progressBar.Maximum = _lvReceiver.Rows.Count;
			_progressBar.Value = 0;

			// Despite the extension, this file is read as plain text lines when sending starts.
			if (!System.IO.File.Exists(_invalidWordFileLocalPath))
			{
				try
				{
					// Only a WebException is caught, so a failed download just leaves no file.
					// Other exceptions leave the constructor.
					_wc.DownloadFile(_invalidWordFileUrl, _invalidWordFileLocalPath);
				}
				catch (System.Net.WebException)
				{
				}
			}
		}

		/// <summary>
		/// 刷新进度显示
		/// </summary>
		private void RefreshProgressView()
		{
			_progressBar.Minimum = 0;
			_progressBar.Maximum = _lvReceiver.Rows.Count;
			// With an empty list the bar gets a range of 0 to 100 rather than 0 to 0.
			if (_progressBar.Maximum == 0)
			{
				_progressBar.Maximum = 100;
			}

			// The total shown is the row count, or 100 for an empty list, so an empty list reads
			// 共100人.
			int total = _progressBar.Maximum;
			int finished = _progressBar.Value;
			// Coins spent so far are rows finished times the per-message price, e.g. 3 rows at 70
			// characters gives 3 * 14 = 42.
			int consumeCount = finished * CalcSmsPrice();

			_lblReceiverCount.Text = string.Format("共{0}人，已成功发送{1}人，共消耗金币{2}个！", total, finished, consumeCount);
		}

		#endregion

		#region 短信发送控制

		private void _bnStartSend_Click(object sender, EventArgs e)
		{
			// The word list is read once and cached; if the file is missing the check is skipped
			// and the read is retried on the next click.
			if (_invalidWords == null && System.IO.File.Exists(_invalidWordFileLocalPath))
			{
				_invalidWords = new List<string>(System.IO.File.ReadAllLines(_invalidWordFileLocalPath));
			}

			//检查敏感词
			foreach (var item in _invalidWords ?? new List<string>())
			{
				// An ordinal substring match, so the first listed word found wins and is selected
				// in the box.
				if (_tbSms.Text.Contains(item))
				{
					MessageBox.Show(this, "短信包含敏感词汇“" + item + "”，请用其他词语替换，或在中间加一个空格。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					_tbSms.Select(_tbSms.Text.IndexOf(item), item.Length);
					return;
				}
			}

			// Checks run in this order and each one returns early: banned words, login, empty
			// list, length, empty text, short text.
			if (!StringCheck.IsNumber(AccountMgr.MeId))
			{
				MessageBox.Show(this, "请先登录账户", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				FormAccLogin fLgn = new FormAccLogin();
				fLgn.ShowDialog(this);
				return;
			}
			if (_lvReceiver.Rows.Count == 0)
			{
				MessageBox.Show(this, "客户列表为空，请先添加客户！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// This limit matches the 300 used by the TextChanged warning and the character label.
			int smsMaxLength = 300;
			if (_tbSms.Text.Length > smsMaxLength)
			{
				MessageBox.Show(this, "消息太长，不能超过" + smsMaxLength.ToString() + "字，请精简之后再发送！", "提示");
				return;
			}

			// Gray text means the placeholder notice set by Leave is still in the box, and its
			// length alone would pass the check above.
			if (_tbSms.Text.Length == 0 || _tbSms.ForeColor == Color.Gray)
			{
				MessageBox.Show(this, "请先填写短信内容，再点击发送！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// Text under 10 characters needs a Yes to go on.
			if (_tbSms.Text.Length < 10
				&& MessageBox.Show(this, "短信内容很短！您确定要发送吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}


			// The buttons are switched before the first tick, so if that tick finds nothing
			// waiting, its stop click switches them back.
			_bnStartSend.Enabled = false;
			_bnStopSend.Enabled = true;
			_timerSend.Start();
			// The timer's first tick comes only after its 10000 ms interval, so one tick is run at
			// once here.
			_timerSend_Tick(_timerSend, null);
		}

		private void _timerSend_Tick(object sender, EventArgs e)
		{
			//查找等待发送的号码行
			List<DataGridViewRow> _rowsdel = new List<DataGridViewRow>();
			// Rows are scanned in grid order, so typed entries, which are inserted at the top, are
			// taken first.
			foreach (DataGridViewRow row in _lvReceiver.Rows)
			{
				// At most one waiting row is taken per tick, because of the break below.
				if (row.Cells[2].Value.ToString() == "等待发送")
				{
					_rowsdel.Add(row);
					if (_rowsdel.Count >= 1)
						break;
				}
			}
			// With no waiting rows left, clicking stop re-enables the start button, which
			// IsSending reads.
			if (_rowsdel.Count == 0)
			{
				_bnStopSend.PerformClick();
				return;
			}

			//拼接号码
			StringBuilder sb = new StringBuilder();
			foreach (DataGridViewRow row in _rowsdel)
			{
				// With one row the builder holds the number and a comma, and the removal below
				// leaves only the number.
				sb.Append(row.Cells[1].Value.ToString() + ",");
			}
			// Drops the trailing comma; at least one number was appended, so the length is at
			// least 1.
			sb.Remove(sb.Length - 1, 1);

			// The label is rebuilt on each tick from the bar value and the current message price.
			RefreshProgressView();

		}

		private void _bnStopSend_Click(object sender, EventArgs e)
		{
			// This runs both from the stop button and from a tick that found no waiting row.
			_timerSend.Stop();

			_bnStopSend.Enabled = false;
			_bnStartSend.Enabled = true;
		}

		#endregion

		private void _lvReceiver_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void _bnAppend_Click(object sender, EventArgs e)
		{
			// Spaces are removed and written back before both checks, so the grid gets the compact
			// number.
			_tbMobileAppend.Text = _tbMobileAppend.Text.Replace(" ", "");
			if (!StringCheck.IsMobile(_tbMobileAppend.Text))
			{
				MessageBox.Show(this, "手机号码不对，请重新输入！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// This second test requires the first digit to be 1.
			if (_tbMobileAppend.Text.Substring(0, 1) != "1")
			{
				MessageBox.Show("手机号码不对，请重新输入！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// Typed entries go to the top of the list.
			_lvReceiver.Rows.Insert(0, new string[] { _tbNameAppend.Text, _tbMobileAppend.Text, "等待发送" });
			_tbNameAppend.Clear();
			_tbMobileAppend.Clear();
			RefreshProgressView();
		}

		private void _tbMobileAppend_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				// Enter adds the entry, and Handled keeps the carriage return out of the box.
				_bnAppend.PerformClick();
				e.Handled = true;
				return;
			}

			// Only digits and control keys get through; pasted text skips this check and is tested
			// on leave and on append.
			if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		private int CalcSmsPrice()
		{
			// Length counts UTF-16 code units, so each Chinese character counts as one.
			int textLen = _tbSms.Text.Length;
			int msgCount;
			// Cost is 7 coins per 67-character segment, rounded up: 67 chars gives 1 segment and 7
			// coins, 68 gives 2 and 14, 300 gives 5 and 35, and empty text gives 0.
			if (textLen / 67 * 67 == textLen)
			{
				msgCount = textLen / 67;
			}
			else
			{
				msgCount = textLen / 67 + 1;
			}

			return msgCount * 7;
		}

		/// <summary>
		/// This holds the text from the previous change, so the 300-character test can tell a
		/// crossing from a later keystroke.
		/// </summary>
		string _smsTextOld = "";
		private void _tbSms_TextChanged(object sender, EventArgs e)
		{
			// This also runs when Leave puts the notice back, so the label then shows the notice's
			// length and price.
			_lblCharCount.Text = string.Format("共{0}字, 发送一条消耗{1}金币 ( 短信最长可300字 )", _tbSms.Text.Length, CalcSmsPrice());
			_tbSms.ForeColor = Color.Black;

			// Warns only on the change that crosses 300 characters, not on each later keystroke.
			if (_smsTextOld.Length <= 300 && _tbSms.Text.Length > 300)
			{
				MessageBox.Show(this, "短信内容超过了300字，请精简一下", "提示");
			}

			_smsTextOld = _tbSms.Text;
		}

		private void _bnSmsTemplate_Click(object sender, EventArgs e)
		{
			FormSmsMgr f = new FormSmsMgr();
			if (f.ShowDialog() == DialogResult.OK)
			{
				// Setting Text raises TextChanged, which turns the text black, so the start check
				// accepts a chosen template.
				_tbSms.Text = f._smsToUse;
			}
		}

		private void _bnImport_Click(object sender, EventArgs e)
		{
			FormSmsImportMobile f = new FormSmsImportMobile();
			if (f.ShowDialog() == DialogResult.OK)
			{
				// Imported numbers go through the same format filter and invalid-count tip as any
				// other caller.
				AddTargetMobile(f._mobiles);
			}
		}

		private void _bnFilterSame_Click(object sender, EventArgs e)
		{
			// Keeps the first row for each number; inner steps back because RemoveAt shifts the
			// next row into the same index.
			for (int outer = 0; outer < _lvReceiver.Rows.Count; outer++)
			{
				for (int inner = outer + 1; inner < _lvReceiver.Rows.Count; inner++)
				{
					if (_lvReceiver.Rows[inner].Cells[1].Value.ToString() == _lvReceiver.Rows[outer].Cells[1].Value.ToString())
					{
						_lvReceiver.Rows.RemoveAt(inner);
						inner--;
					}
				}
			}
			RefreshProgressView();
		}

		private void _bnRemove_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in _lvReceiver.SelectedRows)
			{
				// The grid uses FullRowSelect, so a selection covers whole rows.
				_lvReceiver.Rows.Remove(row);
			}
			RefreshProgressView();
		}

		private void _bnClear_Click(object sender, EventArgs e)
		{
			_lvReceiver.Rows.Clear();
			RefreshProgressView();
		}

		private void _tbSms_Enter(object sender, EventArgs e)
		{
			// Clears the box only if it still holds the exact notice text.
			if (_tbSms.Text == "禁止发送：非法的，骚扰性的，中伤他人的，辱骂性的，恐吓性的，伤害性的，庸俗性的，淫秽的信息；教唆他人构成犯罪行为的信息；危害国家安全的信息；及任何不符合国家法律，国际惯例，地方法律规定的信息，如发现有此类信息我公司有权对短信发送者进行诉讼同时保留其起诉权。")
			{
				_tbSms.Clear();
				_tbSms.ForeColor = Color.Black;
			}
		}

		private void _tbSms_Leave(object sender, EventArgs e)
		{
			// The notice comes back only when the box is left empty.
			if (_tbSms.Text == "")
			{
				// Setting Text fires TextChanged, which turns the text black, so gray must be set
				// afterwards.
				_tbSms.Text = "禁止发送：非法的，骚扰性的，中伤他人的，辱骂性的，恐吓性的，伤害性的，庸俗性的，淫秽的信息；教唆他人构成犯罪行为的信息；危害国家安全的信息；及任何不符合国家法律，国际惯例，地方法律规定的信息，如发现有此类信息我公司有权对短信发送者进行诉讼同时保留其起诉权。";
				_tbSms.ForeColor = Color.Gray;
			}
		}

		private void _tbMobileAppend_Leave(object sender, EventArgs e)
		{
			if (_tbMobileAppend.Text != "")
			{
				// Empty text skips both checks. The length test runs on the untrimmed text.
				if (_tbMobileAppend.Text.Length != 11)
				{
					MessageBox.Show("手机号码长度不对", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					// Focus puts the cursor back in the box so the number can be corrected.
					_tbMobileAppend.Focus();

					return;
				}
				string mcTest = _tbMobileAppend.Text.Trim();
				bool mcf = true;
				// Each pass takes the first character off mcTest, and any non-digit sets mcf
				// false. For example, a last character "a" fails on the eleventh pass.
				for (int i = 0; i < _tbMobileAppend.Text.Trim().Length; i++)
				{
					string mchar = mcTest.Substring(0, 1);
					mcTest = mcTest.Substring(1, mcTest.Length - 1);
					if (mchar != "1" && mchar != "2" && mchar != "3" && mchar != "4" && mchar != "5" && mchar != "6" && mchar != "7" && mchar != "8" && mchar != "9" && mchar != "0") mcf = false;
				}
				if (mcf == false)
				{
					MessageBox.Show("手机号码里有非数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					_tbMobileAppend.Focus();
					return;
				}
			}
		}

		private void _bnExport_Click(object sender, EventArgs e)
		{
			List<string> ss = new List<string>();
			foreach (DataGridViewRow row in _lvReceiver.Rows)
			{
				string name = row.Cells[0].Value.ToString();
				string mobile = row.Cells[1].Value.ToString();
				// Rows with an empty number are left out; name and number are joined by three
				// spaces.
				if (mobile.Length > 0)
				{
					ss.Add(name + "   " + mobile);
				}
			}
			if (ss.Count == 0)
			{
				MessageBox.Show("没有有效的电话号码", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			SaveFileDialog f = new SaveFileDialog();
			// A new dialog is made on each click and opens in the account folder.
			f.InitialDirectory = AccountMgr.MeFolder;
			f.Filter = "文本文件（*.txt）|*.txt";

			if (f.ShowDialog() == DialogResult.OK)
			{
				// WriteAllLines creates the file or overwrites an existing one.
				System.IO.File.WriteAllLines(f.FileName, ss.ToArray());
			}
		}

		#region 组件设计器生成的代码

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox2;
		private Ctl_ImageTextButton _bnSmsTemplate;
		private System.Windows.Forms.Label _lblCharCount;
		private System.Windows.Forms.TextBox _tbSms;
		private System.Windows.Forms.GroupBox groupBox1;
		private Ctl_ImageTextButton _bnClear;
		private Ctl_ImageTextButton _bnRemove;
		private Ctl_ImageTextButton _bnFilterSame;
		private Ctl_ImageTextButton _bnImport;
		private System.Windows.Forms.TextBox _tbNameAppend;
		private System.Windows.Forms.TextBox _tbMobileAppend;
		private System.Windows.Forms.DataGridView _lvReceiver;
		private Ctl_ImageTextButton _bnAppend;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ProgressBar _progressBar;
		private System.Windows.Forms.Label 手机号;
		private System.Windows.Forms.Label _lblReceiverCount;
		private Ctl_ImageTextButton _bnStopSend;
		private Ctl_ImageTextButton _bnStartSend;
		private System.Windows.Forms.Timer _timerSend;
		private System.Windows.Forms.SaveFileDialog _ExPort;
		/// <summary>
		/// Their order in AddRange gives Cells[0] as name, Cells[1] as number and Cells[2] as
		/// status, which is how the handlers index them.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn ReceiverName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ReceiverMobile;
		private System.Windows.Forms.DataGridViewTextBoxColumn SendingStatus;
		private Ctl_ImageTextButton _bnExport;

		/// <summary>
		/// The send timer was created with components, so disposing components also disposes the
		/// timer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// _tbSms gets its gray notice text before TextChanged is attached, so the initial text
		/// does not run the handler and stays gray. The stop button starts disabled, so IsSending
		/// is false until start, and the export button is hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this._bnSmsTemplate = new Ctl_ImageTextButton(this.components);
			this._tbSms = new System.Windows.Forms.TextBox();
			this._lblCharCount = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._bnExport = new Ctl_ImageTextButton(this.components);
			this._bnClear = new Ctl_ImageTextButton(this.components);
			this._bnRemove = new Ctl_ImageTextButton(this.components);
			this._bnFilterSame = new Ctl_ImageTextButton(this.components);
			this._bnImport = new Ctl_ImageTextButton(this.components);
			this._tbNameAppend = new System.Windows.Forms.TextBox();
			this._tbMobileAppend = new System.Windows.Forms.TextBox();
			this._lvReceiver = new System.Windows.Forms.DataGridView();
			this.ReceiverName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ReceiverMobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SendingStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._bnAppend = new Ctl_ImageTextButton(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.手机号 = new System.Windows.Forms.Label();
			this._progressBar = new System.Windows.Forms.ProgressBar();
			this._lblReceiverCount = new System.Windows.Forms.Label();
			this._bnStopSend = new Ctl_ImageTextButton(this.components);
			this._bnStartSend = new Ctl_ImageTextButton(this.components);
			this._timerSend = new System.Windows.Forms.Timer(this.components);
			this._ExPort = new System.Windows.Forms.SaveFileDialog();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._lvReceiver)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox2.Controls.Add(this._bnSmsTemplate);
			this.groupBox2.Controls.Add(this._tbSms);
			this.groupBox2.Controls.Add(this._lblCharCount);
			this.groupBox2.Location = new System.Drawing.Point(474, 58);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(482, 245);
			this.groupBox2.TabIndex = 52;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "短信内容";
			// 
			// _bnSmsTemplate
			// 
			this._bnSmsTemplate.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
			this._bnSmsTemplate.AnimateStateChanging = false;
			this._bnSmsTemplate.AutoChangeCheckStateOnClick = false;
			this._bnSmsTemplate.BackColorBR = System.Drawing.Color.WhiteSmoke;
			this._bnSmsTemplate.BackColorHover = System.Drawing.Color.Coral;
			this._bnSmsTemplate.BackColorPushed = System.Drawing.Color.DarkGreen;
			this._bnSmsTemplate.BackColorTL = System.Drawing.Color.LightCoral;
			this._bnSmsTemplate.ButtonState = RichButtonState.Normal;
			this._bnSmsTemplate.Column1Width = 3;
			this._bnSmsTemplate.Column3Width = 3;
			this._bnSmsTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
			this._bnSmsTemplate.ImgDisabled = null;
			this._bnSmsTemplate.ImgFocus = null;
			this._bnSmsTemplate.ImgHover = null;
			this._bnSmsTemplate.ImgNormal = null;
			this._bnSmsTemplate.ImgPush = null;
			this._bnSmsTemplate.IsChecked = false;
			this._bnSmsTemplate.Line1Height = 3;
			this._bnSmsTemplate.Line3Height = 3;
			this._bnSmsTemplate.Location = new System.Drawing.Point(12, 22);
			this._bnSmsTemplate.Name = "_bnSmsTemplate";
			this._bnSmsTemplate.Size = new System.Drawing.Size(82, 21);
			this._bnSmsTemplate.TabIndex = 0;
			this._bnSmsTemplate.Text = "短信模版";
			this._bnSmsTemplate.TextAnchor = System.Windows.Forms.AnchorStyles.None;
			this._bnSmsTemplate.TextMargin = 0;
			this._bnSmsTemplate.TooltipCaption = null;
			this._bnSmsTemplate.Click += new System.EventHandler(this._bnSmsTemplate_Click);
			// 
			// _tbSms
			// 
			this._tbSms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._tbSms.ForeColor = System.Drawing.Color.Gray;
			this._tbSms.Location = new System.Drawing.Point(12, 53);
			this._tbSms.Multiline = true;
			this._tbSms.Name = "_tbSms";
			this._tbSms.Size = new System.Drawing.Size(456, 178);
			this._tbSms.TabIndex = 1;
			this._tbSms.Text = "禁止发送：非法的，骚扰性的，中伤他人的，辱骂性的，恐吓性的，伤害性的，庸俗性的，淫秽的信息；教唆他人构成犯罪行为的信息；危害国家安全的信息；及任何不符合国家法律，国际惯例，地方法律规定的信息，如发现有此类信息我公司有权对短信发送者进行诉讼同时保留其起诉权。";
			this._tbSms.TextChanged += new System.EventHandler(this._tbSms_TextChanged);
			this._tbSms.Enter += new System.EventHandler(this._tbSms_Enter);
			this._tbSms.Leave += new System.EventHandler(this._tbSms_Leave);
			// 
			// _lblCharCount
			// 
			this._lblCharCount.AutoSize = true;
			this._lblCharCount.BackColor = System.Drawing.Color.Transparent;
			this._lblCharCount.ForeColor = System.Drawing.Color.Gray;
			this._lblCharCount.Location = new System.Drawing.Point(103, 25);
			this._lblCharCount.Name = "_lblCharCount";
			this._lblCharCount.Size = new System.Drawing.Size(233, 12);
			this._lblCharCount.TabIndex = 40;
			this._lblCharCount.Text = "共{0}字, 消耗{1}条短信 ( 可支持300字 )";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox1.Controls.Add(this._bnExport);
			this.groupBox1.Controls.Add(this._bnClear);
			this.groupBox1.Controls.Add(this._bnRemove);
			this.groupBox1.Controls.Add(this._bnFilterSame);
			this.groupBox1.Controls.Add(this._bnImport);
			this.groupBox1.Controls.Add(this._tbNameAppend);
			this.groupBox1.Controls.Add(this._tbMobileAppend);
			this.groupBox1.Controls.Add(this._lvReceiver);
			this.groupBox1.Controls.Add(this._bnAppend);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.手机号);
			this.groupBox1.Location = new System.Drawing.Point(15, 58);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(444, 408);
			this.groupBox1.TabIndex = 51;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "客户手机号码";
			// 
			// _bnExport
			// 
			this._bnExport.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
			this._bnExport.AnimateStateChanging = false;
			this._bnExport.AutoChangeCheckStateOnClick = false;
			this._bnExport.BackColorBR = System.Drawing.Color.WhiteSmoke;
			this._bnExport.BackColorHover = System.Drawing.Color.Coral;
			this._bnExport.BackColorPushed = System.Drawing.Color.DarkGreen;
			this._bnExport.BackColorTL = System.Drawing.Color.LightCoral;
			this._bnExport.ButtonState = RichButtonState.Normal;
			this._bnExport.Column1Width = 3;
			this._bnExport.Column3Width = 3;
			this._bnExport.Cursor = System.Windows.Forms.Cursors.Hand;
			this._bnExport.ImgDisabled = null;
			this._bnExport.ImgFocus = null;
			this._bnExport.ImgHover = null;
			this._bnExport.ImgNormal = null;
			this._bnExport.ImgPush = null;
			this._bnExport.IsChecked = false;
			this._bnExport.Line1Height = 3;
			this._bnExport.Line3Height = 3;
			this._bnExport.Location = new System.Drawing.Point(112, 25);
			this._bnExport.Name = "_bnExport";
			this._bnExport.Size = new System.Drawing.Size(67, 21);
			this._bnExport.TabIndex = 33;
			this._bnExport.Text = "导出号码";
			this._bnExport.TextAnchor = System.Windows.Forms.AnchorStyles.None;
			this._bnExport.TextMargin = 0;
			this._bnExport.TooltipCaption = null;
			this._bnExport.Visible = false;
			this._bnExport.Click += new System.EventHandler(this._bnExport_Click);
			// 
			// _bnClear
			// 
			this._bnClear.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
			this._bnClear.AnimateStateChanging = false;
			this._bnClear.AutoChangeCheckStateOnClick = false;
			this._bnClear.BackColorBR = System.Drawing.Color.WhiteSmoke;
			this._bnClear.BackColorHover = System.Drawing.Color.Coral;
			this._bnClear.BackColorPushed = System.Drawing.Color.DarkGreen;
			this._bnClear.BackColorTL = System.Drawing.Color.LightCoral;
			this._bnClear.ButtonState = RichButtonState.Normal;
			this._bnClear.Column1Width = 3;
			this._bnClear.Column3Width = 3;
			this._bnClear.Cursor = System.Windows.Forms.Cursors.Hand;
			this._bnClear.ImgDisabled = null;
			this._bnClear.ImgFocus = null;
			this._bnClear.ImgHover = null;
			this._bnClear.ImgNormal = null;
			this._bnClear.ImgPush = null;
			this._bnClear.IsChecked = false;
			this._bnClear.Line1Height = 3;
			this._bnClear.Line3Height = 3;
			this._bnClear.Location = new System.Drawing.Point(346, 25);
			this._bnClear.Name = "_bnClear";
			this._bnClear.Size = new System.Drawing.Size(67, 21);
			this._bnClear.TabIndex = 3;
			this._bnClear.Text = "清空号码";
			this._bnClear.TextAnchor = System.Windows.Forms.AnchorStyles.None;
			this._bnClear.TextMargin = 0;
			this._bnClear.TooltipCaption = null;
			this._bnClear.Click += new System.EventHandler(this._bnClear_Click);
			// 
			// _bnRemove
			// 
			this._bnRemove.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
			this._bnRemove.AnimateStateChanging = false;
			this._bnRemove.AutoChangeCheckStateOnClick = false;
			this._bnRemove.BackColorBR = System.Drawing.Color.WhiteSmoke;
			this._bnRemove.BackColorHover = System.Drawing.Color.Coral;
			this._bnRemove.BackColorPushed = System.Drawing.Color.DarkGreen;
			this._bnRemove.BackColorTL = System.Drawing.Color.LightCoral;
			this._bnRemove.ButtonState = RichButtonState.Normal;
			this._bnRemove.Column1Width = 3;
			this._bnRemove.Column3Width = 3;
			this._bnRemove.Cursor = System.Windows.Forms.Cursors.Hand;
			this._bnRemove.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this._bnRemove.ImgDisabled = null;
			this._bnRemove.ImgFocus = null;
			this._bnRemove.ImgHover = null;
			this._bnRemove.ImgNormal = null;
			this._bnRemove.ImgPush = null;
			this._bnRemove.IsChecked = false;
			this._bnRemove.Line1Height = 3;
			this._bnRemove.Line3Height = 3;
			this._bnRemove.Location = new System.Drawing.Point(268, 25);
			this._bnRemove.Name = "_bnRemove";
			this._bnRemove.Size = new System.Drawing.Size(67, 21);
			this._bnRemove.TabIndex = 2;
			this._bnRemove.Text = "删除号码";
			this._bnRemove.TextAnchor = System.Windows.Forms.AnchorStyles.None;
			this._bnRemove.TextMargin = 0;
			this._bnRemove.TooltipCaption = null;
			this._bnRemove.Click += new System.EventHandler(this._bnRemove_Click);
			// 
			// _bnFilterSame
			// 
			this._bnFilterSame.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
			this._bnFilterSame.AnimateStateChanging = false;
			this._bnFilterSame.AutoChangeCheckStateOnClick = false;
			this._bnFilterSame.BackColorBR = System.Drawing.Color.WhiteSmoke;
			this._bnFilterSame.BackColorHover = System.Drawing.Color.Coral;
			this._bnFilterSame.BackColorPushed = System.Drawing.Color.DarkGreen;
			this._bnFilterSame.BackColorTL = System.Drawing.Color.LightCoral;
			this._bnFilterSame.ButtonState = RichButtonState.Normal;
			this._bnFilterSame.Column1Width = 3;
			this._bnFilterSame.Column3Width = 3;
			this._bnFilterSame.Cursor = System.Windows.Forms.Cursors.Hand;
			this._bnFilterSame.ImgDisabled = null;
			this._bnFilterSame.ImgFocus = null;
			this._bnFilterSame.ImgHover = null;
			this._bnFilterSame.ImgNormal = null;
			this._bnFilterSame.ImgPush = null;
			this._bnFilterSame.IsChecked = false;
			this._bnFilterSame.Line1Height = 3;
			this._bnFilterSame.Line3Height = 3;
			this._bnFilterSame.Location = new System.Drawing.Point(190, 25);
			this._bnFilterSame.Name = "_bnFilterSame";
			this._bnFilterSame.Size = new System.Drawing.Size(67, 21);
			this._bnFilterSame.TabIndex = 1;
			this._bnFilterSame.Text = "过滤重号";
			this._bnFilterSame.TextAnchor = System.Windows.Forms.AnchorStyles.None;
			this._bnFilterSame.TextMargin = 0;
			this._bnFilterSame.TooltipCaption = null;
			this._bnFilterSame.Click += new System.EventHandler(this._bnFilterSame_Click);
			// 
			// _bnImport
			// 
			this._bnImport.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
			this._bnImport.AnimateStateChanging = false;
			this._bnImport.AutoChangeCheckStateOnClick = false;
			this._bnImport.BackColorBR = System.Drawing.Color.WhiteSmoke;
			this._bnImport.BackColorHover = System.Drawing.Color.Coral;
			this._bnImport.BackColorPushed = System.Drawing.Color.DarkGreen;
			this._bnImport.BackColorTL = System.Drawing.Color.LightCoral;
			this._bnImport.ButtonState = RichButtonState.Normal;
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
			this._bnImport.Location = new System.Drawing.Point(34, 25);
			this._bnImport.Name = "_bnImport";
			this._bnImport.Size = new System.Drawing.Size(67, 21);
			this._bnImport.TabIndex = 0;
			this._bnImport.Text = "导入号码";
			this._bnImport.TextAnchor = System.Windows.Forms.AnchorStyles.None;
			this._bnImport.TextMargin = 0;
			this._bnImport.TooltipCaption = null;
			this._bnImport.Click += new System.EventHandler(this._bnImport_Click);
			// 
			// _tbNameAppend
			// 
			this._tbNameAppend.Location = new System.Drawing.Point(55, 60);
			this._tbNameAppend.Name = "_tbNameAppend";
			this._tbNameAppend.Size = new System.Drawing.Size(115, 21);
			this._tbNameAppend.TabIndex = 4;
			// 
			// _tbMobileAppend
			// 
			this._tbMobileAppend.BackColor = System.Drawing.SystemColors.Window;
			this._tbMobileAppend.Location = new System.Drawing.Point(213, 60);
			this._tbMobileAppend.Name = "_tbMobileAppend";
			this._tbMobileAppend.Size = new System.Drawing.Size(131, 21);
			this._tbMobileAppend.TabIndex = 5;
			this._tbMobileAppend.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._tbMobileAppend_KeyPress);
			this._tbMobileAppend.Leave += new System.EventHandler(this._tbMobileAppend_Leave);
			// 
			// _lvReceiver
			// 
			this._lvReceiver.AllowUserToAddRows = false;
			this._lvReceiver.AllowUserToDeleteRows = false;
			this._lvReceiver.AllowUserToResizeRows = false;
			this._lvReceiver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this._lvReceiver.BackgroundColor = System.Drawing.Color.Azure;
			this._lvReceiver.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._lvReceiver.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ReceiverName,
			this.ReceiverMobile,
			this.SendingStatus});
			this._lvReceiver.GridColor = System.Drawing.SystemColors.ActiveCaption;
			this._lvReceiver.Location = new System.Drawing.Point(20, 88);
			this._lvReceiver.Name = "_lvReceiver";
			this._lvReceiver.RowHeadersVisible = false;
			this._lvReceiver.RowTemplate.Height = 23;
			this._lvReceiver.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this._lvReceiver.Size = new System.Drawing.Size(412, 301);
			this._lvReceiver.TabIndex = 7;
			// 
			// ReceiverName
			// 
			this.ReceiverName.HeaderText = "姓名";
			this.ReceiverName.Name = "ReceiverName";
			this.ReceiverName.Width = 130;
			// 
			// ReceiverMobile
			// 
			this.ReceiverMobile.HeaderText = "手机";
			this.ReceiverMobile.Name = "ReceiverMobile";
			this.ReceiverMobile.Width = 130;
			// 
			// SendingStatus
			// 
			this.SendingStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.SendingStatus.HeaderText = "状态";
			this.SendingStatus.Name = "SendingStatus";
			// 
			// _bnAppend
			// 
			this._bnAppend.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
			this._bnAppend.AnimateStateChanging = false;
			this._bnAppend.AutoChangeCheckStateOnClick = false;
			this._bnAppend.BackColorBR = System.Drawing.Color.WhiteSmoke;
			this._bnAppend.BackColorHover = System.Drawing.Color.Coral;
			this._bnAppend.BackColorPushed = System.Drawing.Color.DarkGreen;
			this._bnAppend.BackColorTL = System.Drawing.Color.LightCoral;
			this._bnAppend.ButtonState = RichButtonState.Normal;
			this._bnAppend.Column1Width = 3;
			this._bnAppend.Column3Width = 3;
			this._bnAppend.Cursor = System.Windows.Forms.Cursors.Hand;
			this._bnAppend.ImgDisabled = null;
			this._bnAppend.ImgFocus = null;
			this._bnAppend.ImgHover = null;
			this._bnAppend.ImgNormal = null;
			this._bnAppend.ImgPush = null;
			this._bnAppend.IsChecked = false;
			this._bnAppend.Line1Height = 3;
			this._bnAppend.Line3Height = 3;
			this._bnAppend.Location = new System.Drawing.Point(350, 60);
			this._bnAppend.Name = "_bnAppend";
			this._bnAppend.Size = new System.Drawing.Size(82, 21);
			this._bnAppend.TabIndex = 6;
			this._bnAppend.Text = "回车输入";
			this._bnAppend.TextAnchor = System.Windows.Forms.AnchorStyles.None;
			this._bnAppend.TextMargin = 0;
			this._bnAppend.TooltipCaption = null;
			this._bnAppend.Click += new System.EventHandler(this._bnAppend_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(19, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 31;
			this.label2.Text = "姓名";
			// 
			// 手机号
			// 
			this.手机号.AutoSize = true;
			this.手机号.Location = new System.Drawing.Point(176, 64);
			this.手机号.Name = "手机号";
			this.手机号.Size = new System.Drawing.Size(29, 12);
			this.手机号.TabIndex = 32;
			this.手机号.Text = "号码";
			// 
			// _progressBar
			// 
			this._progressBar.Location = new System.Drawing.Point(238, 16);
			this._progressBar.Name = "_progressBar";
			this._progressBar.Size = new System.Drawing.Size(330, 18);
			this._progressBar.TabIndex = 8;
			// 
			// _lblReceiverCount
			// 
			this._lblReceiverCount.AutoSize = true;
			this._lblReceiverCount.BackColor = System.Drawing.Color.Transparent;
			this._lblReceiverCount.Location = new System.Drawing.Point(576, 20);
			this._lblReceiverCount.Name = "_lblReceiverCount";
			this._lblReceiverCount.Size = new System.Drawing.Size(53, 12);
			this._lblReceiverCount.TabIndex = 5;
			this._lblReceiverCount.Text = "客户总数";
			// 
			// _bnStopSend
			// 
			this._bnStopSend.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
			this._bnStopSend.AnimateStateChanging = false;
			this._bnStopSend.AutoChangeCheckStateOnClick = false;
			this._bnStopSend.BackColorBR = System.Drawing.Color.WhiteSmoke;
			this._bnStopSend.BackColorHover = System.Drawing.Color.Coral;
			this._bnStopSend.BackColorPushed = System.Drawing.Color.DarkGreen;
			this._bnStopSend.BackColorTL = System.Drawing.Color.LightCoral;
			this._bnStopSend.ButtonState = RichButtonState.Normal;
			this._bnStopSend.Column1Width = 3;
			this._bnStopSend.Column3Width = 3;
			this._bnStopSend.Cursor = System.Windows.Forms.Cursors.Hand;
			this._bnStopSend.Enabled = false;
			this._bnStopSend.ForeColor = System.Drawing.Color.Black;
			this._bnStopSend.ImgDisabled = null;
			this._bnStopSend.ImgFocus = null;
			this._bnStopSend.ImgHover = null;
			this._bnStopSend.ImgNormal = null;
			this._bnStopSend.ImgPush = null;
			this._bnStopSend.IsChecked = false;
			this._bnStopSend.Line1Height = 3;
			this._bnStopSend.Line3Height = 3;
			this._bnStopSend.Location = new System.Drawing.Point(109, 14);
			this._bnStopSend.Name = "_bnStopSend";
			this._bnStopSend.Size = new System.Drawing.Size(85, 26);
			this._bnStopSend.TabIndex = 50;
			this._bnStopSend.Text = "停止群发";
			this._bnStopSend.TextAnchor = System.Windows.Forms.AnchorStyles.None;
			this._bnStopSend.TextMargin = 0;
			this._bnStopSend.TooltipCaption = null;
			this._bnStopSend.Click += new System.EventHandler(this._bnStopSend_Click);
			// 
			// _bnStartSend
			// 
			this._bnStartSend.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
			this._bnStartSend.AnimateStateChanging = false;
			this._bnStartSend.AutoChangeCheckStateOnClick = false;
			this._bnStartSend.BackColorBR = System.Drawing.Color.WhiteSmoke;
			this._bnStartSend.BackColorHover = System.Drawing.Color.Coral;
			this._bnStartSend.BackColorPushed = System.Drawing.Color.DarkGreen;
			this._bnStartSend.BackColorTL = System.Drawing.Color.LightCoral;
			this._bnStartSend.ButtonState = RichButtonState.Normal;
			this._bnStartSend.Column1Width = 3;
			this._bnStartSend.Column3Width = 3;
			this._bnStartSend.Cursor = System.Windows.Forms.Cursors.Hand;
			this._bnStartSend.ImgDisabled = null;
			this._bnStartSend.ImgFocus = null;
			this._bnStartSend.ImgHover = null;
			this._bnStartSend.ImgNormal = null;
			this._bnStartSend.ImgPush = null;
			this._bnStartSend.IsChecked = false;
			this._bnStartSend.Line1Height = 3;
			this._bnStartSend.Line3Height = 3;
			this._bnStartSend.Location = new System.Drawing.Point(18, 14);
			this._bnStartSend.Name = "_bnStartSend";
			this._bnStartSend.Size = new System.Drawing.Size(85, 26);
			this._bnStartSend.TabIndex = 48;
			this._bnStartSend.Text = "开始群发";
			this._bnStartSend.TextAnchor = System.Windows.Forms.AnchorStyles.None;
			this._bnStartSend.TextMargin = 0;
			this._bnStartSend.TooltipCaption = null;
			this._bnStartSend.Click += new System.EventHandler(this._bnStartSend_Click);
			// 
			// _timerSend
			// 
			this._timerSend.Interval = 10000;
			this._timerSend.Tick += new System.EventHandler(this._timerSend_Tick);
			// 
			// _ExPort
			// 
			this._ExPort.Filter = ".txt|";
			this._ExPort.InitialDirectory = "D:\\DevUser\\Visual Studio 2008\\Projects\\ZallaraSale.Gui\\ZallaraSale\\bin\\Debug\\12345678912";
			// 
			// Ctl_Sms
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this._bnStopSend);
			this.Controls.Add(this._bnStartSend);
			this.Controls.Add(this._lblReceiverCount);
			this.Controls.Add(this._progressBar);
			this.Name = "Ctl_Sms";
			this.Size = new System.Drawing.Size(970, 469);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._lvReceiver)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
