/*
 * Reads resources embedded in an assembly and finds each one by the end of its manifest name. A
 * resource can be returned as a stream, as text, or copied to a file. Text resources get their
 * line endings unified to Environment.NewLine.
 */
using System;
using System.IO;
using System.Reflection;

namespace lanriTor.Word.AddIn.Draw.AddInHelper
{
    public static class ResourceHelper
    {
        public static Stream GetBinaryResource(Assembly assembly, string resourceName)
        {
            Stream stream = null;
            string resourcePath = string.Empty;

            int found = 0;
            // Matches any name ending in "." plus resourceName. When several match, the last one
            // listed is used. When none match, the method returns null.
            foreach (string name in assembly.GetManifestResourceNames())
            {
                if (name.EndsWith($".{resourceName}"))
                {
                    found++;
                    resourcePath = name;
                }
            }

            if (!string.IsNullOrEmpty(resourcePath))
            {
                stream = assembly.GetManifestResourceStream(resourcePath);
            }

            return stream;
        }

        public static string GetStringResource(Assembly assembly, string resourceName)
        {
            string stringResource = null;
            Stream stream = GetBinaryResource(assembly, resourceName);

            if (stream != null)
            {
                using (var reader = new StreamReader(stream))
                {
                    stringResource = reader.ReadToEnd();
                }

                // Each kind of line ending is first turned into one marker character, so "\r\n" is
                // not split twice. For example, "a\r\nb\nc" becomes a, b and c, joined again with
                // Environment.NewLine.
                char lineFeedPlaceholder = '\x03';
                string[] lines = stringResource.Replace("\r\n", $"{lineFeedPlaceholder}")
                                               .Replace("\n", $"{lineFeedPlaceholder}")
                                               .Replace("\r", $"{lineFeedPlaceholder}")
                                               .Split(new[] { lineFeedPlaceholder });

                stringResource = string.Join(Environment.NewLine, lines);
            }

            return stringResource;
        }

        public static void WriteResource(Assembly assembly, string resourceName, string destPath)
        {
            using (Stream input = GetBinaryResource(assembly, resourceName))
            using (Stream output = new FileStream(destPath, FileMode.Create, FileAccess.Write))
            {
                input.CopyTo(output);
            }
        }
    }
}
