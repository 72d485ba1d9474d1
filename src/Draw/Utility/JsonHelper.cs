using Newtonsoft.Json;

namespace lanriTor.Word.AddIn.Draw.Utility
{
    /// <summary>
    /// JSON (de)serialization with Json.NET, as static calls and as extension methods.
    /// </summary>
    public static class JsonHelper
    {
        public static string ToJson(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T FromJson<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
