using System;
using System.Drawing;
using System.Windows.Forms;

namespace Landavik.Components
{
    /// <summary>
    /// A progress bar drawn by its painters: background, then the fill for Value, then the
    /// border, then the percentage text when ShowPercentage is set.
    /// </summary>
    public class ProgressBarEx : Control
    {
        private int minimum = 0;
        private int maximum = 100;
        private int value = 0;

        public ProgressBarEx()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public PlainBackgroundPainter BackgroundPainter { get; set; }
        public PlainBorderPainter BorderPainter { get; set; }
        public PlainProgressPainter ProgressPainter { get; set; }
        public int MarqueePercentage { get; set; }
        public int MarqueeSpeed { get; set; }
        public int MarqueeStep { get; set; }
        public int ProgressPadding { get; set; }
        public ProgressType ProgressType { get; set; }
        public bool ShowPercentage { get; set; }

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; Invalidate(); }
        }

        public int Value
        {
            get { return value; }
            set { this.value = Math.Max(minimum, Math.Min(maximum, value)); Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle box = new Rectangle(0, 0, Width - 1, Height - 1);
            if (BackgroundPainter != null) BackgroundPainter.PaintBackground(box, e.Graphics);

            Rectangle bar = Rectangle.Inflate(box, -ProgressPadding, -ProgressPadding);
            int range = maximum - minimum;
            bar.Width = range > 0 ? (int)((long)bar.Width * (value - minimum) / range) : 0;
            if (ProgressPainter != null && bar.Width > 0 && bar.Height > 0) ProgressPainter.PaintProgress(bar, e.Graphics);

            if (BorderPainter != null) BorderPainter.PaintBorder(box, e.Graphics);
            if (ShowPercentage)
            {
                int percent = range > 0 ? (value - minimum) * 100 / range : 0;
                TextRenderer.DrawText(e.Graphics, percent + "%", Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
