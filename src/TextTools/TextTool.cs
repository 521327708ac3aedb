/*
 * Creates text views: the press and release points define a rectangle, a TextEditForm dialog is
 * shown over that area, and confirmed non-blank input becomes a TextView added to the page. The
 * tool holds the font and colour for new text, which default to black 12-point generic sans-serif
 * and can be changed through the getter and setter pairs.
 */
#region using

using System;
using System.Drawing;

using PaintFramework.Views;
using PaintFramework.Widget;

#endregion

namespace TextTools
{
    class TextTool : ToolBase
    {
        #region ctor

        public TextTool(IPage page, System.Windows.Forms.Control panel, CoordinateTransformatter transformatter)
            : base(page, panel)
        {
            this.transformatter = transformatter;
            this.fontColor = Color.Black;
            this.font = new Font(FontFamily.GenericSansSerif, 12);
        }
        #endregion

        #region Props

        public Color GetTextColor()
        {
            return fontColor;
        }

        public void SetTextColor(Color value)
        {
            fontColor = value;
        }

        public Font GetTextFont()
        {
            return font;
        }

        public void SetTextFont(Font value)
        {
            font = value;
        }
        #endregion

        #region Override ToolBase

        public override void OnMouseDown(Point p)
        {
            base.OnMouseDown(p);
        }

        public override void OnMouseUp(Point p)
        {
            base.OnMouseUp(p);

            Rectangle normalRect = ESBasic.Geometry.GeometryHelper.CreateRectangle(this.tpMouseDown, p);
            // The new view keeps normalRect, while the dialog's position and size come from the
            // rectangle AntiTranslate returns, mapped to screen coordinates through the panel.
            Rectangle transRect = this.transformatter.AntiTranslate(normalRect);

            //show the dialog
            TextEditForm editForm = new TextEditForm("", font, fontColor);
            editForm.Location = thePanel.PointToScreen(new Point(transRect.Left, transRect.Top));
            editForm.Size = transRect.Size;

            // A cancelled dialog, or input that is empty or only whitespace, adds nothing to the
            // page.
            if (editForm.ShowDialog() == System.Windows.Forms.DialogResult.OK && editForm.InputString.Trim() != "")
            {
                //add a text view
                TextView textView = new TextView(normalRect, editForm.InputString);
                textView.FilledColor = this.FilledColor;
                // The view receives the tool's Font instance itself, not a copy.
                textView.Font = font;
                textView.TextColor = fontColor;

                this.PaintPage.NewView(textView);
            }
            // The form is disposed after ShowDialog returns, whether or not the text was accepted.
            editForm.Dispose();

            this.thePanel.Refresh();
        }
        #endregion

        #region Fields

        private Color fontColor;
        private Font font;
        private CoordinateTransformatter transformatter;
        #endregion
    }
}
