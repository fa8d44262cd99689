/*
 * Repository for finger-area projects and their units, built on the generic Repository. Reads go
 * through its GetAll query. The filters use WhereIf, so each one applies only when its search
 * value is given. The checks report whether a project code, cost centre or unit number is already
 * taken. The Add overloads only stage rows with AddRange, so the caller must save the context
 * afterwards.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.General;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Models;
using DALTATO.ExtensionMethods;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public interface IFingerAreaProjectRepo : IRepository<FingerAreaProject>
    {
        IQueryable<FingerAreaProject> GetAll(int fingerAreaCode);
        List<FingerAreaProject> GetAll(FingerAreaProjectsSerchModel search);
        bool IsProjectCodeExist(FingerAreaProject item);
        bool CheckUsedCostCenterInAnotherProject(FingerAreaProject item);
        bool IsFingerAreaUnitsCodeExist(FingerAreaUnit item);
        void Add(List<FingerAreaProject> items);
        void Add(List<FingerAreaUnit> items);
    }

    /// <summary>
    /// Projects of finger areas and their units.
    /// </summary>
    public class FingerAreaProjectRepo : Repository<FingerAreaProject>, IFingerAreaProjectRepo
    {
        public FingerAreaProjectRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// The projects of a finger area; 0 gives all projects.
        /// </summary>
        public IQueryable<FingerAreaProject> GetAll(int fingerAreaCode)
            => GetAll().WhereIf(fingerAreaCode != 0, p => p.FingerAreaCode == fingerAreaCode);

        /// <summary>
        /// Leaving FingerAreaCode or IsActive null drops that filter. The quick search applies only
        /// when IsQuickSearch is true and the text is non-empty, and then matches the text anywhere
        /// in Name, ArabicName or ProjectCode. With nothing set, every project is returned. Unlike
        /// the int overload, this one runs the query and returns a list.
        /// </summary>
        public List<FingerAreaProject> GetAll(FingerAreaProjectsSerchModel search)
            => GetAll()
                .WhereIf(search.FingerAreaCode != null, p => p.FingerAreaCode == search.FingerAreaCode)
                .WhereIf(search.IsActive != null, p => p.IsActive == search.IsActive)
                .WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                    p => p.Name.Contains(search.SrchQuickSearch) || p.ArabicName.Contains(search.SrchQuickSearch) || p.ProjectCode.Contains(search.SrchQuickSearch))
                .ToList();

        /// <summary>Another project already has the project's code.</summary>
        public bool IsProjectCodeExist(FingerAreaProject item)
            => GetAll().Any(p => p.ProjectCode == item.ProjectCode && p.FingerAreaProjectsCode != item.FingerAreaProjectsCode);

        /// <summary>Another project already uses the project's cost centre.</summary>
        public bool CheckUsedCostCenterInAnotherProject(FingerAreaProject item)
            => !string.IsNullOrEmpty(item.CostCenterCode)
                && GetAll().Any(p => p.CostCenterCode == item.CostCenterCode && p.FingerAreaProjectsCode != item.FingerAreaProjectsCode);

        /// <summary>The project already has a unit of that number.</summary>
        public bool IsFingerAreaUnitsCodeExist(FingerAreaUnit item)
            => _context.FingerAreaUnits.Any(p => p.FingerAreaProjectCode == item.FingerAreaProjectCode && p.UnitNumber == item.UnitNumber);

        /// <summary>
        /// The rows are written when the context is saved. They are not added to the query results
        /// before then.
        /// </summary>
        public void Add(List<FingerAreaProject> items) => _context.FingerAreaProjects.AddRange(items);

        public void Add(List<FingerAreaUnit> items) => _context.FingerAreaUnits.AddRange(items);
    }
}
