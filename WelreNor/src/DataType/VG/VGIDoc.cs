/*
 * Shows a multi-page document as a picture item on the drawing panel. Setting SourceFilePath
 * copies or downloads the file into the local download folder, DocCapture opens it, and ShowPage
 * renders one page into Image. Five controls (first, previous, page list, next, last) sit on the
 * panel, and every button only moves the combo box selection; the combo box handler calls ShowPage
 * and raises a goto-page action whose undo returns to the previous page. Child items are grouped
 * per page by ID, and painting, mouse, key, cursor and scroll events are passed on only to the
 * items of the current page.
 */
using WelreNor.Misc;
using WelreNor.UI;
using WelreNor.UI.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace WelreNor.DataType.VG {
	/// <summary>
	/// 文档类
	/// </summary>
	public class VGIDoc : VGIPic {
		#region 页面管理
		/// <summary>
		/// Maps a zero-based page index to the IDs of child items placed on that page; each ID is
		/// looked up in VGEditor.VGDataSet whenever painting or an event is forwarded.
		/// </summary>
		Dictionary<int, List<short>> _pageToSubItems;

		/// <summary>
		/// 不公开的字段可以免于网络传输的序列化
		/// </summary>
		public Dictionary<int, List<short>> PageToSubItems {
			get {
				// Built lazily when null or empty, with one empty list per page as counted by
				// DocCapture for the local file, so a 3-page document gets keys 0, 1 and 2. A
				// document that reports zero pages yields a fresh empty map on every read.
				if (_pageToSubItems == null || _pageToSubItems.Count == 0) {
					_pageToSubItems = new Dictionary<int, List<short>>();
					var count = DocCapture.GetPageCount(_localDocFilePath);
					for (int i = 0; i < count; i++) {
						_pageToSubItems.Add(i, new List<short>());
					}
				}
				return _pageToSubItems;
			}
		}

		public bool AddSubItem(short itemID) {
			// An item is attached to the page currently shown. The document's own ID is refused,
			// and nothing is added while CurrPageIndex is not a key, such as the initial -1.
			// Duplicates are not checked, so adding one ID twice stores it twice and forwards
			// events to it twice.
			if (itemID != this.ID && PageToSubItems.ContainsKey(CurrPageIndex)) {
				PageToSubItems[CurrPageIndex].Add(itemID);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 获取指定页面上的子项ID列表
		/// </summary>
		public List<short> GetSubItemsInSpecifiedPage(int pageIndex) {
			if (PageToSubItems.ContainsKey(pageIndex)) {
				// Returns a copy, so a caller iterating the result is unaffected if the page's
				// list changes during event forwarding.
				return new List<short>(PageToSubItems[pageIndex]);
			}
			return new List<short>();
		}

		/// <summary>
		/// 获取当前文档的页面数量。
		/// </summary>
		public int PageCount {
			get {
				// Reads the field rather than PageToSubItems, so it never triggers the lazy build
				// and stays 0 until the map has been built or received.
				if (_pageToSubItems != null) {
					return _pageToSubItems.Count;
				}
				return 0;
			}
		}

		/// <summary>
		/// -1 means no page has been shown yet.
		/// </summary>
		int _CurrPageIndex = -1;
		int LastShownPageIndex = -1;	// 前一个显示的页面，用于撤销文档页面操作

		/// <summary>
		/// 当前显示的页面序号
		/// </summary>
		public int CurrPageIndex {
			get { return _CurrPageIndex; }
			set {
				Console.WriteLine("设置新的页面：" + value);
				// Only a real change moves the old value into LastShownPageIndex. For example,
				// going from 0 to 3 and then setting 3 again leaves LastShownPageIndex at 0.
				if (_CurrPageIndex != value) {
					LastShownPageIndex = _CurrPageIndex;
					_CurrPageIndex = value;
				}
			}
		}
		#endregion

		#region 属性
		/// <summary>
		/// 要显示的文档地址
		/// </summary>
		string _sourceFilePath;
		public string SourceFilePath {
			get { return _sourceFilePath; }
			set {
				_sourceFilePath = value;
				// 获取文档在本地保存的路径
				var downloadSavePath = PathConst.DownloadSavePath;
				LocalDocFilePath = downloadSavePath + Path.GetFileName(value);
				// 如果本地已有该文件
				if (File.Exists(LocalDocFilePath)) {
					OpenDocFileFromLocal(LocalDocFilePath);
					return;
				}
				// 如果是网络文件，则先要从网络上将其下载到本地
				if (value.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase)) {
					// Downloading shows a form, so the call is posted to the editor's UI thread.
					// The download form then calls OpenDocFileFromLocal with the local path.
					if (VGEditor.InvokeRequired) {
						VGEditor.BeginInvoke(new DownloadFileEventhandler(DownloadFile), value, LocalDocFilePath);
					} else {
						DownloadFile(value, LocalDocFilePath);
					}
				}
				// 否则直接从本地的路径打开
				else {
					File.Copy(value, LocalDocFilePath, true);
					OpenDocFileFromLocal(LocalDocFilePath);
				}
			}
		}
		#endregion

		/// <summary>
		/// 文档保存在本地的路径
		/// </summary>
		string _localDocFilePath;
		public string LocalDocFilePath {
			get { return _localDocFilePath; }
			set { _localDocFilePath = value; }
		}

		#region 控件
		Ctl_Button _bnFirst;
		Ctl_Button _bnPrev;
		Ctl_Button _bnNext;
		Ctl_Button _bnLast;
		ComboBox _cmbCurr;
		#endregion

		#region 球体接口
		/// <summary>
		/// Every new Bounds also repositions the page controls, so they follow the document's
		/// top-right corner.
		/// </summary>
		[XmlIgnore]
		public override Rectangle Bounds {
			get {
				return base.Bounds;
			}
			set {
				base.Bounds = value;
				SetPageButtons();
			}
		}

		[XmlIgnore]
		public override Image Image {
			get {
				return base.Image;
			}
			set {
				// A null image shows a message box but is still assigned. Only a non-null image
				// resizes Bounds to the image size, and through the Bounds setter this moves the
				// page controls too.
				if (value == null) {
					Form_MessageBox.Show("图片为空");
				}
				base.Image = value;
				if (value != null) {
					Bounds = new Rectangle(Bounds.Location, value.Size);
				}
			}
		}

		public override VGIType VGItemType {
			get {
				return VGIType.Doc;
			}
		}

		/// <summary>
		/// 文档的外观、交互动作的改变，都取决于图元是不是可编辑状态。
		/// </summary>
		public override bool Editable {
			get {
				return base.Editable;
			}

			set {
				base.Editable = value;
				// 设置页面切换按钮的可编辑属性
				if (_bnFirst != null) {
					_bnFirst.Enabled = _bnPrev.Enabled = _cmbCurr.Enabled = _bnNext.Enabled = _bnLast.Enabled = value;
				}
			}
		}
		#endregion

		public VGIDoc(IVGEditor paintPanel, short id) : base(paintPanel, id) {
			SetPageButtons(); // 创建按钮让用户可以操控文档页面的显示，按钮对象出如此之早创建的好处是，可以让实际绘制图元时，按钮就已经显示在绘图面板上了
							  // 默认显示第0页
			if (PageCount > 0) {
				CurrPageIndex = 0;
				ShowPage(0);
			}
		}

		#region 显示页面
		/// <summary>
		/// 该事件类似于：_cmbCurr_SelectedIndexChanged ，当用户从ComboBox中选中新的页面时会触发该事件
		/// </summary>
		/// <param name="pageIndex"></param>
		delegate void ShowPageEventHander(int pageIndex);
		public void ShowPage(int pageIndex) {
			// When called from another thread, the method posts itself to the UI thread and
			// returns at once, so the page may not be shown yet when it returns.
			if (VGEditor.InvokeRequired) {
				VGEditor.BeginInvoke(new ShowPageEventHander(this.ShowPage), pageIndex);
			} else {
				CurrPageIndex = pageIndex;
				VGEditor.VGPaintPanel.Focus();
				// A null capture keeps the previous image on screen, even though CurrPageIndex has
				// already moved.
				var image = DocCapture.CapturePage(LocalDocFilePath, CurrPageIndex);
				if (image != null) {
					Image = image;
				}
				if (pageIndex >= 0 && pageIndex < _cmbCurr.Items.Count) {
					// The handler is detached while the combo box is synced, because the handler
					// raises an undoable action. Without this, showing a page from code would
					// record it as a user page change.
					_cmbCurr.SelectedIndexChanged -= _cmbCurr_SelectedIndexChanged;
					_cmbCurr.SelectedIndex = pageIndex;
					_cmbCurr.SelectedIndexChanged += _cmbCurr_SelectedIndexChanged;
				}
			}
		}
		#endregion
		#region 释放
		public override void Dispose() {
			base.Dispose();
			// The controls must be disposed on the thread that created them, so a call from
			// another thread posts the whole Dispose to that thread.
			if (_bnFirst != null && _bnFirst.InvokeRequired) {
				_bnFirst.BeginInvoke(new MethodInvoker(Dispose));
			} else {
				if (_bnFirst != null) {
					_bnFirst.Dispose();
					_bnPrev.Dispose();
					_bnNext.Dispose();
					_bnLast.Dispose();
					_cmbCurr.Dispose();
				}
			}
		}
		#endregion

		#region OnPaint
		public override void OnPaint(Graphics g) {
			base.OnPaint(g);
			// A zero width or height skips everything after the base picture, including the child
			// items.
			if (Bounds.Width * Bounds.Height == 0) {
				return;
			}
			// 标题背景
			Rectangle rcTitle = GenTitleBounds();
			// The top 30 pixels become a title strip filled with a vertical gold gradient.
			using (var tbBack = new System.Drawing.Drawing2D.LinearGradientBrush(rcTitle, Color.FromArgb(244, 222, 1), Color.FromArgb(211, 176, 0), 90f)) {
				g.FillRectangle(tbBack, rcTitle);
			}
			// 边框
			using (var pen = new Pen(Color.FromArgb(211, 176, 0), 3f)) {
				Rectangle rect = Bounds;
				// The right edge of the 3-pixel border is moved 2 pixels to the left.
				rect.Width -= 2;
				g.DrawRectangle(pen, rect);
			}
			// 文档名称
			var docName = string.Format("文档《{0}》", Path.GetFileName(LocalDocFilePath));
			// The document's file name is drawn 10 pixels right of and below the title strip's
			// corner.
			var pt = GenTitleBounds().Location;
			pt.Offset(10, 10);
			g.DrawString(docName, SystemFonts.CaptionFont, Brushes.Black, pt);

			// 该文档上的子项
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			// Children of the current page are painted after the document, so they appear on top
			// of the page image.
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					item.OnPaint(g);
				}
			}
		}
		#endregion

		/// <summary>
		/// Never reports a hit for a selection area, so area selection never picks up the document.
		/// </summary>
		public override bool HitTest(Rectangle selectedArea) {
			return false;
		}

		#region 鼠标、键盘事件
		// 文档和子项都能处理鼠标滚轮，经过测试，一次滚动事件文档和子项只能处理一个，不存在文档和子项同时处理的情况。如果存在，则要将文档放到最后处理，将子项放到前面先处理。
		public override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);
			SetPageButtons();	// 确保在滚动面板时，使按钮与图片保持不动
								// 让该图片上的子项也处理滚轮动作
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					item.OnMouseWheel(e);
				}
			}
		}

		/// <summary>
		/// Each mouse handler below follows the same pattern: the document handles the event first,
		/// then each child on the current page does. IDs that are no longer in the data set are
		/// skipped.
		/// </summary>
		public override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			// 让该图片上的子项也处理鼠标动作
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					item.OnMouseMove(e);
				}
			}
		}

		public override void OnLButtonClick(MouseEventArgs e) {
			base.OnLButtonClick(e);
			// 让该图片上的子项也处理鼠标动作
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					item.OnLButtonClick(e);
				}
			}
		}

		public override void OnLButtonDoubleClick(MouseEventArgs e) {
			base.OnLButtonDoubleClick(e);
			// 让该图片上的子项也处理鼠标动作
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					item.OnLButtonDoubleClick(e);
				}
			}
		}

		public override void OnLButtonDown(MouseEventArgs e) {
			base.OnLButtonDown(e);
			// 让该图片上的子项也处理鼠标动作
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					item.OnLButtonDown(e);
				}
			}
		}

		public override void OnLButtonUp(MouseEventArgs e) {
			base.OnLButtonUp(e);
			// 让该图片上的子项也处理鼠标动作
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					item.OnLButtonUp(e);
				}
			}
		}

		public override void OnRButtonClick(MouseEventArgs e) {
			base.OnRButtonClick(e);
			// 让该图片上的子项也处理鼠标动作
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					item.OnRButtonClick(e);
				}
			}
		}

		public override void OnRButtonDoubleClick(MouseEventArgs e) {
			base.OnRButtonDoubleClick(e);
			// 让该图片上的子项也处理鼠标动作
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					item.OnRButtonDoubleClick(e);
				}
			}
		}

		public override void OnRButtonDown(MouseEventArgs e) {
			base.OnRButtonDown(e);
			// 让该图片上的子项也处理鼠标动作
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					item.OnRButtonDown(e);
				}
			}
		}

		public override void OnRButtonUp(MouseEventArgs e) {
			base.OnRButtonUp(e);
			// 让该图片上的子项也处理鼠标动作
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					item.OnRButtonUp(e);
				}
			}
		}

		public override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// Every child receives the key even after another has handled it. The result is true
			// if the document or any child handled it.
			var ret = base.ProcessCmdKey(ref msg, keyData);
			// 让该图片上的子项也处理按键动作
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					if (item.ProcessCmdKey(ref msg, keyData)) {
						ret = true;
					}
				}
			}
			return ret;
		}

		public override void OnSetCursor() {
			base.OnSetCursor();
			// 让该图片上的子项也处理鼠标动作
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					item.OnSetCursor();
				}
			}
		}

		public override void OnPaintPanelScroll(object e) {
			// Scrolling changes AutoScrollPosition, so the controls are placed again before the
			// event is forwarded to the children.
			base.OnPaintPanelScroll(e);
			SetPageButtons();
			List<short> subItemsInCurrPage = GetSubItemsInSpecifiedPage(CurrPageIndex);
			foreach (var itemID in subItemsInCurrPage) {
				VGIBase item = VGEditor.VGDataSet.GetVGItem(itemID);
				if (item != null) {
					item.OnPaintPanelScroll(e);
				}
			}
		}
		#endregion

		#region ReadFromNetworkPackage
		public override void ReadFromNetworkPackage(Data package) {
			// 下面的顺序要和 WriteNetworkPackage 中的写入顺序一样。
			this._editable = package.ReadBool();
			// _editable is set directly and _isEditing is cleared without going through the
			// Editable setter. The setter runs at the end, so the controls follow the local user's
			// permission.
			_isEditing = false;
			// This starts opening, downloading or copying the file. CurrPageIndex is set
			// afterwards, so the completion callback can select that page if it runs later.
			SourceFilePath = package.ReadString();
			CurrPageIndex = package.ReadInt();
			this.Bounds = package.ReadRectangle();
			// The received map replaces the field directly and skips the lazy per-page build.
			this._pageToSubItems = package.ReadInt2ShortList();
			// 该属性是界面属性，需要响应理性授权的控制。
			this.Editable = VGEditor.AllowUserControl;
		}
		#endregion

		#region WriteToNetworkPackage
		/// <summary>
		/// PageToSubItems is read through the property, so an empty map is rebuilt from the page
		/// count before it is sent.
		/// </summary>
		public override void WriteToNetworkPackage(Data package) {
			// 先要写入图元数据类型的编码
			package.WriteInt((int)VGItemType);
			// 然后写入图元的编号
			package.WriteShort(ID);
			// 下面的顺序要和 ReadFromNetworkPackage 中的读取顺序一样。
			package.WriteBool(this._editable);
			package.WriteString(SourceFilePath);
			package.WriteInt(CurrPageIndex);
			package.WriteRectangle(Bounds);
			package.WriteInt2ShortList(this.PageToSubItems);
		}
		#endregion

		#region 辅助函数
		/// <summary>
		/// The top 30 pixels of Bounds at full width, which also holds the row of page controls.
		/// </summary>
		Rectangle GenTitleBounds() {
			Rectangle rc = Bounds;
			rc.Height = 30;
			return rc;
		}

		void GenPageButtonBounds(out Rectangle first, out Rectangle prev, out Rectangle curr, out Rectangle next, out Rectangle last) {
			int width = 70;
			int height = 22;
			Rectangle rc = Bounds;
			int right = rc.Right - 10;

			int top = rc.Top + 5;

			// Five 70-pixel slots end 10 pixels left of the right edge. For Bounds.Right 800, the
			// first slot starts at 800-10-350 = 440, followed by 510, 580, 650 and 720, all 5
			// pixels below the top.
			int left = right - (width * 5);
			first = new Rectangle(left, top, width, height);

			prev = first; prev.Offset(width, 0);
			curr = prev; curr.Offset(width, 0);
			next = curr; next.Offset(width, 0);
			last = next; last.Offset(width, 0);

			//滚动画面的数值，一直为负值
			first.Offset(VGEditor.VGPaintPanel.AutoScrollPosition);
			prev.Offset(VGEditor.VGPaintPanel.AutoScrollPosition);
			curr.Offset(VGEditor.VGPaintPanel.AutoScrollPosition);
			next.Offset(VGEditor.VGPaintPanel.AutoScrollPosition);
			last.Offset(VGEditor.VGPaintPanel.AutoScrollPosition);

			// When the row would sit above the panel and Bounds.Bottom is greater than 30, the row
			// is pinned at y=2 so it stays visible.
			if (first.Top < 0) {//原图置顶出去的时候，按钮才需要保持不动。如果图片原来就因置底的关系，而坐标为负数，则on动按钮的位置
				if (Bounds.Bottom > 30) {
					first.Y = prev.Y = curr.Y = next.Y = last.Y = 2;
				}
			}
		}

		void SetPageButtons() {
			// Uses a synchronous Invoke, so the controls exist and are placed before a call from
			// another thread returns.
			if (VGEditor.InvokeRequired) { VGEditor.Invoke(new MethodInvoker(SetPageButtons)); return; }

			// Controls are created and added to the paint panel on the first call only; later
			// calls just move them.
			if (_bnFirst == null) {
				_bnFirst = new Ctl_Button();
				_bnPrev = new Ctl_Button();
				_bnNext = new Ctl_Button();
				_bnLast = new Ctl_Button();
				_cmbCurr = new ComboBox();

				_bnFirst.Text = "首页"; _bnPrev.Text = "上页"; _bnNext.Text = "下页"; _bnLast.Text = "尾页";
				// Enabled follows Editable when the controls are created; later changes come
				// through the Editable setter.
				_bnFirst.Enabled = Editable; _bnPrev.Enabled = Editable; _cmbCurr.Enabled = Editable; _bnNext.Enabled = Editable; _bnLast.Enabled = Editable;
				_bnFirst.Click += _bnFirst_Click; _bnPrev.Click += _bnPrev_Click; _bnNext.Click += _bnNext_Click; _bnLast.Click += _bnLast_Click;
				_cmbCurr.DropDownStyle = ComboBoxStyle.DropDownList;
				_cmbCurr.SelectedIndexChanged += _cmbCurr_SelectedIndexChanged;

				VGEditor.VGPaintPanel.Controls.Add(_bnFirst);
				VGEditor.VGPaintPanel.Controls.Add(_bnPrev);
				VGEditor.VGPaintPanel.Controls.Add(_bnNext);
				VGEditor.VGPaintPanel.Controls.Add(_bnLast);
				VGEditor.VGPaintPanel.Controls.Add(_cmbCurr);
			}

			Rectangle rcFirst, rcPrev, rcCurr, rcNext, rcLast;
			GenPageButtonBounds(out rcFirst, out rcPrev, out rcCurr, out rcNext, out rcLast);// 产生按钮位置
			_bnFirst.Bounds = rcFirst;
			_bnPrev.Bounds = rcPrev;
			_bnNext.Bounds = rcNext;
			_bnLast.Bounds = rcLast;
			// 组合框是稍微偏下点的，所以有以下动作
			rcCurr.Offset(0, 1);
			rcCurr.Inflate(-2, 0);
			_cmbCurr.Bounds = rcCurr;
		}

		void OpenDocFileFromLocal(string localFileName) {
			DocCapture.OpenFile(localFileName, OpenDocFileCompleted);
		}

		/// <summary>
		/// DocCapture calls this when opening finishes, and the method posts itself to the combo
		/// box's thread.
		/// </summary>
		void OpenDocFileCompleted() {
			if (_cmbCurr.InvokeRequired) {
				_cmbCurr.BeginInvoke(new MethodInvoker(OpenDocFileCompleted));
			} else {
				int pageCount = DocCapture.GetPageCount(_localDocFilePath);
				// The list is rebuilt only when the item count differs from the page count, with
				// entries from 1/5 to 5/5. Setting SelectedIndex fires the handler, which shows
				// the page and raises a goto-page action. A CurrPageIndex out of range, including
				// -1, falls back to page 0.
				if (_cmbCurr.Items.Count != pageCount) {
					_cmbCurr.Items.Clear();
					for (int page = 1; page <= pageCount; page++) {
						_cmbCurr.Items.Add(page.ToString() + "/" + pageCount.ToString());
					}
					_cmbCurr.SelectedIndex = CurrPageIndex >= 0 && CurrPageIndex < pageCount ? CurrPageIndex : 0;
				}
			}
		}

		delegate void MI_SetPageComboBoxCurrSelectedIndex(int index);
		void SetPageComboBoxCurrSelectedIndex(int index) {
			if (_cmbCurr.InvokeRequired) {
				_cmbCurr.BeginInvoke(new MI_SetPageComboBoxCurrSelectedIndex(SetPageComboBoxCurrSelectedIndex), index);
			} else {
				// Indexes out of range are ignored. The handler stays attached, so an accepted
				// index also shows the page and raises an action.
				if (index >= 0 && index < _cmbCurr.Items.Count) {
					_cmbCurr.SelectedIndex = index;
				}
			}
		}

		delegate void DownloadFileEventhandler(string src, string des);
		void DownloadFile(string src, string des) {
			// The download form receives OpenDocFileFromLocal as its completion callback, so
			// opening follows the download.
			Form_DownloadFile.Show(src, des, OpenDocFileFromLocal);
		}
		#endregion

		#region 事件
		private void _cmbCurr_SelectedIndexChanged(object sender, EventArgs e) {
			// -1 occurs when no item is selected, for example after the list is cleared, and it is
			// ignored.
			if (_cmbCurr.SelectedIndex == -1) { return; }
			ShowPage(_cmbCurr.SelectedIndex);

			// The action goes to the selected page, and the undo action returns to
			// LastShownPageIndex, which ShowPage has just set. For example, moving from page 2 to
			// 5 records goto 5 with undo goto 2. Starting from no page, the undo page is -1.
			VGADocGotoPage action = new VGADocGotoPage();
			action.DocItemID = ID;
			action.Page = _cmbCurr.SelectedIndex;

			VGADocGotoPage undoAction = new VGADocGotoPage();
			undoAction.DocItemID = ID;
			undoAction.Page = LastShownPageIndex;

			VGEditor.RaiseVGAction(action, undoAction);
			Console.WriteLine("保存新的页面：" + action.Page);
		}

		private void _bnLast_Click(object sender, EventArgs e) {
			// Each button only changes the combo box selection, and the handler switches the page
			// and records the action.
			_cmbCurr.SelectedIndex = _cmbCurr.Items.Count - 1;
		}

		private void _bnNext_Click(object sender, EventArgs e) {
			// Does nothing on the last page; the increment goes through the setter and fires the
			// handler.
			if (_cmbCurr.SelectedIndex < _cmbCurr.Items.Count - 1) {
				_cmbCurr.SelectedIndex++;
			}
		}

		private void _bnPrev_Click(object sender, EventArgs e) {
			// Does nothing on page 0.
			if (_cmbCurr.SelectedIndex > 0) {
				_cmbCurr.SelectedIndex--;
			}
		}

		private void _bnFirst_Click(object sender, EventArgs e) {
			// Jumps to page 0 through the combo box handler.
			_cmbCurr.SelectedIndex = 0;
		}
		#endregion
	}
}
