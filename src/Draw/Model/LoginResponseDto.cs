/*
 * Generic reply envelope. ResultResponseBase maps the JSON keys code and message,
 * ResultResponseBase<T> adds the payload under response, and ResultResponse fixes that payload as
 * object. The defaults mean a reply without a code reads as Success with an empty message.
 */
using lanriTor.Word.AddIn.Draw.Enums;
using Newtonsoft.Json;
using System;

namespace lanriTor.Word.AddIn.Draw.Model
{
    public class LoginResponse
    {
        public LoginReturnDTO LoginInfo { get; set; }
    }
    [System.Serializable]
    public class ResultResponse : ResultResponseBase<object>
    {
    }
    /// <summary>
    /// The payload type T is chosen per call. A missing response key leaves ResponseBody at
    /// default(T).
    /// </summary>
    public class ResultResponseBase<T> : ResultResponseBase
    {
        /// <summary>
        /// 结果返回值
        /// </summary>
        [JsonProperty("response")]
        public T ResponseBody { get; set; }
    }

    /// <summary>
    /// 获取结果结构
    /// </summary>
    public class ResultResponseBase
    {
        /// <summary>
        /// 返回状态码
        /// </summary>
       [JsonProperty("code")] 
        public LoginEnum.ResultCode ResultCode { get; set; } = LoginEnum.ResultCode.Success;
        /// <summary>
        ///  返回结果消息文本
        /// </summary>
        [JsonProperty("message")]
        public string ResultMessage { get; set; } = string.Empty;
    }
}
