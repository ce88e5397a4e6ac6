/*
 * Shows a catalog tree as two dependent drop-down lists. Setting Catalog fills the first list with
 * the root's children, and each change of the first selection refills the second list from that
 * item's children. The tree comes from CatalogMgr's cache when it is present, or else from a
 * result event that the constructor subscribes to and OnHandleDestroyed removes. SelectedBigClass
 * and SelectedSmallClass read and write IDs, with 0 meaning no selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WelreNor.App;
using WelreNor.DataMgr;
using WelreNor.DataType;

namespace WelreNor.UI.Controls
{
	/// <summary>
	/// Two-level picker. The first list holds the root's children, and the second holds the
	/// children of the selected first item.
	/// </summary>
	public class Ctl_CatalogSelector : UserControl
	{
		private Catalog _catalog;
		private System.ComponentModel.IContainer components;
		private ComboBox _cbb1;
		private ComboBox _cbb2;
		private Label label1;
		private Label label2;
		
		
		public Catalog Catalog
		{
			get
			{
				return _catalog;
			}
			set
			{
				_catalog = value;
				_cbb1.Items.Clear();
				if (value != null)
				{
					foreach (Catalog cat in value.Children.Values)
					{
						_cbb1.Items.Add(cat);
					}
					// Selecting index 0 raises SelectedIndexChanged, which fills the second list.
					if (_cbb1.Items.Count > 0)
					{
						_cbb1.SelectedIndex = 0;
					}
				}
			}
		}
		public long SelectedBigClass
		{
			get
			{
				Catalog cat = _cbb1.SelectedItem as Catalog;
				if (cat != null)
				{
					return cat.CatalogID;
				}
				else
				{
					return 0;
				}
			}
			// Set this before SelectedSmallClass, because changing the first list refills the
			// second and selects its first item. An unknown ID leaves the selection unchanged.
			set
			{
				// The scan does not stop at a match, so if two items share an ID, the last one is
				// selected.
				foreach (object item in _cbb1.Items)
				{
					if (item is Catalog && (item as Catalog).CatalogID == value)
					{
						_cbb1.SelectedItem = item;
					}
				}
			}
		}
		public long SelectedSmallClass
		{
			get
			{
				Catalog cat = _cbb2.SelectedItem as Catalog;
				if (cat != null)
				{
					return cat.CatalogID;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				// Only children of the current first selection are searched, so an ID from another
				// branch leaves the second list unchanged.
				foreach (object item in _cbb2.Items)
				{
					if (item is Catalog && (item as Catalog).CatalogID == value)
					{
						_cbb2.SelectedItem = item;
					}
				}
			}
		}


		public Ctl_CatalogSelector()
		{
			InitializeComponent();

			// If the catalog is not cached and the app is initialised, it is requested and the
			// reply fills the lists. Otherwise the lists stay empty.
			if (CatalogMgr.Catalog == null)
			{
				if (Apps.HasInitialed)
				{
					Apps.E_Misc.OnGetCatalogResult += new WelreNor.App.Event.E_Misc.GetCatalogResultEventHandler(E_Misc_OnGetCatalogResult);
					Apps.F_Misc.GetCatalog();
				}
			}
			else
			{
				Catalog = CatalogMgr.Catalog;
			}
		}

		/// <summary>
		/// Unsubscribes so a destroyed control no longer receives catalog results.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);

			if (Apps.HasInitialed)
			{
				// A new delegate instance still removes the one added in the constructor, because
				// delegates compare equal by target and method.
				Apps.E_Misc.OnGetCatalogResult -= new WelreNor.App.Event.E_Misc.GetCatalogResultEventHandler(E_Misc_OnGetCatalogResult);
			}
		}

		void E_Misc_OnGetCatalogResult(WelreNor.DataType.Catalog catalog)
		{
			// A result replaces the whole tree and reselects the first item, which drops any
			// selection that was already made.
			Catalog = catalog;
		}

		private void _cbb1_SelectedIndexChanged(object sender, EventArgs e)
		{
			_cbb2.Items.Clear();

			Catalog cat = _cbb1.SelectedItem as Catalog;
			if (cat != null)
			{
				foreach (Catalog c in cat.Children.Values)
				{
					_cbb2.Items.Add(c);
				}
			}

			// With no children, the second list stays empty and SelectedSmallClass returns 0.
			if (_cbb2.Items.Count > 0)
			{
				_cbb2.SelectedIndex = 0;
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
		/// The first list is anchored to the top and the second to the bottom, and both stretch
		/// with the width. DropDownList style allows only existing items to be picked.
		/// </summary>
		private void InitializeComponent()
		{
			this._cbb1 = new System.Windows.Forms.ComboBox();
			this._cbb2 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _cbb1
			// 
			this._cbb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._cbb1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cbb1.FormattingEnabled = true;
			this._cbb1.Location = new System.Drawing.Point(70, 3);
			this._cbb1.Name = "_cbb1";
			this._cbb1.Size = new System.Drawing.Size(244, 20);
			this._cbb1.TabIndex = 0;
			this._cbb1.SelectedIndexChanged += new System.EventHandler(this._cbb1_SelectedIndexChanged);
			// 
			// _cbb2
			// 
			this._cbb2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._cbb2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cbb2.FormattingEnabled = true;
			this._cbb2.Location = new System.Drawing.Point(70, 35);
			this._cbb2.Name = "_cbb2";
			this._cbb2.Size = new System.Drawing.Size(244, 20);
			this._cbb2.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(0, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "所属大类：";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(0, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "所属小类：";
			// 
			// Ctl_CatalogSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this._cbb2);
			this.Controls.Add(this._cbb1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "Ctl_CatalogSelector";
			this.Size = new System.Drawing.Size(314, 61);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
