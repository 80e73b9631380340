// Stands in for the maker's TransApplet80 library (PictureBoxHelper), which cannot be had.
using System.Drawing;
using System.Windows.Forms;

namespace Attrasoft.TransApplet80.PictureBoxHelper
{
    public class PictureBoxHelper
    {
        public void setPictureBox(Bitmap b, PictureBox pb)
        {
            pb.SizeMode = PictureBoxSizeMode.Zoom;
            pb.Image = b;
        }
    }
}
