using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A login user of the workflow: its group (privileges), user type (the track role it holds)
    /// and the employee it is.
    /// </summary>
    public partial class SecurityUser
    {
        public int SecurityUserCode { get; set; }
        public int SecurityGroupCode { get; set; }
        public string UserName { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Email { get; set; }
        public bool IsActive { get; set; }
        public int? EmployeeCode { get; set; }
        public int? UserTypeCode { get; set; }

        public virtual Employee EmployeeCodeNavigation { get; set; }
    }

    /// <summary>A kind of user, such as a section manager; track steps name these.</summary>
    public partial class UserTypes
    {
        public int UserTypeCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
    }

    /// <summary>A privilege (menu or action code) granted to a security group.</summary>
    public partial class SecurityGroupPrivilege
    {
        public int SecurityGroupCode { get; set; }
        public int PrivilegeCode { get; set; }
    }

    /// <summary>
    /// An employee a user may act for; PrivilegeType is what for (1 requests, 2 loans, 3 the
    /// employee-data requests).
    /// </summary>
    public partial class SecurityUserEmployee
    {
        public int SecurityUserCode { get; set; }
        public int EmployeeCode { get; set; }
        public int PrivilegeType { get; set; }
    }

    /// <summary>
    /// An employee's delegation: while it is active (RowStatusCode not 0) and the date lies from
    /// FromDate to ToDate, the employee DelegatorId signs for EmployeeId the request types in
    /// its details.
    /// </summary>
    public partial class EmpDelegation
    {
        public int EmpDelegationId { get; set; }
        public int EmployeeId { get; set; }
        public int DelegatorId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public byte RowStatusCode { get; set; }

        public virtual ICollection<EmpDelegationDetail> EmpDelegationDetails { get; set; } = new List<EmpDelegationDetail>();
    }

    public partial class EmpDelegationDetail
    {
        public int EmpDelegationDetailId { get; set; }
        public int EmpDelegationId { get; set; }
        public int DelegationTypeId { get; set; }
    }

    public partial class CostCenter
    {
        public string CostCenterCode { get; set; }
        public string HirarchyCode { get; set; }
    }

    public partial class ConfigParameter
    {
        public string ConfigKey { get; set; }
        public string ConfigValue { get; set; }
    }
}
