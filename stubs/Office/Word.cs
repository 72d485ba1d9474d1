// Stand-in for the Word object model (Microsoft.Office.Interop.Word): an in-memory document with
// only the members that the add-in calls. Word itself is not on this machine.
//
// As in Word, a document is one run of characters: paragraphs end with '\r' (the last one is the
// document's final mark, which cannot be deleted or written after), and each inline picture is
// one character ('\u0001'). A Range is a [Start, End) span of it; a content control covers a span
// (its Range is its contents). Text inserted at a control's edge lands outside it, except into an
// empty control. Deleting a span that reaches past a control removes the control; deleting just
// its contents keeps it. Ranges handed out do not follow later edits, except the one that edits.
// Not Word's own: Document.Changed, InlineShape.Picture and Window.StateChanged, for a host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    public enum WdInlineShapeType { wdInlineShapePicture = 3 }

    public enum WdWindowState { wdWindowStateMaximize = 1, wdWindowStateMinimize = 2 }

    public enum WdContentControlType { wdContentControlRichText = 0, wdContentControlPicture = 2 }

    public class Application
    {
        public AutoCorrect AutoCorrect { get; } = new AutoCorrect();
        public Options Options { get; } = new Options();
        public string Version { get; set; } = "16.0";
        public Document ActiveDocument { get; } = new Document();
        public Selection Selection => new Selection(ActiveDocument);
        public Windows Windows { get; } = new Windows();
    }

    public class AutoCorrect
    {
        public bool CorrectSentenceCaps { get; set; } = true;
    }

    public class Options
    {
        public bool SmartCutPaste { get; set; } = true;
    }

    public class Windows : IEnumerable
    {
        internal readonly List<Window> items = new List<Window> { new Window() };
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class Window
    {
        private WdWindowState windowState = WdWindowState.wdWindowStateMaximize;

        /// <summary>Raised when WindowState is set (stand-in only: the host shows it).</summary>
        public event EventHandler StateChanged;

        public WdWindowState WindowState
        {
            get => windowState;
            set { windowState = value; StateChanged?.Invoke(this, EventArgs.Empty); }
        }
    }

    public class Document
    {
        private static int lastId = 100000000;
        internal readonly StringBuilder text = new StringBuilder("\r");
        internal readonly List<InlineShape> shapes = new List<InlineShape>();
        internal readonly List<ContentControl> controls = new List<ContentControl>();
        internal int selStart, selEnd;

        /// <summary>Raised after every change of the text, pictures, controls or tags (stand-in only).</summary>
        public event EventHandler Changed;

        public Range Content => new Range(this, 0, text.Length);
        public Range Range(int Start = 0, int? End = null) => new Range(this, Start, End ?? text.Length);
        public Paragraphs Paragraphs => Content.Paragraphs;
        public InlineShapes InlineShapes => Content.InlineShapes;
        public ContentControls ContentControls => Content.ContentControls;

        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        internal string NewId() => (++lastId).ToString();

        private int ShapesBefore(int pos) => text.ToString(0, pos).Count(c => c == '\u0001');

        internal int PositionOf(InlineShape shape)
        {
            var k = shapes.IndexOf(shape);
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] == '\u0001' && k-- == 0) return i;
            }
            return -1;
        }

        /// <summary>Inserts s (or the picture) at pos and returns where it went.</summary>
        internal int Insert(int pos, string s, InlineShape shape = null)
        {
            if (shape != null)
            {
                s = "\u0001";
            }
            if (string.IsNullOrEmpty(s))
            {
                return pos;
            }
            pos = Math.Min(pos, text.Length - 1);
            if (shape != null)
            {
                shapes.Insert(ShapesBefore(pos), shape);
            }
            text.Insert(pos, s);
            var n = s.Length;
            foreach (var c in controls)
            {
                if (pos < c.start || pos == c.start && c.start < c.end) { c.start += n; c.end += n; }
                else if (pos < c.end || pos == c.start) c.end += n;
            }
            if (pos <= selStart) { selStart += n; selEnd += n; }
            else if (pos < selEnd) selEnd += n;
            OnChanged();
            return pos;
        }

        internal void Remove(int start, int end)
        {
            end = Math.Min(end, text.Length - 1);
            if (start >= end)
            {
                return;
            }
            shapes.RemoveRange(ShapesBefore(start), text.ToString(start, end - start).Count(c => c == '\u0001'));
            text.Remove(start, end - start);
            controls.RemoveAll(c => start <= c.start && c.end <= end && (start < c.start || c.end < end));
            int Map(int x) => x < start ? x : x < end ? start : x - (end - start);
            foreach (var c in controls) { c.start = Map(c.start); c.end = Map(c.end); }
            selStart = Map(selStart);
            selEnd = Map(selEnd);
            OnChanged();
        }
    }

    public class Range
    {
        private readonly Document doc;

        internal Range(Document document, int start, int end)
        {
            doc = document;
            Start = start;
            End = end;
        }

        public int Start { get; set; }
        public int End { get; set; }

        public string Text => doc.text.ToString(Start, Math.Min(End, doc.text.Length) - Start);

        public Paragraphs Paragraphs => new Paragraphs(doc, this);
        public InlineShapes InlineShapes => new InlineShapes(doc, this);
        public ContentControls ContentControls => new ContentControls(doc, this);

        /// <summary>The innermost content control that holds this range, or null.</summary>
        public ContentControl ParentContentControl => doc.controls.LastOrDefault(c =>
            c.start <= Start && End <= c.end && (Start < c.end || c.start == c.end));

        /// <summary>Adds a paragraph mark at the end; the range grows to hold the new paragraph.</summary>
        public void InsertParagraphAfter() => InsertAfter("\r");

        /// <summary>Adds text at the end (before the final mark at the document's end); the range grows.</summary>
        public void InsertAfter(string Text)
        {
            var pos = doc.Insert(End, Text);
            Start = Math.Min(Start, pos);
            End += Text?.Length ?? 0;
        }

        public void Delete()
        {
            doc.Remove(Start, End);
            End = Start;
        }

        public void Select()
        {
            doc.selStart = Start;
            doc.selEnd = End;
        }
    }

    public class Selection
    {
        private readonly Document doc;

        internal Selection(Document document) => doc = document;

        public Range Range => new Range(doc, doc.selStart, doc.selEnd);

        /// <summary>Puts the selected picture (else the selected text) on the clipboard.</summary>
        public void Copy()
        {
            var range = Range;
            var shape = range.InlineShapes.Cast<InlineShape>().FirstOrDefault();
            if (shape != null)
            {
                Clipboard.SetImage(shape.Picture);
            }
            else if (!string.IsNullOrEmpty(range.Text))
            {
                Clipboard.SetText(range.Text);
            }
        }
    }

    public class Paragraphs : IEnumerable
    {
        private readonly List<Paragraph> items = new List<Paragraph>();

        internal Paragraphs(Document doc, Range range)
        {
            var start = Math.Min(range.Start, doc.text.Length - 1);
            var end = Math.Max(range.End, start + 1);
            var text = doc.text.ToString();
            for (int s = 0, e; s < text.Length; s = e)
            {
                e = text.IndexOf('\r', s) + 1;
                if (s < end && e > start) items.Add(new Paragraph(doc, s, e));
            }
        }

        public Paragraph Last => items.LastOrDefault();
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class Paragraph
    {
        internal Paragraph(Document document, int start, int end)
        {
            Range = new Range(document, start, end);
        }

        public Range Range { get; }
    }

    public class InlineShapes : IEnumerable
    {
        private readonly Document doc;
        private readonly Range range;

        internal InlineShapes(Document document, Range range)
        {
            doc = document;
            this.range = range;
        }

        private List<InlineShape> Items => doc.shapes.Where(s =>
        {
            var pos = doc.PositionOf(s);
            return range.Start <= pos && pos < range.End;
        }).ToList();

        public int Count => Items.Count;
        public InlineShape this[int Index] => Items[Index - 1];
        public IEnumerator GetEnumerator() => Items.GetEnumerator();

        /// <summary>
        /// Adds the picture of the file at Range, replacing its contents when it is not collapsed;
        /// without Range at the end of this collection's range.
        /// </summary>
        public InlineShape AddPicture(string FileName, object LinkToFile = null, object SaveWithDocument = null, Range Range = null)
        {
            Image picture;
            using (var stream = new MemoryStream(File.ReadAllBytes(FileName)))
            using (var image = Image.FromStream(stream))
            {
                picture = new Bitmap(image);
            }
            var shape = new InlineShape(doc, picture);
            var pos = range.End;
            if (Range != null)
            {
                doc.Remove(Range.Start, Range.End);
                pos = Range.Start;
            }
            doc.Insert(pos, null, shape);
            return shape;
        }
    }

    public class InlineShape
    {
        private readonly Document doc;

        internal InlineShape(Document document, Image picture)
        {
            doc = document;
            Picture = picture;
        }

        public WdInlineShapeType Type => WdInlineShapeType.wdInlineShapePicture;

        /// <summary>The picture itself (stand-in only: the host draws it).</summary>
        public Image Picture { get; }

        public Range Range
        {
            get
            {
                var pos = doc.PositionOf(this);
                return new Range(doc, pos, pos + 1);
            }
        }

        public void Select() => Range.Select();
    }

    public class ContentControls : IEnumerable
    {
        private readonly Document doc;
        private readonly Range range;

        internal ContentControls(Document document, Range range)
        {
            doc = document;
            this.range = range;
        }

        private List<ContentControl> Items =>
            doc.controls.Where(c => range.Start <= c.start && c.end <= range.End).ToList();

        public int Count => Items.Count;
        public ContentControl this[int Index] => Items[Index - 1];
        public IEnumerator GetEnumerator() => Items.GetEnumerator();

        /// <summary>Adds a control over Range (the selection when omitted).</summary>
        public ContentControl Add(WdContentControlType Type = WdContentControlType.wdContentControlRichText, Range Range = null)
        {
            var control = new ContentControl(doc, Range?.Start ?? doc.selStart, Range?.End ?? doc.selEnd);
            doc.controls.Add(control);
            doc.controls.Sort((a, b) => a.start != b.start ? a.start.CompareTo(b.start) : b.end.CompareTo(a.end));
            doc.OnChanged();
            return control;
        }
    }

    public class ContentControl
    {
        private readonly Document doc;
        private string tag;
        internal int start, end;

        internal ContentControl(Document document, int start, int end)
        {
            doc = document;
            ID = doc.NewId();
            this.start = start;
            this.end = end;
        }

        public string ID { get; }

        public string Tag
        {
            get => tag;
            set { tag = value; doc.OnChanged(); }
        }

        /// <summary>The control's contents.</summary>
        public Range Range => new Range(doc, start, end);
    }
}
