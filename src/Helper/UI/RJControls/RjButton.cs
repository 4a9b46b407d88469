/*
 * A flat WinForms button whose shape is clipped to a rounded rectangle and whose border is painted
 * over the normal button drawing. BorderRadius drives both the clipping Region, which is rebuilt
 * on resize and whenever the radius changes, and the drawn outline. GetFigurePath builds that
 * rounded outline and is shared with RjTextBox. Radii of 2 or less give a plain rectangle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls
{
    /// <summary>
    /// Flat button with rounded corners and an optional border.
    /// </summary>
    public class RjButton : Button
    {
        private int _borderSize;
        private int _borderRadius;
        private Color _borderColor = Color.Silver;

        public RjButton()
        {
            FlatStyle = FlatStyle.Flat;
            // The built-in flat border is switched off so that only the border drawn in OnPaint
            // shows.
            FlatAppearance.BorderSize = 0;
            Size = new Size(150, 40);
        }

        [Category("RJ Code Advance")]
        public int BorderSize
        {
            get => _borderSize;
            // A new border size only repaints; the clipping region does not depend on it.
            set { _borderSize = value; Invalidate(); }
        }

        [Category("RJ Code Advance")]
        public int BorderRadius
        {
            get => _borderRadius;
            set { _borderRadius = value; UpdateRegion(); Invalidate(); }
        }

        [Category("RJ Code Advance")]
        public Color BorderColor
        {
            get => _borderColor;
            set { _borderColor = value; Invalidate(); }
        }

        [Category("RJ Code Advance")]
        public Color BackgroundColor
        {
            get => BackColor;
            set => BackColor = value;
        }

        [Category("RJ Code Advance")]
        public Color TextColor
        {
            get => ForeColor;
            set => ForeColor = value;
        }

        /// <summary>
        /// Builds the outline from four quarter arcs, one per corner, each inside a square of side
        /// curve. curve is twice the radius, capped at the shorter side and never below 1; for
        /// example, a 150x40 rect with radius 30 gets curve 40, so the short ends become full
        /// semicircles.
        /// </summary>
        internal static GraphicsPath GetFigurePath(RectangleF rect, float radius)
        {
            var path = new GraphicsPath();
            var curve = Math.Max(1F, Math.Min(radius * 2F, Math.Min(rect.Width, rect.Height)));
            path.StartFigure();
            path.AddArc(rect.X, rect.Y, curve, curve, 180, 90);
            path.AddArc(rect.Right - curve, rect.Y, curve, curve, 270, 90);
            path.AddArc(rect.Right - curve, rect.Bottom - curve, curve, curve, 0, 90);
            path.AddArc(rect.X, rect.Bottom - curve, curve, curve, 90, 90);
            path.CloseFigure();
            return path;
        }

        private void UpdateRegion()
        {
            // Small radii or a control with no size clear the region, so the whole rectangle is
            // painted and clickable.
            if (_borderRadius <= 2 || Width <= 0 || Height <= 0)
            {
                Region = null;
                return;
            }

            using (var path = GetFigurePath(new RectangleF(0, 0, Width, Height), _borderRadius))
                Region = new Region(path);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateRegion();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // With no border, only the base button drawing remains.
            if (_borderSize < 1)
                return;

            var g = pevent.Graphics;
            using (var pen = new Pen(_borderColor, _borderSize) { Alignment = PenAlignment.Inset })
            {
                if (_borderRadius > 2)
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // The outline is moved in by half the pen width and shrunk so the stroke stays
                    // inside the clipped shape, and the radius shrinks by the same half so it
                    // follows the clip curve; for example, BorderSize 2 and radius 10 on 150x40
                    // give rect (1, 1, 147.5, 37.5) and radius 9.
                    var half = _borderSize / 2F;
                    var rect = new RectangleF(half, half, Width - _borderSize - 0.5F, Height - _borderSize - 0.5F);
                    using (var path = GetFigurePath(rect, _borderRadius - half))
                        g.DrawPath(pen, path);
                }
                else
                    g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
