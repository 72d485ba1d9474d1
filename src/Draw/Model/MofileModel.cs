/*
 * Structure data: MofileImgModel pairs a molfile with an image, and MofileImgModelGuid adds a GUID
 * string. Image2MolfileResponseDto is the image-to-structure reply. It inherits total, rows, code
 * and message from BaseResponseDto and carries one parsed structure in a class named response.
 */
using lanriTor.Word.AddIn.Draw.Enums;

namespace lanriTor.Word.AddIn.Draw.Model
{
    public class MofileImgModel
    {

        public string Mofile { get; set; }
        public string Image { get; set; }
    }

    public class MofileImgModelGuid
    { 
        /// <summary>
        /// 标识
        /// </summary>
        public string PrimaryGuid { get; set; } = string.Empty;
        /// <summary>
        /// base64
        /// </summary>
        public string Mofile { get; set; }
        /// <summary>
        /// Image
        /// </summary>
        public string Image { get; set; }
    }

    /// <summary>
    /// The inherited fields map to lower-case JSON keys by name. The single structure sits under
    /// response.
    /// </summary>
    public class Image2MolfileResponseDto : BaseResponseDto
    { 
        public response response { get; set; }
    }

    /// <summary>
    /// The type is named response, like the property that holds it. Its JsonProperty names fix the
    /// keys url, smiles, molfile and name.
    /// </summary>
    public class response
    {
        /// <summary>
        /// Image
        /// </summary>
        [Newtonsoft.Json.JsonProperty("url")]
        public string Url { get; set; } = string.Empty;
        /// <summary>
        /// Smiles
        /// </summary>
        [Newtonsoft.Json.JsonProperty("smiles")]
        public string Smiles { get; set; }
        /// <summary>
        /// molfile
        /// </summary>
        [Newtonsoft.Json.JsonProperty("molfile")]
        public string Molfile { get; set; }
         /// <summary>
        /// name
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }
    }
}
