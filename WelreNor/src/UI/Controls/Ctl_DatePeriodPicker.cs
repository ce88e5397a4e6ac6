using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 日期段选择：起始日（当天0点）与结束日（当天23:59:59），附快捷选择菜单
    /// </summary>
    public class Ctl_DatePeriodPicker : UserControl
    {
        private DateTimePicker _dtpBegin;
        private DateTimePicker _dtpEnd;
        private ToolStrip _toolStrip;
        private ToolStripDropDownButton _tsddbQuick;
        internal ToolStripMenuItem _tsmiLatest90Days;

        public DateTime DateBegin
        {
            get { return _dtpBegin.Value.Date; }
            set { _dtpBegin.Value = value.Date; }
        }

        public DateTime DateEnd
        {
            get { return _dtpEnd.Value.Date.AddDays(1).AddSeconds(-1); }
            set { _dtpEnd.Value = value.Date; }
        }

        public Ctl_DatePeriodPicker()
        {
            Label lblBegin = new Label() { Text = "从", AutoSize = true, Location = new Point(0, 5) };
            _dtpBegin = new DateTimePicker() { Format = DateTimePickerFormat.Short, Location = new Point(20, 0), Width = 110 };
            Label lblEnd = new Label() { Text = "到", AutoSize = true, Location = new Point(135, 5) };
            _dtpEnd = new DateTimePicker() { Format = DateTimePickerFormat.Short, Location = new Point(155, 0), Width = 110 };

            _tsmiLatest90Days = new ToolStripMenuItem("最近90天");
            _tsmiLatest90Days.Click += new EventHandler(_tsmiLatest90Days_Click);
            _tsddbQuick = new ToolStripDropDownButton("快速选择");
            _tsddbQuick.DropDownItems.Add(_tsmiLatest90Days);
            _toolStrip = new ToolStrip() { Dock = DockStyle.None, GripStyle = ToolStripGripStyle.Hidden, Location = new Point(270, 0), BackColor = Color.Transparent };
            _toolStrip.Items.Add(_tsddbQuick);

            Controls.Add(lblBegin);
            Controls.Add(_dtpBegin);
            Controls.Add(lblEnd);
            Controls.Add(_dtpEnd);
            Controls.Add(_toolStrip);
            Size = new Size(400, 23);
        }

        private void _tsmiLatest90Days_Click(object sender, EventArgs e)
        {
            DateEnd = DateTime.Today;
            DateBegin = DateTime.Today.AddDays(-90);
        }
    }
}
