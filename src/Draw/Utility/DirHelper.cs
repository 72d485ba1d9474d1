/*
 * Builds per-day temp folders under DocumentPath\DrawClient\subDir and deletes entries older than
 * seven days on each request. It also maps file paths to display URLs and back by swapping the
 * configured DocumentPath and DocumentUrl and flipping the slash direction.
 */
using System;
using System.IO;

namespace lanriTor.Word.AddIn.Draw.Utility
{
    public static class DirHelper
    {
        /// <summary>
        /// 获取临时目录，先删除7天前的，再生成目录，根据日期显示，查看起来方便，还能统一删除
        /// </summary>
        /// <param name="subDir"></param>
        /// <returns></returns>
        public static string GetTempPath(string subDir)
        {
            try
            {
                var tempDir = Path.Combine(CommonConfig.DocumentPath, Constant.DrawClientPath, subDir);

                DirectoryInfo directory = new DirectoryInfo(tempDir);
                if (directory.Exists)
                {
                    //历史文件删除
                    FileInfo[] files = directory.GetFiles();
                    foreach (var file in files)
                    {
                        // TempDocPreDays is -7, so the cutoff is seven days before now. Run at
                        // 10:00, this deletes a file created at 09:59 seven days earlier and keeps
                        // one created at 10:01.
                        if (file.CreationTime < DateTime.Now.AddDays(Constant.TempDocPreDays))
                        {
                            try
                            {
                                // Only IOException is swallowed, for example when a file is still
                                // open elsewhere; other exceptions such as
                                // UnauthorizedAccessException leave the method.
                                file.Delete();
                            }
                            catch (IOException)
                            { }
                        }
                    }
                    // Old dated subfolders go the same way, with the files in them.
                    foreach (var dateDirectory in directory.GetDirectories())
                    {
                        if (dateDirectory.CreationTime < DateTime.Now.AddDays(Constant.TempDocPreDays))
                        {
                            try
                            {
                                DeleteFileByDirectory(dateDirectory);
                            }
                            catch (IOException)
                            { }
                        }
                    }
                }

                //创建日期目录
                tempDir = Path.Combine(tempDir, DateTime.Now.ToString(Constant.SimpleDateFormat));
                if (!Directory.Exists(tempDir))
                {
                    Directory.CreateDirectory(tempDir);

                }

                return tempDir;
            }
            catch (Exception)
            {
                throw;
            }

          
        }

        public static void DeleteFileByDirectory(DirectoryInfo info)
        {

            // Children are handled first so each directory is empty by the time Delete is called
            // on it, because DirectoryInfo.Delete() without recursion fails on a non-empty
            // directory.
            foreach (DirectoryInfo subDirectory in info.GetDirectories())
            {

                DeleteFileByDirectory(subDirectory);

            }

            foreach (FileInfo file in info.GetFiles())
            {

                // Clearing ReadOnly lets Delete succeed on read-only files.
                file.Attributes &= ~(FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive);

                file.Delete();

            }

            info.Attributes &= ~(FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive);

            info.Delete();

        }

        public static string GetUrl(this string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            // Replaces every occurrence, not just a prefix: with DocumentPath D:\Docs and
            // DocumentUrl /document, D:\Docs\a\b.png becomes /document/a/b.png.
            return path.Replace(CommonConfig.DocumentPath, CommonConfig.DocumentUrl).Replace("\\", "/");
        }

        public static string GetPath(this string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            // The inverse of GetUrl: under the same settings, /document/a/b.png maps back to
            // D:\Docs\a\b.png.
            return url.Replace(CommonConfig.DocumentUrl, CommonConfig.DocumentPath).Replace("/", "\\");
        }
    }
}
