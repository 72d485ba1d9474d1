// Stand-in for the maker's build of the Indigo toolkit (com.epam.indigo), with only the members
// that DrawBaseService calls. Not yet filled in.
using System;

namespace com.epam.indigo
{
    public class Indigo : IDisposable
    {
        public void setOption(string name, bool value) => throw new NotImplementedException();
        public IndigoObject loadMolecule(string text) => throw new NotImplementedException();
        public IndigoObject loadQueryMolecule(string text) => throw new NotImplementedException();
        public IndigoObject loadReaction(string text) => throw new NotImplementedException();
        public IndigoObject loadQueryReaction(string text) => throw new NotImplementedException();
        public IndigoObject loadMoleculeFromCdxml(byte[] buffer) => throw new NotImplementedException();
        public IndigoObject loadReactionFromCdxml(byte[] buffer) => throw new NotImplementedException();
        public IndigoObject nameToStructure(string name) => throw new NotImplementedException();
        public void Dispose() { }
    }

    public class IndigoObject : IDisposable
    {
        public void layout() => throw new NotImplementedException();
        public string molfile() => throw new NotImplementedException();
        public string rxnfile() => throw new NotImplementedException();
        public string smiles() => throw new NotImplementedException();
        public int countAtoms() => throw new NotImplementedException();
        public void dearomatize() => throw new NotImplementedException();
        public int[] checkUnparseAtoms(int[] atoms) => throw new NotImplementedException();
        public int[] unfoldMultiChildAtoms(int[] atoms) => throw new NotImplementedException();
        public double selectMolecularWeight(int[] atoms) => throw new NotImplementedException();
        public string selectGrossFormula(int[] atoms) => throw new NotImplementedException();
        public double selectMostAbundantMass(int[] atoms) => throw new NotImplementedException();
        public float selectEstimateClogP(int[] atoms) => throw new NotImplementedException();
        public float selectEstimateTPSA(int[] atoms) => throw new NotImplementedException();
        public int selectEstimateHBA(int[] atoms) => throw new NotImplementedException();
        public int selectEstimateHBD(int[] atoms) => throw new NotImplementedException();
        public int selectPossibleStereoCenters(int[] atoms) => throw new NotImplementedException();
        public int selectCountHeteroAtoms(int[] atoms) => throw new NotImplementedException();
        public int selectCountHydrogenAtoms(int[] atoms) => throw new NotImplementedException();
        public int selectCountHeavyAtoms(int[] atoms) => throw new NotImplementedException();
        public void fastCleanup(int[] atoms) => throw new NotImplementedException();
        public void Dispose() { }
    }
}
