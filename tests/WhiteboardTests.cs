using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WelreNor.DataType;
using WelreNor.DataType.VG;
using WelreNor.Misc;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The whiteboard driven from a caller's own IVGEditor window (WhiteboardHost): drawing,
    /// selecting and moving, keyboard edits, removing, undo/redo, saving and loading a set, and the
    /// movie; then the hit tests and the undo/redo pairs they rest on.
    /// </summary>
    public class WhiteboardTests
    {
        static WhiteboardHost NewHost()
        {
            var h = new WhiteboardHost();
            h.Show();
            VGFactory.CurrentFont = new Font(FontFamily.GenericSansSerif, 14);
            VGFactory.CurrentColor = Color.Blue;
            VGFactory.CurrentLineWidth = 2;
            return h;
        }

        static Bitmap Picture()
        {
            var bmp = new Bitmap(40, 30);
            using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Orange);
            return bmp;
        }

        static void Key(WhiteboardHost h, Keys key)
        {
            var msg = Message.Create(IntPtr.Zero, 0x100, (IntPtr)(int)key, IntPtr.Zero);
            var args = new object[] { msg, key };
            typeof(WelreNor.UI.VGPaintPanel).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(h.Panel, args);
        }

        static Color PixelAt(WhiteboardHost h, int x, int y)
        {
            using (var bmp = new Bitmap(h.Panel.Width, h.Panel.Height))
            {
                h.Panel.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                return bmp.GetPixel(x, y);
            }
        }

        [Fact]
        public void Drawing_EachToolAddsItsItem_AndThePanelPaintsIt()
        {
            using (var h = NewHost())
            {
                var line = (VGILines)h.DrawLine(20, 20, 120, 20);
                var rect = h.DrawShape(VGIType.Rectangle, 40, 100, 200, 200);
                var ellipse = h.DrawShape(VGIType.Ellipse, 260, 100, 420, 220);
                var text = h.DrawText(60, 260, "Hello");
                var pic = h.DrawPicture(new Rectangle(450, 260, 40, 30), Picture());

                Assert.Equal(new[] { VGIType.Lines, VGIType.Rectangle, VGIType.Ellipse, VGIType.Text, VGIType.Picture },
                    h.VGDataSet.Items.Select(i => i.VGItemType).ToArray());
                Assert.Equal(new[] { new Point(20, 20), new Point(120, 20) }, line._points);
                Assert.Equal(new Rectangle(40, 100, 160, 100), rect.Bounds);
                Assert.Equal(new Rectangle(260, 100, 160, 120), ellipse.Bounds);
                Assert.Equal("Hello", text.TextValue);
                Assert.Null(h.VGDataSet.EditingItem);
                Assert.Equal(Color.Blue.ToArgb(), PixelAt(h, 40, 150).ToArgb());
                Assert.Equal(Color.Orange.ToArgb(), PixelAt(h, 460, 270).ToArgb());
                Assert.Equal(Color.White.ToArgb(), PixelAt(h, 120, 150).ToArgb());
            }
        }

        [Fact]
        public void Selecting_ABoxSelectsWhatItHolds_AndDraggingMovesIt()
        {
            using (var h = NewHost())
            {
                var rect = h.DrawShape(VGIType.Rectangle, 40, 100, 200, 200);
                var ellipse = h.DrawShape(VGIType.Ellipse, 260, 100, 420, 220);
                VGFactory.CurrentType = VGIType.Select;
                h.Drag(30, 90, 210, 210);
                Assert.Equal(new[] { rect }, h.VGDataSet.SelectedItems);

                h.Drag(120, 100, 150, 130);
                Assert.Equal(new Rectangle(70, 130, 160, 100), rect.Bounds);
                Assert.Equal(new Rectangle(260, 100, 160, 120), ellipse.Bounds);

                h.Down(5, 5, MouseButtons.Right);
                Assert.Empty(h.VGDataSet.SelectedItems);
            }
        }

        [Fact]
        public void Editing_ArrowKeysMoveTheSelectedItem_AndCCopiesIt()
        {
            using (var h = NewHost())
            {
                var rect = h.DrawShape(VGIType.Rectangle, 40, 100, 200, 200);
                rect.Selected = true;
                Key(h, Keys.Right);
                Key(h, Keys.Down);
                Assert.Equal(new Rectangle(42, 102, 160, 100), rect.Bounds);
                Key(h, Keys.C);
                var copy = h.VGDataSet.Items.Last();
                Assert.NotSame(rect, copy);
                Assert.Equal(new Rectangle(47, 107, 160, 100), copy.Bounds);
            }
        }

        [Fact]
        public void Removing_TheDeleteToolTakesTheHitItem_AndUndoBringsItBack()
        {
            using (var h = NewHost())
            {
                var rect = h.DrawShape(VGIType.Rectangle, 40, 100, 200, 200);
                var ellipse = h.DrawShape(VGIType.Ellipse, 260, 100, 420, 220);
                VGFactory.CurrentType = VGIType.Delete;
                h.Click(40, 150);
                Assert.Equal(new[] { ellipse }, h.VGDataSet.Items);

                Assert.True(h.Actions.Undo());
                Assert.Contains(rect, h.VGDataSet.Items);
                Assert.True(h.Actions.Redo());
                Assert.DoesNotContain(rect, h.VGDataSet.Items);
            }
        }

        [Fact]
        public void UndoRedo_WalkBackAndForthThroughTheDrawnItems()
        {
            using (var h = NewHost())
            {
                var rect = h.DrawShape(VGIType.Rectangle, 40, 100, 200, 200);
                var ellipse = h.DrawShape(VGIType.Ellipse, 260, 100, 420, 220);
                Assert.True(h.Actions.Undo());
                Assert.Equal(new[] { rect }, h.VGDataSet.Items);
                Assert.True(h.Actions.Undo());
                Assert.Empty(h.VGDataSet.Items);
                Assert.True(h.Actions.Redo());
                Assert.True(h.Actions.Redo());
                Assert.Equal(new[] { rect, ellipse }, h.VGDataSet.Items);
                // the steps went out to the other side as well
                Assert.IsType<VGAReplaceVGItem>(h.Sent.Last());
            }
        }

        [Fact]
        public void SaveAndLoad_ANewSetGetsTheSameItems()
        {
            var file = Path.Combine(Path.GetTempPath(), "wb_" + Guid.NewGuid().ToString("N") + ".vg");
            using (var h = NewHost())
            {
                h.DrawLine(20, 20, 120, 40);
                h.DrawShape(VGIType.Rectangle, 40, 100, 200, 200);
                h.DrawShape(VGIType.Ellipse, 260, 100, 420, 220);
                h.DrawText(60, 260, "Hello");
                h.DrawPicture(new Rectangle(450, 260, 40, 30), Picture());
                h.VGDataSet.ToFile(file, false);
                using (var h2 = NewHost())
                {
                    h2.VGDataSet.FromFile(file, false);
                    Assert.Equal(h.VGDataSet.Items.Select(Describe), h2.VGDataSet.Items.Select(Describe));
                    Assert.Same(h2, h2.VGDataSet.Items[0].VGEditor);
                    Assert.Equal(Color.Orange.ToArgb(), PixelAt(h2, 460, 270).ToArgb());
                }
            }
            File.Delete(file);
        }

        static string Describe(VGIBase i)
        {
            string extra = i is VGILines ? string.Join(";", ((VGILines)i)._points)
                : i is VGIText ? ((VGIText)i).TextValue + ((VGIText)i).Font.Size
                : i is VGIPic ? ((VGIPic)i).Image.Size.ToString() : "";
            return i.VGItemType + "#" + i.ID + i.Bounds + i.Color.ToArgb() + i.LineWidth + extra;
        }

        [Fact]
        public void Movie_RecordedStepsReplayOntoAnotherBoard()
        {
            using (var h = NewHost())
            {
                h.Movie.StartRecord();
                var rect = h.DrawShape(VGIType.Rectangle, 40, 100, 200, 200);
                Thread.Sleep(30);
                h.DrawShape(VGIType.Ellipse, 260, 100, 420, 220);
                h.Movie.StopRecord();
                h.DrawShape(VGIType.Rectangle, 10, 10, 20, 20);
                Assert.Equal(2, h.Movie.FrameCount);
                Assert.True(h.Movie.TimeLength.Ticks >= TimeSpan.FromMilliseconds(30).Ticks);

                var package = new Data();
                h.Movie.WriteToNetworkPackage(package);
                using (var h2 = NewHost())
                {
                    var movie = new VGMovie(h2);
                    movie.ReadFromNetworkPackage(new Data(package.Stream));
                    movie.StartPlay();
                    // frames are applied on the board's UI thread, only when it handles its messages
                    Thread.Sleep(100);
                    Assert.Empty(h2.VGDataSet.Items);
                    for (int i = 0; i < 300 && h2.VGDataSet.Items.Count < 2; i++) { Application.DoEvents(); Thread.Sleep(10); }
                    movie.StopPlay();
                    Assert.Equal(new[] { VGIType.Rectangle, VGIType.Ellipse }, h2.VGDataSet.Items.Select(i => i.VGItemType).ToArray());
                    Assert.Equal(rect.Bounds, h2.VGDataSet.Items[0].Bounds);
                }
            }
        }

        // ---- the rules ----

        [Fact]
        public void Geometry_HitTests()
        {
            var rc = new Rectangle(10, 10, 100, 50);
            Assert.True(Geometry.IsPointOnRect(rc, new Point(60, 10)));
            Assert.True(Geometry.IsPointOnRect(rc, new Point(110 + Geometry.SafeGap, 30)));
            Assert.False(Geometry.IsPointOnRect(rc, new Point(60, 35)));
            Assert.False(Geometry.IsPointOnRect(rc, new Point(60, 10 - Geometry.SafeGap - 1)));

            Assert.True(Geometry.IsPointInCircle(rc, new Point(60, 35)));
            Assert.True(Geometry.IsPointInCircle(rc, new Point(10, 35)));
            Assert.False(Geometry.IsPointInCircle(rc, new Point(12, 12)));
            Assert.False(Geometry.IsPointInCircle(new Rectangle(10, 10, 0, 50), new Point(10, 35)));

            var pts = new List<Point> { new Point(0, 0), new Point(100, 100), new Point(200, 100) };
            Assert.True(Geometry.IsPointOnLines(pts, new Point(52, 48), 3));
            Assert.True(Geometry.IsPointOnLines(pts, new Point(150, 103), 3));
            Assert.False(Geometry.IsPointOnLines(pts, new Point(150, 110), 3));
            Assert.False(Geometry.IsPointOnLines(pts, new Point(205, 100), 3));
            Assert.True(Geometry.IsPointOnLines(new List<Point> { new Point(5, 5) }, new Point(7, 6), 3));
            Assert.False(Geometry.IsPointOnLines(new List<Point>(), new Point(0, 0), 3));
        }

        [Fact]
        public void Items_HitByTheirOutlineNotTheirInside()
        {
            using (var h = NewHost())
            {
                var line = h.DrawLine(20, 20, 120, 20);
                var circle = h.DrawShape(VGIType.Circle, 200, 100, 260, 130);
                Assert.True(line.HitTest(new Rectangle(70, 22, 1, 1)));
                Assert.False(line.HitTest(new Rectangle(70, 40, 1, 1)));
                Assert.Equal(new Rectangle(200, 100, 60, 60), circle.Bounds);
                Assert.True(circle.HitTest(new Rectangle(230, 100, 1, 1)));
                Assert.False(circle.HitTest(new Rectangle(230, 130, 1, 1)));
                line.Editable = false;
                Assert.False(line.HitTest(new Rectangle(70, 20, 1, 1)));
            }
        }

        [Fact]
        public void FilledShapes_KeepTheirWholeOutline()
        {
            using (var h = NewHost())
            {
                foreach (var type in new[] { VGIType.Rectangle, VGIType.Ellipse, VGIType.Circle })
                {
                    var item = h.DrawShape(type, 100, 100, 200, 200);
                    item.FillColor = Color.Red;
                    item.LineWidth = 6;
                    using (var bmp = new Bitmap(300, 300))
                    using (var g = Graphics.FromImage(bmp))
                    {
                        item.OnPaint(g);
                        // the inner half of the 6-pixel outline, at the middle of the left side
                        Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(item.Bounds.Left + 2, item.Bounds.Top + item.Bounds.Height / 2).ToArgb());
                    }
                }
            }
        }

        [Fact]
        public void UndoRedoPairs_ANewStepDropsTheRedoBranch_AndOnlyRealChangesRecord()
        {
            using (var h = NewHost())
            {
                Assert.False(h.Actions.Undo());
                Assert.False(h.UndoEnabled);
                var rect = h.DrawShape(VGIType.Rectangle, 40, 100, 200, 200);
                Assert.Equal(1, h.Actions.Count);
                rect.Editing = false;           // already out of edit mode
                rect.Selected = false;          // never selected
                Assert.Equal(1, h.Actions.Count);
                rect.Selected = true;
                rect.Selected = false;          // deselecting records a step
                Assert.Equal(2, h.Actions.Count);

                h.Actions.Undo();
                Assert.True(h.RedoEnabled);
                h.DrawShape(VGIType.Ellipse, 260, 100, 420, 220);
                Assert.False(h.RedoEnabled);
                Assert.Equal(2, h.Actions.Count);
                Assert.False(h.Actions.Redo());
            }
        }

        [Fact]
        public void ActionsSurviveTheWire_EachKindReadsBackAsItself()
        {
            using (var h = NewHost())
            {
                var rect = h.DrawShape(VGIType.Rectangle, 40, 100, 200, 200);
                var sent = new List<VGActionBase>
                {
                    new VGAAddVGItem { Items = { rect } },
                    new VGARemoveVGItems { ItemIDs = { rect.ID, 7 } },
                    new VGAClearVGItems(),
                    new VGADocGotoPage { DocItemID = 3, Page = 2 },
                };
                var package = new Data();
                foreach (var a in sent) a.WriteToNetworkPackage(package);
                var got = sent.Select(a => VGActionBase.ReadFromNetworkPackage2(package)).ToList();
                Assert.Equal(rect.Bounds, ((VGAAddVGItem)got[0]).Items.Single().Bounds);
                Assert.Equal(new List<short> { rect.ID, 7 }, ((VGARemoveVGItems)got[1]).ItemIDs);
                Assert.IsType<VGAClearVGItems>(got[2]);
                Assert.Equal(2, ((VGADocGotoPage)got[3]).Page);
                Assert.True(package.IsReadEnd);
            }
        }
    }
}
