/*
 * Connects Word content controls to the drawing service for chemical structures.
 * UpdateStructureLines finds every line control that shares the structure's PrimaryGuid and
 * deletes it. It then asks the service for the name and formula and inserts them again through
 * AddLine as tagged paragraphs. Name and formula are chained by position, so the formula follows
 * the name. Two Word options stay switched off while lines are inserted and are put back
 * afterwards. MoleculeFormulaPart is a plain holder for one piece of a formula.
 */
using lanriTor.Word.AddIn.Draw.AddInHelper;
using lanriTor.Word.AddIn.Draw.Model;
using lanriTor.Word.AddIn.Draw.Model.AddIn;
using lanriTor.Word.AddIn.Draw.Service;
using lanriTor.Word.AddIn.Draw.Utility;
using Microsoft.Office.Interop.Word;
using System;
using System.Linq;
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
        /// Walks the document's controls in order and returns the first whose ID equals id, or null
        /// when none does.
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

        /// <summary>
        ///     结构式名称和分子式（绘图服务）；请求失败时为null
        /// </summary>
        public static StructureNameResponseDto GetStructureName(string mofile)
        {
            var url = CommonConfig.DRAW_API + "/indigo/structure/name";
            // The molfile goes in a JSON body, and the saved login headers go with the request.
            var body = new StructureNameSearchDto { MolFile = mofile }.ToJson();
            return HttpClientHelper.PostUrl<QueryResponse<StructureNameResponseDto>>(url, body, SaveLoginInfo.GetHeaderInfo())?.response;
        }

        /// <summary>
        /// Writes a structure's name and formula lines again from its tag. Each line is a paragraph
        /// right after the structure holding a content control whose tag has the structure's
        /// PrimaryGuid, no molfile, and ENChecked (name) or ChemChecked (formula).
        /// </summary>
        public static void UpdateStructureLines(Application application, ContentControl control)
        {
            // Searches and inserts in the active document, so the control is expected to belong to
            // it.
            var document = application.ActiveDocument;
            var tag = ContentControlHelper.GetControlTag(control.Tag);
            // Takes a snapshot with ToList because deleting controls changes Word's live
            // collection while it is being walked.
            foreach (var line in document.ContentControls.Cast<ContentControl>().ToList())
            {
                var lineTag = ContentControlHelper.GetControlTag(line.Tag);
                // The structure itself is excluded. Its lines are recognised by the same
                // PrimaryGuid and an empty molfile, which is how AddLine tags them.
                if (line != control && lineTag?.PrimaryGuid == tag.PrimaryGuid && string.IsNullOrEmpty(lineTag.Mofile))
                {
                    // The line goes with the paragraph mark before it.
                    document.Range(line.Range.Start - 1, line.Range.End).Delete();
                }
            }
            // With both flags off the old lines are already gone, so unchecking both simply clears
            // them.
            if (!tag.ENChecked && !tag.ChemChecked)
            {
                return;
            }

            // A failed request gives null names. AddLine then skips each empty text, so no line is
            // written.
            var names = GetStructureName(tag.Mofile);
            // The constructor saves and disables sentence capitalisation and smart cut/paste. The
            // finally block restores them even if an insertion throws.
            var settings = new WordSettings(application);
            try
            {
                var end = control.Range.End;
                if (tag.ENChecked)
                {
                    // The name's end becomes the formula's start. For example, a control ending at
                    // 50 and the name "benzene" put the mark at 50 and the text at 51 to 58, so
                    // the formula begins at 58.
                    end = AddLine(document, end, names?.Name, new ContentControlTag { PrimaryGuid = tag.PrimaryGuid, ENChecked = true });
                }
                if (tag.ChemChecked)
                {
                    AddLine(document, end, names?.MolecularFormula, new ContentControlTag { PrimaryGuid = tag.PrimaryGuid, ChemChecked = true });
                }
            }
            finally
            {
                settings.RestoreSettings(application);
            }
        }

        /// <summary>
        /// Starts a new paragraph at position and puts text there in a tagged content control;
        /// returns the end of that text. Nothing is added for empty text.
        /// </summary>
        private static int AddLine(Document document, int position, string text, ContentControlTag tag)
        {
            // Null or whitespace text returns position unchanged, so a later line still lands
            // right after the structure or the previous line.
            if (string.IsNullOrWhiteSpace(text))
            {
                return position;
            }
            var range = document.Range(position, position);
            // The empty range grows to include the new paragraph mark, so InsertAfter places the
            // text one character past position.
            range.InsertParagraphAfter();
            range.InsertAfter(text);
            var line = document.ContentControls.Add(WdContentControlType.wdContentControlRichText, document.Range(position + 1, position + 1 + text.Length));
            // The tag is stored as JSON so GetControlTag can read it back when the lines are next
            // rebuilt.
            line.Tag = tag.ToJson();
            return position + 1 + text.Length;
        }
    }

    /// <summary>
    /// Holds a formula part's type, text and count. Only the second constructor sets Index;
    /// otherwise Index stays 0.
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
