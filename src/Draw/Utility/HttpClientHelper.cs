/*
 * Sends HTTP requests for the add-in and turns the replies into strings or typed objects, blocking
 * the calling thread until each reply arrives. Every method builds its own HttpClient and handler,
 * sends one GET or POST, reads the body as text and disposes the client before returning. Most
 * methods copy the same eight session values (Token, Uid, Identity, Organ, ProductType,
 * LoginClient, Timesamp, Signature) from a dictionary into headers. A reply is treated as a
 * success only on status 200; otherwise typed methods return default(T) and string methods return
 * the raw body. Failed requests are logged through LogHelper, with the headers passed through
 * SerializeHeaders so that Token and Signature stay out of the log.
 */
using lanriTor.Word.AddIn.Draw.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Threading.Tasks;

namespace lanriTor.Word.AddIn.Draw.Utility
{
    /// <summary>
    /// Stateless static helpers that share no fields, so calls do not depend on each other's order;
    /// the only shared state is the process-wide ServicePointManager callback that several methods
    /// add to.
    /// </summary>
    public class HttpClientHelper
    {
        /// <summary>
        /// post同步
        /// </summary>
        /// <param name="url"></param>
        /// <param name="requestJson"></param>
        /// <returns></returns>

        public static string Post(string url, string requestJson)
        {
            // The handler accepts a server certificate only when validation reported no SSL policy
            // errors, so an expired or mismatched certificate makes the send fail with an
            // exception rather than a reply.
            HttpClientHandler httpClientHandler = new HttpClientHandler();
            httpClientHandler.ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) => { return errors == SslPolicyErrors.None; };
            using (HttpClient httpClient = new HttpClient(httpClientHandler))
            {
                HttpContent httpContent = new StringContent(requestJson);
                httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                // Result blocks until the reply arrives; network failures surface as an
                // AggregateException. The body is returned whatever the status code, and this
                // overload sets no session headers and keeps the HttpClient default timeout.
                HttpResponseMessage httpResponse = httpClient.PostAsync(url, httpContent).Result;
                return httpResponse?.Content?.ReadAsStringAsync().Result;
            }
        }

        /// <summary>
        /// post同步formdata
        /// </summary>
        /// <param name="url"></param>
        /// <param name="imagePath"></param>
        /// <returns></returns>
        public static Image2MolfileResponseDto PostFormData(string url, string imagePath)
        {
            HttpClientHandler httpClientHandler = new HttpClientHandler();
            // Created up front so that a non-200 reply returns an empty DTO instead of null;
            // callers must check its fields rather than test for null.
            Image2MolfileResponseDto image2MolfileResponseDto = new Image2MolfileResponseDto();

            httpClientHandler.ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) => { return errors == SslPolicyErrors.None; };


