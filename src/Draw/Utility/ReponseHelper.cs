namespace lanriTor.Word.AddIn.Draw.Utility
{
    /// <summary>
    /// Reads a server's JSON reply into its response type.
    /// </summary>
    public static class ReponseHelper
    {
        public static T QueryResponse<T>(this string text)
        {
            return text.FromJson<T>();
        }
    }
}
