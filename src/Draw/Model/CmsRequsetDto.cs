/*
 * Search request bodies with defaults, so a new instance already asks for page 1 with 10 items.
 * ElnRequsetDto inherits lower-camel paging fields from PageRequestDto. CmsRequsetDto instead
 * nests a Page object with Pascal-case fields.
 */
using Newtonsoft.Json;

namespace lanriTor.Word.AddIn.Draw.Model
{
    public class CmsRequsetDto
    {
        public string Code { get; set; } = "";
        public string CompoundType { get; set; } = "1";
        public string Status { get; set; } = "1";
        public Page Page { get; set; } = new Page();
    }

 
    public class ElnRequsetDto: PageRequestDto
    {
        public string text { get; set; } = "";
        public string molFile { get; set; } = "";
        /// <summary>
        /// Search type defaults to substructure. Similarity starts at 0.8 whichever search type is
        /// chosen, and it is nullable, so it can be cleared.
        /// </summary>
        public Enums.StruSearchType searchType { get; set; } = Enums.StruSearchType.Substructure;
        public double? Similarity { get; set; } = 0.8;
 
    }

    public class ElnQueryMofileRequestDto 
    {
        public string experimentId { get; set; }
    }

    public class PageRequestDto
    {
        public int pageIndex { get; set; } = 1;
        public int pageSize { get; set; } = 10; 
    }
    public class Page
    {
        public int PageIndex { get; set; } =  1  ;
        public int PageSize { get; set; } = 10 ;
    }
}
