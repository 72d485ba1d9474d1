// Stand-in for the maker's build of the Indigo toolkit (com.epam.indigo), with only the members
// that DrawBaseService calls. It hands the work to Debian's packages: libindigo0d (IndigoNative.cs)
// for loading, layout, molfile/rxnfile/SMILES, weight, formula, mass and counts; openbabel's obabel
// for CDXML input and logP, TPSA, acceptors and donors; OPSIN (libopsin-java) for names.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace com.epam.indigo
{
    /// <summary>
    /// One libindigo session: its options and the objects loaded in it. Dispose frees them all.
    /// </summary>
    public class Indigo : IDisposable
    {
        /// <summary>
        /// ChemDraw's default bond length in points; CDXML coordinates are divided by it.
        /// </summary>
        private const float CdxmlBondLength = 14.4f;

        private readonly ulong session = IndigoNative.indigoAllocSessionId();

        public void setOption(string name, bool value) => Call(() => IndigoNative.indigoSetOptionBool(name, value ? 1 : 0));
        public IndigoObject loadMolecule(string text) => new IndigoObject(this, Call(() => IndigoNative.indigoLoadMoleculeFromString(text)), false);
        public IndigoObject loadQueryMolecule(string text) => new IndigoObject(this, Call(() => IndigoNative.indigoLoadQueryMoleculeFromString(text)), false);
        public IndigoObject loadReaction(string text) => new IndigoObject(this, Call(() => IndigoNative.indigoLoadReactionFromString(text)), true);
        public IndigoObject loadQueryReaction(string text) => new IndigoObject(this, Call(() => IndigoNative.indigoLoadQueryReactionFromString(text)), true);

        /// <summary>
        /// obabel reads every fragment of the CDXML; they are joined into one molecule.
        /// </summary>
        public IndigoObject loadMoleculeFromCdxml(byte[] buffer)
        {
            var molfile = Run("obabel", "-icdxml --join -omol", Encoding.UTF8.GetString(buffer));
            return new IndigoObject(this, LoadCdxmlMolecule(molfile), false);
        }

        /// <summary>
        /// obabel reads each fragment as a molecule titled with the fragment's id; the CDXML's
        /// reaction step names the reactant and product fragments.
        /// </summary>
        public IndigoObject loadReactionFromCdxml(byte[] buffer)
        {
            var cdxml = Encoding.UTF8.GetString(buffer);
            var step = Regex.Match(cdxml, "<step\\b[^>]*");
            if (!step.Success)
            {
                throw new Exception("CDXML: no reaction step");
            }
            var molfiles = Run("obabel", "-icdxml -osdf", cdxml)
                .Split(new[] { "$$$$" }, StringSplitOptions.None)
                .Select(record => record.TrimStart('\r', '\n'))
                .Where(record => record.Length > 0)
                .ToDictionary(record => record.Split('\n')[0].Trim());
            var reaction = Call(() => IndigoNative.indigoCreateReaction());
            foreach (var id in StepIds(step.Value, "ReactionStepReactants"))
            {
                Call(() => IndigoNative.indigoAddReactant(reaction, LoadCdxmlMolecule(molfiles[id])));
            }
            foreach (var id in StepIds(step.Value, "ReactionStepProducts"))
            {
                Call(() => IndigoNative.indigoAddProduct(reaction, LoadCdxmlMolecule(molfiles[id])));
            }
            return new IndigoObject(this, reaction, true);
        }

        /// <summary>
        /// OPSIN reads the name from its input and writes SMILES; an unparsable name gives an
        /// empty line, and Run throws.
        /// </summary>
        public IndigoObject nameToStructure(string name)
        {
            var smiles = Run("java", "-jar /usr/share/java/opsin-cli.jar -osmi", name + "\n").Trim();
            return loadMolecule(smiles);
        }

        public void Dispose()
        {
            IndigoNative.indigoSetSessionId(session);
            IndigoNative.indigoFreeAllObjects();
            IndigoNative.indigoReleaseSessionId(session);
        }

        private static IEnumerable<string> StepIds(string step, string attribute)
        {
            return Regex.Match(step, attribute + "=\"([^\"]*)\"").Groups[1].Value
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// obabel's CDXML reader writes each atom's valence as it read it, with no hydrogens, so
        /// the valences are reset for libindigo to add them; coordinates go from points with y
        /// downwards to bond lengths with y upwards. The fragment id that obabel gives as the
        /// title is dropped.
        /// </summary>
        private int LoadCdxmlMolecule(string molfile)
        {
            var molecule = Call(() => IndigoNative.indigoLoadMoleculeFromString(molfile));
            Call(() => IndigoNative.indigoSetName(molecule, ""));
            var count = Call(() => IndigoNative.indigoCountAtoms(molecule));
            for (var i = 0; i < count; i++)
            {
                var atom = Call(() => IndigoNative.indigoGetAtom(molecule, i));
                Call(() => IndigoNative.indigoResetExplicitValence(atom));
                var xyz = new float[3];
                Marshal.Copy(IndigoNative.indigoXYZ(atom), xyz, 0, 3);
                Call(() => IndigoNative.indigoSetXYZ(atom, xyz[0] / CdxmlBondLength, -xyz[1] / CdxmlBondLength, 0));
            }
            return molecule;
        }

        /// <summary>
        /// Makes this session current for the call and throws libindigo's error text when the
        /// call gives -1.
        /// </summary>
        internal int Call(Func<int> call)
        {
            IndigoNative.indigoSetSessionId(session);
            var result = call();
            return result != -1 ? result : throw Error();
        }

        internal float Number(Func<float> call)
        {
            IndigoNative.indigoSetSessionId(session);
            var result = call();
            return result != -1 ? result : throw Error();
        }

        internal string Text(Func<IntPtr> call)
        {
            IndigoNative.indigoSetSessionId(session);
            var result = call();
            return result != IntPtr.Zero ? Marshal.PtrToStringAnsi(result) : throw Error();
        }

        private static Exception Error() => new Exception(Marshal.PtrToStringAnsi(IndigoNative.indigoGetLastError()));

        /// <summary>
        /// Runs a Debian tool with the text on its standard input and gives its output. A failed
        /// run or an empty output throws with what the tool wrote to its error stream.
        /// </summary>
        internal static string Run(string file, string arguments, string input)
        {
            var start = new ProcessStartInfo(file, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                process.WaitForExit();
                if (process.ExitCode != 0 || output.Result.Trim().Length == 0)
                {
                    throw new Exception(file + ": " + error.Result.Trim());
                }
                return output.Result;
            }
        }
    }

    /// <summary>
    /// A molecule or reaction in its Indigo session. The select… members act on a copy: the whole
    /// structure (a reaction's molecules merged into one) when every atom is given, else the
    /// sub-molecule of the given atoms, numbered through the reaction's molecules in order.
    /// Handles made on the way are freed when the session is disposed.
    /// </summary>
    public class IndigoObject : IDisposable
    {
        private readonly Indigo indigo;
        private readonly int handle;
        private readonly bool reaction;

        internal IndigoObject(Indigo indigo, int handle, bool reaction)
        {
            this.indigo = indigo;
            this.handle = handle;
            this.reaction = reaction;
        }

        public void layout() => indigo.Call(() => IndigoNative.indigoLayout(handle));
        public string molfile() => indigo.Text(() => IndigoNative.indigoMolfile(handle));
        public string rxnfile() => indigo.Text(() => IndigoNative.indigoRxnfile(handle));
        public string smiles() => indigo.Text(() => IndigoNative.indigoSmiles(handle));
        public int countAtoms() => On(null, Count);
        public void dearomatize() => indigo.Call(() => IndigoNative.indigoDearomatize(handle));
        public int[] checkUnparseAtoms(int[] atoms) => InRange(atoms);
        public int[] unfoldMultiChildAtoms(int[] atoms) => atoms;
        public double selectMolecularWeight(int[] atoms) => On(atoms, m => indigo.Number(() => IndigoNative.indigoMolecularWeight(m)));
        public double selectMostAbundantMass(int[] atoms) => On(atoms, m => indigo.Number(() => IndigoNative.indigoMostAbundantMass(m)));
        public float selectEstimateClogP(int[] atoms) => float.Parse(Babel(atoms, "logP"), CultureInfo.InvariantCulture);
        public float selectEstimateTPSA(int[] atoms) => float.Parse(Babel(atoms, "TPSA"), CultureInfo.InvariantCulture);
        public int selectEstimateHBA(int[] atoms) => int.Parse(Babel(atoms, "HBA1"));
        public int selectEstimateHBD(int[] atoms) => int.Parse(Babel(atoms, "HBD"));
        public int selectCountHeavyAtoms(int[] atoms) => On(atoms, m => indigo.Call(() => IndigoNative.indigoCountHeavyAtoms(m)));

        /// <summary>
        /// libindigo writes the formula as "C9 H8 O4"; it is given as "C9H8O4".
        /// </summary>
        public string selectGrossFormula(int[] atoms) => On(atoms, m =>
            indigo.Text(() => IndigoNative.indigoToString(indigo.Call(() => IndigoNative.indigoGrossFormula(m)))).Replace(" ", ""));

        /// <summary>
        /// Atoms that are neither carbon nor hydrogen.
        /// </summary>
        public int selectCountHeteroAtoms(int[] atoms) => On(atoms, m => Enumerable.Range(0, Count(m)).Count(i =>
        {
            var number = indigo.Call(() => IndigoNative.indigoAtomicNumber(indigo.Call(() => IndigoNative.indigoGetAtom(m, i))));
            return number > 1 && number != 6;
        }));

        /// <summary>
        /// Hydrogen atoms and implicit hydrogens.
        /// </summary>
        public int selectCountHydrogenAtoms(int[] atoms) => On(atoms, m =>
        {
            var hydrogens = 0;
            indigo.Call(() => IndigoNative.indigoCountHydrogens(m, out hydrogens));
            return hydrogens;
        });

        /// <summary>
        /// Every atom with four substituents (at most one of them an implicit hydrogen) is made a
        /// stereocentre; libindigo then drops those whose substituents are alike.
        /// </summary>
        public int selectPossibleStereoCenters(int[] atoms) => On(atoms, m =>
        {
            var count = Count(m);
            for (var i = 0; i < count; i++)
            {
                var atom = indigo.Call(() => IndigoNative.indigoGetAtom(m, i));
                var neighbours = new List<int>();
                var iterator = indigo.Call(() => IndigoNative.indigoIterateNeighbors(atom));
                for (int next; (next = indigo.Call(() => IndigoNative.indigoNext(iterator))) != 0;)
                {
                    neighbours.Add(indigo.Call(() => IndigoNative.indigoIndex(next)));
                }
                var implicitH = indigo.Call(() => IndigoNative.indigoCountImplicitHydrogens(atom));
                if (neighbours.Count + implicitH == 4 && implicitH <= 1 && indigo.Call(() => IndigoNative.indigoStereocenterType(atom)) == 0)
                {
                    neighbours.Add(-1);
                    indigo.Call(() => IndigoNative.indigoAddStereocenter(atom, 1, neighbours[0], neighbours[1], neighbours[2], neighbours[3]));
                }
            }
            indigo.Call(() => IndigoNative.indigoResetSymmetricStereocenters(m));
            return indigo.Call(() => IndigoNative.indigoCountStereocenters(m));
        });

        /// <summary>
        /// libindigo 1.2 has no 2D clean-up, so the structure is laid out anew.
        /// </summary>
        public void fastCleanup(int[] atoms) => layout();

        public void Dispose() => indigo.Call(() => IndigoNative.indigoFree(handle));

        private int Count(int molecule) => indigo.Call(() => IndigoNative.indigoCountAtoms(molecule));

        private int[] InRange(int[] atoms)
        {
            var count = countAtoms();
            return atoms.Where(atom => atom >= 0 && atom < count).Distinct().ToArray();
        }

        /// <summary>
        /// The molfile of the selection goes to obabel, which prints the title (if any) and the
        /// descriptor's value.
        /// </summary>
        private string Babel(int[] atoms, string descriptor)
        {
            var molfile = On(atoms, m => indigo.Text(() => IndigoNative.indigoMolfile(m)));
            return Indigo.Run("obabel", "-imol -otxt --append " + descriptor, molfile)
                .Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Last();
        }

        private T On<T>(int[] atoms, Func<int, T> call)
        {
            var copy = reaction ? indigo.Call(() => IndigoNative.indigoCreateMolecule()) : indigo.Call(() => IndigoNative.indigoClone(handle));
            for (var i = 0; reaction && i < indigo.Call(() => IndigoNative.indigoCountMolecules(handle)); i++)
            {
                indigo.Call(() => IndigoNative.indigoMerge(copy, indigo.Call(() => IndigoNative.indigoGetMolecule(handle, i))));
            }
            var selected = atoms?.Distinct().ToArray();
            if (selected != null && selected.Length < Count(copy))
            {
                var whole = copy;
                copy = indigo.Call(() => IndigoNative.indigoCreateSubmolecule(whole, selected.Length, selected));
                indigo.Call(() => IndigoNative.indigoFree(whole));
            }
            try
            {
                return call(copy);
            }
            finally
            {
                indigo.Call(() => IndigoNative.indigoFree(copy));
            }
        }
    }
}
