using System.Text;

namespace lanriTor.Word.AddIn.Draw.Utility
{
    /// <summary>
    /// Escapes text (a molfile) so that it can stand inside a quoted script string handed to the
    /// drawing page.
    /// </summary>
    public static class HandleStrHelper
    {
        public static string AddScape(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            var builder = new StringBuilder(text.Length + 64);
            foreach (var c in text)
            {
                switch (c)
                {
                    case '\\': builder.Append("\\\\"); break;
                    case '\'': builder.Append("\\'"); break;
                    case '"': builder.Append("\\\""); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default: builder.Append(c); break;
                }
            }
            return builder.ToString();
        }
    }
}
