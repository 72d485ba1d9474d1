using System;
using System.ComponentModel;

namespace lanriTor.Word.AddIn.Draw.Enums
{
    /// <summary>
    /// 登录枚举类
    /// </summary>
    public static partial class LoginEnum
    {
        /// <summary>
        /// 客户端枚举
        /// </summary>
        public enum LoginClentEnum { [Description("PC")] PC = 1, [Description("IOS")] IOS = 2, [Description("ANDROID")] ANDROID = 3, [Description("Office")] Office = 4, }
        /// <summary>
        /// 产品类型枚举
        /// </summary>
        public enum ProductTypeEnum { [Description("DRAW")] DRAW = 0, [Description("UC")] UC = 1, [Description("ELN")] ELN = 2, [Description("CMS")] CMS = 3, }
    }
}
