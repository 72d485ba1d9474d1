using Newtonsoft.Json;

namespace lanriTor.Word.AddIn.Draw.Model
{
    /// <summary>
    /// 根据实验ID返回结构信息dto
    /// </summary>
    public class ElnQueryMofileReturnDto
    {
        /// <summary>
        /// 结构Molfile
        /// </summary>
        public string Molfile { get; set; }
        /// <summary>
        /// 结构Smiles
        /// </summary>
        public string Smiles { get; set; }
        /// <summary>
        /// 图片二进制Base64
        /// </summary>
        public string Image { get; set; }

        /// <summary>
        /// 返回消息信息
        /// </summary>
        public string Message { get; set; } 

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Result { get; set; }
        
    }
}
