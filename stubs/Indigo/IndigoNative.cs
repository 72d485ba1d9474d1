// Stand-in for the maker's build of the Indigo toolkit: the C functions of Debian's libindigo0d
// (libindigo.so.0d, declared in /usr/include/indigo.h of libindigo-dev) that Indigo.cs hands the
// work to. Integer and float functions give -1 on error, string functions a null pointer.
using System;
using System.Runtime.InteropServices;

namespace com.epam.indigo
{
    internal static class IndigoNative
    {
        private const string Lib = "libindigo.so.0d";

        [DllImport(Lib)] public static extern ulong indigoAllocSessionId();
        [DllImport(Lib)] public static extern void indigoSetSessionId(ulong id);
        [DllImport(Lib)] public static extern void indigoReleaseSessionId(ulong id);
        [DllImport(Lib)] public static extern IntPtr indigoGetLastError();
        [DllImport(Lib)] public static extern int indigoFree(int handle);
        [DllImport(Lib)] public static extern int indigoFreeAllObjects();
        [DllImport(Lib)] public static extern int indigoClone(int handle);
        [DllImport(Lib)] public static extern int indigoSetOptionBool(string name, int value);

        [DllImport(Lib)] public static extern int indigoLoadMoleculeFromString(string text);
        [DllImport(Lib)] public static extern int indigoLoadQueryMoleculeFromString(string text);
        [DllImport(Lib)] public static extern int indigoLoadReactionFromString(string text);
        [DllImport(Lib)] public static extern int indigoLoadQueryReactionFromString(string text);
        [DllImport(Lib)] public static extern int indigoSetName(int handle, string name);
        [DllImport(Lib)] public static extern int indigoCreateMolecule();
        [DllImport(Lib)] public static extern int indigoCreateReaction();
        [DllImport(Lib)] public static extern int indigoAddReactant(int reaction, int molecule);
        [DllImport(Lib)] public static extern int indigoAddProduct(int reaction, int molecule);
        [DllImport(Lib)] public static extern int indigoCountMolecules(int reaction);
        [DllImport(Lib)] public static extern int indigoGetMolecule(int reaction, int index);
        [DllImport(Lib)] public static extern int indigoMerge(int whereTo, int what);
        [DllImport(Lib)] public static extern int indigoCreateSubmolecule(int molecule, int count, int[] vertices);

        [DllImport(Lib)] public static extern IntPtr indigoMolfile(int molecule);
        [DllImport(Lib)] public static extern IntPtr indigoRxnfile(int reaction);
        [DllImport(Lib)] public static extern IntPtr indigoSmiles(int item);
        [DllImport(Lib)] public static extern IntPtr indigoToString(int handle);
        [DllImport(Lib)] public static extern int indigoLayout(int item);
        [DllImport(Lib)] public static extern int indigoDearomatize(int item);

        [DllImport(Lib)] public static extern int indigoCountAtoms(int molecule);
        [DllImport(Lib)] public static extern int indigoGetAtom(int molecule, int index);
        [DllImport(Lib)] public static extern int indigoAtomicNumber(int atom);
        [DllImport(Lib)] public static extern int indigoResetExplicitValence(int atom);
        [DllImport(Lib)] public static extern IntPtr indigoXYZ(int atom);
        [DllImport(Lib)] public static extern int indigoSetXYZ(int atom, float x, float y, float z);
        [DllImport(Lib)] public static extern int indigoIterateNeighbors(int atom);
        [DllImport(Lib)] public static extern int indigoNext(int iterator);
        [DllImport(Lib)] public static extern int indigoIndex(int item);
        [DllImport(Lib)] public static extern int indigoCountImplicitHydrogens(int item);
        [DllImport(Lib)] public static extern int indigoStereocenterType(int atom);
        [DllImport(Lib)] public static extern int indigoAddStereocenter(int atom, int type, int v1, int v2, int v3, int v4);
        [DllImport(Lib)] public static extern int indigoResetSymmetricStereocenters(int molecule);
        [DllImport(Lib)] public static extern int indigoCountStereocenters(int molecule);

        [DllImport(Lib)] public static extern float indigoMolecularWeight(int molecule);
        [DllImport(Lib)] public static extern float indigoMostAbundantMass(int molecule);
        [DllImport(Lib)] public static extern int indigoGrossFormula(int molecule);
        [DllImport(Lib)] public static extern int indigoCountHydrogens(int item, out int hydrogens);
        [DllImport(Lib)] public static extern int indigoCountHeavyAtoms(int molecule);
    }
}
