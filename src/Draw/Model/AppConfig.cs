/*
 * Groups web-service endpoint strings and document location strings into two nested objects,
 * apiUrls and url, read as plain settings.
 */
namespace lanriTor.Word.AddIn.Draw.Model
{
    public class AppConfig
    {
        public ApiUrls apiUrls { get; set; }
        public URL url { get; set; }
    }
    public class ApiUrls
    {
        public string HELM_WEBSERVICE_URL { get; set; }
        public string MOLSCRIBE_API_URL { get; set; }
    }

    public class URL
    {
        public string DocumentPath { get; set; }
        public string DocumentUrl { get; set; }
    }
}
