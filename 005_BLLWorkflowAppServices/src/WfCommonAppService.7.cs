/*
 * Turns repository rows, configuration values and resource strings into DTOs and lookup lists for
 * workflow screens. Most methods read through the injected _unitOfWork repositories and pick
 * Arabic or English text from AppConfiguration.CurrentLanguage; a few build fixed lists from enum
 * values and resource labels without reading data. The employee lookup is the longest path: it
 * finds the acting user's location, loads that location's employees, preloads every reference list
 * it needs, filters by status and resignation, and then joins names in memory. No state is shared
 * between calls beyond _unitOfWork and _mapper.
 */
using AutoMapper;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using BLL.Workflow._IAppServices;
using BLL.Workflow.Helper;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.Employees.Dto;
using Models.Workflow.FinancialRequests.Dto;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO.Compression;
using System.Linq;

using System.Web;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.EntityFrameworkCore;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using SharedKernel.Global.Dto;
using SharedKernel.Global;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : WFCommonRequestFunctions, IWfCommonAppService
    {
        /// <summary>
        /// Checks a total salary against a position's budget band. The repository returns the
        /// overload flag and writes a status code through its out parameter. The status then picks
        /// the message: below-minimum and above-maximum each get a resource text, and any other
        /// status leaves the message empty. The status is narrowed to byte for the DTO.
        /// </summary>
        public CheckPosotionOverloadBudgetDto CheckPositionIsOverloadBudget(string positionCode, double totalSalary)
        {
            int status = (int)PositionOverloadBudgetStatusCode.NotExceed;
            string massage = "";
            // Because status is passed as out, the NotExceed value set above is always replaced by
            // the repository's value.
            var IsOverloadBudget = _unitOfWork.WfCommenRepo.CheckPositionIsOverloadBudget(positionCode, totalSalary, out status);
            if (status == (int)PositionOverloadBudgetStatusCode.LessThanMinumBudget)
            {
                massage = Models.Workflow.Resource.WorkflowCommonRes.TotalSalaryLessThanMinumBudget;
            }
            else if (status == (int)PositionOverloadBudgetStatusCode.MoreThanMaxBudget)
            {
                massage = Models.Workflow.Resource.WorkflowCommonRes.TotalSalaryMoreThanMaxBudget;
            }
            return new CheckPosotionOverloadBudgetDto()
            {
                IsOverloadBudget = IsOverloadBudget,
                Status = (byte)status,
                Massage = massage
            };
        }


        /// <summary>
        /// Builds employee lookup entries for the location tied to the acting user, enriched with
        /// localized position, section, department, level, division, cost center and nationality
        /// names.
        /// </summary>
        public List<EmployeeLookupDto> GetEmployeesByUserWithoutPrivilege(int actionBy)
        {
            int userCode;
            // One call yields both the nullable location code and, through out, the user's
            // employee code; both seed the search object passed to the location query.
            byte? locationCode =    _unitOfWork.WfCommenRepo.GetLocationCodeByUserCode(actionBy,out userCode);
            DAL.Workflow.Entities.EmployeeSearch listCommonRequest = new DAL.Workflow.Entities.EmployeeSearch();
            listCommonRequest.LocationCode= locationCode;
            listCommonRequest.EmpCode = userCode;
            // The LocationMandatory configuration value is passed to the location query as a flag
            // and changes how that query treats the location code.
            var locationMandatory = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.LocationManadatory)));
            var empOfUser = _unitOfWork.WfCommenRepo.GetAllEmployeesByLocation(listCommonRequest, locationMandatory);

            // Reference rows are fetched once for the codes of all returned employees. The
            // projection below then resolves names by searching these in-memory lists instead of
            // querying once per employee.
            var empPositions = _unitOfWork.WfCommenRepo.GetPositionByCods(empOfUser.Select(p => p.PositionCode).ToList());
            var empSections = _unitOfWork.WfCommenRepo.GetSectionByCodes(empOfUser.Select(p => p.SectionCode).ToList());
            var empDepartments = _unitOfWork.WfCommenRepo.GetDepartmentByCodes(empOfUser.Select(p => p.DepartmentCode).ToList());
            var nationalities = _unitOfWork.WfCommenRepo.GetNationality();

            // These lists come from other members of the class and are only used for name lookups
            // in the projection.
            var Locations = GetLocations();
            var Levels = GetLeveles();
            var Divisions = GetEmployeeDivision(actionBy);
            var CostCenter = GetCostCenter();

            // Month and Year drive the optional period window below; while either is zero the
            // window is not built and beginDate and endDate stay at today.
            int Month = 0;
            int Year = 0;


            var statusList = _unitOfWork.WfCommenRepo.GetHRStatusCodes();
            var beginDate = DateTime.Today;
            var endDate = DateTime.Today;
            var displayResignEmployee = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.AttendDisplayResignationEmployee)));
            // WFStartPeriodTransaction is the day of the month a payroll period starts. With 1 the
            // period is the calendar month; with any other day it starts on that day of the
            // previous month, wrapping January back to December of the prior year.
            var startPeriodTransaction = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFStartPeriodTransaction)));
            var beginMonth = startPeriodTransaction == 1 ? Month : Month == 1 ? 12 : Month - 1;
            var beginYear = ((startPeriodTransaction != 1) && (Month == 1)) ? Year - 1 : Year;
            var isArabicLanguage = AppConfiguration.CurrentLanguage == Languages.Arabic;
            if ((Year > 0) && (Month > 0))
            {
                // Example: start day 21, Month 1, Year Y gives beginMonth 12 and beginYear Y-1, so
                // the period runs from 21 December of Y-1 to 20 January of Y. With start day 1 and
                // Month 3 it runs from 1 March to 1 April of the same year.
                beginDate = new DateTime(beginYear, beginMonth, startPeriodTransaction);
                endDate = (startPeriodTransaction == 1 ? new DateTime(Year, Month, startPeriodTransaction).AddMonths(1) : new DateTime(Year, Month, startPeriodTransaction - 1));
            }
            // The first filter keeps current employees unless resigned ones are to be shown for a
            // given period. For country code "EG" that means Active equal to 1; elsewhere the HR
            // status code must appear in statusList. The next two filters apply only when a period
            // is set: they keep employees resigning on or after the period start, or after its
            // end.
            return empOfUser.WhereIf(!displayResignEmployee || Year == 0 || Month == 0, p => AppConfiguration.CountryCode == "EG" ? p.Active == 1 : statusList.Contains(p.HrstatusCode.Value))
                .WhereIf(displayResignEmployee && Year > 0 && Month > 0, p => p.ResignationDate >= beginDate)
                .WhereIf(!displayResignEmployee && Year > 0 && Month > 0, p => p.ResignationDate > endDate)
                .Where(p => string.IsNullOrEmpty(listCommonRequest.SrchDivisionCode) || p.DivisionCode == listCommonRequest.SrchDivisionCode)
                .Select(x => new EmployeeLookupDto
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
                    PositionName = empPositions.Where(p => p.PositionCode == x.PositionCode).Select(p => (isArabicLanguage) ? p.ArabicName : p.Name).FirstOrDefault(),
                    SectionName = empSections.Where(p => p.SectionCode == x.SectionCode).Select(p => (isArabicLanguage) ? p.ArabicName : p.Name).FirstOrDefault(),
                    DepartmentName = empDepartments.Where(p => p.DepartmentCode == x.DepartmentCode).Select(p => (isArabicLanguage) ? p.ArabicName : p.Name).FirstOrDefault(),
                    LevelName = Levels.Where(p => p.LevelCode == (int?)x.LevelCode).Select(p => (isArabicLanguage) ? p.Arabic_Name : p.Name).FirstOrDefault(),
                    DivisionName = Divisions.Where(p => p.DivisionCode == x.DivisionCode).Select(p => (isArabicLanguage) ? p.Arabic_Name : p.Name).FirstOrDefault(),
                    CostCenterName = CostCenter.Where(p => p.CostCenter1 == x.CostCenter).Select(p => (isArabicLanguage) ? p.Arabic_Name : p.Name).FirstOrDefault(),
                    NationalityName = nationalities.Where(p => (int?)p.NationalityCode == x.NationalityCode).Select(p => AppConfiguration.CurrentLanguage == Languages.Arabic ? p.Arabic_Name : p.Name).FirstOrDefault()
                }).ToList();
        }

        /// <summary>
        /// Builds the filter dropdowns for a user: divisions, positions, sections, locations and
        /// departments taken from the codes carried by that user's employees, plus the request type
        /// list. Each entry's display text is "code-name". Here English is checked directly, so any
        /// language other than English shows the Arabic name.
        /// </summary>
        public ListCommonDto ListCommon(int UserCode)
        {
            ListCommonDto listCommonDto = new ListCommonDto();

            var empOfUser = _unitOfWork.WfCommenRepo.GetEmployeesByUserCode(UserCode);

            var Divisions = _unitOfWork.WfCommenRepo.GetDivisionByCods(empOfUser.Select(p => p.DivisionCode).ToList());
            listCommonDto.DivisionListDto = Divisions.Select(s => new DivisionCommonDto
            {
                DivisionCode = s.DivisionCode,
                DivisionName = AppConfiguration.CurrentLanguage == Languages.English ? s.DivisionCode + "-" + s.Name : s.DivisionCode + "-" + s.ArabicName

            }).ToList();

            var Positions = _unitOfWork.WfCommenRepo.GetPositionByCods(empOfUser.Select(p => p.PositionCode).ToList());
            listCommonDto.PositionListDto = Positions.Select(s => new PositionCommonDto
            {
                PositionCode = s.PositionCode,
                PositionName = AppConfiguration.CurrentLanguage == Languages.English ? s.PositionCode + "-" + s.Name : s.PositionCode + "-" + s.ArabicName

            }).ToList();

            // Sections and departments keep their parent code (department and division) so the
            // caller can relate the lists.
            var Sections = _unitOfWork.WfCommenRepo.GetSectionByCodes(empOfUser.Select(p => p.SectionCode).ToList());
            listCommonDto.SectionListDto = Sections.Select(s => new SectionCommonDto
            {
                SectionCode = s.SectionCode,
                SectionName = AppConfiguration.CurrentLanguage == Languages.English ? s.SectionCode + "-" + s.Name : s.SectionCode + "-" + s.ArabicName,
                DepartmentCode = s.DepartmentCode

            }).ToList();

            // Employees with no location code contribute 0 to the code list through
            // GetValueOrDefault.
            var locations = _unitOfWork.WfCommenRepo.GetLocationByUserCode(empOfUser.Select(p => p.LocationCode.GetValueOrDefault()).ToList());
            listCommonDto.LocationListDto = locations.Select(s => new LocationCommonDto
            {
                LocationCode = s.LocationCode,
                NameLocation = AppConfiguration.CurrentLanguage == Languages.English ? s.LocationCode + "-" + s.Name : s.LocationCode + "-" + s.ArabicName

            }).ToList();

            var Departments = _unitOfWork.WfCommenRepo.GetDepartmentByCodes(empOfUser.Select(p => p.DepartmentCode).ToList());
            listCommonDto.DepartmentListDto = Departments.Select(s => new DepartmentCommonDto
            {
                DepartmentCode = s.DepartmentCode,
                DepartmentName = AppConfiguration.CurrentLanguage == Languages.English ? s.DepartmentCode + "-" + s.Name : s.DepartmentCode + "-" + s.ArabicName,
                DivisionCode = s.DivisionCode

            }).ToList();

            listCommonDto.RequestTypeListDto = LookupResources.GetRequestType();

            return listCommonDto;
        }


        /// <summary>
        /// Reads the label rows from the repository and maps them to DTOs with AutoMapper.
        /// </summary>
        public List<LabelsNameDto> GetLabelsName()
        {
            var model = _unitOfWork.WfCommenRepo.GetLabelsName();
            return _mapper.Map<List<LabelsNameDto>>(model);
        }


        /// <summary>
        /// The current language is handed to the repository, which returns the employee details
        /// entity itself rather than a DTO.
        /// </summary>
        public DAL.Workflow.Models.EmployeeInfo GetDetailsEmployee(int employeeCode)
        {
            return _unitOfWork.EmployeeRepo.GetDetailsEmployee(employeeCode, AppConfiguration.CurrentLanguage);
        }


        /// <summary>
        /// Projects every social care type into its DTO; no language choice is made, both names are
        /// returned.
        /// </summary>
        public List<SocialCareTypeCommonDto> GetAllSocialCare()
        {
            return _unitOfWork.SocialCareTypeRepo.GetAll().Select(x => new SocialCareTypeCommonDto
            {
                SocialCareTypeCode = x.SocialCareTypeCode,
                Arabic_Name = x.Arabic_Name,
                Name = x.Name,
                BandCode = x.BandCode,
                CalculateNumber = x.CalculateNumber
            }).ToList();
        }

        /// <summary>
        /// The year is read first because the closing month is looked up for that year, so the two
        /// calls must stay in this order.
        /// </summary>
        public ClosingYearandMonth GetClosingMonthAndYear()
        {
            ClosingYearandMonth closingYearandMonth = new ClosingYearandMonth();
            var year = _unitOfWork.WfCommenRepo.GetClosingYear();
            var month = _unitOfWork.WfCommenRepo.GetClosingMonth(year);
            closingYearandMonth.ClosingMonth = month;
            closingYearandMonth.ClosingYear = year;
            return closingYearandMonth;
        }


        /// <summary>
        /// ToList materializes the bands before projection, so the display text "code - name" is
        /// built in memory.
        /// </summary>
        public List<LookupDto> GetAllSalaryBand()
        {
            return _unitOfWork.WfCommenRepo.GetAllBands().ToList().Select(p => new LookupDto
            {
                LookupCode = p.BandCode,
                LookupName = p.BandCode + " - " + (AppConfiguration.CurrentLanguage == Languages.Arabic ? p.Arabic_Name : p.Name)
            }).ToList();

        }

        public List<LookupDto> GetInstallmentTypes()
        {
            return LookupResources.GetInstallmentTypes();
        }

        /// <summary>
        /// The configured closing transaction number is converted to int and passed to
        /// LookupResources, which builds the calculation number list from it.
        /// </summary>
        public List<LookupDto> GetClosingCalculationNumber()
        {
            return LookupResources.GetCalculationNumber(Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.ClosingTransactionNumber))));
        }

        public FactorTypeDto GetFactorTypeById(int factorTypeCode)
        {
            var model = _unitOfWork.WfCommenRepo.GetFactorTypeById(factorTypeCode);
            return _mapper.Map<FactorTypeDto>(model);

        }

        /// <summary>
        /// Fixed three-entry list: each code is an enum value and each label is a loan request
        /// resource string.
        /// </summary>
        public List<LookupDto> GetLoanDependOnType()
        {
            return new List<LookupDto>()
            {
                new LookupDto(){LookupCode=(int)LoanDependOnTypes.SalaryItem,LookupName=Models.Workflow.FinancialRequests.Resource.LoanRequestRes.SalaryItemLabel},
                new LookupDto(){LookupCode=(int)LoanDependOnTypes.TotalSalary,LookupName=Models.Workflow.FinancialRequests.Resource.LoanRequestRes.TotalSalaryLabel},
                new LookupDto(){LookupCode=(int)LoanDependOnTypes.StanderNet,LookupName=Models.Workflow.FinancialRequests.Resource.LoanRequestRes.StanderNetLabel}
            };
        }

        /// <summary>
        /// Same pattern as above for loan categories: default, monthly and annual.
        /// </summary>
        public List<LookupDto> LoanCategoryType()
        {
            return new List<LookupDto>()
            {
                new LookupDto(){LookupCode=(int)LoanCategoryTypes.Default,LookupName=Models.Workflow.FinancialRequests.Resource.LoanRequestRes.DefaultLoanLabel},
                new LookupDto(){LookupCode=(int)LoanCategoryTypes.Monthly,LookupName=Models.Workflow.FinancialRequests.Resource.LoanRequestRes.MonthlyLoanLabel},
                new LookupDto(){LookupCode=(int)LoanCategoryTypes.Annual,LookupName=Models.Workflow.FinancialRequests.Resource.LoanRequestRes.AnnualLoanLabel}
            };
        }

        /// <summary>
        /// Same pattern for how a loan may repeat: by year, by month or by service period.
        /// </summary>
        public List<LookupDto> GetRepeatLoan()
        {
            return new List<LookupDto>()
            {
                new LookupDto(){LookupCode=(int)RepeatLoanTypes.RepeatLoanYear,LookupName=Models.Workflow.FinancialRequests.Resource.LoanRequestRes.RepeatLoanYearLabel},
                new LookupDto(){LookupCode=(int)RepeatLoanTypes.RepeatLoanMonth,LookupName=Models.Workflow.FinancialRequests.Resource.LoanRequestRes.RepeatLoanMonthLabel},
                new LookupDto(){LookupCode=(int)RepeatLoanTypes.RepeatLoanServicePeriod,LookupName=Models.Workflow.FinancialRequests.Resource.LoanRequestRes.RepeatLoanServicePeriodLabel}
            };
        }

        /// <summary>
        /// Deduction bands are formatted "code - name" in the current language, as for salary
        /// bands.
        /// </summary>
        public List<LookupDto> GetAllDeductionsBandSalary()
        {
            return _unitOfWork.WfCommenRepo.GetAllDeductionsBandSalary().Select(p => new LookupDto
            {
                LookupCode = p.BandCode,
                LookupName = p.BandCode + " - " + (AppConfiguration.CurrentLanguage == Languages.Arabic ? p.Arabic_Name : p.Name)
            }).ToList();
        }

        /// <summary>
        /// Same pattern for the salary basis used to cap a loan: monthly salary, yearly salary or
        /// the months left on the contract.
        /// </summary>
        public List<LookupDto> GetLoanPercentFromSalaryType()
        {
            return new List<LookupDto>()
            {
                new LookupDto(){LookupCode=(int)LoanPercentFromSalaryTypes.MonthlySalary,LookupName=Models.Workflow.FinancialRequests.Resource.LoanRequestRes.MsgSalaryMonthly},
                new LookupDto(){LookupCode=(int)LoanPercentFromSalaryTypes.YearlySalary,LookupName=Models.Workflow.FinancialRequests.Resource.LoanRequestRes.MsgSalaryYearly},
                new LookupDto(){LookupCode=(int)LoanPercentFromSalaryTypes.MonthsRemainingContract,LookupName=Models.Workflow.FinancialRequests.Resource.LoanRequestRes.MsgSalaryMonthsRemainingContract}
            };
        }

        /// <summary>
        /// Returns the current year followed by countNextYear later years. With the default 5 and a
        /// current year Y the list holds Y through Y+5, six entries; zero or a negative count gives
        /// only Y. The year comes from local time, and the invariant culture keeps the names as
        /// plain digits.
        /// </summary>
        public List<LookupDto> GetNextYears(int countNextYear = 5)
        {
            List<LookupDto> lookupDtos = new List<LookupDto>();
            LookupDto lookupDto;
            int currentYear = DateTime.Now.Year;
            lookupDto = new LookupDto { LookupCode = currentYear, LookupName = currentYear.ToString(CultureInfo.InvariantCulture) };
            lookupDtos.Add(lookupDto);
            int startYear = lookupDto.LookupCode;
            for (int i = 1; i <= countNextYear; i++)
            {
                LookupDto lookup = new LookupDto { LookupCode = startYear + i, LookupName = (startYear + i).ToString(CultureInfo.InvariantCulture) };
                lookupDtos.Add(lookup);
            }
            return lookupDtos;
        }

        /// <summary>
        /// Passes the request straight to LookupResources.
        /// </summary>
        public List<LookupDto> GetDisplayUserNameType()
        {
            return LookupResources.GetDisplayUserNameType();
        }
    }
}
