/*
 * Two kinds of formula piece: element, stored as 0, and charge, stored as 1.
 */
namespace lanriTor.Word.AddIn.Draw.Enums
{
    /// <summary>
    /// 分子式片段类型
    /// </summary>
    public enum FormulaPartType
    {
        Element = 0,
        Charge = 1,
    }
}
