using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WelreNor.UI;
using WelreNor.UI.Controls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The UI base: Form_Base and its caption buttons, the message box, the font and colour
    /// pickers, the image/text buttons and their list, and the rules they rest on.
    /// </summary>
    public class UiBaseTests
    {
        static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null,
                args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
        }

        /// <summary>What WinForms raises for a left click released inside the control.</summary>
        static void LeftClick(Control c)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0);
            Call(c, "OnMouseDown", e);
            Call(c, "OnClick", EventArgs.Empty);
            Call(c, "OnMouseClick", e);
            Call(c, "OnMouseUp", e);
        }

        class DemoForm : Form_Base
        {
            public Control Close_ { get { return _sysbnClose; } }
        }

        [Fact]
        public void MessageBox_ReturnsThePressedButton()
        {
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                var box = Application.OpenForms.OfType<Form_MessageBox>().Single();
                // only the YesNoCancel set is shown
                Assert.False(Field<Ctl_Button>(box, "_bnOK").Visible);
                Assert.True(Field<Ctl_Button>(box, "_bnYesNoCancel_Cancel").Visible);
                Field<Ctl_Button>(box, "_bnYesNoCancel_No").PerformClick();
            };
            timer.Start();
            Assert.Equal(DialogResult.No, Form_MessageBox.ShowDialog("保存吗？", "提示", MessageBoxButtons.YesNoCancel));
            timer.Dispose();
        }

        [Fact]
        public void FormBase_CloseButtonClosesTheForm_AndCaptionButtonsSitInControls()
        {
            var form = new DemoForm();
            bool closed = false;
            form.FormClosed += (s, e) => closed = true;
            form.Show();
            Assert.Equal(4, form.Controls.OfType<Ctl_ImageTextButton>().Count());
            form.Controls.SetChildIndex(form.Close_, 0);
            ((Ctl_ImageTextButton)form.Close_).PerformClick();
            Assert.True(closed);
        }

        [Fact]
        public void FormBase_DragsByCaption_AndByClientOnlyWhenCanDragClient()
        {
            using (var form = new DemoForm { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100) })
            {
                form.Show();
                // a press in the client area does not drag ...
                Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 100, 0));
                Call(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 70, 110, 0));
                Call(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 70, 110, 0));
                Assert.Equal(new Point(100, 100), form.Location);
                // ... a press on the caption does
                Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 5, 0));
                Call(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 70, 15, 0));
                Call(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 70, 15, 0));
                Assert.Equal(new Point(120, 110), form.Location);
                // with CanDragClient the client area drags too
                form.CanDragClient = true;
                Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 100, 0));
                Call(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 40, 100, 0));
                Assert.Equal(new Point(110, 110), form.Location);
            }
        }

        [Fact]
        public void FontPicker_ReportsTheChosenFontWhenItLosesFocus()
        {
            var form = new Form_Fontbox();
            Font chosen = null;
            form.FontSelected += f => chosen = f;
            form.Show();
            form.SelectedFont = new Font("DejaVu Sans", 14, FontStyle.Italic);
            // what WinForms raises when the window loses the focus
            Call(form, "OnDeactivate", EventArgs.Empty);
            Assert.NotNull(chosen);
            Assert.Equal("DejaVu Sans", chosen.Name);
            Assert.Equal(14f, chosen.SizeInPoints);
            Assert.Equal(FontStyle.Italic, chosen.Style);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ButtonList_ClickRaisesClickRichButton_AndChecksAsItsModeSays()
        {
            using (var form = new Form())
            {
                var list = new Ctl_ImageTextButtonList { Size = new Size(120, 200), ItemCheckMode = ImageTxtButtonListItemCheckMode.Single };
                form.Controls.Add(list);
                form.Show();
                list.Add("a", "A", 1);
                list.Add("b", "B", 2);
                list.Add("c", "C", 3);
                Ctl_ImageTextButton clicked = null;
                list.ClickRichButton += (sender, e) => clicked = sender;

                LeftClick(list.Find("b"));
                Assert.Same(list.Find("b"), clicked);
                LeftClick(list.Find("c"));
                Assert.Equal(new[] { "c" }, list.CheckedButtons.Select(b => b.Name));

                list.ItemCheckMode = ImageTxtButtonListItemCheckMode.Multi;
                list.Add("d", "D", 4);
                LeftClick(list.Find("d"));
                Assert.Equal(new[] { "c", "d" }, list.CheckedButtons.Select(b => b.Name));
                LeftClick(list.Find("d"));
                Assert.Equal(new[] { "c" }, list.CheckedButtons.Select(b => b.Name));

                // a new list each time: callers add to it
                list.CheckedButtons.Add(list.Find("a"));
                Assert.Single(list.CheckedButtons);
            }
        }

        [Fact]
        public void ButtonList_LayoutLeavesNoGapForHiddenItems_AndBringsItemsToFront()
        {
            using (var form = new Form())
            {
                var list = new Ctl_ImageTextButtonList { Size = new Size(120, 200), ItemWidthOrHeight = 20, ItemMargin = new Point(1, 2) };
                form.Controls.Add(list);
                form.Show();
                list.Add("a", "A", null);
                list.Add("b", "B", null);
                list.Add("c", "C", null);
                Assert.Equal(new[] { 0, 22, 44 }, new[] { "a", "b", "c" }.Select(k => list.Find(k).Top));
                Assert.Equal(118, list.Find("a").Width);

                list.Find("b").Height = 0;
                list.PerformLayoutCustomly();
                Assert.Equal(22, list.Find("c").Top);

                list.BringItemToFront("c");
                Assert.Equal(0, list.Find("c").Top);
                Assert.Equal(22, list.Find("a").Top);

                list.Remove("a");
                Assert.False(list.Contains("a"));
                Assert.Null(list.Find("a"));
            }
        }

        [Fact]
        public void RichTextBoxEx_AppendsColouredText_AndRecordsInsertedImages()
        {
            using (var form = new Form())
            {
                var rtb = new Ctl_RichTextBoxEx(null) { Dock = DockStyle.Fill };
                form.Controls.Add(rtb);
                form.Show();
                rtb.AppendText("name", Color.Red, 2);
                rtb.AppendText(Environment.NewLine);
                rtb.AppendText("text", Color.Blue, new Font("DejaVu Sans", 12, FontStyle.Bold), 8);

                rtb.Select(0, 4);
                Assert.Equal(Color.Red.ToArgb(), rtb.SelectionColor.ToArgb());
                rtb.Select(rtb.TextLength - 4, 4);
                Assert.Equal(Color.Blue.ToArgb(), rtb.SelectionColor.ToArgb());
                Assert.True(rtb.SelectionFont.Bold);

                var img = new Bitmap(8, 8);
                rtb.InsertImage(img, 2);
                Assert.Equal(2, rtb.Images[img]);
            }
        }

        [Fact]
        public void Button_PaintsWithTheColoursOfItsState()
        {
            using (var form = new Form())
            {
                var bn = new Ctl_Button { Size = new Size(60, 24), Color_ButtonBG_Top_Normal = Color.Red, Color_ButtonBG_Bottom_Normal = Color.Red,
                    Color_ButtonBG_Top_Disabled = Color.Lime, Color_ButtonBG_Bottom_Disabled = Color.Lime };
                form.Controls.Add(bn);
                form.Show();
                Func<Color> centre = () =>
                {
                    var bmp = new Bitmap(bn.Width, bn.Height);
                    bn.DrawToBitmap(bmp, new Rectangle(0, 0, bn.Width, bn.Height));
                    return bmp.GetPixel(5, 12);
                };
                Assert.Equal(Color.Red.ToArgb(), centre().ToArgb());
                bn.Enabled = false;
                Assert.Equal(Color.Lime.ToArgb(), centre().ToArgb());
            }
        }

        [Fact]
        public void PaintEx_CentresTextInsideTheGivenRectangle()
        {
            using (var bmp = new Bitmap(200, 100))
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 12))
            {
                g.Clear(Color.White);
                PaintEx.DrawStringCenter(g, "WW", new Rectangle(100, 50, 100, 50), Brushes.Black, font, 0, 0);
                bool inkInside = false, inkOutside = false;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                        {
                            if (x >= 100 && y >= 50) inkInside = true; else inkOutside = true;
                        }
                Assert.True(inkInside);
                Assert.False(inkOutside);
            }
        }
    }
}
