// Stand-in for the Word object model (Microsoft.Office.Interop.Word): an in-memory document with
// only the members that the add-in calls. Word itself is not on this machine.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        public AutoCorrect AutoCorrect { get; } = new AutoCorrect();
        public Options Options { get; } = new Options();
    }

    public class AutoCorrect
    {
        public bool CorrectSentenceCaps { get; set; } = true;
    }

    public class Options
    {
        public bool SmartCutPaste { get; set; } = true;
    }

    public class Document
    {
        public ContentControls ContentControls { get; } = new ContentControls();
    }

    public class ContentControls : IEnumerable
    {
        internal readonly List<ContentControl> items = new List<ContentControl>();
        public int Count => items.Count;
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class ContentControl
    {
        public string ID { get; set; }
        public string Tag { get; set; }
    }

    public class Range
    {
    }
}
