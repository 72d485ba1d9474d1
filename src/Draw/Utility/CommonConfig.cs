/*
 * Resolves settings from appsettings.json in the application base directory by colon-separated key
 * paths such as "URL:DocumentPath". GetConfig hands the path to GetValueByKey, which reads and
 * parses the whole file, and GetValueByPath then walks the parsed JSON one level per segment.
 * Nothing is cached, so each property read goes back to disk and sees edits made while the program
 * runs. Failures are logged and turn into the caller's default value instead of exceptions. The
 * product service addresses come from LoginConfigHelper's login configuration instead, and give an
 * empty string when any level of it is null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace lanriTor.Word.AddIn.Draw.Utility
{
    public class CommonConfig
    {
        /// <summary>
        /// Public and writable: assigning a new path redirects every later GetConfig call, because
        /// each call reads this field afresh.
        /// </summary>
        public static string filePath = AppDomain.CurrentDomain.BaseDirectory + "appsettings.json";
        /// <summary>
        /// 根据路径获取配置文件内容
        /// </summary>
        /// <param name="KeyPath">路径</param>
        /// <param name="defaultValue">默认值</param>
        public static string GetConfig(string keyPath, string defaultValue = "")
        {
            try
            {
                var value = GetValueByKey(filePath, keyPath);
                // Whitespace-only values count as unset, so a setting of "  " gives the default,
                // just as a missing key does.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }
                else
                {
                    return defaultValue;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed here, and execution falls through to return the
                // default.
                LogHelper.WriteErrorLog("error", ex);
            }

            return defaultValue;
        }

        /// <summary>
        /// 根据路径获取JToken值
        /// </summary>
        /// <param name="jObject"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static JToken GetValueByPath(JObject jObject, string path)
        {           
            // The path is split on ':' and consumed front to back: "URL:DocumentUrl" looks up
            // jObject["URL"] and then ["DocumentUrl"] on that result.
            var pathSegments = new Queue<string>(path.Split(':'));
            JToken currentToken = jObject;

            // The loop stops as soon as a segment is missing, so a partial match such as
            // "URL:Nope" returns null rather than throwing.
            while (pathSegments.Count > 0 && currentToken != null)
            {
                string segment = pathSegments.Dequeue();
                currentToken = currentToken[segment];
            }

            return currentToken;
        }

        /// <summary>
        /// 根据路径获取配置文件值
        /// </summary>
        /// <param name="jsonFilePath">json配置文件路径</param>
        /// <param name="KeyPath">路径</param>
        /// <returns></returns>
        public static string GetValueByKey(string jsonFilePath, string keyPath)
        {
            // Starts empty so that an unreadable file, invalid JSON, a blank key path or an
            // unmatched path all return the empty string.
            string value = string.Empty;
            try
            {
                // 读取JSON文件内容
                string jsonContent = File.ReadAllText(jsonFilePath);
                // 将JSON内容解析为JObject
                JObject jsonObject = JObject.Parse(jsonContent);
                // 查找并获取指定路径的值
                if (!string.IsNullOrWhiteSpace(keyPath))
                {
                    // A blank key path skips the lookup, although the file has already been read
                    // and parsed by this point.
                    var token = GetValueByPath(jsonObject, keyPath);
                    if (token != null)
                    {
                        // For a JSON string this gives the text without quotes. For an object or
                        // array it gives that subtree's JSON text, which GetConfig accepts as a
                        // non-blank value.
                        value = token.ToString();
                        return value;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("Error", ex);
            }

            return value;
        }

        /// <summary>
        /// word打开默认目录 URL:DocumentPath
        /// </summary>
        public static string DocumentPath => GetConfig("URL:DocumentPath", string.Empty);

        /// <summary>
        /// word中图标显示地址  URL:DocumentUrl
        /// </summary>
        public static string DocumentUrl => GetConfig("URL:DocumentUrl", "/document");

        /// <summary>
        /// word中remote文件临时存储目录 URL:TempWebCacheDir
        /// </summary>
        public static string TempWebCacheDir => GetConfig("URL:TempWebCacheDir", "C:/Temp/DrawClient");
        /// <summary>
        /// 登录和环境配置文件 URL:LoginConfigUrl
        /// </summary>
        public static string LoginConfigUrl => GetConfig("URL:LoginConfigUrl", "C:/Temp/DrawClient/loginConfig.json");

        #region 接口url配置
        /// <summary>
        /// 应用集成接口
        /// </summary>
        public static string HELM_WEBSERVICE_URL => GetConfig("ApiUrls:HELM_WEBSERVICE_URL", @"http://helmservice.example/WebService/service/").TrimEnd('/');

        /// <summary>
        /// UC前端地址 UC_Web
        /// </summary>
        public static string UC_Web => LoginConfigHelper.GetLoginFullConfig()?.productUrlConfig?.UCWeb ?? string.Empty;
        /// <summary>
        /// 电子表单制图服务API
        /// </summary>
        public static string DRAW_API => LoginConfigHelper.GetLoginFullConfig()?.productUrlConfig?.DrawApi ?? string.Empty;
        /// <summary>
        /// 用户中心API
        /// </summary>
        public static string UC_API => LoginConfigHelper.GetLoginFullConfig()?.productUrlConfig?.UCApi ?? string.Empty;
        /// <summary>
        /// 电子表单制图服务前端地址
        /// </summary>
        public static string DRAW_Web => LoginConfigHelper.GetLoginFullConfig()?.productUrlConfig?.DrawWeb ?? string.Empty;
        /// <summary>
        /// 电子实验室服务API
        /// </summary>
        public static string ELN_API => LoginConfigHelper.GetLoginFullConfig()?.productUrlConfig?.ElnApi ?? string.Empty;
        /// <summary>
        /// 内容管理服务API  CMS_API
        /// </summary>
        public static string CMS_API => LoginConfigHelper.GetLoginFullConfig()?.productUrlConfig?.CmsApi ?? string.Empty;
        /// <summary>
        /// 内容管理服务前端地址 CMS_Web
        /// </summary>
        public static string CMS_Web => LoginConfigHelper.GetLoginFullConfig()?.productUrlConfig?.CmsWeb ?? string.Empty;

        #endregion
    }
}
