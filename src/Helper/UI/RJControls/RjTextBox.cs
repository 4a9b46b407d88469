/*
 * A bordered text input: a UserControl that hosts a borderless, docked TextBox and paints the
 * frame itself, plain, rounded or as an underline, with a different colour while the inner box has
 * focus. The placeholder is placeholder text put into the inner box in its own colour;
 * _isPlaceholder records this, Texts hides it from callers, and _switching keeps these swaps from
 * raising _TextChanged. Focus events add and remove the placeholder, and the inner box's click,
 * key and mouse events are forwarded as the control's own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls
{
    /// <summary>
    /// Text box with a (rounded or underlined) border and a placeholder shown while it is empty.
    /// </summary>
    [DefaultEvent("_TextChanged")]
    public class RjTextBox : UserControl
    {
        /// <summary>
        /// It is docked inside the Padding, which leaves room around it for the painted border.
        /// </summary>
        private readonly TextBox _textBox = new TextBox();
        private Color _borderColor = Color.MediumSlateBlue;
        private Color _borderFocusColor = Color.HotPink;
        private Color _placeholderColor = Color.DarkGray;
        private string _placeholderText = "";
        private int _borderSize = 2;
        private int _borderRadius;
        private bool _underlinedStyle;
        private bool _passwordChar;
        /// <summary>
        /// Tracks focus of the inner box; it picks the border colour and keeps the placeholder away
        /// while the user is typing.
        /// </summary>
        private bool _isFocused;
        private bool _isPlaceholder;
        /// <summary>
        /// True only during a placeholder swap, so those Text assignments are not reported as
        /// edits.
        /// </summary>
        private bool _switching;

        public event EventHandler _TextChanged;

        public RjTextBox()
        {
            _textBox.BorderStyle = BorderStyle.None;
            _textBox.Dock = DockStyle.Fill;
            // Raises _TextChanged only for real text changes of the inner box; placeholder swaps
            // are filtered out.
            _textBox.TextChanged += (s, e) => { if (!_switching) _TextChanged?.Invoke(this, e); };
            // Gaining focus clears the placeholder before typing starts; losing focus puts it back
            // only if the box is still empty.
            _textBox.GotFocus += (s, e) => { _isFocused = true; RemovePlaceholder(); Invalidate(); };
            _textBox.LostFocus += (s, e) => { _isFocused = false; SetPlaceholder(); Invalidate(); };
            _textBox.Click += (s, e) => OnClick(e);
            _textBox.KeyPress += (s, e) => OnKeyPress(e);
            _textBox.MouseEnter += (s, e) => OnMouseEnter(e);
            _textBox.MouseLeave += (s, e) => OnMouseLeave(e);
            Controls.Add(_textBox);
            Padding = new Padding(10, 7, 10, 7);
            Size = new Size(250, 30);
        }

        [Category("RJ Code Advance")]
        public Color BorderColor { get => _borderColor; set { _borderColor = value; Invalidate(); } }

        /// <summary>
        /// Only read in OnPaint and not followed by Invalidate, so a new value shows at the next
        /// focus change or repaint.
        /// </summary>
        [Category("RJ Code Advance")]
        public Color BorderFocusColor { get => _borderFocusColor; set => _borderFocusColor = value; }

        [Category("RJ Code Advance")]
        public int BorderSize { get => _borderSize; set { _borderSize = value; Invalidate(); } }

        [Category("RJ Code Advance")]
        public int BorderRadius
        {
            get => _borderRadius;
            // Negative radii are clamped to 0, and the clipping region is rebuilt at once.
            set { _borderRadius = Math.Max(0, value); UpdateRegion(); Invalidate(); }
        }

        [Category("RJ Code Advance")]
        public bool UnderlinedStyle { get => _underlinedStyle; set { _underlinedStyle = value; Invalidate(); } }

        [Category("RJ Code Advance")]
        public bool PasswordChar
        {
            get => _passwordChar;
            // The password mask stays off while the placeholder shows so its text is readable;
            // RemovePlaceholder applies the stored setting later.
            set { _passwordChar = value; _textBox.UseSystemPasswordChar = value && !_isPlaceholder; }
        }

        [Category("RJ Code Advance")]
        public bool Multiline { get => _textBox.Multiline; set => _textBox.Multiline = value; }

        [Category("RJ Code Advance")]
        public Color PlaceholderColor
        {
            get => _placeholderColor;
            // Applied at once only while the placeholder is visible; otherwise it is used by the
            // next SetPlaceholder.
            set { _placeholderColor = value; if (_isPlaceholder) _textBox.ForeColor = value; }
        }

        [Category("RJ Code Advance")]
        public string PlaceholderText
        {
            get => _placeholderText;
            set
            {
                // Removing, changing and then setting again replaces a visible placeholder with
                // the new text; an empty new text leaves the box empty.
                RemovePlaceholder();
                _placeholderText = value ?? "";
                SetPlaceholder();
            }
        }

        /// <summary>
        /// The text typed in; empty while the placeholder shows.
        /// </summary>
        [Category("RJ Code Advance")]
        public string Texts
        {
            // Returns empty while the placeholder shows, so callers never read the placeholder as
            // input.
            get => _isPlaceholder ? "" : _textBox.Text;
            set
            {
                // Setting an empty value brings the placeholder back when the box is not focused.
                RemovePlaceholder();
                _textBox.Text = value ?? "";
                SetPlaceholder();
            }
        }

        public override Color BackColor
        {
            get => base.BackColor;
            set { base.BackColor = value; _textBox.BackColor = value; }
        }

        public override Color ForeColor
        {
            get => base.ForeColor;
            // While the placeholder shows, the inner box keeps the placeholder colour;
            // RemovePlaceholder applies this ForeColor later.
            set { base.ForeColor = value; if (!_isPlaceholder) _textBox.ForeColor = value; }
        }

        public override Font Font
        {
            get => base.Font;
            set { base.Font = value; _textBox.Font = value; UpdateHeight(); }
        }

        private void SetPlaceholder()
        {
            // Skipped when the placeholder is already shown, while focused, when there is no
            // placeholder text, or when real text is present.
            if (_isPlaceholder || _isFocused || _placeholderText.Length == 0 || _textBox.Text.Length > 0)
                return;

            // _switching is raised before the Text assignment so the inner TextChanged handler
            // does not forward it.
            _switching = true;
            _isPlaceholder = true;
            _textBox.Text = _placeholderText;
            _textBox.ForeColor = _placeholderColor;
            _textBox.UseSystemPasswordChar = false;
            _switching = false;
        }

        private void RemovePlaceholder()
        {
            if (!_isPlaceholder)
                return;

            _switching = true;
            _isPlaceholder = false;
            _textBox.Text = "";
            _textBox.ForeColor = ForeColor;
            _textBox.UseSystemPasswordChar = _passwordChar;
            _switching = false;
        }

        private void UpdateHeight()
        {
            if (_textBox.Multiline)
                return;

            // Height is one measured text line plus 1 plus the vertical padding; for example, a
            // 19-pixel line with padding 7 and 7 gives 34.
            Height = TextRenderer.MeasureText("Text", Font).Height + 1 + Padding.Top + Padding.Bottom;
        }

        private void UpdateRegion()
        {
            // The threshold here is 1, not RjButton's 2, so radius 2 already clips the corners.
            if (_borderRadius <= 1 || Width <= 0 || Height <= 0)
            {
                Region = null;
                return;
            }

            using (var path = RjButton.GetFigurePath(new RectangleF(0, 0, Width, Height), _borderRadius))
                Region = new Region(path);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateRegion();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_borderSize < 1)
                return;

            var g = e.Graphics;
            using (var pen = new Pen(_isFocused ? _borderFocusColor : _borderColor, _borderSize) { Alignment = PenAlignment.Inset })
            {
                if (_underlinedStyle)
                {
                    // The underline is centred on the pen's width at the bottom edge; with
                    // BorderSize 2 on a 30-pixel-high control, y = 30 - 1 - 0.5 = 28.5.
                    var y = Height - _borderSize / 2F - 0.5F;
                    g.DrawLine(pen, 0, y, Width, y);
                }
                else if (_borderRadius > 1)
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    var half = _borderSize / 2F;
                    // Uses the same inset as RjButton: half the pen width in, with the radius
                    // reduced by that half, so the stroke follows the clipped shape.
                    var rect = new RectangleF(half, half, Width - _borderSize - 0.5F, Height - _borderSize - 0.5F);
                    using (var path = RjButton.GetFigurePath(rect, _borderRadius - half))
                        g.DrawPath(pen, path);
                }
                else
                    g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
