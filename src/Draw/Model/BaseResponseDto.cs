namespace lanriTor.Word.AddIn.Draw.Model
{
    /// <summary>
    /// Base of Image2MolfileResponseDto, which adds the typed payload. Here rows is only an int
    /// array.
    /// </summary>
    public class BaseResponseDto
    {
        /// <summary>
        /// 查询总数
        /// </summary>
        public int total { get; set; }
        /// <summary>
        /// 数据列表
        /// </summary>
        public int[] rows { get; set; }
        /// <summary>
        /// 内部code 100成功,其他失败
        /// </summary>
        public int code { get; set; }

        /// <summary>
        /// Code不为100获取内部错误,可选项消息
        /// </summary>
        public string message { get; set; }
    }
}
