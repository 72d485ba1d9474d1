/*
 * Checks the JSON tag that ContentControlHelper keeps on a structure's content control. Every Set
 * call takes the current tag string and returns a new one, so the calls chain by feeding each
 * result into the next, and the Get calls read single fields back out of the string.
 */
using lanriTor.Word.AddIn.Draw.Model;
using lanriTor.Word.AddIn.Draw.Utility;
using Xunit;

namespace lanriTor.Word.AddIn.Tests
{
    /// <summary>
    /// A structure's content-control tag: each setter keeps the other fields of an existing tag,
    /// and an empty or broken tag falls back on defaults.
    /// </summary>
    public class ContentControlHelperTests
    {
        [Fact]
        public void Setting_one_field_keeps_the_others()
        {
            // Starting from an empty string builds a fresh tag, and the two checkbox setters then
            // add their flags to it.
            var tag = ContentControlHelper.SetGuidMofile(string.Empty, "guid-1", "molfile-1");
            tag = ContentControlHelper.SetEnCheckbox(tag, true);
            tag = ContentControlHelper.SetChemCheckbox(tag, true);
            // A blank guid keeps the stored one.
            tag = ContentControlHelper.SetGuidMofile(tag, " ", "molfile-2");
            // Expected end state: the guid comes from the first call, the molfile from the second,
            // the En flag is cleared and the Chem flag is still set from before.
            tag = ContentControlHelper.SetEnCheckbox(tag, false);
            Assert.Equal("guid-1", ContentControlHelper.GetPrimaryGuid(tag));
            Assert.Equal("molfile-2", ContentControlHelper.GetMofile(tag));
            Assert.False(ContentControlHelper.GetEnChecked(tag));
            Assert.True(ContentControlHelper.GetChemChecked(tag));
        }

        [Theory]
        [InlineData("")]
        [InlineData("not json")]
        public void An_empty_or_broken_tag_reads_as_defaults(string tag)
        {
            Assert.Equal(string.Empty, ContentControlHelper.GetMofile(tag));
            Assert.Equal(string.Empty, ContentControlHelper.GetPrimaryGuid(tag));
            Assert.False(ContentControlHelper.GetEnChecked(tag));
            Assert.False(ContentControlHelper.GetChemChecked(tag));
            // Comparing ToJson output with a new ContentControlTag checks every field of the tag,
            // not only the four read by the getters above.
            Assert.Equal(new ContentControlTag().ToJson(), ContentControlHelper.GetControlTag(tag).ToJson());
        }

        [Fact]
        public void Setting_a_field_on_an_empty_or_broken_tag_starts_a_new_one_with_it()
        {
            var tag = ContentControlHelper.SetChemCheckbox(string.Empty, true);
            Assert.True(ContentControlHelper.GetChemChecked(tag));
            Assert.Equal(string.Empty, ContentControlHelper.GetMofile(tag));
            // A broken tag is dropped rather than patched, so the result equals a fresh tag that
            // holds only the guid and the molfile.
            Assert.Equal(new ContentControlTag { PrimaryGuid = "guid-1", Mofile = "molfile-1" }.ToJson(), ContentControlHelper.SetGuidMofile("not json", "guid-1", "molfile-1"));
        }
    }
}
