using System;
using System.ComponentModel;

namespace lanriTor.Word.AddIn.Draw.Enums
{
    /// <summary>
    /// 登录枚举类
    /// </summary>
    public class LoginEnum
    {
        /// <summary>
        /// 结果消息枚举
        /// </summary>
        public enum ReponseMessageEnum { [Description("SUCCESS")] SUCCESS = 1, [Description("NO_TOKEN")] NO_TOKEN = 2, [Description("SIGN_EXP")] SIGN_EXP = 3, [Description("ElSE")] ElSE = 4, }
        /// <summary>
        /// 链接类型枚举
        /// </summary>
        public enum LoginLinkTypeEnum { [Description("https://")] https = 0, [Description("http://")] http = 1, }
        /// <summary>
        /// 客户端枚举
        /// </summary>
        public enum LoginClentEnum { [Description("PC")] PC = 1, [Description("IOS")] IOS = 2, [Description("ANDROID")] ANDROID = 3, [Description("Office")] Office = 4, }
        /// <summary>
        /// 结果代码枚举
        /// </summary>
        public enum ReponseCodeEnum { SUCCESS = 100, NO_TOKEN = 4011, SIGN_EXP = 4012, ElSE = 4013, }
        /// <summary>
        /// 产品类型枚举
        /// </summary>
        public enum ProductTypeEnum { [Description("DRAW")] DRAW = 0, [Description("UC")] UC = 1, [Description("ELN")] ELN = 2, [Description("CMS")] CMS = 3, }
        /// <summary>
        /// 结果代码
        /// </summary>
        public enum ResultCode
        {
            /// <summary>
            /// These codes step by 100, unlike ReponseCodeEnum, whose failures are 4011 to 4013
            /// while success is also 100. So a raw 100 alone does not show which enum it came from.
            /// WrongID has no inline note.
            /// </summary>
            Success = 100,  //成功
            Error = 200,  //错误
            Exception = 300,  //异常
            NoFound = 400,  //NoFound
            Unauthorized = 500,  //授权错误
            Expired = 600,  //过期
            WrongID = 700,
        };
        /// <summary>
        /// 登录配置类型枚举
        /// </summary>
        public enum LoginConfigCategoryEnum { [Description("ClOUD")] ClOUD = 1, [Description("LOCAL")] LOCAL = 2, }
    }
}
