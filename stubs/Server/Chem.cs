// Stand-in for the chemistry of the maker's drawing service (DRAW_API): the work is handed to
// Debian's tools, openbabel (molfiles, pictures, canonical SMILES, formulas), OPSIN (names) and
// osra (pictures to structures).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace lanriTor.Server
{
    /// <summary>
    /// Structures by Debian's chemistry tools; results for the data's SMILES are kept.
    /// </summary>
    public static class Chem
    {
        private const string OpsinJar = "/usr/share/java/opsin-cli.jar";
        private static readonly ConcurrentDictionary<string, string> molfiles = new ConcurrentDictionary<string, string>();
        private static readonly ConcurrentDictionary<string, byte[]> pictures = new ConcurrentDictionary<string, byte[]>();
        private static readonly ConcurrentDictionary<string, string> canonicals = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// 2D molfile of a SMILES (obabel --gen2D).
        /// </summary>
        public static string Molfile(string smiles) =>
            molfiles.GetOrAdd(smiles, s => Text(Run("obabel", null, "-:" + s, "-omol", "--gen2D")));

        /// <summary>
        /// PNG picture of a SMILES (obabel).
        /// </summary>
        public static byte[] Png(string smiles) => pictures.GetOrAdd(smiles, s => Run("obabel", null, "-:" + s, "-opng"));

        /// <summary>
        /// Canonical SMILES of a SMILES, by way of its molfile so that it compares with Describe's.
        /// </summary>
        public static string Canonical(string smiles) => canonicals.GetOrAdd(smiles, s => Describe(Molfile(s)).smiles);

        /// <summary>
        /// Canonical SMILES and formula of a molfile; empty strings when obabel cannot read it.
        /// </summary>
        public static (string smiles, string formula) Describe(string molfile)
        {
            var parts = Text(Run("obabel", molfile ?? "", "-imol", "-ocan", "--append", "formula"))
                .Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return parts.Length >= 2 ? (parts[0], parts[parts.Length - 1]) : ("", "");
        }

        /// <summary>
        /// SMILES of a chemical name (OPSIN); empty when the name cannot be read.
        /// </summary>
        public static string NameToSmiles(string name) =>
            Text(Run("java", name.Replace('\r', ' ').Replace('\n', ' ') + "\n", "-jar", OpsinJar, "-osmi")).Trim();

        /// <summary>
        /// Molfile of the first structure osra finds in a picture; empty when it finds none.
        /// </summary>
        public static string ImageToMolfile(byte[] image)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            try
            {
                File.WriteAllBytes(file, image);
                var text = Text(Run("osra", null, "-f", "mol", file));
                var end = text.IndexOf("M  END", StringComparison.Ordinal);
                return end < 0 ? "" : text.Substring(0, end + 6) + "\n";
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static string Text(byte[] bytes) => Encoding.UTF8.GetString(bytes);

        /// <summary>
        /// Runs a tool with its arguments, hands it the input on stdin and returns its stdout.
        /// </summary>
        private static byte[] Run(string tool, string input, params string[] args)
        {
            var start = new ProcessStartInfo(tool)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            foreach (var arg in args)
            {
                start.ArgumentList.Add(arg);
            }
            using (var process = Process.Start(start))
            using (var output = new MemoryStream())
            {
                var copy = process.StandardOutput.BaseStream.CopyToAsync(output);
                var errors = process.StandardError.ReadToEndAsync();
                process.StandardInput.Write(input ?? "");
                process.StandardInput.Close();
                Task.WaitAll(copy, errors);
                process.WaitForExit();
                return output.ToArray();
            }
        }
    }
}
