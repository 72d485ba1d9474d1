namespace lanriTor.Word.AddIn.Draw.Model.AddIn
{
    /// <summary>
    /// What an atom label in a structure can stand for: an element or a functional group.
    /// </summary>
    public abstract class ElementBase
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// An element of the periodic table.
    /// </summary>
    public class Element : ElementBase
    {
        public string Symbol { get; set; }
        public int AtomicNumber { get; set; }
        public double AtomicWeight { get; set; }
    }

    /// <summary>
    /// An abbreviated group such as "Me" or "Boc", with the formula it expands to.
    /// </summary>
    public class FunctionalGroup : ElementBase
    {
        public string Formula { get; set; }
    }
}
