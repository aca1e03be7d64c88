using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace TalveTec
{
    public class MyCheckBox : CheckBox
    {
        public MyCheckBox()
        {
            this.SetStyle(
                ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint,
               true);
            this.Padding = new Padding(6);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // With UserPaint set the base CheckBox draws nothing, so the background must be
            // painted here first.
            this.OnPaintBackground(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            using (System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath())
            {
                // Padding.All is -1 when the sides differ, so the track geometry assumes uniform
                // padding.
                int PaddingW = this.Padding.All;
                //The height of the rounded rectangle is the same as your padding makes the height.
                int Height = this.Height - 2 * PaddingW;
                gp.AddArc(
                     PaddingW, PaddingW, Height, Height, 90, 180);
                gp.AddArc(
                     this.Width - Height - PaddingW, PaddingW, Height, Height, -90, 180);
                gp.CloseFigure();

                ////this is the drawing of the back
                   e.Graphics.FillPath(this.Checked ? Brushes.DarkGray : Brushes.LightGray, gp);

                // The knob spans the full height minus one pixel so it overlaps the narrower
                // track; with height 30 it is a 29 px circle at the left when unchecked and flush
                // right when checked.
                Height = this.Height - 1;
                ////The X position of the ellipse depends on the checked stae of the checkbox
                 Rectangle EllipseRectangle = (this.Checked ? new Rectangle(this.Width - Height - 1, 0, Height, Height) : new Rectangle(0, 0, Height, Height));

                ////this is the drawing of the ellipse
               e.Graphics.FillEllipse(this.Checked ? Brushes.Green : Brushes.DarkRed, EllipseRectangle);
               
            }


        }
    }

}
