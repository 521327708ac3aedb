/*
 * Contract for a shape-drawing tool. It has line colour, fill colour, line width and dash
 * settings, mouse down, move and up handlers that drive a drag, a preview painter and SetPage to
 * attach the tool to a page.
 */
using System.Windows.Forms;
using System.Drawing;
using PaintFramework.Views;

namespace ShapeContracts
{
    /// <summary>
    /// 绘制功能的基缴个口。
    /// </summary>
    internal interface IShapeTool
    {
        Color LineColor
        {
            get;
            set;
        }
        Color FilledColor
        {
            get;
            set;
        }
        float LineWidth
        {
            get;
            set;
        }
        bool LineDash
        {
            get;
            set;
        }
        void OnMouseDown(Point point);
        void OnMouseMove(Point point);
        void OnMouseUp(Point point);
        /// <summary>
        /// Paints the in-progress outline onto the supplied Graphics.
        /// </summary>
        void DrawPreview(Graphics g);
        void SetPage(IPage mgr);
    }
}
