using lanriTor.Word.AddIn.Draw.Utility;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace lanriTor.Word.AddIn.Draw.Model
{
    public class PropertyCalculation
    {
       
    }

    /// <summary>
    /// 窗体展示属性
    /// </summary>
    public class PropertyCalculationBindData
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string CnName { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string EnName { get; set; }
        /// <summary>
        /// 分子式
        /// </summary>
        public string ChemicalFormula { get; set; }
        /// <summary>
        /// 分子量
        /// </summary>
        public string ChemicalFormulaNum { get; set; }  
        /// <summary>
        /// 精确分子量
        /// </summary>
        public string MolecularNum { get; set; }
        /// <summary>
        /// 疏水性
        /// </summary>
        public string ClogP { get; set; }

        /// <summary>
        /// 极性表面积
        /// </summary>
        public string tPSA { get; set; }
        /// <summary>
        /// 氢受体的数量
        /// </summary>
        public string HReceptorNum { get; set; }
        /// <summary>
        /// 氢供体的数量
        /// </summary>
        public string HDonorNum { get; set; }
        /// <summary>
        /// 手性中心的数量 （0 是中性， 1.....是活性）
        /// </summary>
        public string ChiralNeutralNum { get; set; }
    }

    /// <summary>
    /// Indigo接受数据的类
    /// </summary>
    public class CalculateDto
    {
        /// <summary>
        /// Mofles
        /// </summary>
        [JsonProperty("struct")]
        public string MolFile { get; set; }

        /// <summary>
        /// Selected
        /// </summary>
        [JsonProperty("selected")]
        public List<int> Selected { get; set; } = new List<int>();
    }

    /// <summary>
    /// Indigo返回数据的类
    /// </summary>
    public class CalculateResponseDto
    {
        /// <summary>
        /// 分子式
        /// </summary>
        [JsonProperty("molecularFormula")]
        public string MF { get; set; }
        /// <summary>
        /// 分子量
        /// </summary>
        [JsonProperty("molecularWeight")]

        public double MW { get; set; }
        /// <summary>
        /// 精确分子量
        /// </summary>
        public double mostAbundantMass { get; set; }
        /// <summary>
        /// 疏水性
        /// </summary>
        public float estimateClogP { get; set; }
        /// <summary>
        /// 极性表面积
        /// </summary>
        public float estimateTPSA { get; set; }
        /// <summary>
        /// 氢受体的数量
        /// </summary>
        public int estimateHBA { get; set; }
        /// <summary>
        /// 氢供体的数量
        /// </summary>
        public int estimateHBD { get; set; }
        /// <summary>
        /// 手性中心的数量 （0 是中性， 1.....是活性）
        /// </summary>
        public int possibleStereoCenters { get; set; }
        /// <summary>
        /// 碳以外原子的数量
        /// </summary>
        public int countHeteroAtoms { get; set; }
        /// <summary>
        /// 氢原子的数量
        /// </summary>
        public int countHydrogens { get; set; }
        /// <summary>
        /// 化合物中重原子的数量（指非氢和非重氢的其他原子）
        /// </summary>
        public int countHeavyAtoms { get; set; }
    }

    /// <summary>
    /// checks starts as an empty list, so it is never null on a new instance.
    /// </summary>
    public class SaveSwitchDisPlayDto
    {
        public string tag { get; set; }
        public List<CheckButton> checks { get; set; } = new List<CheckButton>();
    }

    /// <summary>
    /// One named on/off state in SaveSwitchDisPlayDto.checks.
    /// </summary>
    public class CheckButton
    {
        public string checkName { get; set; }
        public bool isCheck { get; set; }
    }
}
