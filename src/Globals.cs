using lanriTor.Word.AddIn.Draw.AddInHelper;
using lanriTor.Word.AddIn.Draw.Model.AddIn;
using lanriTor.Word.AddIn.Draw.Utility;
using System.Collections.Generic;
using System.Reflection;

namespace lanriTor.Word.AddIn
{
    /// <summary>
    /// The add-in's shared objects, as VSTO's generated Globals class holds them.
    /// </summary>
    internal sealed partial class Globals
    {
        private static PeriodicTable periodicTable;
        private static List<FunctionalGroup> functionalGroupsList;

        /// <summary>
        /// The add-in, set when the host creates it.
        /// </summary>
        internal static DrawAddIn DrawAddIn { get; set; }

        /// <summary>
        /// Elements, loaded once from the embedded PeriodicTable.json.
        /// </summary>
        internal static PeriodicTable PeriodicTable => periodicTable ??=
            new PeriodicTable(ResourceHelper.GetStringResource(Assembly.GetExecutingAssembly(), "PeriodicTable.json").FromJson<List<Element>>());

        /// <summary>
        /// Functional groups, loaded once from the embedded FunctionalGroups.json.
        /// </summary>
        internal static List<FunctionalGroup> FunctionalGroupsList => functionalGroupsList ??=
            ResourceHelper.GetStringResource(Assembly.GetExecutingAssembly(), "FunctionalGroups.json").FromJson<List<FunctionalGroup>>();
    }
}
