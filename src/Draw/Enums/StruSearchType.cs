/*
 * Three structure search modes: substructure is 0, similarity is 1 and exact is 2.
 */
namespace lanriTor.Word.AddIn.Draw.Enums
{
    /// <summary>
    /// 结构检索方式
    /// </summary>
    public enum StruSearchType
    {
        Substructure = 0,
        Similarity = 1,
        Exact = 2,
    }
}
