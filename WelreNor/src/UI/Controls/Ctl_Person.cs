/*
 * A WinForms control that edits one Person record. Setting Person fills the text boxes and combo
 * boxes. Reading it builds a Person from their trimmed text, along with an ID held in a private
 * field. Leave handlers tidy the contact fields when focus moves away: spaces are stripped,
 * full-width semicolons become ASCII ones, and entries are rebuilt.
 * CheckDataValid_ShowWarningMsgbox is a separate call and only checks the name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using WelreNor.Misc;
using WelreNor.DataType.ERP.User;

namespace WelreNor.UI.Controls
{
	public class Ctl_Person : UserControl
	{
		/// <summary>
		/// ID of the last Person assigned, kept so the getter can return it; reset to 0 when null
		/// is assigned.
		/// </summary>
		private long _ID;
		private System.ComponentModel.IContainer components;

		#region 人员
		private Ctl_TextBox _tbName;
		private Label label17;
		private Ctl_TextBox _tbNote;
		private Label label15;
		private Ctl_TextBox _tbSkype;
		private Label label14;
		private Ctl_TextBox _tbMSN;
		private Label label13;
		private Ctl_TextBox _tbQQ;
		private Label label12;
		private Ctl_TextBox _tbEmail;
		private Label label11;
		private Ctl_TextBox _tbPhone;
		private Label label10;
		private ComboBox _cbbSex;
		private Label label9;
		private ComboBox _tbCountry;
		private Label label8;
		private Ctl_TextBox _tbMobile;
		private Label label3;
		private Label label2;
		private Ctl_TextBox _tbAddr;
		private Label label1;
		private Ctl_TextBox _tbCompanyName;
		private Label label4;
		#endregion
		private Label label5;
		private Label label6;
		private Label label16;
		private Ctl_TextBox _tbFax;
		private Label label7;
		private Ctl_TextBox _tbWebsite;
		private Label label18;


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Person Person
		{
			// Builds a new Person on every read, so changing the returned object does not change
			// the control; each value is trimmed, so " Li " comes back as "Li".
			get
			{
				Person person = new Person();
				person.ID = _ID;
				person.Name = _tbName.Text.Trim();
				person.Sex = _cbbSex.Text.Trim();
				person.Mobile = _tbMobile.Text.Trim();
				person.QQ = _tbQQ.Text.Trim();
				person.Email = _tbEmail.Text.Trim();
				person.Phone = _tbPhone.Text.Trim();
				person.Fax = _tbFax.Text.Trim();
				person.Website = _tbWebsite.Text.Trim();
				person.Skype = _tbSkype.Text.Trim();
				person.Country = _tbCountry.Text.Trim();
				person.Addr = _tbAddr.Text.Trim();
				person.MSN = _tbMSN.Text.Trim();
				person.CompanyName = _tbCompanyName.Text.Trim();
				person.Note = _tbNote.Text.Trim();
				return person;
			}
			set
			{
				if (value != null)
				{
					_ID = value.ID;
					_tbName.Text = value.Name;
					_cbbSex.Text = value.Sex;
					_tbMobile.Text = value.Mobile;
					_tbQQ.Text = value.QQ;
					_tbEmail.Text = value.Email;
					_tbPhone.Text = value.Phone;
					_tbFax.Text = value.Fax;
					_tbWebsite.Text = value.Website;
					_tbSkype.Text = value.Skype;
					_tbCountry.Text = value.Country;
					_tbAddr.Text = value.Addr;
					_tbMSN.Text = value.MSN;
					_tbCompanyName.Text = value.CompanyName;
					_tbNote.Text = value.Note;
				}
				else
				{
					// Assigning null blanks every field and clears the ID.
					_ID = 0;
					_tbName.Text = null;
					_cbbSex.Text = null;
					_tbMobile.Text = null;
					_tbQQ.Text = null;
					_tbEmail.Text = null;
					_tbPhone.Text = null;
					_tbFax.Text = null;
					_tbWebsite.Text = null;
					_tbSkype.Text = null;
					_tbCountry.Text = null;
					_tbAddr.Text = null;
					_tbMSN.Text = null;
					_tbCompanyName.Text = null;
					_tbNote.Text = null;
				}
			}
		}


		public Ctl_Person()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows a message and returns false only when the name is empty or whitespace; no other
		/// field is checked.
		/// </summary>
		public bool CheckDataValid_ShowWarningMsgbox()
		{
			if (string.IsNullOrEmpty(_tbName.Text.Trim()))
			{
				MessageBox.Show(this, "姓名不能为空！");
				return false;
			}
			return true;
		}


		private void _tbNote_MouseDown(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Shared by the Skype, MSN, QQ, Phone, Fax and Website boxes. For example "123；456 "
		/// becomes "123;456", splits into "123" and "456", and is rewritten as "123;  456;  ".
		/// </summary>
		private void _textBox_Leave(object sender, EventArgs e)
		{
			TextBox tb = sender as TextBox;
			tb.Text = tb.Text.Replace(" ", null).Replace("；", ";");

			string isNotQQ = null;
			string[] qqs = tb.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string qq in qqs)
			{
				// Only the QQ box validates its entries; for the other boxes isNotQQ stays null.
				if (sender == _tbQQ && !StringCheck.IsQQ(qq))
				{
					isNotQQ = qq;
					break;
				}
			}
			if (isNotQQ != null)
			{
				// The first bad entry is selected and the text is left unjoined, so the user can
				// correct it in place.
				tb.Focus();
				tb.SelectionStart = tb.Text.IndexOf(isNotQQ);
				tb.SelectionLength = isNotQQ.Length;
				MessageBox.Show(this, isNotQQ + " 格式错误！");
				return;
			}

			string s = "";
			foreach (string qq in qqs)
			{
				// Each entry ends with ";" plus two spaces; on the next Leave the spaces are
				// stripped and empty pieces dropped, so repeating the step gives the same text.
				s += qq + ";  ";
			}
			tb.Text = s;
		}
		/// <summary>
		/// Replaces the text with the addresses EmailExtractor finds, joined by ";".
		/// </summary>
		private void _tbEmail_Leave(object sender, EventArgs e)
		{
			TextBox tb = sender as TextBox;
			tb.Text = tb.Text.Replace(" ", null).Replace("；", ";");

			string[] emails = EmailExtractor.ExtractEmails(_tbEmail.Text);
			_tbEmail.Text = ConvertEx.ToString(emails, ";");
		}
		/// <summary>
		/// Replaces the text with the numbers PhoneNumberExtractor finds, joined by ";".
		/// </summary>
		private void _tbMobile_Leave(object sender, EventArgs e)
		{
			TextBox tb = sender as TextBox;
			tb.Text = tb.Text.Replace(" ", null).Replace("；", ";");

			string[] tels = PhoneNumberExtractor.ExtractPhoneNumbers(_tbMobile.Text);
			_tbMobile.Text = ConvertEx.ToString(tels, ";");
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
		/// Sizes, positions and label texts come from the resource file; this method also wires
		/// each Leave handler to its box.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ctl_Person));
			_tbName = new WelreNor.UI.Controls.Ctl_TextBox();
			label17 = new System.Windows.Forms.Label();
			_tbNote = new WelreNor.UI.Controls.Ctl_TextBox();
			label15 = new System.Windows.Forms.Label();
			_tbSkype = new WelreNor.UI.Controls.Ctl_TextBox();
			label14 = new System.Windows.Forms.Label();
			_tbMSN = new WelreNor.UI.Controls.Ctl_TextBox();
			label13 = new System.Windows.Forms.Label();
			_tbQQ = new WelreNor.UI.Controls.Ctl_TextBox();
			label12 = new System.Windows.Forms.Label();
			_tbEmail = new WelreNor.UI.Controls.Ctl_TextBox();
			label11 = new System.Windows.Forms.Label();
			_tbPhone = new WelreNor.UI.Controls.Ctl_TextBox();
			label10 = new System.Windows.Forms.Label();
			_cbbSex = new System.Windows.Forms.ComboBox();
			label9 = new System.Windows.Forms.Label();
			_tbCountry = new System.Windows.Forms.ComboBox();
			label8 = new System.Windows.Forms.Label();
			_tbMobile = new WelreNor.UI.Controls.Ctl_TextBox();
			label3 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			_tbAddr = new WelreNor.UI.Controls.Ctl_TextBox();
			label1 = new System.Windows.Forms.Label();
			_tbCompanyName = new WelreNor.UI.Controls.Ctl_TextBox();
			label4 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			label16 = new System.Windows.Forms.Label();
			_tbFax = new WelreNor.UI.Controls.Ctl_TextBox();
			label7 = new System.Windows.Forms.Label();
			_tbWebsite = new WelreNor.UI.Controls.Ctl_TextBox();
			label18 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _tbName
			// 
			this._tbName.InputLimit = WelreNor.UI.Controls.Ctl_TextBox.TextBoxInputLimit.None;
			resources.ApplyResources(this._tbName, "_tbName");
			this._tbName.Name = "_tbName";
			this._tbName.ShowContentBigTip = true;
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.ForeColor = System.Drawing.Color.Black;
			this.label17.Name = "label17";
			// 
			// _tbNote
			// 
			resources.ApplyResources(this._tbNote, "_tbNote");
			this._tbNote.InputLimit = WelreNor.UI.Controls.Ctl_TextBox.TextBoxInputLimit.None;
			this._tbNote.Name = "_tbNote";
			this._tbNote.ShowContentBigTip = true;
			this._tbNote.MouseDown += new System.Windows.Forms.MouseEventHandler(this._tbNote_MouseDown);
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// _tbSkype
			// 
			resources.ApplyResources(this._tbSkype, "_tbSkype");
			this._tbSkype.InputLimit = WelreNor.UI.Controls.Ctl_TextBox.TextBoxInputLimit.None;
			this._tbSkype.Name = "_tbSkype";
			this._tbSkype.ShowContentBigTip = true;
			this._tbSkype.Leave += new System.EventHandler(this._textBox_Leave);
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// _tbMSN
			// 
			resources.ApplyResources(this._tbMSN, "_tbMSN");
			this._tbMSN.InputLimit = WelreNor.UI.Controls.Ctl_TextBox.TextBoxInputLimit.None;
			this._tbMSN.Name = "_tbMSN";
			this._tbMSN.ShowContentBigTip = true;
			this._tbMSN.Leave += new System.EventHandler(this._textBox_Leave);
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// _tbQQ
			// 
			resources.ApplyResources(this._tbQQ, "_tbQQ");
			this._tbQQ.InputLimit = WelreNor.UI.Controls.Ctl_TextBox.TextBoxInputLimit.None;
			this._tbQQ.Name = "_tbQQ";
			this._tbQQ.ShowContentBigTip = true;
			this._tbQQ.Leave += new System.EventHandler(this._textBox_Leave);
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// _tbEmail
			// 
			resources.ApplyResources(this._tbEmail, "_tbEmail");
			this._tbEmail.InputLimit = WelreNor.UI.Controls.Ctl_TextBox.TextBoxInputLimit.None;
			this._tbEmail.Name = "_tbEmail";
			this._tbEmail.ShowContentBigTip = true;
			this._tbEmail.Leave += new System.EventHandler(this._tbEmail_Leave);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.ForeColor = System.Drawing.Color.Black;
			this.label11.Name = "label11";
			// 
			// _tbPhone
			// 
			resources.ApplyResources(this._tbPhone, "_tbPhone");
			this._tbPhone.InputLimit = WelreNor.UI.Controls.Ctl_TextBox.TextBoxInputLimit.None;
			this._tbPhone.Name = "_tbPhone";
			this._tbPhone.ShowContentBigTip = true;
			this._tbPhone.Leave += new System.EventHandler(this._textBox_Leave);
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// _cbbSex
			// 
			this._cbbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cbbSex.FormattingEnabled = true;
			this._cbbSex.Items.AddRange(new object[] {
            resources.GetString("_cbbSex.Items"),
            resources.GetString("_cbbSex.Items1"),
            resources.GetString("_cbbSex.Items2")});
			resources.ApplyResources(this._cbbSex, "_cbbSex");
			this._cbbSex.Name = "_cbbSex";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// _tbCountry
			// 
			resources.ApplyResources(this._tbCountry, "_tbCountry");
			this._tbCountry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this._tbCountry.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this._tbCountry.FormattingEnabled = true;
			this._tbCountry.Items.AddRange(new object[] {
            resources.GetString("_tbCountry.Items"),
            resources.GetString("_tbCountry.Items1"),
            resources.GetString("_tbCountry.Items2"),
            resources.GetString("_tbCountry.Items3"),
            resources.GetString("_tbCountry.Items4"),
            resources.GetString("_tbCountry.Items5"),
            resources.GetString("_tbCountry.Items6"),
            resources.GetString("_tbCountry.Items7"),
            resources.GetString("_tbCountry.Items8"),
            resources.GetString("_tbCountry.Items9"),
            resources.GetString("_tbCountry.Items10"),
            resources.GetString("_tbCountry.Items11"),
            resources.GetString("_tbCountry.Items12"),
            resources.GetString("_tbCountry.Items13"),
            resources.GetString("_tbCountry.Items14"),
            resources.GetString("_tbCountry.Items15"),
            resources.GetString("_tbCountry.Items16"),
            resources.GetString("_tbCountry.Items17"),
            resources.GetString("_tbCountry.Items18"),
            resources.GetString("_tbCountry.Items19"),
            resources.GetString("_tbCountry.Items20"),
            resources.GetString("_tbCountry.Items21"),
            resources.GetString("_tbCountry.Items22"),
            resources.GetString("_tbCountry.Items23"),
            resources.GetString("_tbCountry.Items24"),
            resources.GetString("_tbCountry.Items25"),
            resources.GetString("_tbCountry.Items26"),
            resources.GetString("_tbCountry.Items27"),
            resources.GetString("_tbCountry.Items28")});
			this._tbCountry.Name = "_tbCountry";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// _tbMobile
			// 
			resources.ApplyResources(this._tbMobile, "_tbMobile");
			this._tbMobile.InputLimit = WelreNor.UI.Controls.Ctl_TextBox.TextBoxInputLimit.None;
			this._tbMobile.Name = "_tbMobile";
			this._tbMobile.ShowContentBigTip = true;
			this._tbMobile.Leave += new System.EventHandler(this._tbMobile_Leave);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Name = "label2";
			// 
			// _tbAddr
			// 
			resources.ApplyResources(this._tbAddr, "_tbAddr");
			this._tbAddr.InputLimit = WelreNor.UI.Controls.Ctl_TextBox.TextBoxInputLimit.None;
			this._tbAddr.Name = "_tbAddr";
			this._tbAddr.ShowContentBigTip = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// _tbCompanyName
			// 
			resources.ApplyResources(this._tbCompanyName, "_tbCompanyName");
			this._tbCompanyName.InputLimit = WelreNor.UI.Controls.Ctl_TextBox.TextBoxInputLimit.None;
			this._tbCompanyName.Name = "_tbCompanyName";
			this._tbCompanyName.ShowContentBigTip = true;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.Name = "label4";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ForeColor = System.Drawing.Color.Red;
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.ForeColor = System.Drawing.Color.Red;
			this.label6.Name = "label6";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.ForeColor = System.Drawing.Color.Red;
			this.label16.Name = "label16";
			// 
			// _tbFax
			// 
			resources.ApplyResources(this._tbFax, "_tbFax");
			this._tbFax.InputLimit = WelreNor.UI.Controls.Ctl_TextBox.TextBoxInputLimit.None;
			this._tbFax.Name = "_tbFax";
			this._tbFax.ShowContentBigTip = true;
			this._tbFax.Leave += new System.EventHandler(this._textBox_Leave);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// _tbWebsite
			// 
			resources.ApplyResources(this._tbWebsite, "_tbWebsite");
			this._tbWebsite.InputLimit = WelreNor.UI.Controls.Ctl_TextBox.TextBoxInputLimit.None;
			this._tbWebsite.Name = "_tbWebsite";
			this._tbWebsite.ShowContentBigTip = true;
			this._tbWebsite.Leave += new System.EventHandler(this._textBox_Leave);
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// Ctl_Person
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tbWebsite);
			this.Controls.Add(this.label18);
			this.Controls.Add(this._tbFax);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this._tbCompanyName);
			this.Controls.Add(this._tbName);
			this.Controls.Add(this._tbNote);
			this.Controls.Add(this.label15);
			this.Controls.Add(this._tbSkype);
			this.Controls.Add(this._tbMSN);
			this.Controls.Add(this._tbQQ);
			this.Controls.Add(this._tbEmail);
			this.Controls.Add(this._tbPhone);
			this.Controls.Add(this._cbbSex);
			this.Controls.Add(this.label9);
			this.Controls.Add(this._tbCountry);
			this.Controls.Add(this._tbMobile);
			this.Controls.Add(this._tbAddr);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label4);
			this.Name = "Ctl_Person";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
