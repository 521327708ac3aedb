/*
 * Overrides DrawPreview with an empty body, so this tool draws no preview while it is active.
 */
using System.Drawing;
using System.Windows.Forms;

using PaintFramework.Views;
using PaintFramework; 

namespace PaintTools.Blank
{ 
    internal class BlankTool : ToolBase
    {
        public BlankTool(IPage mgr, Control ctrl)
            : base(mgr, ctrl)
        {            
        }

        public override void DrawPreview(Graphics g)
        {            
        }
    }
}
