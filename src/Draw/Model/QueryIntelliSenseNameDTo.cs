/*
 * Structure naming data. The reply maps name, chinese name, formula and molfile, plus two public
 * fields for a GUID and a tag. The search request sends a molfile under struct together with an
 * integer list under selected.
 */
using lanriTor.Word.AddIn.Draw.Utility;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace lanriTor.Word.AddIn.Draw.Model
{
    public class StructureName
    {

    }


    /// <summary>
    /// Every string starts empty, so missing JSON keys leave empty strings rather than nulls.
    /// </summary>
    public class StructureNameResponseDto
    {

        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;
        
        [JsonProperty("chineseName")]
        public string ChineseName { get; set; } = string.Empty;

        [JsonProperty("molecularFormula")]
        public string MolecularFormula { get; set; } = string.Empty;

        [JsonProperty("mofile")]
        public string MolFile { get; set; } = string.Empty;

        /// <summary>
        /// 每项返回的数据唯一值的GUID
        /// </summary>
        [JsonProperty("PrimaryGuid")]
        public string PrimaryGuid = string.Empty;

        /// <summary>
        /// 用户自定义的标识
        /// </summary>
        [JsonProperty("Tag")]
        public string Tag = string.Empty;
    }

    /// <summary>
    /// The inherited BaseRequestDto members are JsonIgnore, so only struct and selected are
    /// serialized. Selected has no default and is written as null when unset.
    /// </summary>
    public class StructureNameSearchDto : BaseRequestDto
    {
        [JsonProperty("struct")]
        public string MolFile { get; set; } = string.Empty;

        /// <summary>
        /// 选择结构信息
        /// </summary>
        [JsonProperty("selected")]
        public List<int> Selected { get; set; }
    }
}
