/*
 * Scrolls a title upward inside a half-transparent panel. A Windows Forms timer invalidates the
 * control on each tick, and each paint draws the wrapped text at the current vertical offset, then
 * moves that offset up one pixel. Scrolling starts when the control is created, with the offset at
 * the control's height so the text enters from below, and stops on its own once the text has risen
 * far enough. Start and Stop raise OnScrollingStateChanged either at once or through a delay timer
 * that fires once. The text is drawn into a cached bitmap that Stop disposes and the next paint
 * rebuilds.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    public class Ctl_ScrollTitle : Ctl_HalfTransparentPanel
    {
        /// <summary>
        /// 滚动状态改变事件处理者
        /// </summary>
        /// <param name="isScrolling"></param>
        public delegate void OnScrollingStateChangedEventHandler(bool isScrolling);
        /// <summary>
        /// 滚动状态改变事件
        /// </summary>
        public event OnScrollingStateChangedEventHandler OnScrollingStateChanged;

        /// <summary>
        /// Milliseconds before the stop notification is raised; zero or less raises it inside Stop
        /// itself.
        /// </summary>
        private double _scrollStopEventDelay;
        /// <summary>
        /// Milliseconds before the start notification is raised; zero or less raises it inside
        /// Start itself.
        /// </summary>
        private double _scrollStartEventDelay;
        /// <summary>
        /// Set on mouse enter and cleared on leave; while it is set and StopOnHover holds, ticks
        /// skip the repaint so the text stays put.
        /// </summary>
        private bool _hover;
        /// <summary>
        /// Created on the first Start and kept afterwards; its Enabled flag is what IsScrolling and
        /// the paint step check.
        /// </summary>
        private System.Windows.Forms.Timer _timer;
        protected string _title;
        /// <summary>
        /// Top of the text in pixels. It starts at the control height, drops by one on each paint
        /// while scrolling, and goes negative for text taller than the control.
        /// </summary>
        private int _yOffset;
        /// <summary>
        /// Off-screen buffer sized to the control at the first paint; it keeps that size until Stop
        /// disposes it.
        /// </summary>
        private Bitmap _bmp;
        private Graphics _gbmp;

        private int _scrollTimerInterval = 50;
        private bool _stopOnHover = true;

        # region 暴露变量及属性

        /// <summary>
        /// 是否正在滚动。
        /// </summary>
        public bool IsScrolling { get { return _timer != null && _timer.Enabled; } }
        /// <summary>
        /// 滚动结束后延迟触发事件的毫秒数。
        /// </summary>
        public double ScrollStopEventDelay { get { return _scrollStopEventDelay; } set { _scrollStopEventDelay = value; } }
        /// <summary>
        /// 滚动开始后延迟触发事件的毫秒数。
        /// </summary>
        public double ScrollStartEventDelay { get { return _scrollStartEventDelay; } set { _scrollStartEventDelay = value; } }
        /// <summary>
        /// 滚动延时。单位：毫秒。
        /// </summary>
        public int ScrollTimerInterval { get { return _scrollTimerInterval; } set { _scrollTimerInterval = value; } }
        /// <summary>
        /// 鼠标移动到控件上时是否停止滚动。
        /// </summary>
        public bool StopOnHover { get { return _stopOnHover; } set { _stopOnHover = value; } }
        /// <summary>
        /// 标题文本。
        /// </summary>
        public virtual string Title { get { return _title; } set { _title = value; } }

        #endregion
        #region 暴露方法

        /// <summary>
        /// 将Y偏移量重置为控件高度。
        /// </summary>
        public void ResetYOffset()
        {
            _yOffset = this.Height;
        }
        /// <summary>
        /// 开始滚动
        /// </summary>
        public void Start()
        {
            // The timer is built only once. Later calls reuse it with its handler already
            // attached, so the tick handler is not added twice.
            if(_timer == null)
            {
                _timer = new System.Windows.Forms.Timer();
                // The interval is read only here, when the timer is created, so changing
                // ScrollTimerInterval after the first Start does not change the tick rate.
                _timer.Interval = this.ScrollTimerInterval;
                _timer.Tick += _timer_Tick;
            }

            if (_timer != null)
            {
                _timer.Start();
            }

            if(this.ScrollStartEventDelay > 0)
            {
                // With a delay, Elapsed is marshalled to this control's thread through
                // SynchronizingObject, so OnScrollingStateChanged handlers run on the UI thread;
                // without one, they run on the caller's thread.
                System.Timers.Timer delayTimer = new System.Timers.Timer(this.ScrollStartEventDelay);
                delayTimer.SynchronizingObject = this;
                delayTimer.Elapsed += timerStartEventDelay_Elapsed;
                delayTimer.Start();
            }
            else
            {
                // Without a delay the notification fires synchronously with null arguments, so the
                // handler skips its dispose step.
                timerStartEventDelay_Elapsed(null, null);
            }
        }
        /// <summary>
        /// Serves both the delay timer and the direct call; disposing the sender after its first
        /// Elapsed makes the delay timer fire only once.
        /// </summary>
        private void timerStartEventDelay_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.OnScrollingStateChanged != null)
            {
                this.OnScrollingStateChanged(true);
            }

            if (sender is System.Timers.Timer)
            {
                (sender as System.Timers.Timer).Dispose();
            }
        }
        /// <summary>
        /// 停止滚动
        /// </summary>
        public void Stop()
        {
            // Only the tick timer stops here; the offset stays where it was, so a later Start
            // continues from there unless ResetYOffset is called first.
            if (_timer != null)
            {
                _timer.Stop();
            }

            if (this.ScrollStopEventDelay > 0)
            {
                System.Timers.Timer delayTimer = new System.Timers.Timer(this.ScrollStopEventDelay);
                delayTimer.SynchronizingObject = this;
                delayTimer.Elapsed += timerStopEventDelay_Elapsed;
                delayTimer.Start();
            }
            else
            {
                timerStopEventDelay_Elapsed(null, null);
            }

            // 清理图片
            if (_bmp != null)
            {
                // Freeing the buffer means the next paint allocates a fresh one at the control's
                // current size.
                _bmp.Dispose();
                _bmp = null;
            }
            if (_gbmp != null)
            {
                _gbmp.Dispose();
                _gbmp = null;
            }
        }
        private void timerStopEventDelay_Elapsed(object sender, ElapsedEventArgs e)
        {
            if(this.OnScrollingStateChanged != null)
            {
                this.OnScrollingStateChanged(false);
            }

            if(sender is System.Timers.Timer)
            {
                (sender as System.Timers.Timer).Dispose();
            }
        }
        # endregion

        /// <summary>
        /// 滚动计时器触发，重绘控件。
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            // Hovering only suppresses the tick's repaint; the timer keeps running, and repaints
            // from other causes still advance the offset.
            if (StopOnHover && _hover)
            {
                return;
            }

            Invalidate(false);
        }

        # region 控件基本方法

        /// <summary>
        /// 创建时重置Y坐标并开始滚动。
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The offset is reset before Start so that the first painted frame places the text
            // just below the visible area.
            this.ResetYOffset();
            this.Start();
        }
        /// <summary>
        /// 绘制控件。
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // 防背景黑边
            if (_bmp == null)
            {
                _bmp = new Bitmap(this.Width, this.Height);// 图片。
            }
            if (_gbmp == null)
            {
                _gbmp = Graphics.FromImage(_bmp);// 图形引擎。
            }

            // Clearing to BackColor each frame erases the text's previous position before it is
            // drawn one pixel higher.
            _gbmp.Clear(this.BackColor);

            # region 绘制滚动标题文字

            int margin = 4;

            // Measuring with a width limit of the control width minus both margins wraps long
            // titles, so size.Height is the height of the whole wrapped block.
            Size size = _gbmp.MeasureString(this.Title, this.Font, this.Width - margin * 2).ToSize();
            using (Brush bru = new SolidBrush(this.ForeColor))
            {
                // The text is placed 2 pixels inside the margin horizontally and 2 pixels below
                // the offset, inside the measured box.
                _gbmp.DrawString(this.Title, this.Font, bru, new RectangleF(margin + 2, _yOffset + 2, size.Width, size.Height), StringFormat.GenericTypographic);
            }
            // Only the finished buffer reaches the screen, so the cleared and redrawn frame
            // appears in a single step.
            e.Graphics.DrawImage(_bmp, 0, 0);

            #endregion

            # region 滚动指针移动

            // The offset moves only while the tick timer runs, so paints after Stop draw the text
            // in its final place.
            if (_timer.Enabled)
            {
                // 减少偏移量
                _yOffset--;

                // Example with Height 40 and margin 4: a 100-pixel title scrolls until _yOffset +
                // 100 < 36 and stops at -65, with its last line near the bottom. A 20-pixel title
                // stops once _yOffset drops below 4, that is at 3, near the top.
                if (size.Height > this.Height)
                {
                    if (_yOffset + size.Height < this.Height - margin)
                    {
                        // Stop runs after this frame's buffer is already on screen, so disposing
                        // the buffer here does not affect the current frame.
                        Stop();
                    }
                }
                else
                {
                    if(_yOffset < margin)
                    {
                        Stop();
                    }
                }


            }

            #endregion
        }
        /// <summary>
        /// 鼠标移到控件上。
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _hover = true;
        }
        /// <summary>
        /// 鼠标离开控件。
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hover = false;
        }

        # endregion

    }
}
