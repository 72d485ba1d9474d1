using lanriTor.Word.AddIn.Draw.AddInHelper;
using lanriTor.Word.AddIn.Draw.Model.AddIn;
using Microsoft.Office.Interop.Word;
using System;
using System.Reflection;
using Range = Microsoft.Office.Interop.Word.Range;

namespace lanriTor.Word.AddIn.Draw.AddInHelper
{
    public static class ChemistryHelper
    {
        // Placed this way to avoid warning about possiblyl misplaced this refenrence
        private static readonly string Product = Assembly.GetExecutingAssembly().FullName.Split(',')[0];

        /// <summary>
        ///  获取当前类，refence到静态对象后，Class就不再指向当前类
        /// </summary>
        private static readonly string Class = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;

        private static object _missing = Type.Missing;

        /// <summary>
        /// Scans every control in the document and returns the first whose ID equals id. Returns
        /// null when none matches, including when id is null, because Equals(null) is false.
        /// </summary>
        public static ContentControl GetContentControl(Document document, string id)
        {
            ContentControl contentControl = null;

            foreach (ContentControl control in document.ContentControls)
            {
                if (control.ID.Equals(id))
                {
                    contentControl = control;
                    break;
                }
            }

            return contentControl;
        }
    }

    /// <summary>
    /// The three-argument constructor leaves Index at 0. Use the four-argument one when the part's
    /// position matters.
    /// </summary>
    public class MoleculeFormulaPart
    {
        public lanriTor.Word.AddIn.Draw.Enums.FormulaPartType PartType { get; set; }
        public string Text { get; set; }
        public int Count { get; set; }
        public int Index { get; set; }
        public MoleculeFormulaPart(lanriTor.Word.AddIn.Draw.Enums.FormulaPartType partType, string text, int count)
        {
            PartType = partType;
            Text = text;
            Count = count;
        }

        public MoleculeFormulaPart(lanriTor.Word.AddIn.Draw.Enums.FormulaPartType partType, int index, string text, int count)
        {
            PartType = partType;
            Index = index;
            Text = text;
            Count = count;
        }
    }
}
