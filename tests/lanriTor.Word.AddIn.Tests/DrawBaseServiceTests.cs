/*
 * Runs DrawBaseService directly on fixed strings and on files in the Data folder. Each conversion
 * is paired with its reverse where one exists, so the SMILES that comes back checks the molfile or
 * rxnfile in between.
 */
using lanriTor.Word.AddIn.Draw.Model;
using lanriTor.Word.AddIn.Draw.Service;
using System;
using System.IO;
using Xunit;

namespace lanriTor.Word.AddIn.Tests
{
    /// <summary>
    /// The structure conversions through DrawBaseService as the ribbon calls it: import of .smi and .cdxml
    /// files, SMILES of a molfile, name to structure and property calculation.
    /// </summary>
    public class DrawBaseServiceTests
    {
        private readonly DrawBaseService service = new DrawBaseService();

        /// <summary>
        /// Reads from the Data directory under the test assembly's base folder, so the sample files
        /// have to be in the build output.
        /// </summary>
        private static string Data(string name) => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name));

        [Fact]
        public void Smiles_becomes_a_molfile_and_the_molfile_gives_it_back()
        {
            var molfile = service.ConvertSmilesToMolFile("CC(=O)O");
            // This is the V2000 counts line: 4 atoms and 3 bonds, the heavy atoms of acetic acid
            // with the hydrogens left implicit.
            Assert.Contains("  4  3  0  0  0  0  0  0  0  0999 V2000", molfile);
            // The SMILES comes back in the service's own form, CC(O)=O, not in the input spelling.
            Assert.Equal("CC(O)=O", service.ConvertMolFileToSmiles(molfile));
            // The parentheses are unbalanced, and a failed parse gives an empty string rather than
            // an exception.
            Assert.Equal(string.Empty, service.ConvertSmilesToMolFile("C1CC(("));
        }

        [Fact]
        public void Reaction_smiles_becomes_an_rxnfile()
        {
            // The >> marks a reaction, so the same method returns an rxnfile starting with $RXN
            // instead of a molfile.
            var rxnfile = service.ConvertSmilesToMolFile("CCO>>CC=O");
            Assert.StartsWith("$RXN", rxnfile);
            Assert.Equal("CCO>>CC=O", service.ConvertMolFileToSmiles(rxnfile));
        }

        [Fact]
        public void Cdxml_of_a_molecule_or_a_reaction_becomes_a_molfile_or_rxnfile_with_its_hydrogens()
        {
            var molfile = service.ConvertCdxmlToMolFile(Data("ethanol.cdxml"));
            Assert.Contains("V2000", molfile);
            Assert.Equal("CCO", service.ConvertMolFileToSmiles(molfile));
            var rxnfile = service.ConvertCdxmlToMolFile(Data("oxidation.cdxml"));
            Assert.StartsWith("$RXN", rxnfile);
            Assert.Equal("CCO>>CC=O", service.ConvertMolFileToSmiles(rxnfile));
        }

        [Fact]
        public void An_unreadable_name_gives_no_structure()
        {
            Assert.Equal(string.Empty, service.nameToStructure("no such compound xyz"));
        }

        [Fact]
        public void Calculate_fills_the_properties_of_aspirin()
        {
            var molfile = service.ConvertSmilesToMolFile("CC(=O)Oc1ccccc1C(=O)O");
            var result = service.Calculate(new CalculateDto { MolFile = molfile });
            Assert.Equal("C9H8O4", result.MF);
            // With a precision argument, Assert.Equal rounds both values to that many decimals
            // before comparing. Here that is 180.16, the average mass of C9H8O4.
            Assert.Equal(180.16, result.MW, 2);
            Assert.Equal(180.04, result.mostAbundantMass, 2);
            Assert.Equal(1.31, result.estimateClogP, 2);
            Assert.Equal(63.6, result.estimateTPSA, 1);
            Assert.Equal((4, 1), (result.estimateHBA, result.estimateHBD));
            Assert.Equal((4, 8, 13, 0), (result.countHeteroAtoms, result.countHydrogens, result.countHeavyAtoms, result.possibleStereoCenters));
        }
    }
}
