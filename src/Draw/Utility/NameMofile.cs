/*
 * Pairs a molfile string with the chemical name the user selected.
 */
namespace lanriTor.Word.AddIn.Draw.Utility
{
    public class NameMofile
    {
        public string Mofile { get; set; } 
        /// <summary>
        /// 选择的化学名称
        /// </summary>
        public string NameSelected { get; set; }    
    }
}
