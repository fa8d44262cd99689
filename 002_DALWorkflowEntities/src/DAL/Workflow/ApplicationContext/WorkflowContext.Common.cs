/*
 * Adds to WorkflowContext the basic-data tables: organisation units, positions, levels, locations,
 * cost centres and budgets, plus time permission kinds, shifts, contract groups, assignments and
 * other lookups. Most types come from the imported BasicData namespace. The ones that live
 * elsewhere are written with their full namespace.
 */
using DAL.Workflow.Entities.BasicData;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext
    {
        public DbSet<TimePermissionsKind> TimePermissionsKinds { get; set; }
        public DbSet<InsteadTimeSign> InsteadTimeSigns { get; set; }
        public DbSet<PartShift> PartShifts { get; set; }
        public DbSet<GeneralType> GeneralTypes { get; set; }
        public DbSet<FingerPrintType> FingerPrintTypes { get; set; }
        public DbSet<SubContractGroup> SubContractGroups { get; set; }
        public DbSet<EmployeeAssignment> EmployeeAssignments { get; set; }
        public DbSet<AcademicEmployeeTrackType> AcademicEmployeeTrackTypes { get; set; }
        /// <summary>
        /// Uses the full name because the academic track type lives in the Academic namespace,
        /// which is not imported here.
        /// </summary>
        public DbSet<DAL.Workflow.Entities.Academic.Academic_TrackType> AcademicTrackTypes { get; set; }
        public DbSet<ClosingMonth> ClosingMonths { get; set; }
        public DbSet<EmployeeLocation> EmployeeLocations { get; set; }
        public DbSet<Division> Divisions { get; set; }
        public DbSet<Department> Departments { get; set; }
        public DbSet<Section> Sections { get; set; }
        public DbSet<Position> Positions { get; set; }
        public DbSet<BonusType> BonusTypes { get; set; }
        /// <summary>
        /// Maps the shared HR status entity from SharedKernel rather than a workflow-only type.
        /// </summary>
        public DbSet<SharedKernel.Global.Entities.HRStatus> HRStatuses { get; set; }
        public DbSet<AirTicketCondition> AirTicketConditions { get; set; }
        public DbSet<Nationality> Nationalities { get; set; }
        public DbSet<Foundation> Foundations { get; set; }
        public DbSet<Establishment> Establishments { get; set; }
        public DbSet<EmployeeLaborOffice> EmployeeLaborOffices { get; set; }
        public DbSet<WfCostCenter> WfCostCenters { get; set; }
        /// <summary>
        /// The Levels set maps the byte-keyed Levels entity from BasicData.
        /// </summary>
        public DbSet<Levels> Levels { get; set; }
        public DbSet<Budget> Budgets { get; set; }
        public DbSet<BasisConfiguration> BasisConfigurations { get; set; }
        /// <summary>
        /// Maps the shared EmployeesExtend entity that Employee points to through its
        /// EmployeesExtend navigation.
        /// </summary>
        public DbSet<SharedKernel.Global.Entities.EmployeesExtend> EmployeesExtends { get; set; }
        /// <summary>
        /// The on-boarding required document types come from their own namespace, so they are
        /// written in full.
        /// </summary>
        public DbSet<DAL.Workflow.Entities.OnBoarding.RequiredDocumentType> RequiredDocumentTypes { get; set; }
    }
}
