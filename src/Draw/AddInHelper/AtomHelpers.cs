/*
 * Resolves a symbol or group name to an ElementBase. The periodic table is checked first.
 * Functional groups are tried only when no element matches.
 */
using lanriTor.Word.AddIn.Draw.Model.AddIn;
using System.Linq;

namespace lanriTor.Word.AddIn.Draw.AddInHelper
{
    public static class AtomHelpers
    {
        public static bool TryParse(string text, out ElementBase result)
        {
            bool retVal = false;

            result = null;
            if (Globals.PeriodicTable.HasElement(text))
            {
                result = Globals.PeriodicTable.Elements[text];
                retVal = true;
            }
            else
            {
                // Matches the first functional group whose Name equals the text exactly, case
                // included; result stays null and false is returned when none matches.
                result = Globals.FunctionalGroupsList.FirstOrDefault(n => n.Name.Equals(text));
                retVal = result != null;
            }

            return retVal;
        }
    }
}
