/*
 * Builds the main window and routes its input: each mouse event on the panel passes through the
 * coordinate translator to whichever tool is current, and each repaint draws the page and then
 * that tool's preview. Tool buttons swap the current tool and hand over its line and fill
 * settings. The colour, width and dash controls write into the current tool alone, while the font
 * and text colour controls always address the one text tool. The laser pointer shares the panel
 * and translator and is disposed when the window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Drawing.Tools;
using Drawing.Lines;
using EllipseTools;
using PaintFramework.Views;
using PaintTools.Blank;
using PaintTools.Picture;
using RectangleTools;
using SelectionTools;
using ShapeContracts;
using TextTools;
using TriangleTools;

namespace PaintFramework.Application
{
    /// <summary>
    /// The main window: the panel that shows the page, and a tool bar with the tools, the settings
    /// they read and the laser pointer.
    /// </summary>
    internal class MainForm : Form
    {
        /// <summary>
        /// Every tool is given this same instance, so a shape drawn with one tool can be selected
        /// and moved with another.
        /// </summary>
        internal readonly Page page = new Page();
        internal readonly PictureBox panel = new PictureBox();
        internal readonly ToolStrip toolBar = new ToolStrip();
        /// <summary>
        /// One translator is shared by the mouse handlers, the laser pointer, the text tool and the
        /// select tool, so they all agree on page coordinates.
        /// </summary>
        private CoordinateTransformatter transformatter = new CoordinateTransformatter();
        /// <summary>
        /// Receives every mouse event and draws the preview; it is replaced only by the tool
        /// buttons.
        /// </summary>
        internal IShapeTool currentTool;
        /// <summary>
        /// Kept in its own field because the Font and Text colour buttons reach it directly,
        /// whether or not it is current.
        /// </summary>
        internal readonly TextTool textTool;
        internal readonly LaserPointer laserPointer;

        public MainForm()
        {
            this.Text = "Drawing board";
            this.ClientSize = new Size(1000, 700);
            this.panel.Dock = DockStyle.Fill;
            this.panel.BackColor = Color.White;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.toolBar);

            this.panel.MouseDown += delegate(object sender, MouseEventArgs e)
            {
                this.currentTool.OnMouseDown(this.transformatter.Translate(e.Location));
            };
            this.panel.MouseMove += delegate(object sender, MouseEventArgs e)
            {
                this.currentTool.OnMouseMove(this.transformatter.Translate(e.Location));
                // Repaints only while a button is held, so hovering does not redraw the page;
                // during a drag each move redraws with the new preview.
                if (e.Button != MouseButtons.None)
                {
                    this.panel.Invalidate();
                }
            };
            this.panel.MouseUp += delegate(object sender, MouseEventArgs e)
            {
                this.currentTool.OnMouseUp(this.transformatter.Translate(e.Location));
            };
            // Registered before the laser pointer's, so that its dot is drawn over the page.
            this.panel.Paint += delegate(object sender, PaintEventArgs e)
            {
                this.page.Draw(e.Graphics);
                // The preview comes after the page, so the dragged outline shows above the
                // existing views.
                this.currentTool.DrawPreview(e.Graphics);
            };
            this.laserPointer = new LaserPointer(this.panel, this.transformatter);
            this.FormClosed += delegate { this.laserPointer.Dispose(); };

            // Must be set before any click: the handlers above call the current tool directly, and
            // AddToolButton copies its settings from it.
            this.currentTool = new BlankTool(this.page, this.panel);
            this.textTool = new TextTool(this.page, this.panel, this.transformatter);
            this.AddToolButton("Select", new SelectTool(this.page, this.panel, this.transformatter));
            this.AddToolButton("Line", new LineTool(this.page, this.panel, LineArrowStyle.None));
            this.AddToolButton("Arrow", new LineArrowTool(this.page, this.panel, LineArrowStyle.EndArrow));
            this.AddToolButton("Rectangle", new RectangleTool(this.page, this.panel));
            this.AddToolButton("Ellipse", new EllipseTool(this.page, this.panel));
            this.AddToolButton("Triangle", new TriangleTool(this.page, this.panel));
            this.AddToolButton("Text", this.textTool);
            this.AddToolButton("Picture", new PictureTool(this.page, this.panel));
            this.toolBar.Items.Add(new ToolStripSeparator());

            // The change applies to the current tool only; the next tool picked inherits it
            // through AddToolButton. Cancelling keeps the old colour, since AskColor returns it.
            this.toolBar.Items.Add("Line colour", null, delegate { this.currentTool.LineColor = AskColor(this.currentTool.LineColor); });
            this.toolBar.Items.Add("Fill colour", null, delegate { this.currentTool.FilledColor = AskColor(this.currentTool.FilledColor); });
            ToolStripComboBox width = new ToolStripComboBox("Width");
            width.DropDownStyle = ComboBoxStyle.DropDownList;
            width.Items.AddRange(new object[] { "1", "2", "4", "8" });
            width.Width = 50;
            // Index 0 is width 1, which every tool starts with. It is set before the handler is
            // attached, so no change event fires here.
            width.SelectedIndex = 0;
            // The items are the strings above, so the cast and parse succeed; for example, picking
            // "4" sets a width of 4.0.
            width.SelectedIndexChanged += delegate { this.currentTool.LineWidth = float.Parse((string)width.SelectedItem); };
            this.toolBar.Items.Add(width);
            ToolStripButton dash = new ToolStripButton("Dash");
            dash.CheckOnClick = true;
            dash.CheckedChanged += delegate { this.currentTool.LineDash = dash.Checked; };
            this.toolBar.Items.Add(dash);
            this.toolBar.Items.Add("Font", null, delegate
            {
                using (FontDialog dialog = new FontDialog())
                {
                    // The dialog opens on the text tool's font, and only OK changes it.
                    dialog.Font = this.textTool.GetTextFont();
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        this.textTool.SetTextFont(dialog.Font);
                    }
                }
            });
            this.toolBar.Items.Add("Text colour", null, delegate { this.textTool.SetTextColor(AskColor(this.textTool.GetTextColor())); });
            this.toolBar.Items.Add(new ToolStripSeparator());
            ToolStripButton laser = new ToolStripButton("Laser");
            laser.CheckOnClick = true;
            // Each click toggles the checked state, and visibility follows it.
            laser.CheckedChanged += delegate { this.laserPointer.Visible = laser.Checked; };
            this.toolBar.Items.Add(laser);
        }

        /// <summary>
        /// A button that makes the tool current; the tool takes the line and fill settings of the
        /// one before it.
        /// </summary>
        private void AddToolButton(string text, IShapeTool tool)
        {
            // Settings are copied at each click from whatever tool is current at that moment. For
            // example, with Line current, red and at width 4, clicking Ellipse makes the ellipse
            // tool red at width 4. The font and text colour are not part of this copy.
            this.toolBar.Items.Add(text, null, delegate
            {
                tool.LineColor = this.currentTool.LineColor;
                tool.FilledColor = this.currentTool.FilledColor;
                tool.LineWidth = this.currentTool.LineWidth;
                tool.LineDash = this.currentTool.LineDash;
                this.currentTool = tool;
            });
        }

        /// <summary>
        /// The colour chosen in the colour dialog, or the given one when it is cancelled.
        /// </summary>
        private static Color AskColor(Color color)
        {
            // The dialog opens on the given colour, so OK without a change also returns it; the
            // dialog is disposed on return.
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = color;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.Color : color;
            }
        }
    }
}
