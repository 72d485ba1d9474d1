using Microsoft.Office.Interop.Word;

namespace lanriTor.Word.AddIn.Draw.AddInHelper
{
    /// <summary>
    /// The constructor records both options and switches them off. Call RestoreSettings on the same
    /// application afterwards to give the user back the recorded values.
    /// </summary>
    public class WordSettings
    {
        public bool CorrectSentenceCaps { get; }
        public bool SmartCutPaste { get; }

        public WordSettings(Application application)
        {
            // Stop the automatic capitalisation after we use the "1" formatted ChemistryFormat
            CorrectSentenceCaps = application.AutoCorrect.CorrectSentenceCaps;
            application.AutoCorrect.CorrectSentenceCaps = false;

            // Settings for smart cut/paste not relevant for American English
            SmartCutPaste = application.Options.SmartCutPaste;
            application.Options.SmartCutPaste = false;
        }

        public void RestoreSettings(Application application)
        {
            application.AutoCorrect.CorrectSentenceCaps = CorrectSentenceCaps;
            application.Options.SmartCutPaste = SmartCutPaste;
        }
    }
}
