/*
 * Lets the user drag a rectangle and type into a dialog shown over it; non-blank input becomes a
 * text view in the tool's current font and color, which TextFont and TextColor change for later
 * views.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

using PaintFramework.Views;
using ESBasic.Geometry;
using ESBasic;
using PaintFramework; 

namespace PaintTools.Text
{     
    internal class TextTool : ToolBase
    {
        private Color ViewTextColor = Color.Black;
        private Font ViewFont = new Font("Arial", 12);
        private CoordinateTransformatter formatter;

        public Color TextColor
        {
            get { return ViewTextColor; }
            set { ViewTextColor = value; }
        }

        public Font TextFont
        {
            get { return ViewFont; }
            set { ViewFont = value; }
        }

        public TextTool(IPage mgr, Control ctrl, CoordinateTransformatter formatter)
            : base(mgr, ctrl)
        {
            this.formatter = formatter;
        }       

        public override void OnMouseDown(Point point)
        { 
            base.OnMouseDown(point);  
        }

        /// <summary>
        /// 文档的坐标系可能与屏幕坐标系不一样。（比如图像是放大打印的。）
        /// 所以用户在屏幕中看见的大小，不能直接赋值给文档中图形的属性
        /// </summary>
        /// <param name="point"></param> 
        public override void OnMouseUp(Point point)
        {
            base.OnMouseUp(point);
            //鼠标按下到抬起之间的矩形框
            Rectangle region = GeometryHelper.CreateRectangle(this.tpMouseDown, point);
            // The dialog is placed and sized from this transformed rectangle, while the text view
            // below uses the untransformed region.
            Rectangle region2 = formatter.AntiTranslate(region);


            //编辑文本的对话框
            PaintFramework.Widget.TextEditForm dlg = new PaintFramework.Widget.TextEditForm("", ViewFont, ViewTextColor);
            //对话框出现的位置
            dlg.Location = this.thePanel.PointToScreen(new Point(region2.Left, region2.Top));
            dlg.Size = region2.Size;
            // Cancelling, or empty or whitespace-only text, adds no view; accepted text is stored
            // as typed, untrimmed.
            if (dlg.ShowDialog() == DialogResult.OK && dlg.InputString.Trim()!="")
            { 
                TextView view = new TextView(region, dlg.InputString);
                view.Font = this.ViewFont;
                view.TextColor = ViewTextColor;
                this.PaintPage.NewView(view); 
            }
            // A form shown with ShowDialog is not disposed on close, so it is released here on
            // both paths.
            dlg.Dispose();

            this.thePanel.Refresh();            
        }
    }
}
