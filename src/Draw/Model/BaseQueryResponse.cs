using lanriTor.Word.AddIn.Draw.Utility;
using System.Collections.Generic;

namespace lanriTor.Word.AddIn.Draw.Model
{
    /// <summary>
    /// 查询返回结果基类
    /// </summary>
    public class BaseQueryResponse<T>
    {
        /// <summary>
        /// 内部code 100成功,其他失败
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// Code不为100获取内部错误,可选项消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 数据总数 默认返回 返回为0
        /// </summary>
        public int Total { get; set; }

        /// <summary>
        /// 返回的数据集
        /// </summary>
        public List<T> Rows { get; set; }
        /// <summary>
        /// Needs both Code 100 and at least one row. A successful reply with null or empty Rows
        /// reports false.
        /// </summary>
        public bool IsSuc
        {
            get
            {
                return (Code == Enums.LoginEnum.ResultCode.Success.GetHashCode() && Rows?.Count > 0);
            }
        }
        /// <summary>
        /// 结果提示代码
        /// </summary>
        public string ReponseCode { get; set; } = Enums.LoginEnum.ReponseCodeEnum.SUCCESS.GetHashCode().ToString();
        /// <summary>
        /// 结果提示内容
        /// </summary>
        public string ReponseMessage { get; set; } = Enums.LoginEnum.ReponseMessageEnum.SUCCESS.GetDescription();
    }
    /// <summary>
    /// 查询返回结果基类
    /// </summary>
    public class QueryResponse<T> 
    {
        /// <summary>
        /// 内部code 100成功,其他失败
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// Code不为100获取内部错误,可选项消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 数据总数 默认返回 返回为0
        /// </summary>
        public int Total { get; set; }

        /// <summary>
        /// 返回的数据集
        /// </summary> 
        public T response { get; set; }
        /// <summary>
        /// Checks only that response is non-null. Unlike the list variant, an empty payload still
        /// counts as success.
        /// </summary>
        public bool IsSuc 
        { 
            get 
            {
                return (Code == Enums.LoginEnum.ResultCode.Success.GetHashCode() && response != null);
            } 
        }
        /// <summary>
        /// 结果提示代码
        /// </summary>
        public string ReponseCode { get; set; } = Enums.LoginEnum.ReponseCodeEnum.SUCCESS.GetHashCode().ToString();
        /// <summary>
        /// 结果提示内容
        /// </summary>
        public string ReponseMessage { get; set; } = Enums.LoginEnum.ReponseMessageEnum.SUCCESS.GetDescription();
    }

    /// <summary>
    /// No defaults here, unlike the generic versions, so both fields are null unless set.
    /// </summary>
    public class BaseQueryResponse
    {
        /// <summary>
        /// 结果提示代码
        /// </summary>
        public string ReponseCode { get; set; }
        /// <summary>
        /// 结果提示内容
        /// </summary>
        public string ReponseMessage { get; set; }
    }
}
