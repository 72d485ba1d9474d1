/*
 * Login settings: the link scheme and the product category are stored as the integer values of
 * their enums, next to a set of web and API base addresses.
 */
namespace lanriTor.Word.AddIn.Draw.Model
{
    /// <summary>
    /// Both fields are plain ints, so they are compared against the enums' numeric values. Calling
    /// GetHashCode on an enum yields its underlying value, and the defaults use that.
    /// </summary>
    public class LoginConfig
    {
        /// <summary>
        /// 链接类型
        /// </summary>
        public int loginLinkType { get; set; } = Enums.LoginEnum.LoginLinkTypeEnum.https.GetHashCode();
        /// <summary>
        /// 登录分类
        /// </summary>
        public int loginConfigCategory { get; set; } = Enums.LoginEnum.LoginConfigCategoryEnum.ClOUD.GetHashCode();
        /// <summary>
        /// 登录产品URL
        /// </summary>
        public ProductUrlConfig productUrlConfig { get; set; } 
    }

    /// <summary>
    /// Base addresses for the UC, drawing, compound and experiment products. None has a default, so
    /// each is null until set.
    /// </summary>
    public class ProductUrlConfig 
    {
        public string UCWeb { get; set; }
        public string DrawWeb { get; set; }
        public string CmsWeb { get; set; }
        public string UCApi { get; set; }
        public string DrawApi { get; set; }
        public string ElnApi { get; set; }
        public string CmsApi { get; set; }
    }
}
