namespace lanriTor.Word.AddIn.Draw.Enums
{
    /// <summary>
    /// 业务上下文枚举类
    /// </summary>
    public class ExternalEnum
    {
        
    }
}
