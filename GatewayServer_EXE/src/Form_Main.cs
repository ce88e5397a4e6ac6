/*
 * A Windows Forms window that starts and stops the gateway core and shows the readings the core
 * reports. Start creates the singleton core and registers this form as its event handler, and Stop
 * removes the handler and then disposes the core. The four On*Log handlers are called by the core,
 * append text to one shared log box, and pass sensor readings on to whichever detail dialog is
 * open. Each dialog is created on first request and kept in a field that the log handlers check
 * before forwarding.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelreNor.Misc;
using WelreNor.DataType.IoT;
using GatewayServer_Core;

namespace GatewayServer_EXE
{
    /// <summary>
    /// Receives core events through ICoreEventHandler. Every On*Log method may arrive off the UI
    /// thread and reposts itself before touching any control.
    /// </summary>
    public class Form_Main : Form, GatewayServer_Core.ICoreEventHandler
    {
        /// <summary>
        /// The designer code leaves Stop disabled and Start enabled, so the first action a user can
        /// take is Start.
        /// </summary>
        public Form_Main()
        {
            InitializeComponent();
            // Set in the constructor, so it is in place before Start can create the core.
            ConvertEx.KEY = "00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00";
        }

        /// <summary>
        /// Closing runs the Stop handler through PerformClick. PerformClick does nothing on a
        /// disabled button, so the core is only torn down if Start was pressed and Stop has not
        /// already run.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            //先关闭
            this._bnStop.PerformClick();
        }

        #region UI Event
        private void _bnClear_Click(object sender, EventArgs e)
        {           
            // Only the main log is cleared; open dialogs keep their text.
            this._tbLog.Clear();
            

        }

        /// <summary>
        /// Swapping the two buttons' Enabled states keeps Start from running twice in a row through
        /// the UI.
        /// </summary>
        private void _bnStart_Click(object sender, EventArgs e)
        {
            this._bnStart.Enabled = false;
            this._bnStop.Enabled = true;

            // The core is created before this form registers for its events. Stop undoes both in
            // reverse order.
            GatewayServer_Core.Core.Instance.Create();
            GatewayServer_Core.Core.Instance.AddEventHandler(this);

        }
        /// <summary>
        /// Re-enabling Start afterwards lets the same singleton be created again on the next Start.
        /// </summary>
        private void _bnStop_Click(object sender, EventArgs e)
        {
            // Unregister before disposing, the reverse of Start.
            GatewayServer_Core.Core.Instance.RemoveEventHandler(this);

            GatewayServer_Core.Core.Instance.Dispose();

            this._bnStart.Enabled = true;
            this._bnStop.Enabled = false;
        }

        /// <summary>
        /// Null until the first click on the humidity and temperature button, then reused. The
        /// dialog gets this form so it can reach the main form. OnHTLog forwards readings only
        /// while this field is non-null.
        /// </summary>
        internal Form_HT _tsensorDlg = null;
        private void _bnShowTSensorDlg_Click(object sender, EventArgs e)
        {
            if (this._tsensorDlg == null)
            {
                this._tsensorDlg = new Form_HT(this);
                this._tsensorDlg.Show();
            }
            else
            {
                this._tsensorDlg.BringToFront();
            }
        }

        /// <summary>
        /// Follows the same create-once-then-bring-to-front rule as the humidity and temperature
        /// dialog, and OnPTALog reads it the same way.
        /// </summary>
        internal Form_PTA _ptaDlg = null;
        private void _bnPTADlg_Click(object sender, EventArgs e)
        {
            if (this._ptaDlg == null)
            {
                this._ptaDlg = new Form_PTA(this);
                this._ptaDlg.Show();
            }
            else
            {
                this._ptaDlg.BringToFront();
            }
        }

        /// <summary>
        /// Null means no beacon window is open. Form_iBeacon sets it back to null when it closes.
        /// While it is set, beacon logs are forwarded and the button only brings the window
        /// forward.
        /// </summary>
        internal Form_iBeacon _ibeaconDlg = null;
        /// <summary>
        /// Passes this form to the dialog so it can clear the field it is stored in.
        /// </summary>
        private void _bnShowIBeaconDlg_Click(object sender, EventArgs e)
        {
            if (this._ibeaconDlg == null)
            {
                this._ibeaconDlg = new Form_iBeacon(this);
                this._ibeaconDlg.Show();
            }
            else
            {
                this._ibeaconDlg.BringToFront();
            }
        }
        #endregion

        #region 处理核心服务器收到的消息
        /// <summary>
        /// 代理1：网关状态
        /// </summary>
        private delegate void OnGatewayStatusLogDelegate(WelreNor.DataType.IoT.GatewayStatusLog data);
        /// <summary>
        /// 实现
        /// </summary>
        /// <param name="log"></param>
        public void OnGatewayStatusLog(WelreNor.DataType.IoT.GatewayStatusLog log)
        {
            // _tbLog was created on the UI thread, so its InvokeRequired shows whether the core
            // called in from another thread.
            if (this._tbLog.InvokeRequired)
            {
                // BeginInvoke queues this same method on the UI thread and returns at once. The
                // queued call sees InvokeRequired false and takes the else branch, so entries keep
                // arrival order.
                this._tbLog.BeginInvoke(new OnGatewayStatusLogDelegate(this.OnGatewayStatusLog), log);
            }
            else
            {
                // When checked, the entry is dropped rather than queued. Unchecking it later does
                // not bring back entries skipped in the meantime.
                if (!this._cbNoLog.Checked)
                {
                    // The timestamp is taken when the UI thread handles the entry, not when the
                    // core raised it.
                    string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " GatewayScanLog" + Environment.NewLine;
                    // The stamp is 23 characters: ten for the date, one space and twelve for the
                    // time with milliseconds. It is followed by the label and a newline, then the
                    // log's own ToString text, then a blank line. Status entries are the only ones
                    // that get a timestamp header.
                    this._tbLog.AppendText(line);
                    this._tbLog.AppendText(log.ToString());
                    this._tbLog.AppendText(Environment.NewLine + Environment.NewLine);
                    // AppendText leaves the caret at the end, so this scrolls the newest entry
                    // into view.
                    this._tbLog.ScrollToCaret();
                }
            }
        }


        /// <summary>
        /// 代理2：HT温湿度计
        /// </summary>
        private delegate void OnHTLogDelegate(WelreNor.DataType.IoT.HTLog data);
        /// <summary>
        /// 实现
        /// </summary>
        /// <param name="htData"></param>
        public void OnHTLog(WelreNor.DataType.IoT.HTLog htData)
        {
            //显示到总日志
            if (this._tbLog.InvokeRequired)
            {
                // The reading object itself is passed through BeginInvoke, so the queued call
                // works on the same instance the core raised.
                this._tbLog.BeginInvoke(new OnHTLogDelegate(this.OnHTLog), htData);
            }
            else
            {
                // The checkbox suppresses only the main log. An open dialog still receives every
                // reading.
                if (!this._cbNoLog.Checked)
                {
                    // The bracketed tag tells entries apart in the shared box. This entry uses
                    // ToStringWithBasicFields and carries no timestamp line, unlike the gateway
                    // status entry.
                    this._tbLog.AppendText("[HT] " + htData.ToStringWithBasicFields());
                    this._tbLog.AppendText(Environment.NewLine + Environment.NewLine);
                    this._tbLog.ScrollToCaret();
                }

                //如果温湿计对话框存在，也显示多一份
                if (this._tsensorDlg != null)
                {
                    // Runs on the UI thread after the main-log step, so the dialog can update its
                    // controls directly.
                    this._tsensorDlg.DealWithReceivedData(htData);
                }
            }
        }


        /// <summary>
        /// 代理3：信标
        /// </summary>
        private delegate void OnIBeaconLogDelegate(WelreNor.DataType.IoT.iBeaconLog ibeaconScanLog);
        /// <summary>
        /// 实现
        /// </summary>
        /// <param name="log"></param>
        public void OnIBeaconLog(WelreNor.DataType.IoT.iBeaconLog log)
        {
            //显示到总日志
            if (this._tbLog.InvokeRequired)
            {
                // Same repost pattern as the other handlers, with its own delegate type matching
                // this method's signature.
                this._tbLog.BeginInvoke(new OnIBeaconLogDelegate(this.OnIBeaconLog), log);
            }
            else
            {
                if (!this._cbNoLog.Checked)
                {
                    this._tbLog.AppendText("[iBeacon] " + log.ToStringWithBasicFields());
                    this._tbLog.AppendText(Environment.NewLine + Environment.NewLine);
                    this._tbLog.ScrollToCaret();
                }

                //如果iBeacon对话框存在，也显示多一份
                if (this._ibeaconDlg != null)
                {
                    // Forwarding happens on the UI thread, which the dialog's text box updates
                    // need.
                    this._ibeaconDlg.DealWithReceviedData(log);
                }
            }
        }

        /// <summary>
        /// 代理4：气压计
        /// </summary>
        private delegate void OnPTALogDelegate(WelreNor.DataType.IoT.PTALog ptaLog);
        /// <summary>
        /// 实现
        /// </summary>
        /// <param name="data"></param>
        public void OnPTALog(WelreNor.DataType.IoT.PTALog data)
        {
            //显示到总日志
            if (this._tbLog.InvokeRequired)
            {
                // The delegate type is needed because BeginInvoke takes a Delegate plus its
                // argument array.
                this._tbLog.BeginInvoke(new OnPTALogDelegate(this.OnPTALog), data);
            }
            else
            {
                if (!this._cbNoLog.Checked)
                {
                    this._tbLog.AppendText("[PTA] " + data.ToStringWithBasicFields());
                    this._tbLog.AppendText(Environment.NewLine + Environment.NewLine);
                    this._tbLog.ScrollToCaret();
                }

                //如果气压计对话框存在，也显示多一份
                if (this._ptaDlg != null)
                {
                    // Forwarded whether or not the main log is suppressed, as in OnHTLog.
                    this._ptaDlg.DealWithReceivedData(data);
                }
            }
        }



        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The Start, Stop and dialog buttons are wired to the handlers above in
        /// InitializeComponent. _bnHTDlg's Click goes to _bnShowTSensorDlg_Click.
        /// </summary>
        private System.Windows.Forms.TextBox _tbLog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button _bnClear;
        private System.Windows.Forms.Button _bnStop;
        private System.Windows.Forms.Button _bnStart;
        private System.Windows.Forms.Button _bnShowIBeaconDlg;
        private System.Windows.Forms.Button _bnHTDlg;
        private System.Windows.Forms.CheckBox _cbNoLog;
        private System.Windows.Forms.Button _bnPTADlg;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are released here. The core is shut down through the Stop
            // path in OnFormClosing.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Called whether or not disposing is true, so the Form base can release its window
            // handle in either case.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._tbLog = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._bnClear = new System.Windows.Forms.Button();
            this._bnStop = new System.Windows.Forms.Button();
            this._bnStart = new System.Windows.Forms.Button();
            this._bnShowIBeaconDlg = new System.Windows.Forms.Button();
            this._bnHTDlg = new System.Windows.Forms.Button();
            this._cbNoLog = new System.Windows.Forms.CheckBox();
            this._bnPTADlg = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _tbLog
            // 
            this._tbLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbLog.Location = new System.Drawing.Point(12, 126);
            this._tbLog.Multiline = true;
            this._tbLog.Name = "_tbLog";
            this._tbLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._tbLog.Size = new System.Drawing.Size(1088, 514);
            this._tbLog.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "日志";
            // 
            // _bnClear
            // 
            this._bnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnClear.Font = new System.Drawing.Font("宋体", 20F);
            this._bnClear.Location = new System.Drawing.Point(907, 649);
            this._bnClear.Name = "_bnClear";
            this._bnClear.Size = new System.Drawing.Size(153, 37);
            this._bnClear.TabIndex = 2;
            this._bnClear.Text = "清空日志";
            this._bnClear.UseVisualStyleBackColor = true;
            this._bnClear.Click += new System.EventHandler(this._bnClear_Click);
            // 
            // _bnStop
            // 
            this._bnStop.Enabled = false;
            this._bnStop.Font = new System.Drawing.Font("宋体", 20F);
            this._bnStop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._bnStop.Location = new System.Drawing.Point(148, 24);
            this._bnStop.Name = "_bnStop";
            this._bnStop.Size = new System.Drawing.Size(113, 36);
            this._bnStop.TabIndex = 32;
            this._bnStop.Text = "停止";
            this._bnStop.UseVisualStyleBackColor = true;
            this._bnStop.Click += new System.EventHandler(this._bnStop_Click);
            // 
            // _bnStart
            // 
            this._bnStart.Font = new System.Drawing.Font("宋体", 20F);
            this._bnStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._bnStart.Location = new System.Drawing.Point(18, 24);
            this._bnStart.Name = "_bnStart";
            this._bnStart.Size = new System.Drawing.Size(113, 36);
            this._bnStart.TabIndex = 33;
            this._bnStart.Text = "开始";
            this._bnStart.UseVisualStyleBackColor = true;
            this._bnStart.Click += new System.EventHandler(this._bnStart_Click);
            // 
            // _bnShowIBeaconDlg
            // 
            this._bnShowIBeaconDlg.Font = new System.Drawing.Font("宋体", 20F);
            this._bnShowIBeaconDlg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._bnShowIBeaconDlg.Location = new System.Drawing.Point(680, 24);
            this._bnShowIBeaconDlg.Name = "_bnShowIBeaconDlg";
            this._bnShowIBeaconDlg.Size = new System.Drawing.Size(150, 37);
            this._bnShowIBeaconDlg.TabIndex = 30;
            this._bnShowIBeaconDlg.Text = "信标";
            this._bnShowIBeaconDlg.UseVisualStyleBackColor = true;
            this._bnShowIBeaconDlg.Click += new System.EventHandler(this._bnShowIBeaconDlg_Click);
            // 
            // _bnHTDlg
            // 
            this._bnHTDlg.Font = new System.Drawing.Font("宋体", 20F);
            this._bnHTDlg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._bnHTDlg.Location = new System.Drawing.Point(278, 24);
            this._bnHTDlg.Name = "_bnHTDlg";
            this._bnHTDlg.Size = new System.Drawing.Size(166, 37);
            this._bnHTDlg.TabIndex = 31;
            this._bnHTDlg.Text = "温湿计";
            this._bnHTDlg.UseVisualStyleBackColor = true;
            this._bnHTDlg.Click += new System.EventHandler(this._bnShowTSensorDlg_Click);
            // 
            // _cbNoLog
            // 
            this._cbNoLog.AutoSize = true;
            this._cbNoLog.Location = new System.Drawing.Point(85, 104);
            this._cbNoLog.Name = "_cbNoLog";
            this._cbNoLog.Size = new System.Drawing.Size(144, 16);
            this._cbNoLog.TabIndex = 36;
            this._cbNoLog.Text = "不添加日志，避免卡顿";
            this._cbNoLog.UseVisualStyleBackColor = true;
            // 
            // _bnPTADlg
            // 
            this._bnPTADlg.Font = new System.Drawing.Font("宋体", 20F);
            this._bnPTADlg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._bnPTADlg.Location = new System.Drawing.Point(461, 24);
            this._bnPTADlg.Name = "_bnPTADlg";
            this._bnPTADlg.Size = new System.Drawing.Size(202, 37);
            this._bnPTADlg.TabIndex = 31;
            this._bnPTADlg.Text = "气压计";
            this._bnPTADlg.UseVisualStyleBackColor = true;
            this._bnPTADlg.Click += new System.EventHandler(this._bnPTADlg_Click);
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1112, 707);
            this.Controls.Add(this._cbNoLog);
            this.Controls.Add(this._bnStop);
            this.Controls.Add(this._bnStart);
            this.Controls.Add(this._bnShowIBeaconDlg);
            this.Controls.Add(this._bnPTADlg);
            this.Controls.Add(this._bnHTDlg);
            this.Controls.Add(this._bnClear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._tbLog);
            this.Name = "Form_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ExampleIoT服务器程序（示例科技有限公司. v20231213）";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
