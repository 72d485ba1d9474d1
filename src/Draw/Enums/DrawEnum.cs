using System.ComponentModel;

namespace lanriTor.Word.AddIn.Draw.Enums
{
    /// <summary>
    /// 绘图功能枚举
    /// </summary>
    public class DrawEnum
    {
        /// <summary>
        /// Each member's Description holds its display caption, read separately from the member
        /// name, so renaming a member does not change the caption. Values run from 1 to 13 with no
        /// zero member, so default(DrawModule) matches no menu function. ImpoertFile and ElN keep
        /// their spelling as they stand.
        /// </summary>
        public enum DrawModule
        {                
            /// <summary>
            /// 导入文件
            /// </summary>
            [Description("导入")]
            ImpoertFile = 1,
            /// <summary>
            /// 导出文件
            /// </summary>
            [Description("导出")]
            ExportFile = 2,
            /// <summary>
            /// 截屏
            /// </summary>
            [Description("截屏")]
            PrintScreen = 3,
            /// <summary>
            /// 结构式绘制
            /// </summary>
            [Description("结构式绘制")]
            StructuralDraw = 4,
            /// <summary>
            /// 切换显示
            /// </summary>
            [Description("切换显示")]
            SwitchDisplay = 5,
            /// <summary>
            /// 性质计算
            /// </summary>
            [Description("性质计算")]
            PropertyCalculation = 6,
            /// <summary>
            /// 名称转结构
            /// </summary>
            [Description("名称转结构")]
            NameConvertStructure = 7,                
            /// <summary>
            /// 图片转结构
            /// </summary>
            [Description("图片转结构")]
            ImageConvertStructure = 8,
            /// <summary>
            /// 从ELN中获取
            /// </summary>
            [Description("从ELN获取")]
            ElN = 9,
            /// <summary>
            /// 从CMS中获取
            /// </summary>
            [Description("从CMS获取")]
            CMS = 10,
            /// <summary>
            /// 使用说明
            /// </summary>
            [Description("使用说明")]
            Instructions = 11,
            /// <summary>
            /// 关于我们
            /// </summary>
            [Description("关于我们")]
            AboutUS = 12,
            /// <summary>
            /// 检查更新
            /// </summary>
            [Description("检查更新")]
            CheckUpdates = 13,
        }
    }
}
