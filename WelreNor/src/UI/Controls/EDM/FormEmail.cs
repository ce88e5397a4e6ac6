/*
 * Runs a bulk mail screen whose recipient list has three columns (name, address, state text), and
 * the state text alone tracks progress: "等待发送", then "正在发送", then "发送成功" or a failure message.
 * Starting a send arms a one-second timer that counts down a label. Each time the count reaches
 * zero, one waiting row is sent through the next enabled sender account in turn, and the count is
 * reset. The Email completion event matches addresses back to rows and updates their states, after
 * which counts and the progress bar are recomputed. Sender accounts come from a binary file in the
 * constructor, and a task can be saved to or restored from an .et file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using WelreNor.Misc;
using WelreNor.DataMgr;
using WelreNor.DataType;
using WelreNor.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using WelreNor.DataType.NetEdu;
using WelreNor.Net.Email;

namespace WelreNor.UI.Controls.EDM
{
    /// <summary>
    /// 邮件群发
    /// </summary>
    internal partial class FormEmail : Form_Base
    {
        /// <summary>
        /// Sender accounts; only entries with Using set take part in sending. The whole list is
        /// replaced by the constructor's file load and again after the account dialog closes.
        /// </summary>
        List<MyEmail> _myEmailAccounts = new List<MyEmail>();

        /// <summary>
        /// Seconds between sends: 40 divided (integer) by the number of enabled accounts, never
        /// below 5. Examples: 3 enabled gives 13; 10 enabled gives 4, raised to 5; none enabled
        /// gives 40, since the zero check avoids dividing by zero.
        /// </summary>
        int SendInterval
        {
            get
            {
                int usingValue = 0;
                foreach (var value in _myEmailAccounts)
                {
                    if (value.Using) usingValue++;
                }
                int interval = usingValue == 0 ? 40 : 40 / usingValue;
                if (interval < 5) interval = 5;
                return interval;
            }
        }

        public FormEmail(List<string> contactsId)
        {
            InitializeComponent();

            //尺寸
            this.Width = (int)(Screen.PrimaryScreen.WorkingArea.Width * 0.7);
            this.Height = (int)(Screen.PrimaryScreen.WorkingArea.Height * 0.7);
            // Called after the resize so that centering uses the new 70% size.
            CenterToScreen();

            //发件人列表
            Email.OnSendComplete += new Email.SendCompleteEventHandler(Email_OnSendComplete);

            // The account file is optional: if it is missing, empty or holds something other than
            // a List<MyEmail>, the empty list from the field initializer stays.
            if (File.Exists(FormEmailMyEmails.MyEmailAccFilePath))
            {
                //打开
                BinaryFormatter bf = new BinaryFormatter();
                using (FileStream fs = new FileStream(FormEmailMyEmails.MyEmailAccFilePath, FileMode.Open))
                {
                    // A zero-length file is treated like a missing one and is not deserialized.
                    if (fs.Length > 0)
                    {
                        var list = bf.Deserialize(fs) as List<MyEmail>;
                        if (list != null)
                        {
                            _myEmailAccounts = list;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Signature used with BeginInvoke so that OnAddContact runs on the form's UI thread.
        /// </summary>
        private delegate void DelegateOnAddContact(Dictionary<string,Contact> contactsAdded);
        /// <summary>
        /// Merges contacts into the list as waiting rows, keyed by address. Invalid addresses are
        /// dropped, a batch holding the same address twice keeps the last contact, and any address
        /// already present in a row, whatever its state, is skipped. Example: with a@x listed,
        /// adding a@x, b@x and "bad" appends only b@x.
        /// </summary>
        private void OnAddContact(Dictionary<string,Contact> contactsAdded)
        {
            // This runs later through BeginInvoke, so the list may already be disposed when it
            // executes.
            if (_lvReceiver.IsDisposed) return;
            Dictionary<string,Contact> dic = new Dictionary<string,Contact>();
            foreach (var value in contactsAdded)
            {
                if(!value.Value.Email.IsEmail()) continue;
                dic[value.Value.Email] = value.Value;
            }
            foreach (ListViewItem item in _lvReceiver.Items)
            {
                // Column 1 holds the address; removing listed addresses keeps each address in one
                // row only.
                dic.Remove(item.SubItems[1].Text);
            }
            foreach (var value in dic.Values)
            {
                ListViewItem item = _lvReceiver.Items.Add(value.Name);
                item.SubItems.Add(value.Email);
                item.SubItems.Add("等待发送");
            }
            RefreshProgressView();
        }

        /// <summary>
        /// Only rows reading "发送成功" count as sent, so failed, waiting and in-flight rows all count
        /// as unsent.
        /// </summary>
        private void RefreshProgressView()
        {
            int sended = 0;
            foreach (ListViewItem item in _lvReceiver.Items)
            {
                if (item.SubItems[2].Text == "发送成功")
                {
                    sended++;
                }
            }
            _lblReceiverCount.Text = string.Format("共{0}人，已成功发送{1}人", _lvReceiver.Items.Count, sended);
            _progressBar.Minimum = 0;
            _progressBar.Maximum = _lvReceiver.Items.Count;
            // An empty list would give Maximum 0, so 100 is used instead; sended is 0 in that
            // case, so Value stays in range.
            if (_progressBar.Maximum == 0) _progressBar.Maximum = 100;
            _progressBar.Value = sended;
        }
        //<-----事件

        private void Datas_OnAddContact(Dictionary<string, Contact> contactsAdded)
        {
            // New contacts are appended only while the checkbox is ticked. BeginInvoke queues the
            // merge on the UI thread without waiting for it.
            if (_cbAppendNewlySearchedContact.Checked)
            {
                this.BeginInvoke(new DelegateOnAddContact(OnAddContact), contactsAdded);
            }
        }

        //联系人属性变更
        private void Datas_OnModifyContact(Contact contactOld, Contact contactNew)
        {
            // The changed contact goes through the same merge as a one-entry batch, regardless of
            // the checkbox. Because listed addresses are skipped, a row is added only when the new
            // address is not already in the list; existing rows are not edited.
            var dic = new Dictionary<string,Contact>();
            dic.Add(contactNew.Id, contactNew);
            this.BeginInvoke(new DelegateOnAddContact(OnAddContact), dic);
        }

        void Email_OnSendComplete(Exception error, object userToken)
        {
            // userToken is the merged To and Cc dictionary that SendEmail passes as the last
            // argument of SendAsync. Every row whose address matches a key gets the result.
            Dictionary<string, string> dic = userToken as Dictionary<string, string>;
            foreach(var value in dic)
            {
                foreach (ListViewItem item in _lvReceiver.Items)
                {
                    if (item.SubItems[1].Text == value.Key)
                    {
                        if (error == null)
                        {
                            item.SubItems[2].Text = "发送成功";
                            item.ForeColor = Color.Green;
                        }
                        else
                        {
                            // Once the state holds failure text, the row no longer reads "等待发送",
                            // so ticks will not retry it until it is double-clicked.
                            item.SubItems[2].Text = "失败 " + error.Message;
                            item.ForeColor = Color.Red;
                        }
                    }
                }
            }
            RefreshProgressView();
        }

        /// <summary>
        /// The immediate tick sends at once only if the countdown label reads 0, as it does on the
        /// first start. After a stop, the countdown resumes from where it stopped.
        /// </summary>
        private void _bnSend_Click(object sender, EventArgs e)
        {
            _timerSend.Start();
            _bnStartSend.Enabled = false;
            _bnStopSend.Enabled = true;

            _timerSend_Tick(_timerSend, null);
        }

        /// <summary>
        /// Appends each chosen path as its own line, first adding a newline if the existing text
        /// lacks one. Example: "a.txt" plus picks b and c gives "a.txt", "b", "c" on three lines.
        /// SendEmail passes the box's Lines as the attachments.
        /// </summary>
        private void _lnkAddAttachment_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string text = _tbAttachment.Text;
                if (text.Length != 0 && !text.EndsWith(Environment.NewLine))
                {
                    text += Environment.NewLine;
                }
                foreach (var v in ofd.FileNames)
                {
                    text += v + Environment.NewLine;
                }
                _tbAttachment.Text = text;
            }
        }

        private void _lnkClearReceiver_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _lvReceiver.Items.Clear();
        }

        private void _lnkClearSubject_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _tbSubject.Clear();
        }

        private void _tbClearBody_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _tbBody.Clear();
        }

        private void _lnkClearAttachment_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _tbAttachment.Clear();
        }

        /// <summary>
        /// The label holds the seconds remaining. Each 1000 ms tick lowers it by one; at 0 it sends
        /// and reloads SendInterval. With an interval of 13, the send tick is followed by 13
        /// decrement ticks, so sends occur about every 14 seconds.
        /// </summary>
        private void _timerSend_Tick(object sender, EventArgs e)
        {
            int lastSecond = int.Parse(_lblTimeLeftToSendNext.Text);
            if (lastSecond == 0)
            {
                //开始发送
                SendEmail();

                //重设发送间隔
                _lblTimeLeftToSendNext.Text = SendInterval.ToString();
                // Returning here keeps the fresh interval from being decremented in the same tick.
                return;
            }
            _lblTimeLeftToSendNext.Text = (lastSecond - 1).ToString();
        }

        /// <summary>
        /// Rotation resumes after the account whose Addr equals this value. When none matches, the
        /// search runs past the end and wraps to index 0.
        /// </summary>
        string _myEmailAddrLastUsing = "";

        //发送邮件
        private void SendEmail()
        {
            // With no enabled account, sending is halted through the Stop button before the
            // message, and the account dialog is then opened.
            if (_myEmailAccounts.Count == 0 || !_myEmailAccounts.Exists(v => v.Using))
            {
                _bnStopSend.PerformClick();
                MessageBox.Show(this, "您还没有设置自己的邮箱帐号，请先设置！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _bnMyEmailAccounts.PerformClick();
                return;
            }

            if (string.IsNullOrEmpty(_tbSubject.Text)
                || string.IsNullOrEmpty(_tbBody.Text))
            {
                _bnStopSend.PerformClick();
                MessageBox.Show(this, "请先填写下面邮件内容，再点击“发送”！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Picks the first waiting row; the break at one caps each send at a single recipient,
            // so mailCc below stays empty. EnsureVisible scrolls to the row after it, or to itself
            // if it is last.
            List<ListViewItem> list = new List<ListViewItem>();
            foreach (ListViewItem item in _lvReceiver.Items)
            {
                //选取发送队列
                if (item.SubItems[2].Text == "等待发送")
                {
                    list.Add(item);
                    _lvReceiver.EnsureVisible(item.Index < _lvReceiver.Items.Count - 1 ? item.Index + 1 : item.Index);
                    if (list.Count >= 1) break;
                }
            }
            if (list.Count > 0)
            {
                Dictionary<string, string> mailTo = new Dictionary<string, string>();
                Dictionary<string, string> mailCc = new Dictionary<string, string>();
                foreach (ListViewItem item in list)
                {
                    // The row is marked in flight before the asynchronous send so that the next
                    // tick will not pick it again.
                    item.SubItems[2].Text = "正在发送";
                    item.ForeColor = Color.Blue;
                    // The first picked address becomes the To recipient and any others become Cc.
                    if (mailTo.Count == 0)
                    {
                        mailTo[item.SubItems[1].Text] = "";
                    }
                    else
                    {
                        mailCc[item.SubItems[1].Text] = "";
                    }
                }
                // The merged copy is the user token, so the completion handler can find every row
                // that was part of this send.
                var mailAddress = new Dictionary<string, string>(mailTo);
                foreach (var v in mailCc)
                {
                    mailAddress[v.Key] = v.Value;
                }

                // Finds the last-used account, then steps one past it and wraps. Example: with
                // accounts A, B and C and B used last, index becomes 2 (C); with C used last, it
                // becomes 0 (A).
                int index = 0;
                //取得上次用的邮箱后第一个邮箱
                #region
                for (; index < _myEmailAccounts.Count; index++)
                {
                    if (_myEmailAccounts[index].Addr == _myEmailAddrLastUsing) break;
                }
                index++;
                if (index >= _myEmailAccounts.Count)
                {
                    index = 0;
                }
                #endregion

                //从上次用的邮箱开始，找到第一个没被禁用的邮箱
                #region
                while (!_myEmailAccounts[index].Using)
                {
                    // Skips disabled accounts cyclically. The loop ends because the check at the
                    // top ensures that at least one account is enabled. Example: with C disabled
                    // and B used last, index goes from 2 to 0 (A).
                    index++;
                    if (index >= _myEmailAccounts.Count)
                    {
                        index = 0;
                    }
                }
                #endregion
                //记下来用的哪个邮箱发送
                _myEmailAddrLastUsing = _myEmailAccounts[index].Addr;
                // Subject, body, HTML flag and attachments are read at each send, so edits made
                // during a run affect later recipients.
                Email.SendAsync(_myEmailAccounts[index], mailTo, mailCc, _tbSubject.Text, _tbBody.Text, _cbHtml.Checked, _tbAttachment.Lines, mailAddress);
            }
            // The countdown panel appears after the first tick that passes the checks, even when
            // no waiting row was found, and stays visible afterwards.
            _panelTimeLastToSendNext.Visible = true;
        }

        /// <summary>
        /// Stopping only halts the timer. A send already started still completes, and its callback
        /// updates the row.
        /// </summary>
        private void _bnStopSend_Click(object sender, EventArgs e)
        {
            _timerSend.Stop();
            _bnStopSend.Enabled = false;
            _bnStartSend.Enabled = true;
        }

        private void FormEmail_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        //勾选是否追加新搜客户
        private void _cbAppendNewlySearchedContact_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void _bnAppend_Click(object sender, EventArgs e)
        {
            // Rows added here go to the top with an empty name. Unlike OnAddContact, this does not
            // check whether the address is already listed.
            if(!_tbEmailAppend.Text.IsEmail())
            {
                MessageBox.Show(this, "邮箱不对，请重新输入！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var item = _lvReceiver.Items.Insert(0, "");
            item.SubItems.Add(_tbEmailAppend.Text);
            item.SubItems.Add("等待发送");
            _tbEmailAppend.Clear();
            RefreshProgressView();
        }

        private void _tbEmailAppend_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter adds through the button, which applies the same validation; Handled suppresses
            // the key's default handling.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                _bnAppend.PerformClick();
            }
        }

        private void _lnkRemove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (ListViewItem item in _lvReceiver.SelectedItems)
            {
                _lvReceiver.Items.Remove(item);
            }
            RefreshProgressView();
        }

        private void _lnkClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _lvReceiver.Items.Clear();
            RefreshProgressView();
        }

        private void _lnkImportAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
        }

        /// <summary>
        /// One saved list row. State keeps the row's visible state text, including any failure
        /// message.
        /// </summary>
        [Serializable]
        class ReceiverListRow
        {
            public string Name;
            public string Email;
            public string State;
        }

        /// <summary>
        /// The whole content of an .et task file, written by _bnSaveTask_Click and read back by
        /// _bnOpenTask_Click.
        /// </summary>
        [Serializable]
        class EmailTemplete
        {
            public string Subject = "";
            public string Body = "";
            public bool BodyHtml = true;
            public string Attachments = "";
            public List<ReceiverListRow> ReceiverListState = new List<ReceiverListRow>();
        }

        //任务文件只允许包含任务自己的类型
        sealed class EmailTempleteBinder : SerializationBinder
        {
            /// <summary>
            /// Returns a type only for EmailTemplete, ReceiverListRow, its array and
            /// List&lt;ReceiverListRow&gt;. Any other name throws, which makes Deserialize fail.
            /// assemblyName is not consulted.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type[] allowed = { typeof(EmailTemplete), typeof(ReceiverListRow), typeof(ReceiverListRow[]) };
                foreach (var type in allowed)
                {
                    if (typeName == type.FullName) return type;
                }
                // A generic List's type name embeds the assembly-qualified element name, so only
                // the prefix up to the element's full name and its comma is compared.
                if (typeName != null && typeName.StartsWith("System.Collections.Generic.List`1[[" + typeof(ReceiverListRow).FullName + ","))
                {
                    return typeof(List<ReceiverListRow>);
                }
                throw new SerializationException("邮件任务文件格式不对");
            }
        }

        /// <summary>
        /// Replaces subject, body, HTML flag, attachments and the whole list with the file's
        /// contents. Rows keep their saved states, and colors follow them; failure rows keep the
        /// default color. A saved "正在发送" row is not picked by ticks until it is double-clicked.
        /// </summary>
        private void _bnOpenTask_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "邮件任务文件（*.et）|*.et";
            ofd.InitialDirectory = AccountMgr.MeFolder;
            if(ofd.ShowDialog(this)== DialogResult.OK)
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new EmailTempleteBinder();
                using(Stream stream = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // If the file holds another type, the form is left unchanged, but the progress
                    // view is still refreshed.
                    var t = bf.Deserialize(stream) as EmailTemplete;
                    if (t != null)
                    {
                        _tbSubject.Text = t.Subject;
                        _tbBody.Text = t.Body;
                        _cbHtml.Checked = t.BodyHtml;
                        _tbAttachment.Text = t.Attachments;
                        _lvReceiver.Items.Clear();
                        if(t.ReceiverListState!=null)
                        {
                            foreach (var row in t.ReceiverListState)
                            {
                                var item = _lvReceiver.Items.Add(row.Name);
                                item.SubItems.Add(row.Email);
                                item.SubItems.Add(row.State);
                                if (row.State == "正在发送")
                                {
                                    item.ForeColor = Color.Blue;
                                }
                                else if (row.State == "发送成功")
                                {
                                    item.ForeColor = Color.Green;
                                }
                            }
                        }
                        t = null;
                    }
                }
                RefreshProgressView();
            }
        }

        private void _bnSaveTask_Click(object sender, EventArgs e)
        {
            // Sending stops first so that no new sends start while the snapshot is taken.
            _bnStopSend.PerformClick();
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "邮件任务文件（*.et）|*.et";
            sfd.InitialDirectory = AccountMgr.MeFolder;
            // The subject is suggested as the file name.
            sfd.FileName = _tbSubject.Text;
            if(sfd.ShowDialog(this)== DialogResult.OK)
            {
                BinaryFormatter bf = new BinaryFormatter();
                using (MemoryStream ms = new MemoryStream())
                {
                    EmailTemplete t = new EmailTemplete();
                    t.Subject = _tbSubject.Text;
                    t.Body = _tbBody.Text;
                    t.BodyHtml = _cbHtml.Checked;
                    t.Attachments = _tbAttachment.Text;
                    foreach (ListViewItem item in _lvReceiver.Items)
                    {
                        ReceiverListRow row = new ReceiverListRow();
                        row.Name = item.Text;
                        row.Email = item.SubItems[1].Text;
                        row.State = item.SubItems[2].Text;
                        t.ReceiverListState.Add(row);
                    }
                    bf.Serialize(ms, t);
                    File.WriteAllBytes(sfd.FileName, ms.GetBuffer());
                }
            }
        }

        /// <summary>
        /// Clears the list and the text boxes but leaves the HTML checkbox as it is.
        /// </summary>
        private void _bnNewTask_Click(object sender, EventArgs e)
        {
            // The Start button is disabled only while the timer runs, so this refuses to wipe a
            // running task.
            if (!_bnStartSend.Enabled)
            {
                MessageBox.Show(this, "有任务正在执行，请先保存它！");
                return;
            }
            _lvReceiver.Items.Clear();
            _tbSubject.Clear();
            _tbBody.Clear();
            _tbAttachment.Clear();
            RefreshProgressView();
        }

        /// <summary>
        /// Double-clicking a row that is not "发送成功" requeues it as waiting in black, which covers
        /// both failed rows and rows left "正在发送".
        /// </summary>
        private void _lvReceiver_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var item = _lvReceiver.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                if (item.SubItems[2].Text != "发送成功")
                {
                    item.SubItems[2].Text = "等待发送";
                    item.ForeColor = Color.Black;
                }
            }
        }

        private void FormEmail_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After the dialog closes, its EmailAccounts replaces the field, so the next tick's
        /// rotation and interval use the updated accounts.
        /// </summary>
        private void _bnMyEmailAccounts_Click(object sender, EventArgs e)
        {
            FormEmailMyEmails form = new FormEmailMyEmails(_myEmailAccounts);
            form.ShowDialog();
            _myEmailAccounts = form.EmailAccounts;
        }

        private void _bnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
