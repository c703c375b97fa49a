using System;
using System.Drawing;
using System.Windows.Forms;

namespace JHInc.DevNet.Utils.UI.Progress
{
    /// <summary>
    /// A flat progress bar that fills Current of Maximum in ProgressBarColor and shows a status text.
    /// </summary>
    public class UpdateProgressControl : Control
    {
        private int _current;
        private int _maximum = 100;
        private Color _progressBarColor = SystemColors.Highlight;

        public UpdateProgressControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public int Current
        {
            get { return _current; }
            set { _current = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; Invalidate(); }
        }

        public Color ProgressBarColor
        {
            get { return _progressBarColor; }
            set { _progressBarColor = value; Invalidate(); }
        }

        /// <summary>Shows the status text and the bar at current of Maximum.</summary>
        public void ApplyProgress(string status, int current)
        {
            Text = status;
            Current = current;
        }

        /// <summary>Width of the filled part: none for a Maximum of 0 or less, full at or above Maximum.</summary>
        private int FilledWidth
        {
            get { return Maximum <= 0 ? 0 : (int)((long)ClientSize.Width * Math.Max(0, Math.Min(Current, Maximum)) / Maximum); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            using (var brush = new SolidBrush(ProgressBarColor))
            {
                e.Graphics.FillRectangle(brush, 0, 0, FilledWidth, ClientSize.Height);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.OnPaint(e);
        }
    }
}
