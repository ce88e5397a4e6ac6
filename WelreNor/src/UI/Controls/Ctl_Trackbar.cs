/*
 * Wraps a standard TrackBar, placed between a name label and a value label, into one user control.
 * The minimum, maximum and value properties pass straight through to the inner track bar. Each
 * change of its value, whether from the user or from code, updates the value label and then calls
 * every ValueChanged handler with the new value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 跟踪栏控件。
    /// </summary>
    public class Ctl_Trackbar : UserControl
    {
        /// <summary>
        /// 选择值改变事件委托。
        /// </summary>
        public delegate void ValueChangedEventHandler(int width);
        /// <summary>
        /// 选择值改变事件。
        /// </summary>
        public event ValueChangedEventHandler ValueChanged;

        private IContainer components;
        private Label label1;
        private TrackBar _tbarLineWidth;
        private Label _lblValue;

        /// <summary>
        /// 跟踪栏控件名称。
        /// </summary>
        public string ValueName { get { return label1.Text; }
            set
            {
                // This label keeps the name; the number goes to _lblValue.
                label1.Text = value;
            }
        }
        /// <summary>
        /// 跟踪栏最小值。
        /// </summary>
        public int ValueMin {
            get => this._tbarLineWidth.Minimum;
            set => this._tbarLineWidth.Minimum = value;
        }
        /// <summary>
        /// 跟踪栏最大值。
        /// </summary>
        public int ValueMax {
            get => this._tbarLineWidth.Maximum;
            set => this._tbarLineWidth.Maximum = value;
        }
        /// <summary>
        /// 获取或设置跟踪栏的值（线宽）。
        /// </summary>
        public int LineWidth {
            get => this._tbarLineWidth.Value;
            // A value outside ValueMin..ValueMax makes the TrackBar throw
            // ArgumentOutOfRangeException; LineWidth and SelectedValue read and write the same
            // value.
            set => this._tbarLineWidth.Value = value;
        }
        /// <summary>
        /// 获取或设置跟踪栏的值（通用）。
        /// </summary>
        public int SelectedValue
        {
            get { return _tbarLineWidth.Value; }
            set { _tbarLineWidth.Value = value; }
        }


        public Ctl_Trackbar()
        {
            InitializeComponent();
        }

        private void _tbarLineWidth_ValueChanged(object sender, EventArgs e)
        {
            _lblValue.Text = _tbarLineWidth.Value.ToString();

            if (ValueChanged != null)
            {
                // Handlers are called through DynamicInvoke, so an exception in one arrives
                // wrapped in a TargetInvocationException and the remaining handlers are not
                // called.
                foreach (var handler in ValueChanged.GetInvocationList())
                {
                    handler.DynamicInvoke(_tbarLineWidth.Value);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The inner range starts at 1..30 with value 1, and the positions and texts of the child
        /// controls come from the control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Ctl_Trackbar));
            this.label1 = new Label();
            this._tbarLineWidth = new TrackBar();
            this._lblValue = new Label();
            ((ISupportInitialize)(this._tbarLineWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.Transparent;
            this.label1.Name = "label1";
            // 
            // _tbarLineWidth
            // 
            resources.ApplyResources(this._tbarLineWidth, "_tbarLineWidth");
            this._tbarLineWidth.Maximum = 30;
            this._tbarLineWidth.Minimum = 1;
            this._tbarLineWidth.Name = "_tbarLineWidth";
            this._tbarLineWidth.TickStyle = TickStyle.TopLeft;
            this._tbarLineWidth.Value = 1;
            this._tbarLineWidth.ValueChanged += new EventHandler(this._tbarLineWidth_ValueChanged);
            // 
            // _lblValue
            // 
            resources.ApplyResources(this._lblValue, "_lblValue");
            this._lblValue.Name = "_lblValue";
            // 
            // Ctl_Trackbar
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._lblValue);
            this.Controls.Add(this._tbarLineWidth);
            this.Controls.Add(this.label1);
            this.MinimumSize = new Size(100, 34);
            this.Name = "Ctl_LineWidth";
            ((ISupportInitialize)(this._tbarLineWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
