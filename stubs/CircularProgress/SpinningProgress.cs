// Stand-in for the third-party CircularProgress control (not served by a package registry): the
// spinner 010 AbacusSatelliteServerSettings shows while its registration or download runs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CircularProgress.SpinningProgress
{
    /// <summary>
    /// A spinning progress circle: a ring of segments of which one, the transition segment, is drawn
    /// active and moves on every AutoIncrementFrequency milliseconds while the control is visible.
    /// </summary>
    public class SpinningProgress : UserControl
    {
        private const int SegmentCount = 12;
        private readonly Timer timer = new Timer();
        private int transistionSegment;

        public SpinningProgress()
        {
            DoubleBuffered = true;
            timer.Tick += delegate { TransistionSegment = (transistionSegment + 1) % SegmentCount; };
            AutoIncrementFrequency = 100D;
        }

        /// <summary>Milliseconds between two steps of the spinner.</summary>
        public double AutoIncrementFrequency
        {
            get { return timer.Interval; }
            set { timer.Interval = Math.Max(1, (int)value); }
        }

        /// <summary>Whether the segments behind the transition segment are drawn active as well.</summary>
        public bool BehindTransistionSegmentIsActive { get; set; }

        /// <summary>The active segment.</summary>
        public int TransistionSegment
        {
            get { return transistionSegment; }
            set { transistionSegment = value; Invalidate(); }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            timer.Enabled = Visible;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float radius = Math.Min(Width, Height) / 2f - 2;
            PointF centre = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < SegmentCount; i++)
            {
                bool active = i == transistionSegment || (BehindTransistionSegmentIsActive && i < transistionSegment);
                double angle = 2 * Math.PI * i / SegmentCount;
                using (Pen pen = new Pen(active ? Color.DimGray : Color.Gainsboro, 2))
                {
                    e.Graphics.DrawLine(pen,
                        centre.X + (float)(Math.Cos(angle) * radius / 2), centre.Y + (float)(Math.Sin(angle) * radius / 2),
                        centre.X + (float)(Math.Cos(angle) * radius), centre.Y + (float)(Math.Sin(angle) * radius));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
