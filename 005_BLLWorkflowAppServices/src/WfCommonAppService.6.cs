/*
 * Builds the employee picker list for a user. It reads the user's location, own employee code and
 * sections, and asks the repository for employees matching that search. It then keeps only
 * employees who count as current and fills each row with names in the current language from
 * reference tables. A separate SQL query finds the employees the user has full-option rights on,
 * which sets each row's isFinancial flag. The rows are projected after the filtered query has been
 * loaded, then sorted by employee code.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using Models.Workflow.BasicData.Dto;
using SharedKernel.Global;
using DALTATO.Dapper;
using DALTATO.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : WFCommonRequestFunctions, IWfCommonAppService
    {
        /// <summary>
        /// Returns rows sorted by EmployeeCode. Each Name and Arabic_Name is prefixed with the
        /// code, so employee 1001 "Sara" becomes "1001 - Sara".
        /// </summary>
        public List<EmployeeLookupDto> GetEmployeesByUserPrivilegeOrFullOption(int actionBy)
        {
            // Besides the location, this gives back the user's own employee code through the out
            // parameter. That code is used both in the search and in the isFinancial list below.
            byte locationCode = _unitOfWork.WfCommenRepo.GetLocationCodeByUserCode(actionBy, out int empCode);
            List<string> sections = _unitOfWork.WfCommenRepo.GetUserSections(actionBy);
            var Empsearch = new EmployeeSearch
            {
                PrivilegeBy = actionBy,
                SectionCode = sections,
                LocationCode = locationCode,
                EmpCode = empCode
            };
            // Held false here, so the repository search always runs without the full-option
            // switch.
            bool hasFullOption = false;
            var query = _unitOfWork.WfCommenRepo.GetEmployeesByUserSearch(Empsearch, hasFullOption, actionBy);
            // Dapper query on the branch connection. It lists the employee codes linked to this
            // security user with FullOption=1, and actionBy is sent as a string parameter.
            List<int> securityUserEmployee =  DapperDataLayer.Query<int>(ConnectionManager.BranchConnectionString, "select EmployeeCode from SecurityUserEmployee where SecurityUserCode=@actionBy And FullOption=1", new Dictionary<string, object> { { "actionBy", actionBy.ToString() } }).ToList();
            // The user's own employee is added, so the user's own row is always marked
            // isFinancial.
            securityUserEmployee.Add(empCode);
            // The reference sets below are only read inside the projection. Each name is looked up
            // per employee with FirstOrDefault, so a code with no match leaves that name null.
            var employeesExtend = _unitOfWork.WfCommenRepo.GetEmployeesExtend();
            var empDepartments = _unitOfWork.WfCommenRepo.GetAllDepartmentsAsQueryable();
            var empSections = _unitOfWork.WfCommenRepo.GetSection();
            var contracts = _unitOfWork.WfCommenRepo.GetContracts();
            var empPositions = _unitOfWork.WfCommenRepo.GetAllPositionsAsQueryable();
            var divisions = _unitOfWork.WfCommenRepo.GetAllDivision();
            var CostCenter = _unitOfWork.WfCommenRepo.GetCostCenterQueryable();
            var Levels = _unitOfWork.WfCommenRepo.GetLevelsQueryable();
            var statusList = _unitOfWork.WfCommenRepo.GetHRStatusCodes();
            var nationalities = _unitOfWork.WfCommenRepo.GetNationality();
            var establishments = _unitOfWork.WfCommenRepo.GetEstablishment();
            var foundations = _unitOfWork.WfCommenRepo.GetFoundations();
            var employeeLaborOffices = _unitOfWork.WfCommenRepo.GetAllEmployeeLaborOffices();

            bool isArabicLanguage = AppConfiguration.CurrentLanguage == Languages.Arabic;

            // In "EG" an employee counts as current when Active equals 1; elsewhere HrstatusCode
            // must be in statusList. ToList loads the filtered rows before the projection, so the
            // lookups run on loaded rows. FoundationName is found in three steps: the employee's
            // labor office gives an establishment, the establishment gives a foundation code (run
            // through Convert.ToInt32), and that code picks the foundation. For example,
            // establishment 5 with foundation code 3 gives foundation 3's name.
            var result = query.Where(p => AppConfiguration.CountryCode == "EG" ? p.Active == 1 : statusList.Contains(p.HrstatusCode.Value)).ToList().AsQueryable().Select(x => new EmployeeLookupDto()
            {
                EmployeeCode = x.EmployeeCode,
                Name = x.EmployeeCode.ToString() + " - " + x.Name,
                Arabic_Name = x.EmployeeCode.ToString() + " - " + x.ArabicName,
                HiringDate = x.HiringDate,
                HiringDateHijri = x.HiringDateHijri,
                LocationCode = x.LocationCode.GetValueOrDefault(),
                LevelCode = x.LevelCode,
                Email = x.Email,
                Mobile = x.Mobile,
                CostCenterCode = x.CostCenter,
                PositionCode = x.PositionCode,
                SectionCode = x.SectionCode,
                DepartmentCode = x.DepartmentCode,
                ContractCode = x.ContractCode,
                ContractDate = x.ContractDate,
                ContractExpireDate= x.ContractExpireDate,
                ContractName = contracts.Where(p => p.ContractCode == x.ContractCode).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),
                PositionName = empPositions.Where(p => p.PositionCode == x.PositionCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                SectionName = empSections.Where(p => p.SectionCode == x.SectionCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                DepartmentName = empDepartments.Where(p=>p.DepartmentCode == x.DepartmentCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                LevelName = Levels.Where(p => p.LevelCode == x.LevelCode).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),
                DivisionName = divisions.Where(p => p.DivisionCode == x.DivisionCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                CostCenterName = CostCenter.Where(p => p.CostCenter1 == x.CostCenter).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),
                NationalityName = nationalities.Where(p => p.NationalityCode == x.NationalityCode).Select(p => AppConfiguration.CurrentLanguage == Languages.Arabic ? p.Arabic_Name : p.Name).FirstOrDefault(),
                FoundationName = foundations.Where(z => z.FoundationCode == Convert.ToInt32(establishments.Where(y => y.EstablishmentCode == employeeLaborOffices.Where(p => p.EmployeeCode == x.EmployeeCode).Select(p => p.EstablishmentCode).FirstOrDefault()).Select(p => p.FoundationCode).FirstOrDefault())).Select(p => AppConfiguration.CurrentLanguage == Languages.Arabic ? p.Arabic_Name : p.Name).FirstOrDefault(),
                ResidenceNumber= employeesExtend.Where(p => p.EmployeeExtendCode == x.EmployeeCode).Select(p => p.ResidenceNumber).FirstOrDefault(),
                isFinancial = securityUserEmployee.Contains(x.EmployeeCode)
            }).ToList().OrderBy(p=>p.EmployeeCode).ToList();
            // This list was sorted after projection, so ties in EmployeeCode keep the order of the
            // query.
            return result;
        }

    }
}
