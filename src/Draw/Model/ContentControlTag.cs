/*
 * Tag data for one content control: two boolean flags, a GUID string and a molfile string. The two
 * strings default to empty rather than null.
 */
namespace lanriTor.Word.AddIn.Draw.Model
{
    /// <summary>
    /// 内容控件TAG标识类
    /// </summary>
    public class ContentControlTag
    {
        public bool ENChecked { get; set; }
        public bool ChemChecked { get; set; }
        public string PrimaryGuid { get; set; } = string.Empty;
        public string Mofile { get; set; } = string.Empty;
    }
}
