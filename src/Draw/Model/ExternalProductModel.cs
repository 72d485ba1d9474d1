/*
 * Row types for experiment and compound result lists. Each row has a check flag for its selection
 * state.
 */
namespace lanriTor.Word.AddIn.Draw.Model
{
    public class ExternalProductDto
    {
 
    }


    public class ELNReturnDto
    {

        public bool check { get; set; }
        public string experimentId { get; set; }
        public string bookName { get; set; }
        public string experimentTitle { get; set; }

        public string serialNumber { get; set; }
        public string projectName { get; set; }
        public string taskName { get; set; }
        public string image { get; set; }
        /// <summary>
        /// Computed on every read by passing image to ImageHelper.Base64ToImage. The result is not
        /// stored in the object.
        /// </summary>
        public System.Drawing.Image imagePath { get { return Utility.ImageHelper.Base64ToImage(image); } }
        public string molfile { get; set; }
        public string structImgUrl { get; set; }
    }


    public class CMSReturnDto
    {

        public bool check { get; set; }
        public string Code { get; set; }

        public string ChemName { get; set; }
        public string ChinName { get; set; }
        public string ProjectCodes { get; set; }
        public string Smile { get; set; }
        public string Path { get; set; }

        /// <summary>
        /// Joins CommonConfig.CMS_Web and Path with no separator added between them. Any slash
        /// between the two parts has to come from one of the values.
        /// </summary>
        public string ImagePath { get { return Utility.CommonConfig.CMS_Web + Path; } }
    }

    /// <summary>
    /// Three version strings whose property names match snake_case JSON keys.
    /// </summary>
    public class IndigoInfoReturnDto
    {
        public string indigo_version { get; set; }
        public string service_version { get; set; }
        public string compile_version { get; set; }
    }
}
