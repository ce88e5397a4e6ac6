/*
 * Shows a modal dialog for writing a text message to one receiver, backed by one static instance
 * that is created on first use and reused afterwards. Each call sets the name and mobile labels,
 * then shows the form; the typed text is kept on the reused instance between calls. Editing the
 * text, by hand or from the template dialog, refreshes the count and cost label.
 */
using System;
using System.Windows.Forms;
using WelreNor.ResMgr;
using System.Drawing;

namespace WelreNor.UI.Controls.Sms
{
    /// <summary>
    /// 单条短信发送页面
    /// </summary>
    public partial class FormSmsSendSingle : Form
    {
        /// <summary>
        /// 显示摸态对话框 ( 单例模式, 单线程程序未加锁 )
        /// </summary>
        /// <param name="receiverName"></param>
        /// <param name="receiverMobile"></param>
        public static void ShowDialog(string receiverName, string receiverMobile)
        {
            // Only the first call builds the form; later calls reuse it.
            if (s_obj == null)
            {
                s_obj = new FormSmsSendSingle();
            }
            s_obj.SetReceiver(receiverName, receiverMobile);
            s_obj.ShowDialog();
        }

        private static FormSmsSendSingle s_obj;
        private string _smsTextOld = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        private FormSmsSendSingle()
        {
            this.InitializeComponent();
            this.BackgroundImage = Res.GetImage("DBG.png");
        }

        /// <summary>
        /// 计算一条短信的报价
        /// </summary>
        /// <returns></returns>
        private int CalcSmsPrice()
        {
            int cnt = _tbSms.Text.Length;
            // Ceiling division into 67-character parts, e.g. 140 characters is 2 remainder 6, so 3
            // parts and a price of 21; empty text costs 0.
            int cntSms = ((cnt % 67 == 0) ? (cnt / 67) : (cnt / 67 + 1));
            return cntSms * 7;
        }

        /// <summary>
        /// 设置接收者
        /// </summary>
        /// <param name="receiverName"></param>
        /// <param name="receiverMobile"></param>
        private void SetReceiver(string receiverName, string receiverMobile)
        {
            this._lblName.Text = receiverName;
            this._lblMobile.Text = receiverMobile;
        }

        private void _bnSmsTemplate_Click(object sender, EventArgs e)
        {
            var dlg = new FormSmsMgr();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Assigning Text raises TextChanged, so the count label updates here too.
                _tbSms.Text = dlg._smsToUse;
            }
        }

        private void _bnSend_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void _bnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void _tbSms_TextChanged(object sender, EventArgs e)
        {
            _lblCharCount.Text = $"共{_tbSms.Text.Length}字, 发送一条消耗{CalcSmsPrice()}金币 ( 短信最长可300字 )";
            _tbSms.ForeColor = Color.Black;
            // Comparing with the previous length warns only when the text crosses 300, e.g. 300 to
            // 301 warns but 301 to 302 does not.
            if (_smsTextOld.Length <= 300 && _tbSms.Text.Length > 300)
            {
                MessageBox.Show(this, "短信内容超过了300字，请精简一下", "提示");
            }
            _smsTextOld = _tbSms.Text;
        }
    }
}
