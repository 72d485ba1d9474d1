namespace lanriTor.Word.AddIn.Draw.Utility
{
    public class Constant
    {
        public const string SerialNoPrefix = "NB";
        public const string CompoundNoPrefix = "C";
        public const string SampleNoPrefix = "S";
        public const string TestNoPrefix = "REQ";

        /// <summary>
        /// 系统管理员
        /// </summary>
        public const string SystemAdminRole = "SystemAdmin";

        /// <summary>
        /// 机构管理员
        /// </summary>
        public const string OrganAdminRole = "TeamLeader";

        /// <summary>
        /// 部门负责人
        /// </summary>
        public const string DeptHeaderRole = "DepartmentLeader";

        /// <summary>
        /// 课题组成员
        /// </summary>
        public const string MemberRole = "Member";

        /// <summary>
        /// 样签分隔方式 NB2018-0097 >>a
        /// </summary>
        public const string DoubleArrow = ">>";

        /// <summary>
        /// 字段分割 COC_INFO_ORIGINAL_COMPOUND:化合物A
        /// </summary>
        public const string Colon = ":";
        /// <summary>
        /// 逗号
        /// </summary>
        public const string Comma = ",";

        /// <summary>
        /// 文件后缀
        /// </summary>
        public const string Dot = ".";
        /// <summary>
        /// word用来路径的反斜杠
        /// </summary>
        public const string PathSeparator = "\\";
        /// <summary>
        /// 展示url的斜杠
        /// </summary>
        public const string UrlSeparator = "/";

        /// <summary>
        /// PC端
        /// </summary>
        public const string PC = "PC";
        /// <summary>
        /// app
        /// </summary>
        public const string APP = "App";

        /// <summary>
        /// Extension constants differ in case (".Jpeg", ".Png"), so compare them without regard to
        /// case.
        /// </summary>
        public const string Bmp = ".bmp";
        /// <summary>
        /// jpeg
        /// </summary>
        public const string Jpeg = ".Jpeg";
        /// <summary>
        /// png
        /// </summary>
        public const string Png = ".Png";
        /// <summary>
        /// pdf
        /// </summary>
        public const string Pdf = ".pdf";
        /// <summary>
        /// word
        /// </summary>
        public const string Word = ".doc";

        /// <summary>
        /// yyyy-MM-dd.
        /// </summary>
        public const string DateFormat = "yyyy-MM-dd";

        /// <summary>
        /// yyyy-MM-dd HH:mm:ss.
        /// </summary>
        public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        public const string DateTimeFormats = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// yyyyMMdd.
        /// </summary>
        public const string SimpleDateFormat = "yyyyMMdd";

        /// <summary>
        /// yyyyMMddHHmmssfff.
        /// </summary>
        public const string SimpleLongDateTimeFormat = "yyyyMMddHHmmssfff";

        /// <summary>
        /// yyyy年MM月dd日.
        /// </summary>
        public const string CNDateTimeFormat = "yyyy年MM月dd日";

        /// <summary>
        /// yyyy年MM月.
        /// </summary>
        public const string SKDateTimeFormat = "yyyy年MM月";

        /// <summary>
        /// Ticks at 1970-01-01 00:00 UTC; subtract it from DateTime.Ticks and divide by 10,000,000
        /// to get Unix seconds.
        /// </summary>
        public const long TiksUtc1970 = 621355968000000000L;

        /// <summary>
        /// Negative on purpose: passed to DateTime.AddDays, it gives the cutoff seven days back
        /// used when clearing temp files.
        /// </summary>
        public const int TempDocPreDays = -7;

        public const string TrialOrganCode = "#000999";

        /// <summary>
        /// Upper bound on the page size.
        /// </summary>
        public const int MaxPageSize = 1000;
        /// <summary>
        /// 模板编辑器用到几个列表
        /// </summary>
        public const string IndustryArea = "IndustryArea";

        public const string SampleTestItem = "SampleTestItem";
        /// <summary>
        /// 样签 成分作为下标时，字体大小除以的数
        /// </summary>
        public const int fontSizeDivisor = 820;
        /// <summary>
        /// 样签宽度和高度值，除以这个数得到A4纸大小数据
        /// </summary>
        public const int pageSizeA4_width = 650;
        /// <summary>
        /// 标签格式宽度和高度值，除以这个数得到A4纸大小
        /// </summary>
        public const int pageSizeA4_width1 = 500;
        /// <summary>
        /// Height divisors that go with the width divisors above: 950 with 650, and 700 with 500.
        /// </summary>
        public const int pageSizeA4_height = 950;
        public const int pageSizeA4_height1 = 700;

        /// <summary>
        /// 导出文件类型
        /// </summary>
        public const int exportFileTypeCode = -1;
        /// <summary>
        /// 导出pdf样式 特殊分隔符
        /// </summary>
        public const string pdfNewPageSplit = "##";
        /// <summary>
        /// 导出pdf文件 实验报告文件样式文件：实验报告（配方）文件  报告的基础样式
        /// </summary>
        public const string experimentReportFile = "experimentreportfile.css";
        /// <summary>
        /// 导出pdf文件 实验报告文件样式文件：实验报告（配方）文件  工艺记录使用的样式
        /// </summary>
        public const string experimentRouteFile = "experimentroutefile.css";
        /// <summary>
        /// 导出pdf文件 实验报告文件样式文件：实验报告（配方）文件
        /// </summary>
        public const string sampleResultFile = "sampleresultfile.css";
        /// <summary>
        /// Unlike the other style names, this one holds a site-relative path.
        /// </summary>
        public const string wordFile = "/Content/exportfilecss/cssword.css";
        /// <summary>
        /// 被添加的横线
        /// </summary>
        public const string picLine = "line.png";
        /// <summary>
        /// 序列生成的近似实验式子 eq
        /// </summary>
        public const string infoSequenceCommonEq = "eq";
        /// <summary>
        /// 样签一行中 序列样签的前后的空格替换
        /// </summary>
        public const string infoSequenceCommonSpace = "&nbsp;";
        /// <summary>
        /// Same value as string.Empty, but usable where a compile-time constant is required.
        /// </summary>
        public const string Empty = "";

        #region
        /// <summary>
        /// Grid identifiers and key suffixes; they must match the names used elsewhere exactly.
        /// </summary>
        public const string grid_labReference = "labReference";
        public const string grid_labDocument = "labDocument";
        public const string grid_labInfoTable = "labInfoTable";
        public const string experimentSubType = "subType";
        public const string labDocumentFileName = "_FileName";
        public const string labDocumentFileUrl = "_FileUrl";
        public const string Ketcher = "Ketcher";
        public const string Indigo = "-INDIGO";
        public const string Mol = "$MOL";
        /// <summary>
        /// Split IndigoResult
        /// app_name$[yearsicon|image]data
        /// </summary>
        public const string FieldSplit = "$";
        /// <summary>
        /// 报告模板中模块第一次打开时 配置指定的前缀
        /// </summary>
        public const string SectionFristKey = "NEO";
        /// <summary>
        /// 报告模板中模块第一次打开时 配置指定的前缀 和 真实分配的reportNo 唯一guid的分割符
        /// </summary>
        public const string SectionKeySplit = "-";
        /// <summary>
        /// 复核信息
        /// </summary>
        public const string ReportCheckInfo = "复核信息";
        /// <summary>
        /// 规格版表格表格最小字体
        /// </summary>
        public const double SheetMinFontSize = 9.0D;
        /// <summary>
        /// 规格版表格表格默认字体
        /// </summary>
        public const double SheetDefaultFontSize = 12.0D;
        /// <summary>
        /// 验签secret 
        /// </summary>
        public const string signatureKey = "YOUR_SIGNATURE_KEY";
        /// <summary>
        /// 单位换算基础
        /// </summary>
        public const int UnitBasis = 1000;
        /// <summary>
        /// Folder name under DocumentPath where DirHelper keeps its dated temp folders.
        /// </summary>
        public const string DrawClientPath = "DrawClient";
        #endregion

    }
}
