using System;

namespace lanriTor.Word.AddIn.Draw.Enums
{
    /// <summary>
    /// In ReponseCodeEnum several names share a value: 401, 403 and 404 each appear twice.
    /// Converting such a number back to a name can give either member.
    /// </summary>
    public static partial class LoginEnum
    {
        /// <summary>
        /// 响应代码规则
        /// </summary>
        public enum ReponseCodeEnum
        {
            /// <summary>
            /// 请求成功
            /// </summary>
            SUCCESS = 100,
            /// <summary>
            /// 请求异常
            /// </summary>
            ERROR = 200,
            /// <summary>
            /// 系统异常
            /// </summary>
            EXCEPTION = 300,
            /// <summary>
            /// 登入失败
            /// </summary>
            UNLOGIN = 400,

            /// <summary>
            /// 不允许登入
            /// </summary>
            NOTALLOWLOGIN = 401,
            /// <summary>
            ///参数错误
            /// </summary>
            HAVEPARAMTERERROR = 301,
            /// <summary>
            /// 注册账户不正确
            /// </summary>
            NOREGISTER = 403,

            /// <summary>
            /// 登入信息不完整
            /// </summary>
            NOLOGININFO = 404,

            /// <summary>
            /// 参数为null
            /// </summary>
            PARAMTERNULLREEOR = 302,

            /// <summary>
            /// Token失效
            /// </summary>
            FAILURE_TOKEN = 404,     /// <summary>

            /// 数据权限错误
            /// </summary>
            ERRORDATA = 401,
            /// <summary>
            /// 访客
            /// </summary>
            VISITOR = 403,
            /// <summary>
            /// 数据库异常
            /// </summary>
            ENTITYEXCEPTION = 500,

            /// <summary>
            /// 签名校验失败
            /// </summary>
            FAILURE_SIGN = 600,
            /// <summary>
            /// 未登录(无Token)
            /// </summary>
            NO_TOKEN = 4011,
            /// <summary>
            /// 签名过期
            /// </summary>
            SIGN_EXP = 4012,
            /// <summary>
            /// 其他(重复登录)
            /// </summary>
            ElSE = 4013,

        }
        /// <summary>
        /// 响应返回提示内容规则
        /// </summary>
        public enum ReponseMessageEnum
        {
            /// <summary>
            /// 请求成功
            /// </summary>
            [System.ComponentModel.Description("SUCCESS")]
            SUCCESS = 100,
            /// <summary>
            /// 请求异常
            /// </summary>
            [System.ComponentModel.Description("请求异常(内部异常未清晰定义的异常)")]
            ERROR = 200,
            /// <summary>
            /// 系统异常
            /// </summary>
            [System.ComponentModel.Description("系统异常(错误发生异常)")]
            EXCEPTION = 300,
            /// <summary>
            /// 登入失败
            /// </summary>
            UNLOGIN = 400,
            /// <summary>
            /// 参数错误
            /// </summary>
            [System.ComponentModel.Description("错误的参数")]
            HAVEPARAMTERERROR = 301,
            /// <summary>
            /// 参数为null
            /// </summary>
            [System.ComponentModel.Description("参数为null")]
            PARAMTERNULLREEOR = 302,
            /// <summary>
            /// Token失效
            /// </summary>
            [System.ComponentModel.Description("指定操作相关的Token失效（如登录失效、签名失效）")]
            FAILURE_TOKEN = 404,     /// <summary>

            /// 拒绝访问
            /// </summary>
            [System.ComponentModel.Description("拒绝访问")]
            ERRORDATA = 401,
            /// <summary>
            /// This attribute belongs to VISITOR. Its place above the doc comment does not change
            /// that.
            /// </summary>
            [System.ComponentModel.Description("游客访问")]
            /// <summary>
            /// 游客
            /// </summary>
            VISITOR = 403,
            /// <summary>
            /// 数据库异常
            /// </summary>
            ENTITYEXCEPTION = 500,

            /// <summary>
            /// 签名校验失败
            /// </summary>
            FAILURE_SIGN = 600,
            [System.ComponentModel.Description("NO_TOKEN")] NO_TOKEN = 2,
            [System.ComponentModel.Description("SIGN_EXP")] SIGN_EXP = 3,
            [System.ComponentModel.Description("ElSE")] ElSE = 4,
        }
        /// <summary>
        /// Type of the JSON "code" field in ResultResponseBase. Json.NET reads any integer into it,
        /// even one with no matching member. The numbers do not line up name for name with
        /// ReponseCodeEnum: for example, Forbidden is 404 and Visitor is 403.
        /// </summary>
        public enum ResultCode
        {
            /// <summary>
            /// 标识成功
            /// </summary>
            Success = 100,

            /// <summary>
            /// 标识失败
            /// </summary>
            Failure = 200,
            /// <summary>
            /// 标识异常
            /// </summary>
            Exception = 300,

            /// <summary>
            /// 登录信息失效(标识需要登录)
            /// </summary>
            Unlogin = 400,

            /// <summary>
            /// 传输文件大小大于10M
            /// </summary>
            OutOfFileSize=303,
            /// <summary>
            /// 不允许的文件类型上传
            /// </summary>
            UnableFileType=304,

            /// <summary>
            /// 拒绝登录
            /// </summary>
            Forbidden = 404,

            EntityException = 500,
            /// <summary>
            /// 访客账户
            /// </summary>
            Visitor=403,
            Error = 200,  //错误
            NoFound = 400,  //NoFound
            Unauthorized = 500,  //授权错误
            Expired = 600,  //过期
            WrongID = 700,

        }


        /// <summary>
        /// 登录链接下Url的参数类型
        /// </summary>
        public enum LoginLinkTypeEnum
        {
            /// <summary>
            /// https takes the next value, 100000001.
            /// </summary>
            http = 100000000,
            [System.ComponentModel.Description("Http协议")]
            https
        }


        /// <summary>
        /// 账户配置信息 用于判定是否免密登录
        /// </summary>
        public enum LoginConfigCategoryEnum
        {
            /// <summary>
            /// ClOUD is 100000000 and ENTERPRISE follows as 100000001.
            /// </summary>
            [System.ComponentModel.Description("Cloud产品")]
            ClOUD = 100000000,
            [System.ComponentModel.Description("企业产品")]
            ENTERPRISE,
            [System.ComponentModel.Description("LOCAL")] LOCAL = 2,
        }

    }
}
