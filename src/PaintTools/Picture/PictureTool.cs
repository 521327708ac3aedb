/*
 * On mouse release, the user picks a bmp, jpg or png file, and the loaded image is added to the
 * page as a view filling the dragged rectangle.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

using PaintFramework.Views;
using PaintFramework; 

namespace PaintTools.Picture
{    
    internal class PictureTool : ToolBase
    {
        public PictureTool(IPage mgr, Control ctrl)
            : base(mgr, ctrl)
        {             
        }

        public override void OnMouseUp(Point point)
        {
            base.OnMouseUp(point);            
            
            this.thePanel.Refresh();

            try
            { 
                Rectangle rectangle = ESBasic.Geometry.GeometryHelper.CreateRectangle(base.tpMouseDown, point);
                string fileName = ESBasic.Helpers.FileHelper.GetFileToOpen("Images(*.bmp,*.jpg,*.png)|*.bmp;*.jpg;*.png");
                // A null file name adds no view and only repaints the panel.
                if (fileName != null)
                {
                    Image img = Image.FromFile(fileName);
                    PictureView imgView = new PictureView(rectangle, img);
                    base.PaintPage.NewView(imgView); 
                }

                this.thePanel.Refresh();
            }
            catch (Exception err)
            {
                // Failures such as an unreadable image file are shown in a message box instead of
                // escaping the mouse handler.
                MessageBox.Show("Error: " + err.Message);
            }            
        }
    }
}
