/*
 * Manages employee rule filter records and their detail rows through a unit of work and
 * AutoMapper, using the same get, quick-search, save and delete pattern as the other app services.
 * On save, GetEmployeesSearch turns the filter's criteria fields into a block of SQL condition
 * text. That text is stored in the entity's EmployeeFilter before the add or edit, so the stored
 * text is rebuilt from the criteria being saved. The caller must set LogData before writes,
 * because each write copies it onto the unit of work. Detail rows are saved on their own through
 * SaveEmployeeRuleFilterDetail, which builds no condition text.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.General;
using DAL.Workflow;
using DAL.Workflow.Entities.General;
using Models.Workflow.BasicData.Resource;
using Models.Workflow.General;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods;
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using DALTATO.Exceptions;
using SharedKernel.Global.Log;

namespace BLL.Workflow.AppServices.General
{
    public class EmployeeRuleFilterAppService : IEmployeeRuleFilterAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Set by the caller before any write. Save, Remove and SaveEmployeeRuleFilterDetail each
        /// pass it to the unit of work before committing.
        /// </summary>
        public LogData LogData { get; set; }


        public EmployeeRuleFilterAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }
        public EmployeeRuleFilterDto GetById(int id)
        {
            EmployeeRuleFilter Obj = _unitOfWork.EmployeeRuleFilterRepo.GetById(id);
            return _mapper.Map<EmployeeRuleFilterDto>(Obj);
        }
        public IList<EmployeeRuleFilterDto> GetAll()
        {
            List<EmployeeRuleFilter> List = _unitOfWork.EmployeeRuleFilterRepo.GetAll().ToList();
            return _mapper.Map<IList<EmployeeRuleFilterDto>>(List);

        }
        /// <summary>
        /// Filtering happens only when quick search is on and the text is non-empty. It then
        /// matches rows whose Arabic_Name or Name contains the text. Otherwise every filter record
        /// is returned.
        /// </summary>
        public List<EmployeeRuleFilterDto> GetAllSearch(QuickSearchDto search)
        {
            var query = _unitOfWork.EmployeeRuleFilterRepo.GetAll();
            // search
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                query = query.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                        p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch)).AsQueryable();
            }

            var list = query;


            return _mapper.Map<List<EmployeeRuleFilterDto>>(list);
        }
        /// <summary>
        /// An id of 0 inserts a new row. Any other id becomes the entity's EmployeeRuleFilterId,
        /// and the entity is edited. The method returns Commit's count and copies the resulting key
        /// back onto the model.
        /// </summary>
        public int Save(EmployeeRuleFilterDto model, int id = 0)
        {

            _unitOfWork.LogData = LogData;
            var item = _mapper.Map<EmployeeRuleFilterDto, EmployeeRuleFilter>(model);
            // The condition text is rebuilt from the model on every save. Editing the criteria
            // therefore also replaces the previously stored text, and the mapped value of
            // EmployeeFilter is overwritten.
            item.EmployeeFilter = GetEmployeesSearch(model);
            if (id == 0)
            {
                _unitOfWork.EmployeeRuleFilterRepo.Add(item);

            }
            else
            {
                item.EmployeeRuleFilterId = id;
                _unitOfWork.EmployeeRuleFilterRepo.Edit(item);
            }

            var count = _unitOfWork.Commit();
            model.EmployeeRuleFilterId = item.EmployeeRuleFilterId;
            return count;

        }
        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;

            // The row is looked up first so that an unknown id raises a CustomException carrying
            // the resource message rather than passing null to Remove.
            var dataFromRepo = _unitOfWork.EmployeeRuleFilterRepo.GetById(id);
            if (dataFromRepo == null)
                throw new CustomException(BasicDataRes.NotExistdata);

            _unitOfWork.EmployeeRuleFilterRepo.Remove(dataFromRepo);
            return _unitOfWork.Commit();


        }
        /// <summary>
        /// Builds SQL predicate text from the criteria. Every group begins with "and", so the
        /// result is meant to be appended after an existing WHERE condition rather than used alone.
        /// For each code field, a range is emitted only when both its From and To bounds are set; a
        /// single bound adds nothing. A comma-separated code list is matched with IN over the
        /// values returned by dbo.f_split. When both a range and a list are given, they are joined
        /// by OR inside one bracketed group. Each fragment goes on its own line through AppendLine.
        /// </summary>
        public string GetEmployeesSearch(EmployeeRuleFilterDto search)
        {
            StringBuilder whereEmployee = new StringBuilder();

            //location
            if (search.FromLocationCode != null && search.ToLocationCode != null)
            {
                if (search.FromLocationCode != null)
                {
                    whereEmployee.AppendLine($"and (((  LocationCode >= {search.FromLocationCode}) ");
                }

                if (search.ToLocationCode != null)
                {
                    whereEmployee.AppendLine($"and ( LocationCode <= {search.ToLocationCode}))");
                }

                if (search.LocationCodes != null)
                {
                    whereEmployee.AppendLine("or ");
                }
            }
            else if (search.LocationCodes != null)
            {
                whereEmployee.AppendLine("and");
            }

            if (search.LocationCodes != null)
            {
                // Single quotes in the list are doubled so that the whole value stays inside the
                // SQL string literal passed to dbo.f_split. A non-null empty string still emits
                // this clause, because only null is checked.
                whereEmployee.AppendLine("( LocationCode  IN(SELECT val FROM dbo.f_split(" +
                    "'" + search.LocationCodes.Replace("'", "''") + "', ',')))");
            }

            // This closes the extra outer bracket opened by the range. That bracket also wraps the
            // optional OR'd list, so leaving this out would unbalance the brackets.
            if (search.FromLocationCode != null)
            {
                if (search.ToLocationCode != null)
                {
                    whereEmployee.AppendLine(")");
                }
            }


            //Division
            if (search.FromDivisionCode != null && search.ToDivisionCode != null)
            {
                whereEmployee.AppendLine("and (((  CAST(DivisionCode AS int) >= " + search.FromDivisionCode + ") ");
                whereEmployee.AppendLine("and (  CAST(DivisionCode AS int) <= " + search.ToDivisionCode + "))");
                if (search.DivisionCodes != null)
                {
                    whereEmployee.AppendLine("or ");
                }
            }
            else if (search.DivisionCodes != null)
            {
                whereEmployee.AppendLine("and");
            }


            if (search.DivisionCodes != null)
            {
                whereEmployee.AppendLine("( DivisionCode  IN(SELECT val FROM dbo.f_split(" +
                    "'" + search.DivisionCodes.Replace("'", "''") + "', ',')))");
            }

            if (search.FromDivisionCode != null && search.ToDivisionCode != null)
            {
                whereEmployee.AppendLine(")");
            }


            //Department
            if (search.FromDepartmentCode != null && search.ToDepartmentCode != null)
            {
                whereEmployee.AppendLine("and (((  CAST(DepartmentCode AS int) >= " + search.FromDepartmentCode + ") ");
                whereEmployee.AppendLine("and (  CAST(DepartmentCode AS int) <=  " + search.ToDepartmentCode + "))");
                if (search.DepartmentCodes != null)
                {
                    whereEmployee.AppendLine("or ");
                }
            }
            else if (search.DepartmentCodes != null)
            {
                whereEmployee.AppendLine("and");
            }

            if (search.DepartmentCodes != null)
            {
                whereEmployee.AppendLine("( DepartmentCode  IN(SELECT val FROM dbo.f_split(" +
                   "'" + search.DepartmentCodes.Replace("'", "''") + "', ',')))");
            }

            if (search.FromDepartmentCode != null && search.ToDepartmentCode != null)
            {
                whereEmployee.AppendLine(")");
            }

            //Section
            if (search.FromSectionCode != null && search.ToSectionCode != null)
            {
                whereEmployee.AppendLine("and (((  CAST(SectionCode AS int) >= " + search.FromSectionCode + ") ");
                whereEmployee.AppendLine("and (  CAST(SectionCode AS int) <= " + search.ToSectionCode + "))");
                if (search.SectionCodes != null)
                {
                    whereEmployee.AppendLine("or ");
                }
            }
            else if (search.SectionCodes != null)
            {
                whereEmployee.AppendLine("and");
            }

            if (search.SectionCodes != null)
            {
                whereEmployee.AppendLine("( SectionCode  IN(SELECT val FROM dbo.f_split(" +
                    "'" + search.SectionCodes.Replace("'", "''") + "', ',')))");
            }

            if (search.FromSectionCode != null && search.ToSectionCode != null)
            {
                whereEmployee.AppendLine(")");
            }

            //Position
            if (search.FromPositionCode != null && search.ToPositionCode != null)
            {

                whereEmployee.AppendLine("and (((  CAST(PositionCode AS int) >= " + search.FromPositionCode + ") ");
                whereEmployee.AppendLine("and ( CAST(PositionCode AS int) <=" + search.ToPositionCode + "))");
                if (search.PositionCodes != null)
                {
                    whereEmployee.AppendLine("or ");
                }
            }
            else if (search.PositionCodes != null)
            {
                whereEmployee.AppendLine("and");
            }

            if (search.PositionCodes != null)
            {
                whereEmployee.AppendLine("(  PositionCode  IN(SELECT val FROM dbo.f_split(" +
                     "'" + search.PositionCodes.Replace("'", "''") + "', ',')))");
            }

            if (search.FromPositionCode != null && search.ToPositionCode != null)
            {
                whereEmployee.AppendLine(")");
            }

            //Level
            if (search.FromLevelCode != null && search.ToLevelCode != null)
            {
                whereEmployee.AppendLine($"and (((  LevelCode  >= {search.FromLevelCode}) ");
                whereEmployee.AppendLine($"and ( LevelCode  <= {search.ToLevelCode}))");
                if (search.LevelCodes != null)
                {
                    whereEmployee.AppendLine("or ");
                }
            }
            else if (search.LevelCodes != null)
            {
                whereEmployee.AppendLine("and");
            }

            if (search.LevelCodes != null)
            {
                whereEmployee.AppendLine("( LevelCode  IN(SELECT val FROM dbo.f_split(" +
                    "'" + search.LevelCodes.Replace("'", "''") + "', ','))) ");
            }

            if (search.FromLevelCode != null)
            {
                if (search.ToLevelCode != null)
                {
                    whereEmployee.AppendLine(")");
                }
            }

            //HiringDate
            if (search.FromHiringDate != null)
            {
                var fromHiringDate = ((DateTime)search.FromHiringDate).ToString("yyyy-MM-dd");
                whereEmployee.AppendLine("and ( HiringDate >= '" + fromHiringDate + "') ");
            }

            if (search.ToHiringDate != null)
            {
                var toHiringDate = ((DateTime)search.ToHiringDate).ToString("yyyy-MM-dd");
                whereEmployee.AppendLine("and ( HiringDate <= '" + toHiringDate + "') ");
            }

            //ProbationDate
            if (search.FromProbationDate != null)
            {
                var fromProbationDate = ((DateTime)search.FromProbationDate).ToString("yyyy-MM-dd");
                whereEmployee.AppendLine("and ( ProbationDate >= '" + fromProbationDate + "') ");
            }
            if (search.ToProbationDate != null)
            {
                var todProbationDate = ((DateTime)search.ToProbationDate).ToString("yyyy-MM-dd");
                whereEmployee.AppendLine("and ( ProbationDate <= '" + todProbationDate + "') ");
            }

            //ContractDate
            if (search.FromContractDate != null)
            {
                var fromContractDate = ((DateTime)search.FromContractDate).ToString("yyyy-MM-dd");
                whereEmployee.AppendLine("and ( ContractDate >= '" + fromContractDate + "') ");
            }
            if (search.ToContractDate != null)
            {
                var toContractDate = ((DateTime)search.ToContractDate).ToString("yyyy-MM-dd");
                whereEmployee.AppendLine("and ( ContractDate <= '" + toContractDate + "') ");
            }

            //ContractExpireDate
            if (search.FromContractExpireDate != null)
            {
                var fromContractExpireDate = ((DateTime)search.FromContractExpireDate).ToString("yyyy-MM-dd");
                whereEmployee.AppendLine("and ( ContractExpireDate >= '" + fromContractExpireDate + "') ");
            }
            if (search.ToContractExpireDate != null)
            {
                var toContractExpireDate = ((DateTime)search.ToContractExpireDate).ToString("yyyy-MM-dd");
                whereEmployee.AppendLine("and ( ContractExpireDate <= '" + toContractExpireDate + "') ");
            }

            // An Active condition is always added. A value of true keeps active employees, and any
            // other value keeps only inactive ones, so no setting matches both.
            if (search.IsActive == true)
            {
                whereEmployee.AppendLine("and (Active =1) ");
            }
            else
            {
                whereEmployee.AppendLine("and (Active = 0) ");
            }

            return whereEmployee.ToString();
        }

        /// <summary>
        /// Uses the same add-or-edit rule as Save, but keyed on EmployeeRuleFilterDetailId, and it
        /// builds no condition text. The method returns Commit's count and writes the detail's
        /// EmployeeRuleFilterId back onto the model.
        /// </summary>
        public int SaveEmployeeRuleFilterDetail(EmployeeRuleFilterDetailDto model, int id = 0)
        {
            _unitOfWork.LogData = LogData;
            var item = _mapper.Map<EmployeeRuleFilterDetailDto, EmployeeRuleFilterDetail>(model);
            if (id == 0)
            {
                _unitOfWork.EmployeeRuleFilterDetailRepo.Add(item);

            }
            else
            {
                item.EmployeeRuleFilterDetailId = id;
                _unitOfWork.EmployeeRuleFilterDetailRepo.Edit(item);
            }

            var count = _unitOfWork.Commit();
            model.EmployeeRuleFilterId = item.EmployeeRuleFilterId;
            return count;

        }




    }
}
