/*
 * Deserializes a JSON file into T with Json.NET; a missing file returns default(T), which is null
 * for reference types, not a new T.
 */
using System.IO;
using Newtonsoft.Json;

namespace lanriTor.Word.AddIn.Draw.Utility
{
    public class ConfigManager
    {
        public static T GetConfig<T>(string filePath) where T : new()
        {
            T config = default;
            if(!File.Exists(filePath))
            {
                return config;
            }
            config = JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath));
            return config;
        }
    }
}
