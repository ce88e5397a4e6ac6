/*
 * Shows one page of a document file as an image inside a framed box on the paint panel, with page
 * navigation controls laid over the panel. For each page index it keeps the IDs of the drawing
 * items placed on that page. Painting, mouse, key, cursor and scroll calls go to the base first
 * and are then passed on to the current page's items, which are looked up through
 * VGEditor.VGDataSet. The navigation buttons only change the combo box's selected index. The combo
 * box's handler renders the page through DocCapture and raises a goto-page action. Network
 * serialization carries the file's raw bytes together with the current page, the bounds and the
 * page-to-items map.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WelreNor.Misc;
using WelreNor.UI;

namespace WelreNor.DataType.VG
{
    /// <summary>
    /// 模块：本地文档
    /// 
    /// </summary>
    public class VGIDocFromLocal : VGIPic
    {
        // 当前页下标
        public int CurrPageIndex = -1;

        // 本文档所有页，以及页下图形
        // System.Int32 PerView. 第几页. 从0算起
        // System.Collections.Generic.List<System.Int16> 绘画对象ID
        private Dictionary<int, List<short>> _pageToSubItems;
        /// <summary>
        /// Built on first read, with one empty list per page. The page count comes from DocCapture
        /// for the file in the download folder, so _fileName must be set before the first access.
        /// If the page count is 0 the map stays empty, and AddSubItem then adds nothing.
        /// </summary>
        public Dictionary<int, List<short>> PageToSubItems
        {
            get
            {
                // 由于读取Doc页数信息开销比较大，这里采用惰性初始化
                if (_pageToSubItems == null)
                {
                    _pageToSubItems = new Dictionary<int, List<short>>();
                    // The path is a plain concatenation, so DownloadSavePath is expected to end
                    // with a directory separator.
                    int pageCount = DocCapture.GetPageCount(PathConst.DownloadSavePath + _fileName);
                    for (int i = 0; i < pageCount; i++)
                    {
                        _pageToSubItems.Add(i, new List<short>());
                    }
                }
                return _pageToSubItems;
            }
        }

        /// <summary>
        /// 在doc文档的每页添加子绘画对象
        /// </summary>
        public void AddSubItem(short itemID)
        {
            // 只添加到已存在的当前页，不添加文档对象自身
            if (itemID != ID && PageToSubItems.ContainsKey(CurrPageIndex))
                PageToSubItems[CurrPageIndex].Add(itemID);
        }

        /// <summary>
        /// 获取本页所包含的子绘画对象
        /// </summary>
        public List<short> GetSubItemsInSpecifiedPage(int pageIndex)
        {
            // The result is a copy, so callers can loop over it while items are added to the page.
            // An unknown index, such as the initial CurrPageIndex of -1, gives an empty list
            // instead of throwing.
            if (PageToSubItems.ContainsKey(pageIndex))
                return new List<short>(PageToSubItems[pageIndex]);
            else
                return new List<short>();
        }

        #region 构造函数和属性

        /// <summary>
        /// SetPageButtons uses VGEditor and its paint panel, so it can only run here, after the
        /// base constructor.
        /// </summary>
        public VGIDocFromLocal(IVGEditor paintPanel, short id) : base(paintPanel, id)
        {
            // 初始化编辑按钮
            SetPageButtons();
        }

        public override Rectangle Bounds
        {
            get { return base.Bounds; }
            // The navigation controls are positioned from Bounds, so every bounds change moves
            // them along with the box.
            set
            {
                base.Bounds = value;
                // 同步更新翻页按钮的位置
                SetPageButtons();
            }
        }

        // 文档当前图像
        public override Image Image
        {
            // A null image shows a message and is still stored. A non-null image resizes the box
            // to the image and keeps its location. For example, an 800x600 page at (20,40) gives
            // Bounds (20,40,800,600), and the Bounds setter then moves the buttons.
            set
            {
                if (value == null)
                    Form_MessageBox.Show("图片为空");
                base.Image = value;
                if (value != null)
                    Bounds = new Rectangle(Bounds.Location, value.Size);
            }
            get
            {
                return base.Image;
            }

        }

        // 这些属性不需要保存到文件
        public override VGIType VGItemType
        {
            get { return VGIType.DocFromLocal; }
        }

        //文档编辑属性
        public override bool Editable
        {
            get
            {
                return base.Editable;
            }
            set
            {
                base.Editable = value;
                // All five controls are created together in SetPageButtons, so checking _bnFirst
                // alone tells whether they exist yet.
                if (_bnFirst != null)
                {
                    _bnFirst.Enabled = _bnPrev.Enabled =
                        _cmbCurr.Enabled =
                        _bnNext.Enabled = _bnLast.Enabled = value;
                }
            }
        }

        #endregion 构造和属性

        // 显示指定页
        public void ShowPage(int pageNum)
        {
            // CurrPageIndex is set before the capture. Even if the capture returns null and the
            // old image stays, later painting and event forwarding use the new page's items.
            CurrPageIndex = pageNum;
            VGEditor.VGPaintPanel.Focus();
            var image = DocCapture.CapturePage(PathConst.DownloadSavePath + _fileName, CurrPageIndex);
            if (image != null)
                Image = image;

            // An out-of-range pageNum leaves the combo box as it is, but CurrPageIndex still takes
            // that value.
            if (pageNum >= 0 && pageNum < _cmbCurr.Items.Count)
            {
                // 使用下标选择时不应该触发选择事件
                _cmbCurr.SelectedIndexChanged -= _cmbCurr_SelectedIndexChanged;
                // The handler is detached around this assignment. The handler itself calls
                // ShowPage and raises a VGADocGotoPage action, so leaving it attached would render
                // the page twice and raise an extra action.
                _cmbCurr.SelectedIndex = pageNum;
                _cmbCurr.SelectedIndexChanged += _cmbCurr_SelectedIndexChanged;
            }
        }

        // 从本地打开文档
        public void OpenDocFileFromLocal(string localFileFullPath)
        {
            // OpenDocFileCompleted may be called from a non-UI thread, so it marshals itself onto
            // the combo box's thread.
            DocCapture.OpenFile(localFileFullPath, new DocCapture.OpenDocCompleteEventHandler(OpenDocFileCompleted));
        }

        // 释放资源
        public override void Dispose()
        {
            base.Dispose();
            // The controls belong to the panel's UI thread. When called from another thread, the
            // whole Dispose is posted there and this call returns.
            if (_bnFirst != null && _bnFirst.InvokeRequired)
            {
                _bnFirst.BeginInvoke(new MethodInvoker(Dispose));
                return;
            }
            if (_bnFirst != null)
            {
                _bnFirst.Dispose();
                _bnPrev.Dispose();
                _bnNext.Dispose();
                _bnLast.Dispose();
                _cmbCurr.Dispose();
            }
        }

        #region 绘画对象

        // 绘制自身
        public override void OnPaint(Graphics g)
        {
            // A zero width or height means there is nothing to draw, so the title, frame and
            // sub-items are skipped.
            base.OnPaint(g);
            // 无效的绘画面积则不用绘画
            if (Bounds.Width * Bounds.Height == 0)
                return;

            // The title bar is the top 30 pixels of Bounds, filled with a vertical gradient (90
            // degrees) from the lighter yellow to the darker one.
            var titleBounds = GenTitleBounds();
            // 绘制标题栏
            using (var brush = new LinearGradientBrush(
                titleBounds,
                Color.FromArgb(244, 222, 1), Color.FromArgb(211, 176, 0), 90))
            {
                g.FillRectangle(brush, titleBounds);
            }
            // 边框
            using (var pen = new Pen(Color.FromArgb(211, 176, 0), 3))
            {
                var rect = Bounds;
                // Only the width shrinks, so the right side of the 3-pixel frame is drawn at
                // Bounds.Right - 2.
                rect.Width -= 2;
                g.DrawRectangle(pen, rect);
            }

            // 文件标题
            var title = string.Format("文档《{0}》", _fileName);

            // 文档标题的位置
            var p = GenTitleBounds().Location;
            // The caption starts 10 pixels right of and below the title bar's corner. The page
            // buttons are right-aligned on the same strip.
            p.Offset(10, 10);
            // 绘制文档标题
            g.DrawString(title,
                    SystemFonts.CaptionFont,
                Brushes.Black,
                p);

            // 绘制绘画对象，因视窗而定
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            // Sub-items are painted after the frame and title, so they appear on top of the page.
            // IDs that no longer resolve in the data set are skipped.
            foreach (short id in subItemIDs)
            {
                VGIBase sub = VGEditor.VGDataSet.GetVGItem(id);
                if (sub == null) continue;
                sub.OnPaint(g);
            }
        }

        // 选中判断
        // 本类型不参与选择
        public override bool HitTest(Rectangle selectedArea)
        {
            // Area selection never picks the document box itself. Its sub-items receive the mouse
            // events forwarded below.
            return false;
        }

        // 鼠标滚轮
        public override void OnMouseWheel(MouseEventArgs e)
        {
            // A wheel scroll can move the panel's scroll position. The controls are placed in
            // panel client coordinates, so they are laid out again.
            base.OnMouseWheel(e);
            // 滚轮滚动，自动刷新数值关联按钮的位置
            SetPageButtons();


            // 反射消息
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            // Only items registered for the current page receive the event, and each receives it
            // after the document has handled it.
            foreach (short id in subItemIDs)
            {
                VGIBase item = VGEditor.VGDataSet.GetVGItem(id);
                if (item == null) continue;
                item.OnMouseWheel(e);
            }
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            // 本身事件
            base.OnMouseMove(e);

            // 反射消息
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            // Same forwarding as for the wheel: current page only, missing IDs skipped.
            foreach (short id in subItemIDs)
            {
                VGIBase item = VGEditor.VGDataSet.GetVGItem(id);
                if (item == null) continue;
                item.OnMouseMove(e);
            }
        }

        public override void OnLButtonClick(MouseEventArgs e)
        {
            base.OnLButtonClick(e);

            // 反射消息
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            foreach (short id in subItemIDs)
            {
                VGIBase item = VGEditor.VGDataSet.GetVGItem(id);
                if (item == null) continue;
                item.OnLButtonClick(e);
            }
        }

        public override void OnLButtonDoubleClick(MouseEventArgs e)
        {
            base.OnLButtonDoubleClick(e);
            // 反射消息
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            foreach (short id in subItemIDs)
            {
                VGIBase item = VGEditor.VGDataSet.GetVGItem(id);
                if (item == null) continue;
                item.OnLButtonDoubleClick(e);
            }
        }

        public override void OnLButtonDown(MouseEventArgs e)
        {
            base.OnLButtonDown(e);
            // 反射消息
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            foreach (short id in subItemIDs)
            {
                VGIBase item = VGEditor.VGDataSet.GetVGItem(id);
                if (item == null) continue;
                item.OnLButtonDown(e);
            }
        }

        public override void OnLButtonUp(MouseEventArgs e)
        {
            base.OnLButtonUp(e);
            // 反射消息
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            foreach (short id in subItemIDs)
            {
                VGIBase item = VGEditor.VGDataSet.GetVGItem(id);
                if (item == null) continue;
                item.OnLButtonUp(e);
            }
        }

        public override void OnRButtonClick(MouseEventArgs e)
        {
            base.OnRButtonClick(e);
            // 反射消息
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            foreach (short id in subItemIDs)
            {
                VGIBase item = VGEditor.VGDataSet.GetVGItem(id);
                if (item == null) continue;
                item.OnRButtonClick(e);
            }
        }

        public override void OnRButtonDoubleClick(MouseEventArgs e)
        {
            base.OnRButtonDoubleClick(e);
            // 反射消息
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            foreach (short id in subItemIDs)
            {
                VGIBase item = VGEditor.VGDataSet.GetVGItem(id);
                if (item == null) continue;
                item.OnRButtonDoubleClick(e);
            }
        }

        public override void OnRButtonDown(MouseEventArgs e)
        {
            base.OnRButtonDown(e);
            // 反射消息
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            foreach (short id in subItemIDs)
            {
                VGIBase item = VGEditor.VGDataSet.GetVGItem(id);
                if (item == null) continue;
                item.OnRButtonDown(e);
            }
        }

        public override void OnRButtonUp(MouseEventArgs e)
        {
            base.OnRButtonUp(e);
            // 反射消息
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            foreach (short id in subItemIDs)
            {
                VGIBase item = VGEditor.VGDataSet.GetVGItem(id);
                if (item == null) continue;
                item.OnRButtonUp(e);
            }
        }

        public override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Every sub-item still receives the key even after one has handled it. The result is
            // true if the base or any sub-item returned true.
            bool handled = base.ProcessCmdKey(ref msg, keyData);

            // 反射消息
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            foreach (short id in subItemIDs)
            {
                VGIBase item = VGEditor.VGDataSet.GetVGItem(id);
                if (item == null) continue;
                // 如果子对象处理该键盘消息，则视该消息已经被处理，避免本文对象再次处理。
                if (item.ProcessCmdKey(ref msg, keyData) == true)
                    handled = true;
            }

            return handled;
        }

        public override void OnSetCursor()
        {
            base.OnSetCursor();
            // 反射消息
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            foreach (short id in subItemIDs)
            {
                VGIBase item = VGEditor.VGDataSet.GetVGItem(id);
                if (item == null) continue;
                // Each current-page item gets the chance to set its own cursor after the base has
                // set one.
                item.OnSetCursor();
            }
        }

        public override void OnPaintPanelScroll(object e)
        {
            base.OnPaintPanelScroll(e);
            // The buttons are recomputed from AutoScrollPosition so they stay over the document
            // while the panel scrolls.
            SetPageButtons();

           // 反射消息
            List<short> subItemIDs = GetSubItemsInSpecifiedPage(CurrPageIndex);
            foreach (short id in subItemIDs)
            {
                VGIBase item = VGEditor.VGDataSet.GetVGItem(id);
                if (item == null) continue;
                item.OnPaintPanelScroll(e);
            }
        }

        #endregion 绘画对象

        #region 序列化与反序列化

        // 通过网络协议进行反序列化
        public override void ReadFromNetworkPackage(Data package)
        {
            // The read order mirrors WriteToNetworkPackage from the editable flag onward. The type
            // code and ID written at the start are not read here. The field is set directly, so
            // the controls are not updated until Editable is assigned at the end.
            _editable = package.ReadBool();
            _isEditing = false;
            _fileName = package.ReadString();
            // This throws before any bytes are written if the received name resolves outside the
            // download folder.
            string savePath = GetDownloadSaveFilePath(_fileName);
            System.IO.File.WriteAllBytes(savePath, package.ReadBytes());    // 写文件
            // 打开文件，初始化图片文件
            OpenDocFileFromLocal(savePath);
            // 获取当前页
            CurrPageIndex = package.ReadInt();
            // The image that the capture later sets for a page resizes these bounds to the page
            // image.
            Bounds = package.ReadRectangle();
            // This replaces the map with the sender's, so PageToSubItems returns it instead of
            // building empty lists from the page count.
            _pageToSubItems = package.ReadInt2ShortList();

            // The controls' enabled state follows the editor's AllowUserControl, not the flag that
            // was just read.
            Editable = VGEditor.AllowUserControl;
        }

        // 请求逆序列，已获得字节流
        public override void WriteToNetworkPackage(Data package)
        {
            // 写协议类型。通过网络协议方式序列化，必须在开头写协议类型，以便于反序列化
            package.WriteInt((int)VGItemType);

            package.WriteShort(ID);
            package.WriteBool(_editable);
            package.WriteString(_fileName);
            package.WriteBytes(System.IO.File.ReadAllBytes(PathConst.DownloadSavePath + _fileName));
            // 写入当前页
            package.WriteInt(CurrPageIndex);
            package.WriteRectangle(Bounds);
            package.WriteInt2ShortList(PageToSubItems);
        }

        #endregion 序列化与反序列化

        #region 辅助函数

        // 生成下载目录下的文件路径，文件必须位于下载目录之内
        private static string GetDownloadSaveFilePath(string fileName)
        {
            // Appending "_" and taking the directory turns a DownloadSavePath such as "D:\save\"
            // into the full directory path "D:\save". This normalization assumes the path ends
            // with a separator.
            string baseDir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(PathConst.DownloadSavePath + "_"));
            // The trailing separator stops the prefix check from accepting a sibling folder such
            // as "D:\save2\".
            if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                baseDir += System.IO.Path.DirectorySeparatorChar;
            string fullPath = System.IO.Path.GetFullPath(PathConst.DownloadSavePath + fileName);
            // For example, the name "..\x.doc" resolves to "D:\x.doc" and is rejected. A name that
            // resolves to the folder itself fails the length check.
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) || fullPath.Length <= baseDir.Length)
                throw new System.IO.InvalidDataException("Invalid document file name: " + fileName);
            return fullPath;
        }
        
        // 生成标题栏区域
        private Rectangle GenTitleBounds()
        {
            // 生成标题栏的范围
            Rectangle titleBounds = Bounds;
            // This 30-pixel height matches the 30 tested in GenPageButtonBounds.
            titleBounds.Height = 30;
            return titleBounds;
        }

        // 生成翻页按钮的区域
        private void GenPageButtonBounds(out Rectangle first, out Rectangle prev, out Rectangle curr, out Rectangle next, out Rectangle last)
        {
            // Five 70x22 slots are laid out in a row, right-aligned 10 pixels inside Bounds.Right
            // and 5 pixels below the top. For example, with Bounds (100,50,800,600): right is 890
            // and left is 540, so the slots start at x = 540, 610, 680, 750 and 820.
            int w = 70, h = 22;

            Rectangle tb = Bounds;
            int right = tb.Right - 10, top = tb.Top + 5;
            int left = right - w * 5;
            first = new Rectangle(left, top, w, h);
            prev = first;
            prev.Offset(w, 0);
            curr = prev;
            curr.Offset(w, 0);
            next = curr;
            next.Offset(w, 0);
            last = next;
            last.Offset(w, 0);

            // 抑制漂移
            first.Offset(VGEditor.VGPaintPanel.AutoScrollPosition);
            // AutoScrollPosition is zero or negative while the panel is scrolled. Adding it
            // converts document coordinates into the panel client coordinates that the child
            // controls use.
            prev.Offset(VGEditor.VGPaintPanel.AutoScrollPosition);
            curr.Offset(VGEditor.VGPaintPanel.AutoScrollPosition);
            next.Offset(VGEditor.VGPaintPanel.AutoScrollPosition);
            last.Offset(VGEditor.VGPaintPanel.AutoScrollPosition);

            // 当对象绘制区域全部位于绘制范围外时，将按钮置于范围内
            if (first.Top < 0)
            {
                // When the row has scrolled above the view but the box's unscrolled bottom is
                // below 30, the row is pinned at y = 2 so it stays visible.
                if (Bounds.Bottom > 30)
                {
                    first.Y = prev.Y = curr.Y = next.Y = last.Y = 2;
                }
            }
        }
        
        // 设置本文档的页导航按钮
        private void SetPageButtons()
        {
            // Invoke is synchronous, so the controls exist and are positioned by the time the
            // caller continues, even off the UI thread.
            if (VGEditor.InvokeRequired)
            {
                VGEditor.Invoke(new MethodInvoker(SetPageButtons));
                return;
            }

            // 如果按钮不存在则创建
            if (_bnFirst == null)
            {
                // The controls are created once, start with the current Editable state, and are
                // added to the paint panel's own Controls.
                _bnFirst = new UI.Controls.Ctl_Button();
                _bnPrev = new UI.Controls.Ctl_Button();
                _bnNext = new UI.Controls.Ctl_Button();
                _bnLast = new UI.Controls.Ctl_Button();
                _cmbCurr = new ComboBox();

                _bnFirst.Text = "首页";
                _bnPrev.Text = "上页";
                _bnNext.Text = "下页";
                _bnLast.Text = "尾页";

                _bnFirst.Enabled = Editable;
                _bnPrev.Enabled = Editable;

                _cmbCurr.Enabled = Editable;
                _bnNext.Enabled = Editable;
                _bnLast.Enabled = Editable;

                // The buttons only change the combo box's index. Its SelectedIndexChanged handler
                // shows the page and raises the action.
                _bnFirst.Click += _bnFirst_Click;
                _bnPrev.Click += _bnPrev_Click;
                _bnNext.Click += _bnNext_Click;
                _bnLast.Click += _bnLast_Click;

                // DropDownList disallows typed text, so SelectedIndex is always an item index or
                // -1.
                _cmbCurr.DropDownStyle = ComboBoxStyle.DropDownList;
                _cmbCurr.SelectedIndexChanged += _cmbCurr_SelectedIndexChanged;

                VGEditor.VGPaintPanel.Controls.Add(_bnFirst);
                VGEditor.VGPaintPanel.Controls.Add(_bnPrev);
                VGEditor.VGPaintPanel.Controls.Add(_bnNext);
                VGEditor.VGPaintPanel.Controls.Add(_bnLast);
                VGEditor.VGPaintPanel.Controls.Add(_cmbCurr);
            }

            // 重新调整按钮位置
            Rectangle bb, pb, cb, nb, lb;
            GenPageButtonBounds(out bb, out pb, out cb, out nb, out lb);
            _bnFirst.Bounds = bb;
            _bnPrev.Bounds = pb;
            _bnNext.Bounds = nb;
            _bnLast.Bounds = lb;
            // The combo box sits 1 pixel lower and 2 pixels narrower on each side than its slot.
            // For example, slot (680,55,70,22) becomes (682,56,66,22).
            cb.Offset(0, 1);
            cb.Inflate(-2, 0);
            _cmbCurr.Bounds = cb;
        }

        /// <summary>
        /// 文档打开完毕之后更新当前页
        /// </summary>
        private void OpenDocFileCompleted()
        {
            // This callback can arrive from the DocCapture thread, so it reposts itself onto the
            // combo box's thread.
            if (_cmbCurr.InvokeRequired)
            {
                _cmbCurr.BeginInvoke(new MethodInvoker(OpenDocFileCompleted));
                return;
            }

            int pageCount = DocCapture.GetPageCount(PathConst.DownloadSavePath + _fileName);

            // The list is rebuilt only when the count differs. Reopening a file with the same page
            // count keeps the selection and shows no page.
            if (_cmbCurr.Items.Count != pageCount)
            {
                _cmbCurr.Items.Clear();

                for (int i = 1; i <= pageCount; ++i)
                {
                    // Labels are one-based ("1/5" to "5/5"), while the selected index stays
                    // zero-based.
                    _cmbCurr.Items.Add(i + "/" + pageCount);
                }
                // This selection fires SelectedIndexChanged, which shows the current page (the first
                // one for a new document) and raises a goto-page action.
                _cmbCurr.SelectedIndex = CurrPageIndex >= 0 && CurrPageIndex < pageCount ? CurrPageIndex : 0;
            }
        }

        private delegate void MI_SetPageComboBoxCurrSelectedIndex(int index);
        /// <summary>
        /// The assignment here fires SelectedIndexChanged, unlike ShowPage's detached path, so it
        /// also shows the page and raises a goto-page action. An out-of-range index is ignored.
        /// </summary>
        private void SetPageComboBoxCurrSelectedIndex(int index)
        {
            if (_cmbCurr.InvokeRequired)
            {
                // BeginInvoke is asynchronous, so the selection may change after this method has
                // returned.
                _cmbCurr.BeginInvoke(new MI_SetPageComboBoxCurrSelectedIndex(SetPageComboBoxCurrSelectedIndex), index);
            }
            else
            {
                if (index >= 0 && index < _cmbCurr.Items.Count)
                    _cmbCurr.SelectedIndex = index;
            }
        }
        #endregion 辅助函数

        #region 线程同步

        // 线程同步
        private delegate void DownloadFileEventhandler(string src, string des);

        private void DownloadFile(string src, string des)
        {
            // The download form calls OpenDocFileFromLocal with the finished file's path.
            Form_DownloadFile.Show(src, des, new Form_DownloadFile.DownloadFileCompleteEventHandler(OpenDocFileFromLocal));
        }

        #endregion

        #region 事件处理程序和句柄

        // 控件
        private UI.Controls.Ctl_Button _bnFirst;
        /// <summary>
        /// These controls live in the paint panel's control collection and are disposed in Dispose.
        /// </summary>
        private UI.Controls.Ctl_Button _bnPrev;
        private UI.Controls.Ctl_Button _bnNext;
        private UI.Controls.Ctl_Button _bnLast;
        private ComboBox _cmbCurr;

        // 当前文档文件名
        public string _fileName = null;

        // 翻页组合框的选择改变事件
        private void _cmbCurr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 occurs while the items are cleared or the selection is reset, and no page should
            // be shown for it.
            if (_cmbCurr.SelectedIndex == -1)
                return;
            // 由组合框发起的调整
            ShowPage(_cmbCurr.SelectedIndex);

            // 向VG引擎提交事件
            VGADocGotoPage action = new VGADocGotoPage();
            // The action carries this item's ID and the zero-based page index.
            action.DocItemID = ID;
            action.Page = _cmbCurr.SelectedIndex;
            VGEditor.RaiseVGAction(action);
        }

        private void _bnLast_Click(object sender, EventArgs e)
        {
            // With no pages this sets -1, which the handler ignores.
            _cmbCurr.SelectedIndex = _cmbCurr.Items.Count - 1;
        }

        private void _bnNext_Click(object sender, EventArgs e)
        {
            // Stops at the last item, so no index past the end is set.
            if (_cmbCurr.SelectedIndex < _cmbCurr.Items.Count - 1)
                ++_cmbCurr.SelectedIndex;
        }

        private void _bnPrev_Click(object sender, EventArgs e)
        {
            // Stops at the first item; at -1 (no selection) nothing changes.
            if (_cmbCurr.SelectedIndex > 0)
                --_cmbCurr.SelectedIndex;
        }

        private void _bnFirst_Click(object sender, EventArgs e)
        {
            // Selecting index 0 fires the handler and shows the first page.
            _cmbCurr.SelectedIndex = 0;
        }
        #endregion 事件处理程序和句柄
    }
}
