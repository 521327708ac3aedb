/*
 * Tests each drawing tool by clicking its tool bar item, dragging on the page, and checking the
 * result through Page.HitTest, the view's properties or rendered pixels. Settings come from the
 * current tool, the tool bar's Width box and Dash button, and the text tool. Forms that a drag
 * opens (text editor, file dialog, message box) are answered by WhenOpen handlers set up before
 * that drag.
 */
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PaintFramework.Views;
using PaintFramework.Widget;
using Xunit;

namespace PaintFramework.Tests
{
    public class ToolTests : BoardTest
    {
        /// <summary>
        /// Line colour as the colour dialog sets it, width 2 and dash from the tool bar.
        /// </summary>
        private void SetLineSettings()
        {
            // Colours are set straight on the current tool. The asserts below expect index 1 of
            // the Width box to give a line width of 2.
            this.form.currentTool.LineColor = Color.Red;
            this.form.currentTool.FilledColor = Color.Yellow;
            ((ToolStripComboBox)this.form.toolBar.Items["Width"]).SelectedIndex = 1;
            this.ToolItem("Dash").PerformClick();
        }

        [Fact]
        public void LineAndArrowAddLinesInTheCurrentSettings()
        {
            this.SetLineSettings();
            this.ToolItem("Line").PerformClick();
            this.Drag(new Point(10, 50), new Point(110, 50));
            this.ToolItem("Arrow").PerformClick();
            this.Drag(new Point(10, 150), new Point(110, 150));

            foreach (int y in new[] { 50, 150 })
            {
                // Both drags run horizontally across x 10..110, so (60,y) is the middle of each
                // line.
                LineView line = Assert.IsType<LineView>(this.Page.HitTest(new Point(60, y)));
                Assert.Equal(Color.Red.ToArgb(), line.LineColor.ToArgb());
                Assert.Equal(2, line.LineWidth);
                Assert.True(line.LineDash);
            }

            // Beside the end, only the arrow has a head.
            using (Bitmap page = this.Render())
            {
                // (102,47) is 8 pixels short of the end and 3 pixels above the line. It stays
                // white for the plain line and turns red where the arrow head covers it.
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(102, 47).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), page.GetPixel(102, 147).ToArgb());
            }
        }

        [Fact]
        public void RectangleEllipseAndTriangleAddShapesInTheCurrentSettings()
        {
            this.SetLineSettings();
            int x = 10;
            foreach (string tool in new[] { "Rectangle", "Ellipse", "Triangle" })
            {
                this.ToolItem(tool).PerformClick();
                // x steps through 10, 110 and 210, so each 80 by 80 shape sits clear of the one
                // before. Each view's class name must be the tool name plus "View".
                this.Drag(new Point(x, 20), new Point(x + 80, 100));
                ViewBase view = Assert.IsAssignableFrom<ViewBase>(this.Page.HitTest(new Point(x + 40, 70)));
                Assert.Equal(tool + "View", view.GetType().Name);
                Assert.Equal(new Rectangle(x, 20, 80, 80), view.Bounds);
                Assert.Equal(Color.Red.ToArgb(), view.LineColor.ToArgb());
                Assert.Equal(Color.Yellow.ToArgb(), view.FilledColor.ToArgb());
                Assert.Equal(2, view.LineWidth);
                Assert.True(view.LineDash);
                x += 100;
            }
        }

        [Fact]
        public void TextAddsTypedTextOnlyWhenAccepted()
        {
            Font font = new Font(FontFamily.GenericSerif, 20);
            this.form.textTool.SetTextFont(font);
            this.form.textTool.SetTextColor(Color.Blue);
            this.ToolItem("Text").PerformClick();

            Point boxLocation = Point.Empty;
            // The handler fills in and accepts the edit form that the following drag opens.
            WhenOpen("TextEditForm", delegate(Form edit)
            {
                boxLocation = edit.Location;
                Find<TextBox>(edit, t => true).Text = "Hello";
                edit.AcceptButton.PerformClick();
            });
            // The drag runs from bottom-right to top-left, yet the edit box opens at the screen
            // point of (100,100), the rectangle's top-left corner.
            this.Drag(new Point(300, 200), new Point(100, 100));
            Assert.Equal(this.form.panel.PointToScreen(new Point(100, 100)), boxLocation);
            TextView text = Assert.IsType<TextView>(this.Page.HitTest(new Point(150, 150)));
            Assert.Equal("Hello", text.Text);
            Assert.Same(font, text.Font);
            Assert.Equal(Color.Blue, text.TextColor);

            // Text made only of spaces is accepted but adds no view, and cancelled text adds none
            // either. Each check hits the middle of its own drag rectangle.
            WhenOpen("TextEditForm", delegate(Form edit)
            {
                Find<TextBox>(edit, t => true).Text = "  ";
                edit.AcceptButton.PerformClick();
            });
            this.Drag(new Point(400, 100), new Point(500, 200));
            WhenOpen("TextEditForm", delegate(Form edit)
            {
                Find<TextBox>(edit, t => true).Text = "Gone";
                edit.CancelButton.PerformClick();
            });
            this.Drag(new Point(400, 300), new Point(500, 400));
            Assert.Null(this.Page.HitTest(new Point(450, 150)));
            Assert.Null(this.Page.HitTest(new Point(450, 350)));
        }

        [Fact]
        public void PicturePlacesTheChosenImageAndRefusesOthers()
        {
            // image is a real 4 by 4 PNG, while notImage has a .png name but holds plain text.
            string image = Path.Combine(Path.GetTempPath(), "board-test.png");
            string notImage = Path.Combine(Path.GetTempPath(), "board-test-bad.png");
            using (Bitmap bitmap = new Bitmap(4, 4))
            {
                bitmap.Save(image);
            }
            File.WriteAllText(notImage, "no image");
            this.ToolItem("Picture").PerformClick();

            WhenOpen("DialogForm", delegate(Form dialog) { Open(dialog, image); });
            this.Drag(new Point(10, 10), new Point(90, 70));
            PictureView picture = Assert.IsType<PictureView>(this.Page.HitTest(new Point(50, 40)));
            // The picture takes the dragged rectangle, not the bitmap's 4 by 4 size.
            Assert.Equal(new Rectangle(10, 10, 80, 60), picture.Bounds);

            WhenOpen("DialogForm", delegate(Form dialog) { Find<Button>(dialog, b => b.Text == "Cancel").PerformClick(); });
            this.Drag(new Point(200, 10), new Point(290, 70));
            Assert.Null(this.Page.HitTest(new Point(250, 40)));

            bool errorShown = false;
            WhenOpen("DialogForm", delegate(Form dialog) { Open(dialog, notImage); });
            // The unreadable file brings up a message box. Its handler records that the box
            // appeared and clicks OK so the drag can finish.
            WhenOpen("MessageBoxForm", delegate(Form box)
            {
                errorShown = true;
                Find<Button>(box, b => b.Text == "OK").PerformClick();
            });
            this.Drag(new Point(200, 200), new Point(290, 270));
            Assert.True(errorShown);
            Assert.Null(this.Page.HitTest(new Point(250, 240)));
        }

        /// <summary>
        /// Types the path into the editable combo box, the one with DropDown style, and clicks
        /// Open.
        /// </summary>
        private static void Open(Form dialog, string file)
        {
            Find<ComboBox>(dialog, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            Find<Button>(dialog, b => b.Text == "Open").PerformClick();
        }

        [Fact]
        public void LaserShowsTheDotsAndReportsItsPosition()
        {
            bool? visible = null;
            Point? position = null;
            this.form.laserPointer.VisibleChanged += delegate(bool v) { visible = v; };
            this.form.laserPointer.PositionChanged += delegate(Point p) { position = p; };
            this.ToolItem("Laser").PerformClick();
            Cursor.Position = this.form.panel.PointToScreen(new Point(200, 200));
            this.form.laserPointer.RemoteLaserPointerPosition = new Point(300, 300);

            using (Bitmap page = this.Render())
            {
                // The local dot is drawn red near the cursor and the remote dot green near
                // (300,300). Each pixel is checked 5 pixels up and to the left of its point.
                Assert.Equal(Color.Red.ToArgb(), page.GetPixel(195, 195).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), page.GetPixel(295, 295).ToArgb());
            }
            // The laser events may not have fired by the time rendering ends. The loop polls at
            // most 50 times at 20 ms, about one second, until both have been seen.
            for (int i = 0; i < 50 && (visible == null || position == null); i++)
            {
                Thread.Sleep(20);
            }
            Assert.True(visible);
            // The reported position is the local cursor in panel coordinates, not the remote
            // point.
            Assert.Equal(new Point(200, 200), position);
        }

        [Fact]
        public void BlankToolAddsNothing()
        {
            // No tool is picked, so the drag runs with whatever tool the window starts with.
            // Neither the drag's start nor its middle hits a view.
            this.Drag(new Point(10, 10), new Point(100, 100));
            Assert.Null(this.Page.HitTest(new Point(10, 10)));
            Assert.Null(this.Page.HitTest(new Point(50, 50)));
        }
    }
}
