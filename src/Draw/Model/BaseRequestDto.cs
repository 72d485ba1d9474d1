/*
 * Base request type for the operator's identity and department context. Every one of its
 * properties is marked JsonIgnore, so Newtonsoft serialization of a derived request writes only
 * the derived type's own fields. DeptDto and UserNameDto describe the entries held in the
 * department and member lists. UserNameDto fixes its JSON keys to camelCase, while DeptDto keeps
 * its C# property names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace lanriTor.Word.AddIn.Draw.Model
{
    /// <summary>
    /// Derived requests such as StructureNameSearchDto inherit these members but never serialize
    /// them. They travel only inside the process unless code elsewhere copies them out.
    /// </summary>
    public class BaseRequestDto
    {
        //Json序列化忽略身份相关以下属性(身份参数已经通过Header明文传输)

        /// <summary>
        /// 操作人User ID
        /// </summary>
        [JsonIgnore]
        public int Operator { get; set; }

        /// <summary>
        /// 操作人User所属机构Code
        /// </summary>
        [JsonIgnore]
        public string OrganCode { get; set; }
        /// <summary>
        /// 操作客户端地址
        /// </summary>
        [JsonIgnore]
        public string ClientIP { get; set; }

        /// <summary>
        /// 操作人是否是对应组织机构管理员
        /// </summary>
        [JsonIgnore]
        public bool IsOrganAdmin { get; set; }

        /// <summary>
        /// 操作人是否部门主管
        /// </summary>
        [JsonIgnore]
        public bool IsDeptHeader { get; set; }

        /// <summary>
        /// 操作人所属部门ID
        /// </summary>
        [JsonIgnore]
        public int DeptId { get; set; }

        /// <summary>
        /// 操作人所属部门
        /// </summary>
        [JsonIgnore]
        public string DeptName { get; set; }

        /// <summary>
        /// 操作人姓名
        /// </summary>
        [JsonIgnore]
        public string RealName { get; set; }

        /// <summary>
        /// 当前操作人所属父部门
        /// </summary>
        [JsonIgnore]
        public List<DeptDto> ParentDeptList { get; set; }
        
        /// <summary>
        /// 当前操作人所属子级部门
        /// </summary>
        [JsonIgnore]
        public List<DeptDto> SubDeptList { get; set; }

        /// <summary>
        /// 当前操作人所属部门的其他成员信息
        /// </summary>
        [JsonIgnore]
        public List<UserNameDto> DeptUserList { get; set; }
    }

    /// <summary>
    /// Department entry with an id and a name. It has no JSON attributes, so it serializes with the
    /// property names as written.
    /// </summary>
    public class DeptDto
    {
        public int DeptId { get; set; }
        public string DeptName { get; set; }
    }

    public class UserNameDto
    {
        /// <summary>
        /// The explicit names make the keys userId and userName whatever the C# casing is.
        /// </summary>
        [JsonProperty("userId")]
        public int UserId { get; set; }
        [JsonProperty("userName")]
        public string UserName { get; set; }
    }


 
}
