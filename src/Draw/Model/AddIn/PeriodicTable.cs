using System.Collections.Generic;
using System.Linq;

namespace lanriTor.Word.AddIn.Draw.Model.AddIn
{
    /// <summary>
    /// The elements by symbol (case-sensitive), read from the embedded PeriodicTable.json.
    /// </summary>
    public class PeriodicTable
    {
        public Dictionary<string, Element> Elements { get; }

        public PeriodicTable(IEnumerable<Element> elements)
        {
            Elements = elements.ToDictionary(e => e.Symbol);
        }

        public bool HasElement(string symbol)
        {
            return symbol != null && Elements.ContainsKey(symbol);
        }
    }
}
