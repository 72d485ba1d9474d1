/*
 * Chemistry conversions built on the Indigo library: SMILES to molfile, molfile to SMILES,
 * ChemDraw XML to molfile, property calculation, and name to SMILES. Name to SMILES is done either
 * by Indigo or by running the OPSIN jar through java. Each public method creates its own Indigo
 * instance and disposes it at the end, so calls share no state. A text containing "RXN" or ">>" is
 * treated as a reaction, and any other text as one molecule. Calculate checks only "RXN" and
 * ConvertToMolFile only ">>". Loading goes through LoadReactionMolFile or LoadMoleculeMolFile,
 * which fall back to query loading and return null instead of throwing. Callers turn a null into
 * an empty string or a zeroed result.
 */
using com.epam.indigo;
using lanriTor.Word.AddIn.Draw.Model;
using lanriTor.Word.AddIn.Draw.Utility;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace lanriTor.Word.AddIn.Draw.Service
{
    /// <summary>
    /// Holds no fields; every method works only on its arguments and on an Indigo instance it
    /// creates itself.
    /// </summary>
    public class DrawBaseService 
    {
        /// <summary>
        /// 将SMILES格式的分子或化学反应转换为MolFile格式。
        /// </summary>
        /// <param name="smiles">SMILES (Simplified Molecular Input Line Entry System)。</param>
        /// <returns>返回分子或化学反应的MolFile格式数据。</returns>
        public string ConvertSmilesToMolFile(string smiles)
        {
            var molfile = string.Empty;
            // Objects loaded from this instance are used only inside the block. The molfile string
            // that is returned outlives it.
            using (var indigo = new Indigo())
            {
                // For example "CCO>>CC=O" takes the reaction branch and "CCO" the molecule branch.
                // A null smiles throws here, before anything is loaded.
                if (smiles.Contains("RXN") || smiles.Contains(">>"))
                {
                    using (var reaction = LoadReactionMolFile(indigo, smiles))
                    {
                        if (reaction is not null)
                        {
                            // SMILES carries no coordinates, so layout computes 2D positions
                            // before the file is written.
                            reaction.layout();
                            molfile = reaction.rxnfile();
                        }
                    }
                }
                else
                {
                    using (var molecule = LoadMoleculeMolFile(indigo, smiles))
                    {
                        if (molecule is not null)
                        {
                            molecule.layout();
                            molfile = molecule.molfile();
                        }
                    }
                }
            }
            // Empty string when both load attempts failed.
            return molfile;
        }

        /// <summary>
        /// 将MolFile格式的分子或化学反应转换为SMILES格式。
        /// </summary>
        /// <param name="molFile">The molFile.</param>
        /// <returns>System.String.</returns>
        public string ConvertMolFileToSmiles(string molFile)
        {
            var smiles = string.Empty;
            using (var indigo = new Indigo())
            {
                #region 转SMILES
                // Same reaction test as ConvertSmilesToMolFile. A molfile whose header contains
                // RXN is loaded as a reaction.
                if (molFile.Contains("RXN") || molFile.Contains(">>"))
                {
                    using (var reaction = LoadReactionMolFile(indigo, molFile))
                    {
                        if (reaction is not null)
                        {
                            reaction.layout();
                            smiles = reaction.smiles();
                        }
                    }
                }
                else
                {
                    using (var molecule = LoadMoleculeMolFile(indigo, molFile))
                    {
                        if (molecule is not null)
                        {
                            molecule.layout();
                            smiles = molecule.smiles(); 
                        }
                    }
                }
                #endregion
            }
            // Empty string when neither load succeeded.
            return smiles;
        }

        /// <summary>
        /// 将ChemDraw文件格式的分子或化学反应转换为MolFile格式。
        /// </summary>
        /// <param name="cdxml">cdxml (ChemDraw XML)。</param>
        /// <returns>返回分子或化学反应的MolFile格式数据。</returns>
        public string ConvertCdxmlToMolFile(string cdxml) 
        {
            // The cdxml loaders take a byte buffer, so the text is encoded as UTF-8 first.
            var buffer = Encoding.UTF8.GetBytes(cdxml);
            using (var indigo = new Indigo())
            {
                // An arrow element marks a reaction; a cdxml with only fragments goes to
                // loadMoleculeFromCdxml. No try/catch surrounds these loads, so a parse error
                // reaches the caller instead of becoming an empty string.
                if (cdxml.Contains("<arrow"))
                {
                    using (var reaction = indigo.loadReactionFromCdxml(buffer))
                    {
                        // No layout is run here, so the output keeps whatever coordinates the
                        // cdxml supplied.
                        return reaction is not null ? reaction.rxnfile() : string.Empty;
                    }
                }
                else
                {
                    using (var molecule = indigo.loadMoleculeFromCdxml(buffer))
                    {
                        return molecule is not null ? molecule.molfile() : string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// 加载反应分子的MolFile数据。
        /// </summary>
        /// <param name="indigo">The indigo.</param>
        /// <param name="molFile">The mol file.</param>
        /// <returns>com.epam.indigo.IndigoObject.</returns>
        protected IndigoObject LoadReactionMolFile(Indigo indigo, string molFile)
        {
            // The first attempt is a normal reaction load. If it throws, the exception is dropped
            // and reaction stays null, which triggers the query-reaction attempt below.
            IndigoObject reaction = null;
            try
            {
                // The option is set on the caller's Indigo instance and stays in effect for later
                // loads from it.
                indigo.setOption("ignore-noncritical-query-features", true);
                reaction = indigo.loadReaction(molFile);
            }
            catch (Exception)
            {
            }
            try
            {
                if (reaction is null)
                {
                    // Runs only when the normal load failed. If this also throws, null is
                    // returned.
                    reaction = indigo.loadQueryReaction(molFile);
                }
            }
            catch (Exception ex)
            {
            }
            // Null means both attempts failed; every caller checks for it.
            return reaction;
        }

        /// <summary>
        /// 加载单个分子的MolFile数据。
        /// </summary>
        /// <param name="indigo">The indigo.</param>
        /// <param name="molFile">The mol file.</param>
        /// <returns>com.epam.indigo.IndigoObject.</returns>
        protected IndigoObject LoadMoleculeMolFile(Indigo indigo, string molFile)
        {
            // Same two-step approach as LoadReactionMolFile, but for a single molecule: a normal
            // load first, then a query load if that failed.
            IndigoObject molecule = null;
            try
            {
                indigo.setOption("ignore-noncritical-query-features", true);
                molecule = indigo.loadMolecule(molFile);
            }
            catch (Exception ex)
            {
            }
            try
            {
                if (molecule is null)
                {
                    // Reached only when loadMolecule threw or gave null.
                    molecule = indigo.loadQueryMolecule(molFile);
                }
            }
            catch (Exception ex)
            {
            }
            return molecule;
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// 根据MolFile格式数据获取分子信息（分子量,分子式）。
        /// </summary>
        /// <param name="dto">包含MolFile的数据。</param>
        /// <returns></returns>
        public CalculateResponseDto Calculate(CalculateDto dto)
        {
            // Created before the try, so fields filled before a failure are still returned. A
            // failure before any field is set leaves zeros and a null MF.
            var response = new CalculateResponseDto();
            try
            {
                var molFile = dto.MolFile;
                using (var indigo = new Indigo())
                {
                    // Only "RXN" selects the reaction branch here. A reaction SMILES such as
                    // "A>>B" without "RXN" is handed to the molecule loader.
                    if (molFile.Contains("RXN"))
                    {
                        using (var reaction = LoadReactionMolFile(indigo, molFile))
                        {
                            //计算物倍分子量
                            if (reaction is not null)
                            {
                                int reaAtoms = reaction.countAtoms();
                                // Every atom index from 0 to n−1; for 3 atoms the array is [0, 1,
                                // 2].
                                int[] atoms = Enumerable.Range(0, reaAtoms).ToArray();
                                // Dearomatization comes first. The index array is then passed
                                // through checkUnparseAtoms and unfoldMultiChildAtoms, and the
                                // result feeds every select call below.
                                reaction.dearomatize();
                                atoms = reaction.unfoldMultiChildAtoms(reaction.checkUnparseAtoms(atoms));
                                response.MW = reaction.selectMolecularWeight(atoms); //分子量
                                response.MF = reaction.selectGrossFormula(atoms); ; //分子式
                                response.mostAbundantMass = reaction.selectMostAbundantMass(atoms);
                                try
                                {//clogP
                                    response.estimateClogP = reaction.selectEstimateClogP(atoms);
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {//TPSA（极性表面积）
                                    response.estimateTPSA = reaction.selectEstimateTPSA(atoms);
                                }
                                catch (Exception)
                                {
                                }
                                // A throw from any of the calls in this run reaches the outer
                                // catch, which leaves this field and the later ones at 0.
                                response.estimateHBA = reaction.selectEstimateHBA(atoms);
                                response.estimateHBD = reaction.selectEstimateHBD(atoms);
                                response.possibleStereoCenters = reaction.selectPossibleStereoCenters(atoms);
                                response.countHeteroAtoms = reaction.selectCountHeteroAtoms(atoms);
                                response.countHydrogens = reaction.selectCountHydrogenAtoms(atoms);
                                response.countHeavyAtoms = reaction.selectCountHeavyAtoms(atoms);
                            }
                        }
                    }
                    else
                    {
                        using (var molecule = LoadMoleculeMolFile(indigo, molFile))
                        {
                            if (molecule is not null)
                            {
                                // Builds the same full index array as the reaction branch and runs
                                // the same steps on the molecule.
                                int molAtoms = molecule.countAtoms();
                                int[] atoms = Enumerable.Range(0, molAtoms).ToArray();
                                molecule.dearomatize();
                                atoms = molecule.unfoldMultiChildAtoms(molecule.checkUnparseAtoms(atoms));
                                response.MW = molecule.selectMolecularWeight(atoms); //分子量
                                response.MF = molecule.selectGrossFormula(atoms);  //分子式
                                response.mostAbundantMass = molecule.selectMostAbundantMass(atoms);
                                // As for reactions, clogP and TPSA are guarded one by one, so a
                                // failure leaves them at 0 and the later counts are still filled.
                                try
                                {//clogP
                                    response.estimateClogP = molecule.selectEstimateClogP(atoms);
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {//TPSA（极性表面积）
                                    response.estimateTPSA = molecule.selectEstimateTPSA(atoms);
                                }
                                catch (Exception)
                                {
                                }
                                response.estimateHBA = molecule.selectEstimateHBA(atoms);
                                response.estimateHBD = molecule.selectEstimateHBD(atoms);
                                response.possibleStereoCenters = molecule.selectPossibleStereoCenters(atoms);
                                response.countHeteroAtoms = molecule.selectCountHeteroAtoms(atoms);
                                response.countHydrogens = molecule.selectCountHydrogenAtoms(atoms);
                                response.countHeavyAtoms = molecule.selectCountHeavyAtoms(atoms);
                            }
                        }
                    }
                }
                // On success every field reflects the loaded structure. If loading returned null,
                // all fields stay at their defaults.
                return response;
            }
            catch (Exception ex)
            {
                // Any exception still yields the response object, never null.
                return response;
            }
        }

        /// <summary>
        /// 清除SMILES字符串中的非化学符号字符。
        /// </summary>
        /// <param name="smiles">SMILES（Simplified Molecular Input Line Entry System）.</param>
        /// <returns>返回格式化过的SMILES。</returns>
        protected string FormatSmiles(string smiles)
        {
            // Null or empty input returns an empty string.
            if (string.IsNullOrEmpty(smiles))
            {
                return string.Empty;
            }
            // Cuts a trailing pipe-delimited block. For "CCO |r|", TrimEnd gives "CCO |r", the
            // last pipe is at index 4, the substring is "CCO ", and the final Trim gives "CCO".
            if (smiles.EndsWith("|"))
            {
                smiles = smiles.TrimEnd('|');
                // A lone trailing pipe, as in "CCO|", is only trimmed, giving "CCO". A pipe at
                // index 0 is never cut at.
                if (smiles.LastIndexOf("|") > 0)
                {
                    smiles = smiles.Substring(0, smiles.LastIndexOf("|"));
                }
            }
            // Line breaks are removed everywhere; spaces are trimmed only at the two ends.
            return smiles.Replace("\n", "").Replace("\r", "").Trim();
        }

        /// <summary>
        /// 从化学名称解析分子的SMILES数据。
        /// </summary>
        /// <param name="name">The chemical name.</param>
        /// <returns>System.String.</returns>
        protected string NameToStruct(string name)
        {
            var smiles = string.Empty;
            // Both temporary files get fresh GUID names under this directory, so concurrent calls
            // do not share files.
            var webCacheNameToStructDir = Path.Combine(CommonConfig.TempWebCacheDir, "nametostruct");
            var resultFile = Path.Combine(webCacheNameToStructDir, Guid.NewGuid().ToString() + ".txt");
            var textFile = Path.Combine(webCacheNameToStructDir, Guid.NewGuid().ToString() + ".txt");
            try
            {
                var fileName = string.Empty;
                var arguments = string.Empty;
                // The jar is looked up under the application base directory, in Draw/Content.
                var jarPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Draw", "Content", "opsin-cli-2.8.0-jar-with-dependencies.jar");
                Directory.CreateDirectory(webCacheNameToStructDir);

                // The result file is created empty first, so if java writes nothing, ReadAllText
                // returns an empty string.
                if (!File.Exists(resultFile))
                {
                    File.Create(resultFile).Close();
                }
                if (!File.Exists(textFile))
                {
                    File.Create(textFile).Close();
                    // The name is the tool's input text. The -osmi switch asks for SMILES output,
                    // which is written to resultFile.
                    File.WriteAllText(textFile, name);
                }
                // File name and arguments are set only on Windows. Elsewhere both stay empty,
                // Process.Start throws, and the catch returns an empty string.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    fileName = "cmd.exe";
                    // cmd /c runs java and exits when it finishes. The jar and file paths are
                    // quoted so that spaces in them are allowed.
                    arguments = string.Format("/c java  -jar \"{0}\"  -osmi  \"{1}\" \"{2}\"", jarPath, textFile, resultFile);
                }
                using (var process = new Process())
                {
                    process.StartInfo.FileName = fileName;
                    process.StartInfo.Arguments = arguments;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.RedirectStandardInput = true;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.StartInfo.RedirectStandardError = true;
                    process.Start();
                    // Both pipes are drained while java runs, so a large output or an error trace
                    // cannot fill them and block it.
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    // Waits with no timeout, so a hung java process blocks this call. The result
                    // file is read only after java exits.
                    process.WaitForExit();
                    process.Close();
                }
                var resultText = File.ReadAllText(resultFile);
                if (!string.IsNullOrWhiteSpace(resultText))
                {
                    // Line breaks are removed. For one input name the file holds a single SMILES
                    // line.
                    smiles = resultText.Replace("\n", string.Empty).Replace("\r", string.Empty);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                //处理删除文件
                if (File.Exists(resultFile))
                {
                    // In finally, so both temporary files are removed whether or not the
                    // conversion succeeded.
                    File.Delete(resultFile);
                }
                if (File.Exists(textFile))
                {
                    File.Delete(textFile);
                }
            }
            // Empty string if java failed, wrote nothing, or threw.
            return smiles;
        }

        /// <summary>
        /// Uses Indigo's own name parser, with no java process or temporary files. Any exception is
        /// dropped and an empty string is returned.
        /// </summary>
        public string nameToStructure(string name)
        {
            var smiles = string.Empty;
            using var indigo = new Indigo();
            try
            {
                // A using declaration disposes mol at the end of the try block, after its SMILES
                // has been read.
                using var mol = indigo.nameToStructure(name);
                if (mol is not null)
                {
                    smiles = mol.smiles();
                }
            }
            catch (Exception ex)
            {
            }
            return smiles;
        }

        /// <summary>
        /// Converts the specified reaction SMILES to mol file.
        /// </summary>
        /// <param name="smiles">The smiles.</param>
        /// <returns>System.String.</returns>
        public string ConvertToMolFile(string smiles)
        {
            var molfile = string.Empty;
            using (var indigo = new Indigo())
            {
                // Only ">>" selects the reaction branch here. A molfile with an RXN header goes to
                // the molecule loader instead.
                if (smiles.Contains(">>"))
                {
                    using (var reaction = LoadReactionMolFile(indigo, smiles))
                    {
                        if (reaction is not null)
                        {
                            int molAtoms = reaction.countAtoms();
                            int[] atoms = Enumerable.Range(0, molAtoms).ToArray();
                            // The reaction gets fastCleanup over all atom indices but no layout
                            // before rxnfile is written.
                            reaction.fastCleanup(atoms);
                            molfile = reaction.rxnfile();
                        }
                    }
                }
                else
                {
                    using (var molecule = LoadMoleculeMolFile(indigo, smiles))
                    {
                        if (molecule is not null)
                        {
                            int molAtoms = molecule.countAtoms();
                            int[] atoms = Enumerable.Range(0, molAtoms).ToArray();
                            // The molecule gets fastCleanup and then layout, in that order, before
                            // molfile is written.
                            molecule.fastCleanup(atoms);
                            molecule.layout();
                            molfile = molecule.molfile();
                        }
                    }
                }
            }
            // Empty string when loading returned null.
            return molfile;
        }
    }
}
