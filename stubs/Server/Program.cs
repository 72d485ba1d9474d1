// Stand-in for the maker's servers: the user centre (UC_API), the drawing service (DRAW_API), the
// ELN (ELN_API) and the compound register (CMS_API, CMS_Web), as one local HTTP server at the
// paths the add-in calls, answering in the JSON shapes of its models (src/Draw/Model).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace lanriTor.Server
{
    public class Settings { public int Port = 18080; public string SignatureKey = ""; public int SignatureWindowSeconds = 90; }
    public class User { public int id; public string account, password, email, mobilePhone, identity, orgCode; }
    public class Experiment { public string serialNumber, experimentTitle, bookName, projectName, taskName, smiles; }
    public class Compound { public string Code, ChemName, ChinName, ProjectCodes, Smile; }
    public class LoginRequest { public string productType, loginClient, account, password; }
    public class NameRequest { public string Name = ""; }
    public class StructRequest { [JsonPropertyName("struct")] public string Struct = ""; }
    public class ElnRequest { public string text = ""; public int pageIndex = 1, pageSize = 10; }
    public class CmsRequest { public string Code = ""; public PageRequest Page = new PageRequest(); }
    public class PageRequest { public int PageIndex = 1, PageSize = 10; }

    public static class Program
    {
        private static readonly JsonSerializerOptions json = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            IncludeFields = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };
        private static Settings settings;
        private static List<User> users;
        private static List<Experiment> experiments;
        private static List<Compound> compounds;
        /// <summary>
        /// Every token issued and its account; the newest token of each account.
        /// </summary>
        private static readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> newestToken = new Dictionary<string, string>();
        /// <summary>
        /// Names converted to structures, by canonical SMILES.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> convertedNames = new ConcurrentDictionary<string, string>();

        public static void Main(string[] args)
        {
            settings = Load<Settings>("settings.json");
            users = Load<List<User>>("users.json");
            experiments = Load<List<Experiment>>("eln.json");
            compounds = Load<List<Compound>>("cms.json");
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{settings.Port}/");
            listener.Start();
            Console.WriteLine($"lanriTor server stand-in on http://127.0.0.1:{settings.Port}/ (Ctrl+C stops it)");
            while (true)
            {
                var context = listener.GetContext();
                Task.Run(() => Handle(context));
            }
        }

        private static T Load<T>(string file) =>
            JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, file)), json);

        private static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            var status = 200;
            object reply;
            try
            {
                if (path.StartsWith("/cmsweb/images/"))
                {
                    var compound = compounds.FirstOrDefault(c => path == "/cmsweb/images/" + c.Code.ToLowerInvariant() + ".png");
                    if (compound != null)
                    {
                        var png = Chem.Png(compound.Smile);
                        context.Response.ContentType = "image/png";
                        context.Response.OutputStream.Write(png, 0, png.Length);
                        context.Response.Close();
                        Console.WriteLine($"{request.HttpMethod} {path} -> image");
                        return;
                    }
                    status = 404;
                    reply = new { code = 404, message = "not found" };
                }
                else if (path == "/uc/account/login")
                {
                    reply = Login(Body<LoginRequest>(request));
                }
                else if (path == "/uc/account/logout")
                {
                    reply = Logout(request.Headers["Token"] ?? "");
                }
                else
                {
                    Func<object> call = path switch
                    {
                        "/draw/indigo/info" => IndigoInfo,
                        "/draw/imago/image2molfile" => () => Image2Molfile(request),
                        "/draw/indigo/name/structure" => () => NameToStructure(Body<NameRequest>(request)),
                        "/draw/indigo/structure/name" => () => StructureName(Body<StructRequest>(request)),
                        "/eln/drawexperiment/page" => () => ElnPage(Body<ElnRequest>(request)),
                        "/cms/v1/compound/getcompounds" => () => CmsPage(Body<CmsRequest>(request)),
                        _ => null,
                    };
                    var code = call == null ? 404 : CheckSign(request.Headers);
                    if (code == 404)
                    {
                        status = 404;
                        reply = new { Code = 404, Message = "not found" };
                    }
                    else if (code != 100)
                    {
                        var message = code == 4011 ? "NO_TOKEN" : code == 4012 ? "SIGN_EXP" : "ElSE";
                        reply = new { Code = 400, Message = message, ReponseCode = code.ToString(), ReponseMessage = message };
                    }
                    else
                    {
                        reply = call();
                    }
                }
            }
            catch (Exception ex)
            {
                reply = new { Code = 300, Message = ex.Message, ReponseCode = "300", ReponseMessage = ex.Message };
            }
            var bytes = JsonSerializer.SerializeToUtf8Bytes(reply, json);
            Console.WriteLine($"{request.HttpMethod} {path} -> {status} {Encoding.UTF8.GetString(bytes, 0, Math.Min(bytes.Length, 80))}");
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static T Body<T>(HttpListenerRequest request) where T : new()
        {
            var text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            return string.IsNullOrWhiteSpace(text) ? new T() : JsonSerializer.Deserialize<T>(text, json) ?? new T();
        }

        private static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>
        /// As the add-in's SignHelper: upper-case hex MD5 of token, time and key.
        /// </summary>
        private static string Sign(string token, string timesamp) =>
            Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(token + timesamp + settings.SignatureKey)));

        /// <summary>
        /// 100, or 4011 (no or unknown token), 4013 (the account logged in again since), 4012
        /// (signature wrong or older than the window).
        /// </summary>
        private static int CheckSign(NameValueCollection headers)
        {
            var token = headers["Token"] ?? "";
            lock (tokens)
            {
                if (!tokens.TryGetValue(token, out var account))
                {
                    return 4011;
                }
                if (!newestToken.TryGetValue(account, out var newest) || newest != token)
                {
                    return 4013;
                }
            }
            var timesamp = headers["Timesamp"] ?? "";
            if (!long.TryParse(timesamp, out var time) || Math.Abs(Now - time) > settings.SignatureWindowSeconds
                || headers["Signature"] != Sign(token, timesamp))
            {
                return 4012;
            }
            return 100;
        }

        private static object Login(LoginRequest login)
        {
            var user = users.FirstOrDefault(u => u.account == login.account && u.password == login.password);
            if (user == null)
            {
                return new { code = 200, message = "账号或密码错误", response = (object)null };
            }
            var token = Guid.NewGuid().ToString("N");
            lock (tokens)
            {
                tokens[token] = user.account;
                newestToken[user.account] = token;
            }
            var timesamp = Now.ToString();
            var loginReturn = new
            {
                Token = token,
                Identity = user.identity,
                OrgCode = user.orgCode,
                ProductType = login.productType,
                LoginClient = login.loginClient,
                AccountInfo = new
                {
                    ID = user.id,
                    MobilePhone = user.mobilePhone,
                    Email = user.email,
                },
            };
            var signTime = new { Signature = Sign(token, timesamp), Timesamp = timesamp };
            return new { code = 100, message = "登录成功", response = new { loginReturn, signTime } };
        }

        private static object Logout(string token)
        {
            lock (tokens)
            {
                if (tokens.Remove(token, out var account) && newestToken.TryGetValue(account, out var newest) && newest == token)
                {
                    newestToken.Remove(account);
                }
            }
            return new { code = 100, message = "退出成功" };
        }

        private static object Rows<T>(List<T> rows, int total) =>
            new { Code = 100, Message = "", Total = total, Rows = rows, ReponseCode = "100", ReponseMessage = "SUCCESS" };

        private static object Response(object response, int code = 100, string message = "") =>
            new { Code = code, Message = message, Total = 1, response, ReponseCode = "100", ReponseMessage = "SUCCESS" };

        [DllImport("libindigo.so.0d")]
        private static extern IntPtr indigoVersion();

        private static object IndigoInfo() =>
            Rows(new List<object> { new { indigo_version = Marshal.PtrToStringAnsi(indigoVersion()), service_version = typeof(Program).Assembly.GetName().Version.ToString(), compile_version = Environment.Version.ToString() } }, 1);

        /// <summary>
        /// The multipart part "image", read by osra.
        /// </summary>
        private static object Image2Molfile(HttpListenerRequest request)
        {
            var body = new MemoryStream();
            request.InputStream.CopyTo(body);
            var text = Encoding.Latin1.GetString(body.ToArray());
            var boundary = "--" + Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)").Groups[1].Value;
            var part = text.Split(boundary).FirstOrDefault(p => Regex.IsMatch(p, "name=\"?image\"?(;|\\s)"));
            var start = part?.IndexOf("\r\n\r\n") ?? -1;
            if (start < 0)
            {
                return new { code = 301, message = "没有图片", total = 0, response = (object)null };
            }
            var image = part.Substring(start + 4);
            var molfile = Chem.ImageToMolfile(Encoding.Latin1.GetBytes(image.EndsWith("\r\n") ? image[..^2] : image));
            if (molfile == "")
            {
                return new { code = 200, message = "图片中未识别到结构", total = 0, response = (object)null };
            }
            return new { code = 100, message = "", total = 1, response = new { molfile } };
        }

        private static object NameToStructure(NameRequest request)
        {
            var name = request.Name?.Trim() ?? "";
            var smiles = name == "" ? "" : Chem.NameToSmiles(name);
            if (smiles == "")
            {
                return Response(new { mofile = "", smiles = "" }, 200, "名称无法解析");
            }
            var molfile = Chem.Molfile(smiles);
            convertedNames[Chem.Describe(molfile).smiles] = name;
            return Response(new { mofile = molfile, smiles });
        }

        /// <summary>
        /// Formula of the posted molfile, and its name where a compound or a converted name has
        /// the same canonical SMILES.
        /// </summary>
        private static object StructureName(StructRequest request)
        {
            var (smiles, formula) = Chem.Describe(request.Struct);
            var (name, chineseName) = NameOf(smiles);
            return Response(new { name, chineseName, molecularFormula = formula }, smiles == "" ? 200 : 100);
        }

        private static (string name, string chineseName) NameOf(string smiles)
        {
            if (smiles == "")
            {
                return ("", "");
            }
            var compound = compounds.FirstOrDefault(c => Chem.Canonical(c.Smile) == smiles);
            if (compound != null)
            {
                return (compound.ChemName, compound.ChinName);
            }
            return (convertedNames.TryGetValue(smiles, out var name) ? name : "", "");
        }

        private static (int skip, int take) Paging(int index, int size) =>
            ((Math.Max(index, 1) - 1) * (size < 1 ? 10 : size), size < 1 ? 10 : size);

        private static object ElnPage(ElnRequest request)
        {
            var text = request.text ?? "";
            var found = experiments.Where(e => new[] { e.serialNumber, e.experimentTitle, e.bookName, e.projectName, e.taskName }
                .Any(f => f.Contains(text, StringComparison.OrdinalIgnoreCase))).ToList();
            var (skip, take) = Paging(request.pageIndex, request.pageSize);
            var rows = found.Skip(skip).Take(take).Select(e => new
            {
                e.bookName,
                e.experimentTitle,
                e.serialNumber,
                e.projectName,
                e.taskName,
                image = Convert.ToBase64String(Chem.Png(e.smiles)),
                molfile = Chem.Molfile(e.smiles),
            }).ToList();
            return Rows(rows, found.Count);
        }

        private static object CmsPage(CmsRequest request)
        {
            var code = request.Code ?? "";
            var found = compounds.Where(c => c.Code.Contains(code, StringComparison.OrdinalIgnoreCase)).ToList();
            var page = request.Page ?? new PageRequest();
            var (skip, take) = Paging(page.PageIndex, page.PageSize);
            var rows = found.Skip(skip).Take(take).Select(c => new
            {
                c.Code,
                c.ChemName,
                c.ChinName,
                c.ProjectCodes,
                c.Smile,
                Path = "/images/" + c.Code + ".png",
            }).ToList();
            return Rows(rows, found.Count);
        }
    }
}
