/*
 * Hold a finger area's project, with its project and cost-center codes and active flag, and a unit
 * under a project, each with CreateModifyDto audit data.
 */
using SharedKernel.Global.Dto;

namespace Models.Workflow.General
{
    public class FingerAreaProjectFAPDto
    {
        public int FingerAreaProjectsCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        public string ProjectCode { get; set; }
        public string CostCenterCode { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Nullable, so a project need not name a finger area.
        /// </summary>
        public int? FingerAreaCode { get; set; }
        public CreateModifyDto Audit { get; set; }
    }

    public class FingerAreaUnitFAPDto
    {
        public int FingerAreaUnitCode { get; set; }
        public int FingerAreaProjectCode { get; set; }
        public string UnitCode { get; set; }
        public string UnitNumber { get; set; }
        public CreateModifyDto Audit { get; set; }
    }
}
