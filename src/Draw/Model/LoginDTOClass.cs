/*
 * Login data shapes. LoginRequest sends the credentials, and LoginReturnDTO with AccountsReturnDTO
 * carries the token, organisation and account data that come back. LoginSaveInfo flattens what
 * later calls need, and SaveLoginInfo turns it into request headers. SignTime pairs a signature
 * with its timestamp, and LoginWithSignDTO joins that pair to a login reply so both travel
 * together. WebApiUserDto lists the identity values that each REST call carries in its headers.
 */
using lanriTor.Word.AddIn.Draw.Enums;
using System;

namespace lanriTor.Word.AddIn.Draw.Model
{
    /// <summary>
    /// productType and loginClient identify the caller, and account and password are the
    /// credentials. All four are strings with no defaults.
    /// </summary>
    public class LoginRequest
    {

        public string productType { get; set; }
        public string loginClient { get; set; }
        public string account { get; set; }
        public string password { get; set; }

    }

    /// <summary>
    /// Neither member is initialised, so either may be null until it is assigned.
    /// </summary>
    public class LoginWithSignDTO
    {
        public LoginReturnDTO loginReturn { get; set; }
        public SignTime signTime { get; set; }
    }


    /// <summary>
    /// Session record kept after login. Its strings default to empty, so a record that was never
    /// filled still produces empty header values rather than null ones.
    /// </summary>
    public class LoginSaveInfo
    { 
        /// <summary>
        /// Stored as an int and sent as text under the Uid header.
        /// </summary>
        public int UserID { get; set; } 
        public string MobilePhone { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty; 
        public string Token { get; set; } = string.Empty;
        public string Identity { get; set; } = string.Empty;
        public string OrgCode { get; set; } = string.Empty;
        public string ProductType { get; set; } = string.Empty;
        public string LoginClient { get; set; } = string.Empty;
        /// <summary>
        /// Same values as SignTime's two fields. The spelling Timesamp is also the header key that
        /// SaveLoginInfo emits.
        /// </summary>
        public string Signature { get; set; } = string.Empty;
        public string Timesamp { get; set; } = string.Empty;
        /// <summary>
        /// A public field rather than a property. SaveLoginInfo.IsLoginSuccess reads it directly.
        /// </summary>
        public bool IsSuccess;
        /// <summary>
        /// Holds DateTime.MinValue until it is assigned.
        /// </summary>
        public DateTime InitLoginTime { get; set; }
    }

    /// <summary>
    /// Signature and timestamp pair, both empty strings by default.
    /// </summary>
    public class SignTime
    {
        public string Signature { get; set; } = string.Empty;
        public string Timesamp { get; set; } = string.Empty;
    }

    /// <summary>
    /// 登录返回参数
    /// </summary>
    public class LoginReturnDTO
    {
        /// <summary>
        /// 登录认证码
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 合作伙伴标识Code
        /// </summary>
        public string Identity { get; set; }

        /// <summary>
        /// 组织机构Code
        /// </summary>
        public string OrgCode { get; set; }

        /// <summary>
        /// 组织机构名称
        /// </summary>
        public string OrgName { get; set; }

        /// <summary>
        /// 机构的Logo
        /// </summary>
        public string Logo { get; set; }

        /// <summary>
        /// 登录产品类型
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        /// 登录客户端设备类型
        /// </summary>
        public string LoginClient { get; set; }
        /// <summary>
        /// 登录账户信息
        /// </summary>
        public AccountsReturnDTO AccountInfo { get; set; }
        
     }

    /// <summary>
    /// Account part of the login reply. IsOrganAdmin here is an int, 1 for an administrator and 0
    /// otherwise, unlike the bool of the same name in BaseRequestDto.
    /// </summary>
    public class AccountsReturnDTO
    {
        /// <summary>
        /// 登录账户ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        ///  手机号
        /// </summary>
        public string MobilePhone { get; set; }
        /// <summary>
        /// 账户邮件
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string RealName { get; set; }
        /// <summary>
        /// 图像照片
        /// </summary>
        public string Photo { get; set; }
        /// <summary>
        /// 注册时间
        /// </summary>
        public string RegTime { get; set; }
        /// <summary>
        /// 最后登录时间
        /// </summary>
        public string LastLoginTime { get; set; }
        /// <summary>
        /// 1管理员，0非管理员
        /// </summary>
        public int IsOrganAdmin { get; set; }

    }
    /// <summary>
    /// 以REST模式的OSAPI的webapi开放的接口都需要根据Header中的参数确定账户权限
    /// 如下header参数必须传输
    /// </summary>
    public class WebApiUserDto
    {
        /// <summary>
        /// 标识Token
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 标识User ID
        /// </summary>
        public int Uid { get; set; }

        /// <summary>
        /// Identity, Timesamp and Signature match the LoginSaveInfo values that GetHeaderInfo
        /// places in headers.
        /// </summary>
        public string Identity { get; set; }
        /// <summary>
        /// 标识顶级机构产品部署在线客户
        /// </summary>
        public string Organ { get; set; }
        public string Timesamp { get; set; }
        public string Signature { get; set; }
        /// <summary>
        /// 登录客户端
        /// </summary>
        public string LoginClient { get; set; }

        /// <summary>
        /// 实际操作用户的姓名
        /// </summary>
        public string RealName { get; set; }
    }
    /// <summary>
    /// Logout reply. Its code is a plain int, not a ResultCode value.
    /// </summary>
    public class LoginOut
    {
        /// <summary>
        /// 退出登录状态码
        /// </summary>
        public int code { get; set; }
        /// <summary>
        /// 推出登录返回消息
        /// </summary>
        public string message { get; set; }
    }
 
}
