using System;
using System.ComponentModel.DataAnnotations;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A signer of a change-day-off or compensation request, whose details hang on the master
    /// request RequestCode; Turn 0 signs now, 2 later, 1 has signed.
    /// </summary>
    public abstract class RequestSignature
    {
        public long Id { get; set; }
        public long RequestCode { get; set; }
        public int UserCode { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
    }

    public class CompensationDayOfRequestSignature : RequestSignature { }
    public class CompensationDayOfRequestFinalSignature : RequestSignature { }
    public class ChangeDayOffRequestSignature : RequestSignature { }

    public partial class SecurityUser
    {
        /// <summary>A user of the client's every branch; ClientUserCode finds its user in each.</summary>
        public bool IsGeneral { get; set; }
    }

    /// <summary>A signature row in the one shape the signature states show.</summary>
    public class SignatureRow
    {
        /// <summary>The employee of the request.</summary>
        public int? EmployeeCode { get; set; }
        public int UserCode { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
    }
}

namespace DAL.Workflow.Entities.BasicData
{
    public class Org4 { [Key] public string Org4Code { get; set; } public string Name { get; set; } public string Arabic_Name { get; set; } }
    public class Org5 { [Key] public string Org5Code { get; set; } public string Name { get; set; } public string Arabic_Name { get; set; } }
    public class Org6 { [Key] public string Org6Code { get; set; } public string Name { get; set; } public string Arabic_Name { get; set; } }

    public class ConditionCategoryDto
    {
        public int ConditionCategoryCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    public class AirlinesCompany { [Key] public int AirlinesCompanyCode { get; set; } public string Name { get; set; } public string Arabic_Name { get; set; } }
}

namespace DAL.Workflow.Entities.BasicData
{
    public partial class TimePermissionsKind
    {
        /// <summary>Whether the kind is coming late or going out early.</summary>
        public byte ComeLateOrOutEarly { get; set; }
    }
}
