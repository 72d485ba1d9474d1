/*
 * Reply envelopes from the experiment service. Each holds a code and a message, and response is
 * either a structure result or a plain string.
 */
using Newtonsoft.Json;

namespace lanriTor.Word.AddIn.Draw.Model
{
    public class QueryBaseElnQueryMofileReturnDto
    {
        public ElnQueryMofileReturnDto response { get; set; }
        public int code { get; set; }
        public string message { get; set; }
    }

    public class QueryBaseElnImageReturnDto
    {
        public string response { get; set; }
        public int code { get; set; }
        public string message { get; set; }
    }

 }
