// Stand-in for the commercial GoDiagram (Northwoods.Go) library: GoText, a piece of text (a node's label).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Northwoods.Go
{
    /// <summary>
    /// Black text drawn at <see cref="GoObject.Position"/>. Its size is measured with the font of the first view
    /// showing its document (<see cref="Control.DefaultFont"/> if none).
    /// </summary>
    public class GoText : GoObject
    {
        private static readonly Graphics s_measureGraphics = Graphics.FromImage(new Bitmap(1, 1));
        private static readonly StringFormat s_singleLine = new StringFormat(StringFormat.GenericDefault)
        {
            FormatFlags = StringFormatFlags.NoWrap,
            Trimming = StringTrimming.None,
        };
        private static readonly StringFormat s_multiLine = new StringFormat(StringFormat.GenericDefault)
        {
            Trimming = StringTrimming.None,
        };

        private string _text = string.Empty;
        private bool _multiline;
        private bool _italic;

        private Font _styledBase;
        private Font _styledFont;
        private string _measuredText;
        private Font _measuredFont;
        private SizeF _measuredSize;

        public string Text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; InvalidateViews(); }
        }

        /// <summary>When false (the default) line breaks in <see cref="Text"/> are shown as spaces.</summary>
        public bool Multiline
        {
            get { return _multiline; }
            set { _multiline = value; InvalidateViews(); }
        }

        public bool Italic
        {
            get { return _italic; }
            set { _italic = value; InvalidateViews(); }
        }

        public override RectangleF Bounds
        {
            get { return new RectangleF(Position, MeasureSize()); }
        }

        public override void Paint(Graphics g, GoView view)
        {
            string text = DisplayText;
            if (text.Length == 0) return;
            g.DrawString(text, EffectiveFont, Brushes.Black, Position, _multiline ? s_multiLine : s_singleLine);
        }

        /// <summary>The size of the text as drawn, rounded up to whole pixels.</summary>
        internal SizeF MeasureSize()
        {
            string text = DisplayText;
            Font font = EffectiveFont;
            if (text == _measuredText && Equals(font, _measuredFont)) return _measuredSize;
            SizeF size;
            lock (s_measureGraphics)
            {
                size = text.Length == 0
                    ? new SizeF(0, font.GetHeight(s_measureGraphics))
                    : s_measureGraphics.MeasureString(text, font, PointF.Empty, _multiline ? s_multiLine : s_singleLine);
            }
            _measuredText = text;
            _measuredFont = font;
            _measuredSize = new SizeF((float)Math.Ceiling(size.Width), (float)Math.Ceiling(size.Height));
            return _measuredSize;
        }

        private string DisplayText
        {
            get { return _multiline ? _text : _text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' '); }
        }

        private Font EffectiveFont
        {
            get
            {
                GoDocument document = Document;
                GoView view = document != null ? document.FirstView : null;
                Font font = view != null ? view.Font : Control.DefaultFont;
                if (!_italic || font.Italic) return font;
                if (_styledFont == null || !Equals(_styledBase, font))
                {
                    if (_styledFont != null) _styledFont.Dispose();
                    _styledFont = new Font(font, font.Style | FontStyle.Italic);
                    _styledBase = font;
                }
                return _styledFont;
            }
        }
    }
}
