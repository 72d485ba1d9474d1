/*
 * Name-to-structure request and reply. The reply maps the keys mofile and smiles, and every string
 * defaults to empty instead of null.
 */
using Microsoft.Office.Interop.Word;

namespace lanriTor.Word.AddIn.Draw.Model
{
    public class NameToStructRequestDto
    {
        [Newtonsoft.Json.JsonProperty("Name")]
        public string Name { get; set; } = string.Empty;
    }
    public class NameToStructResponseDto
    {
        [Newtonsoft.Json.JsonProperty("mofile")]

        public string Mofile { get; set; } = string.Empty;
        [Newtonsoft.Json.JsonProperty("smiles")]
        public string Smiles { get; set; } = string.Empty;
    }
}
