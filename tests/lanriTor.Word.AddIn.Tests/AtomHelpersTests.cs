/*
 * Checks that AtomHelpers.TryParse reads "Cl" as the element with atomic number 17 and "Boc" as a
 * functional group, and that it rejects lower-case "boc" with a null result.
 */
using lanriTor.Word.AddIn.Draw.AddInHelper;
using lanriTor.Word.AddIn.Draw.Model.AddIn;
using Xunit;

namespace lanriTor.Word.AddIn.Tests
{
    public class AtomHelpersTests
    {
        [Fact]
        public void TryParse_takes_element_symbols_first_then_functional_group_names_case_sensitively()
        {
            Assert.True(AtomHelpers.TryParse("Cl", out var chlorine));
            Assert.Equal(17, Assert.IsType<Element>(chlorine).AtomicNumber);
            Assert.True(AtomHelpers.TryParse("Boc", out var boc));
            Assert.IsType<FunctionalGroup>(boc);
            Assert.False(AtomHelpers.TryParse("boc", out var none));
            Assert.Null(none);
        }
    }
}