            using (HttpClient httpClient = new HttpClient(httpClientHandler))
            {
                var formContent = new MultipartFormDataContent();
                // The whole image is read into memory first, so a missing or locked file throws
                // before any request is sent.
                var fileContent = new ByteArrayContent(File.ReadAllBytes(imagePath));
                fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse("image/png");
                // The part is always named "image" and sent as "file.png" with type image/png,
                // whatever format the file at imagePath really has.
                formContent.Add(fileContent, "image", "file.png");
                HttpResponseMessage httpResponse = httpClient.PostAsync(url, formContent).Result;
                string result = httpResponse?.Content?.ReadAsStringAsync().Result;
                // Any status other than 200, such as 201 or 404, returns the empty DTO and
                // discards the body that was just read; nothing is logged here.
                if (httpResponse?.StatusCode != HttpStatusCode.OK)
                {
                    return image2MolfileResponseDto;
                }
                // The body is parsed by the FromJson extension only after a 200 reply.
                image2MolfileResponseDto = result.FromJson<Image2MolfileResponseDto>();
                return image2MolfileResponseDto;
            }
        }


        /// <summary>
        /// PostFormData
        /// </summary>
        /// <param name="url"></param>
        /// <param name="imagePath"></param>
        /// <param name="header"></param>
        /// <returns></returns>
        public static async Task<T> PostFormData<T>(string url, string imagePath, Dictionary<string, string> header)
        {

            // Works like PostFormData above but adds the eight session headers, returns a
            // caller-chosen type and gives default(T) on failure. There is no await, so the caller
            // is blocked on Result and then receives a task that has already completed.
            HttpClientHandler httpClientHandler = new HttpClientHandler();
            httpClientHandler.ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) => { return errors == SslPolicyErrors.None; };
            using (HttpClient httpClient = new HttpClient(httpClientHandler))
            {
                var body = new MultipartFormDataContent();
                // The stream is disposed only after the reply has been read, so it stays open for
                // the whole send.
                using (var fileContent = new MemoryStream(File.ReadAllBytes(imagePath)))
                {

                    // The session values are set on the multipart body's content headers. A key
                    // missing from the dictionary throws KeyNotFoundException and a null value
                    // throws NullReferenceException from ToString, both before anything is sent.
                    body.Headers.Add("Token", header["Token"].ToString());
                    body.Headers.Add("Uid", header["Uid"].ToString());
                    body.Headers.Add("Identity", header["Identity"].ToString());
                    body.Headers.Add("Organ", header["Organ"].ToString());
                    body.Headers.Add("ProductType", header["ProductType"].ToString());
                    body.Headers.Add("LoginClient", header["LoginClient"].ToString());
                    body.Headers.Add("Timesamp", header["Timesamp"].ToString());
                    body.Headers.Add("Signature", header["Signature"].ToString());

                    // The stream length is used as the buffer size; an empty file gives a length
                    // of 0, which StreamContent rejects as a buffer size, so empty images throw
                    // here.
                    body.Add(new StreamContent(fileContent, (int)fileContent.Length), "image", "file.png");
                    // ServicePointManager is global to the process, and each call adds
                    // RemoteCertificateValidate to its callback again; this client's own handler
                    // callback is what governs its requests.
                    ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                    // DefaultRequestHeaders belongs to this one client, which is created per call,
                    // so the user-agent is never added twice.
                    httpClient.DefaultRequestHeaders.Add("user-agent", "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/36.0.1985.143 Safari/537.36");
                    HttpResponseMessage httpResponse = httpClient.PostAsync(url, body).Result;
                    string result = httpResponse?.Content?.ReadAsStringAsync().Result;
                    // default(T) is null for reference types and zero for numbers (an int T gives
                    // 0), so callers with value types cannot tell a failure from a real zero.
                    if (httpResponse?.StatusCode != HttpStatusCode.OK)
                    {
                        return default(T);
                    }
                    // A 200 reply with an empty body deserializes to null; malformed JSON throws
                    // JsonReaderException to the caller.
                    return JsonConvert.DeserializeObject<T>(result);
                }
            }
        }

        /// <summary>
        /// PostUrlFormData
        /// </summary>
        /// <param name="url"></param>
        /// <param name="imagePath"></param>
        /// <param name="header"></param>
        /// <returns></returns>
        public static T PostUrlFormData<T>(string url, string imagePath, Dictionary<string, string> header)
        {
            // Same steps as PostFormData<T>, but it returns T directly instead of wrapping it in a
            // task.
            HttpClientHandler httpClientHandler = new HttpClientHandler();
            httpClientHandler.ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) => { return errors == SslPolicyErrors.None; };
            using (HttpClient httpClient = new HttpClient(httpClientHandler))
            {
                var body = new MultipartFormDataContent();
                using (var fileContent = new MemoryStream(File.ReadAllBytes(imagePath)))
                {

                    body.Headers.Add("Token", header["Token"].ToString());
                    body.Headers.Add("Uid", header["Uid"].ToString());
                    body.Headers.Add("Identity", header["Identity"].ToString());
                    body.Headers.Add("Organ", header["Organ"].ToString());
                    body.Headers.Add("ProductType", header["ProductType"].ToString());
                    body.Headers.Add("LoginClient", header["LoginClient"].ToString());
                    body.Headers.Add("Timesamp", header["Timesamp"].ToString());
                    body.Headers.Add("Signature", header["Signature"].ToString());

                    body.Add(new StreamContent(fileContent, (int)fileContent.Length), "image", "file.png");
                    ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                    httpClient.DefaultRequestHeaders.Add("user-agent", "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/36.0.1985.143 Safari/537.36");
                    HttpResponseMessage httpResponse = httpClient.PostAsync(url, body).Result;
                    string result = httpResponse?.Content?.ReadAsStringAsync().Result;
                    if (httpResponse?.StatusCode != HttpStatusCode.OK)
                    {
                        return default(T);
                    }
                    return JsonConvert.DeserializeObject<T>(result);
                }
            }
        }
        /// <summary>
        ///  post请求
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="requestJson"></param>
        /// <param name="header"></param>
        /// <returns></returns>
        public static async Task<T> Post<T>(string url, string requestJson, Dictionary<string, string> header)
        {
            // Posts JSON with the session headers and turns a 200 reply into T; any other status
            // is logged and gives default(T).
            using (HttpClient httpClient = new HttpClient(new HttpClientHandler
            {
                ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) => { return errors == SslPolicyErrors.None; }
            }))
            {
                HttpContent httpContent = new StringContent(requestJson);
                // HttpClient allows Timeout to be changed only before its first request, so this
                // must stay ahead of PostAsync. After 30 s the wait fails with a cancellation
                // wrapped in an AggregateException.
                httpClient.Timeout = TimeSpan.FromSeconds(30);
                httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                // The header dictionary must hold all eight keys (Token, Uid, Identity, Organ,
                // ProductType, LoginClient, Timesamp, Signature); a missing key throws
                // KeyNotFoundException before any request is sent.
                // For POST these session headers go on the content headers, so they travel with
                // the body; for GET (see Get<T>) they go on the request headers, as there is no
                // body.
                httpContent.Headers.Add("Token", header["Token"].ToString());
                httpContent.Headers.Add("Uid", header["Uid"].ToString());

                httpContent.Headers.Add("Identity", header["Identity"].ToString());
                httpContent.Headers.Add("Organ", header["Organ"].ToString());
                httpContent.Headers.Add("ProductType", header["ProductType"].ToString());
                httpContent.Headers.Add("LoginClient", header["LoginClient"].ToString());
                httpContent.Headers.Add("Timesamp", header["Timesamp"].ToString());
                httpContent.Headers.Add("Signature", header["Signature"].ToString());
                // Adds to the process-wide callback on every call, as in the form-data methods.
                ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                httpClient.DefaultRequestHeaders.Add("user-agent", "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/36.0.1985.143 Safari/537.36");

                // Blocks on Result; a timeout or connection failure throws here, so the logging
                // below runs only when a reply arrives.
                HttpResponseMessage httpResponse = httpClient.PostAsync(url, httpContent).Result;
                string result = httpResponse?.Content?.ReadAsStringAsync().Result;
                if (httpResponse?.StatusCode != HttpStatusCode.OK)
                {
                    // The log line carries the URL, request JSON, status, reply body and headers.
                    // The "statucode" label is kept as written, so any log search should use it
                    // unchanged.
                    LogHelper.WriteErrorLog("url:" + url + ",request:" + requestJson + ",statucode:" + httpResponse?.StatusCode + ",response:" + result + ",header:"
                        + SerializeHeaders(httpContent.Headers));
                    return default(T);
                }
                return JsonConvert.DeserializeObject<T>(result);
            }
        }
        /// <summary>
        /// PostUrl
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="requestJson"></param>
        /// <param name="header"></param>
        /// <returns></returns>
        public static T PostUrl<T>(string url, string requestJson, Dictionary<string, string> header)
        {
            // Same steps as Post<T>, but it returns T directly instead of a task.
            using (HttpClient httpClient = new HttpClient(new HttpClientHandler
            {
                ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) => { return errors == SslPolicyErrors.None; }
            }))
            {
                HttpContent httpContent = new StringContent(requestJson);
                httpClient.Timeout = TimeSpan.FromSeconds(30);
                httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                httpContent.Headers.Add("Token", header["Token"].ToString());
                httpContent.Headers.Add("Uid", header["Uid"].ToString());

                httpContent.Headers.Add("Identity", header["Identity"].ToString());
                httpContent.Headers.Add("Organ", header["Organ"].ToString());
                httpContent.Headers.Add("ProductType", header["ProductType"].ToString());
                httpContent.Headers.Add("LoginClient", header["LoginClient"].ToString());
                httpContent.Headers.Add("Timesamp", header["Timesamp"].ToString());
                httpContent.Headers.Add("Signature", header["Signature"].ToString());
                ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                httpClient.DefaultRequestHeaders.Add("user-agent", "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/36.0.1985.143 Safari/537.36");

                HttpResponseMessage httpResponse = httpClient.PostAsync(url, httpContent).Result;
                string result = httpResponse?.Content?.ReadAsStringAsync().Result;
                if (httpResponse?.StatusCode != HttpStatusCode.OK)
                {
                    LogHelper.WriteErrorLog("url:" + url + ",request:" + requestJson + ",statucode:" + httpResponse?.StatusCode + ",response:" + result + ",header:"
                        + SerializeHeaders(httpContent.Headers));
                    return default(T);
                }
                return JsonConvert.DeserializeObject<T>(result);
            }
        }

        /// <summary>
        /// Posts JSON with the session headers and a 30 s timeout, and returns the raw reply body
        /// whether or not the status was 200; a non-200 reply is also logged.
        /// </summary>
        public static string Post(string url, string requestJson, Dictionary<string, string> header)
        {
            HttpClientHandler httpClientHandler = new HttpClientHandler();
            httpClientHandler.ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) => { return errors == SslPolicyErrors.None; };
            using (HttpClient httpClient = new HttpClient(httpClientHandler))
            {
                HttpContent httpContent = new StringContent(requestJson);
                httpClient.Timeout = TimeSpan.FromSeconds(30);
                httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                httpContent.Headers.Add("Token", header["Token"].ToString());
                httpContent.Headers.Add("Uid", header["Uid"].ToString());

                httpContent.Headers.Add("Identity", header["Identity"].ToString());
                httpContent.Headers.Add("Organ", header["Organ"].ToString());
                httpContent.Headers.Add("ProductType", header["ProductType"].ToString());
                httpContent.Headers.Add("LoginClient", header["LoginClient"].ToString());
                httpContent.Headers.Add("Timesamp", header["Timesamp"].ToString());
                httpContent.Headers.Add("Signature", header["Signature"].ToString());
                ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                httpClient.DefaultRequestHeaders.Add("user-agent", "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/36.0.1985.143 Safari/537.36");

                HttpResponseMessage httpResponse = httpClient.PostAsync(url, httpContent).Result;
                string result = httpResponse?.Content?.ReadAsStringAsync().Result;
                if (httpResponse?.StatusCode != HttpStatusCode.OK)
                {
                    LogHelper.WriteErrorLog("url:" + url + ",request:" + requestJson + ",statucode:" + httpResponse?.StatusCode + ",response:" + result + ",header:"
                        + SerializeHeaders(httpContent.Headers));
                    // Both branches return the same body, so the caller has to inspect its content
                    // to detect an error.
                    return result;
                }
                return result;
            }
        }

        /// <summary>
        /// Sends a GET with the session values on the request headers, because there is no body. No
        /// Timeout is set, so the HttpClient default of 100 s applies, and non-200 replies are
        /// logged and give default(T).
        /// </summary>
        public static async Task<T> Get<T>(string url, Dictionary<string, string> header)
        {
            using (HttpClient httpClient = new HttpClient(new HttpClientHandler
            {
                ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) => { return errors == SslPolicyErrors.None; }
            }))
            {
                HttpRequestMessage httpRequest = new HttpRequestMessage();
                // new Uri throws UriFormatException for a relative or malformed URL before any
                // header is read from the dictionary.
                httpRequest.RequestUri = new Uri(url);
                httpRequest.Method = HttpMethod.Get;

                httpRequest.Headers.Add("Token", header["Token"].ToString());

                httpRequest.Headers.Add("Uid", header["Uid"].ToString());

                httpRequest.Headers.Add("Identity", header["Identity"].ToString());
                httpRequest.Headers.Add("Organ", header["Organ"].ToString());
                httpRequest.Headers.Add("ProductType", header["ProductType"].ToString());
                httpRequest.Headers.Add("LoginClient", header["LoginClient"].ToString());
                httpRequest.Headers.Add("Timesamp", header["Timesamp"].ToString());
                httpRequest.Headers.Add("Signature", header["Signature"].ToString());
                // SendAsync is waited on through Result, so the calling thread blocks here even
                // though the method is declared async.
                HttpResponseMessage httpResponse = httpClient.SendAsync(httpRequest).Result;
                string result = httpResponse?.Content?.ReadAsStringAsync().Result;
                if (httpResponse?.StatusCode != HttpStatusCode.OK)
                {
                    LogHelper.WriteErrorLog("url:" + url + ",statucode:" + httpResponse?.StatusCode + ",response:" + result + ",header:"
                        + SerializeHeaders(httpRequest.Headers));
                    return default(T);
                }
                // Only a 200 reply reaches deserialization; an empty body there yields null for
                // reference types.
                return JsonConvert.DeserializeObject<T>(result);
            }
        }


        /// <summary>
        /// Same request as Get&lt;T&gt;, but it returns the body text for every status, after
        /// logging when the status is not 200.
        /// </summary>
        public static async Task<string> Get(string url, Dictionary<string, string> header)
        {
            using (HttpClient httpClient = new HttpClient(new HttpClientHandler
            {
                ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) => { return errors == SslPolicyErrors.None; }
            }))
            {
                HttpRequestMessage httpRequest = new HttpRequestMessage();
                httpRequest.RequestUri = new Uri(url);
                httpRequest.Method = HttpMethod.Get;

                httpRequest.Headers.Add("Token", header["Token"].ToString());

                httpRequest.Headers.Add("Uid", header["Uid"].ToString());

                httpRequest.Headers.Add("Identity", header["Identity"].ToString());
                httpRequest.Headers.Add("Organ", header["Organ"].ToString());
                httpRequest.Headers.Add("ProductType", header["ProductType"].ToString());
                httpRequest.Headers.Add("LoginClient", header["LoginClient"].ToString());
                httpRequest.Headers.Add("Timesamp", header["Timesamp"].ToString());
                httpRequest.Headers.Add("Signature", header["Signature"].ToString());
                HttpResponseMessage httpResponse = httpClient.SendAsync(httpRequest).Result;
                string result = httpResponse?.Content?.ReadAsStringAsync().Result;
                if (httpResponse?.StatusCode != HttpStatusCode.OK)
                {
                    LogHelper.WriteErrorLog("url:" + url + ",statucode:" + httpResponse?.StatusCode + ",response:" + result + ",header:"
                        + SerializeHeaders(httpRequest.Headers));
                    return result;
                }
                return result;
            }
        }

        /// <summary>
        /// GetURL
        /// </summary>
        /// <param name="url"></param>
        /// <param name="header"></param>
        /// <returns></returns>
        public static string GetURL(string url, Dictionary<string, string> header)
        {
            // A synchronous GET with the session headers that returns the body text for every
            // status and uses the default timeout.
            HttpClientHandler httpClientHandler = new HttpClientHandler();
            httpClientHandler.ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) => { return errors == SslPolicyErrors.None; };
            using (HttpClient httpClient = new HttpClient(httpClientHandler))
            {
                HttpRequestMessage httpRequest = new HttpRequestMessage();
                httpRequest.RequestUri = new Uri(url);
                httpRequest.Method = HttpMethod.Get;

                httpRequest.Headers.Add("Token", header["Token"].ToString());

                httpRequest.Headers.Add("Uid", header["Uid"].ToString());

                httpRequest.Headers.Add("Identity", header["Identity"].ToString());
                httpRequest.Headers.Add("Organ", header["Organ"].ToString());
                httpRequest.Headers.Add("ProductType", header["ProductType"].ToString());
                httpRequest.Headers.Add("LoginClient", header["LoginClient"].ToString());
                httpRequest.Headers.Add("Timesamp", header["Timesamp"].ToString());
                httpRequest.Headers.Add("Signature", header["Signature"].ToString());

                HttpResponseMessage httpResponse = httpClient.SendAsync(httpRequest).Result;
                string result = httpResponse?.Content?.ReadAsStringAsync().Result;
                if (httpResponse?.StatusCode != HttpStatusCode.OK)
                {
                    // The check is a case-sensitive substring match on the whole URL; any URL
                    // containing "indigo" fails without a log entry but still returns its body.
                    if (!url.Contains("indigo"))
                    {
                        LogHelper.WriteErrorLog("url:" + url + ",statucode:" + httpResponse?.StatusCode + ",response:" + result + ",header:"
                        + SerializeHeaders(httpRequest.Headers));
                    }
                    return result;
                }
                return result;
            }
        }
        /// <summary>
        /// Used as a ServicePointManager callback; it accepts a certificate only when no SSL policy
        /// error was reported, matching the handler callbacks above.
        /// </summary>
        private static bool RemoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }

        private static string SerializeHeaders(HttpHeaders headers)
        {
            // Key comparison is exact and case-sensitive, so only headers named exactly Token and
            // Signature are dropped. The rest become a JSON array of key/value pairs, for example
            // [{"Key":"Uid","Value":["42"]}], and the Value arrays allow a header to carry several
            // values.
            return JsonConvert.SerializeObject(headers.Where(h => h.Key != "Token" && h.Key != "Signature"));
        }
    }
}
