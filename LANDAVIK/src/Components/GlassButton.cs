using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Landavik.Components
{
    /// <summary>
    /// A button drawn as a glossy pane of its BackColor.
    /// </summary>
    public class GlassButton : Button
    {
        public GlassButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle box = new Rectangle(0, 0, Width - 1, Height - 1);
            e.Graphics.Clear(Parent != null ? Parent.BackColor : BackColor);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (LinearGradientBrush brush = new LinearGradientBrush(box, ControlPaint.LightLight(BackColor), BackColor, 90F))
            {
                e.Graphics.FillRectangle(brush, box);
            }
            using (SolidBrush gloss = new SolidBrush(Color.FromArgb(90, Color.White)))
            {
                e.Graphics.FillRectangle(gloss, box.X + 1, box.Y + 1, box.Width - 1, box.Height / 2);
            }
            using (Pen pen = new Pen(ControlPaint.Dark(BackColor)))
            {
                e.Graphics.DrawRectangle(pen, box);
            }
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            TextRenderer.DrawText(e.Graphics, Text, Font, box, Enabled ? ForeColor : SystemColors.GrayText, flags);
            if (Focused && ShowFocusCues) ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(box, -3, -3));
        }
    }
}
