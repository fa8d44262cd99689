/*
 * Application-service methods that assemble lookup lists and prefilled data for HR workflow
 * request screens: resignation, residence, medical insurance, transfer, financial payment, air
 * ticket and new-employee requests. Each single-list method reads entities from a repository on
 * the shared _unitOfWork and converts them to DTOs with the shared _mapper. The "AllCommon"
 * methods call several of these and bundle the results into one DTO, so a screen needs a single
 * call. A few methods also read configuration parameters, the calendar mode and the current
 * language to choose rounding, date parts or display names.
 */
using AutoMapper;
using BLL.Workflow.Helper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using SharedKernel.Global.Dto;
using SharedKernel.Global;
using SharedKernel.Global.Helper;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : WFCommonRequestFunctions, IWfCommonAppService
    {
        #region  Begin --- Resignation

        public List<ResignationReasonDto> GetResignationReasons()
        {
            // GetAll returns every resignation reason with no filter, and the mapper turns the
            // whole set into DTOs.
            var data = _unitOfWork.ResignationReasonRepo.GetAll();
            return _mapper.Map<List<ResignationReasonDto>>(data);
        }

        public VacationBalanceDto GetEmployeeVacationBalanceForResignation(int employeeCode, DateTime requestDate)
        {
            // The Hijri string is computed even when the calendar is Gregorian, but it is only
            // read on the Hijri branch.
            var strDate = DateUtilities.ConvertDateToHijri(requestDate);
            // On the Hijri branch the year is the first four characters. For a string shaped like
            // "1445/07/12", that gives 1445.
            var annualYear = !AppConfiguration.IsHijri ? requestDate.Year : Convert.ToInt32(strDate.Substring(0, 4));
            // On the Hijri branch the month runs from index 5 up to the last slash. For
            // "1445/07/12" that is "07", which becomes 7. This assumes a four-digit year followed
            // by one separator.
            var annualMonth = !AppConfiguration.IsHijri ? requestDate.Month : Convert.ToInt32(strDate.Substring(5, strDate.LastIndexOf("/", StringComparison.Ordinal) - 5));
            // The due-vacation record is looked up by year only. The month is applied afterwards
            // by the per-month balance calls.
            var balance = _unitOfWork.WfCommenRepo.GetEmployeeVacationDue(annualYear, employeeCode);
            var employeeVacationBalanceDto = new VacationBalanceDto();
            // If the employee has no due record for that year, the caller gets a new DTO whose
            // balances keep their default values.
            if (balance == null) return employeeVacationBalanceDto;

            // Each balance comes from the same yearly record, prorated or picked by the month
            // through the repository helpers.
            employeeVacationBalanceDto.AnnualBalance = _unitOfWork.WfCommenRepo.GetAnnualBalanceByMonth(annualMonth, balance);
            employeeVacationBalanceDto.DayoffBalance = _unitOfWork.WfCommenRepo.GetDayoffBalanceByMonth(annualMonth, balance);
            employeeVacationBalanceDto.HolidayBalance = _unitOfWork.WfCommenRepo.GetHolidayBalanceByMonth(annualMonth, balance);

            // The RemoveDecimalPointVacation configuration value, converted to a boolean, decides
            // between truncating and rounding the balances.
            var convertBalanceToInteger = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.RemoveDecimalPointVacation)));
            if (convertBalanceToInteger)
            {
                // Math.Floor drops the fraction, so 12.7 days becomes 12.
                employeeVacationBalanceDto.AnnualBalance = Math.Floor(employeeVacationBalanceDto.AnnualBalance);
                employeeVacationBalanceDto.DayoffBalance = Math.Floor(employeeVacationBalanceDto.DayoffBalance);
                employeeVacationBalanceDto.HolidayBalance = Math.Floor(employeeVacationBalanceDto.HolidayBalance);
            }
            else
            {
                // Without truncation, balances keep three decimals, so 12.34567 becomes 12.346.
                employeeVacationBalanceDto.AnnualBalance = Math.Round(employeeVacationBalanceDto.AnnualBalance, 3);
                employeeVacationBalanceDto.DayoffBalance = Math.Round(employeeVacationBalanceDto.DayoffBalance, 3);
                employeeVacationBalanceDto.HolidayBalance = Math.Round(employeeVacationBalanceDto.HolidayBalance, 3);
            }

            return employeeVacationBalanceDto;
        }
        #endregion

        #region Begin  ----  Residence

        /// <summary>
        /// Bundles the four residence lookups into one DTO. Only the division list depends on the
        /// calling user.
        /// </summary>
        public Models.Workflow.AdministrativeRequests.Dto.ResidenceRequestAllCommonDto GetAllCommonResidenceRequest(int actionBy)
        {
            return new Models.Workflow.AdministrativeRequests.Dto.ResidenceRequestAllCommonDto()
            {
                ResidenceTypeListDto = GetResidenceType(),
                DivisionListDto = GetEmployeeDivision(actionBy),
                HRStatusDto = GetHRStatus(),
                TypeResidencyFeesDto = GetTypeResidencyFee()
            };
        }
        private List<TypeResidencyFeesDto> GetTypeResidencyFee()
        {
            // Only active residency fee types are kept. The filter runs after GetAll, on whatever
            // that call returns.
            var data = _unitOfWork.TypeResidencyFeeRepo.GetAll().Where(p => p.IsActive).ToList();
            return _mapper.Map<List<TypeResidencyFeesDto>>(data);
        }
        private List<ResidenceTypeDto> GetResidenceType()
        {
            var data = _unitOfWork.ResidenceTypeRepo.GetAll();
            return _mapper.Map<List<ResidenceTypeDto>>(data);
        }
        /// <summary>
        /// Returns the divisions of the employees linked to the given user code. The division codes
        /// are passed to the repository as collected, without removing duplicates.
        /// </summary>
        public List<DivisionDto> GetEmployeeDivision(int actionBy)
        {
            var employees = _unitOfWork.WfCommenRepo.GetEmployeesByUserCode(actionBy);
            var data = _unitOfWork.WfCommenRepo.GetDivisionByCods(employees.Select(p => p.DivisionCode).ToList());
            return _mapper.Map<List<DivisionDto>>(data);
        }

        #endregion End  ----  Residence

        #region Begin  ----  MedicalInsuranceRequest

        public List<RelativeTypeDto> GetRelativeType()
        {
            var data = _unitOfWork.WfCommenRepo.GetRelativeType();
            return _mapper.Map<List<RelativeTypeDto>>(data);
        }
        public RelativeTypeDto GetRelativeTypeByCode(int relativeTypeCode)
        {
            var data = _unitOfWork.WfCommenRepo.GetRelativeTypeByCode(relativeTypeCode);
            return _mapper.Map<RelativeTypeDto>(data);
        }
        public List<MedicalInsuranceRequestStatusDto> GetMedicalInsuranceRequestStatus()
        {
            var data = _unitOfWork.MedicalInsuranceRequestRepo.GetMedicalInsuranceRequestStatus();
            return _mapper.Map<List<MedicalInsuranceRequestStatusDto>>(data);
        }
        /// <summary>
        /// actionBy is accepted but not used; both lists are the same for every caller.
        /// </summary>
        public MedicalInsuranceRequestAllCommonDto GetAllCommonMedicalInsuranceRequest(int actionBy)
        {
            return new MedicalInsuranceRequestAllCommonDto()
            {
                RelativeTypeDto = GetRelativeType(),
                MedicalInsuranceRequestStatusDto = GetMedicalInsuranceRequestStatus()
            };
        }

        #endregion End  ----  MedicalInsuranceRequest

        #region Begin  ----   TransferRequest

        /// <summary>
        /// Builds the transfer-request form: a list of employees the user may choose, lookup lists
        /// for the new placement, and the employee's current placement as the "old" values.
        /// </summary>
        public TransferRequestAllCommonDto GetAllTransferRequestAllCommon(int employeeCode, int actionBy)
        {
            TransferRequestAllCommonDto transferRequest = new TransferRequestAllCommonDto();
            // The authorization result is converted to a boolean. When true, the employee list
            // comes from GetEmployeesByUserWithoutPrivilege; otherwise it comes from the
            // privilege-or-full-option variant.
            var checkUserHaveAthorization = _unitOfWork.WfCommenRepo.CheckAuthorization(actionBy, 1357);
            List<EmployeeLookupDto> employeesLookup = new List<EmployeeLookupDto>();
            if (Convert.ToBoolean(checkUserHaveAthorization))
            {
                employeesLookup = GetEmployeesByUserWithoutPrivilege(actionBy);
            }
            else
            {
                employeesLookup = GetEmployeesByUserPrivilegeOrFullOption(actionBy);
            }

            transferRequest.EmployeeLookupListDto = employeesLookup;

            // The current employee record drives the promotion conditions and the position list,
            // and it supplies every "Old" field below.
            var employeeInfo = _unitOfWork.EmployeeRepo.GetEmployeeInfo(employeeCode, AppConfiguration.CurrentLanguage, 0);
            // Conditions are looked up by the employee's current position code, with null as the
            // second argument.
            transferRequest.PromotionRequestConditionListDto = GetPromotionPositionCondition(employeeInfo.PositionCode, null);
            transferRequest.LocationListDto = GetLocations();
            // An empty filter string is passed to each of the division, department and section
            // lists.
            transferRequest.DivisionListDto = GetFilterAllDivisions("");
            transferRequest.DepartmentListDto = GetFilterAllDepartments("");
            transferRequest.SectionListDto = GetFilterAllSections("");
            // Positions are limited to the employee's current section, not to the whole
            // organisation.
            transferRequest.PositionListDto = GetPositionsBySection(employeeInfo.SectionCode);
            transferRequest.LevelListDto = GetLeveles();
            transferRequest.CostCenterListDto = GetCostCenter();
            transferRequest.GeneralTypeListDto = GetGeneralType();
            // Promotion reasons whose RelatedRequestId equals 2 are excluded from this form.
            transferRequest.PromotionReasonListDto = GetPromotionResons().Where(x=>x.RelatedRequestId != 2).ToList();
            //old values
            transferRequest.OldPositionCode = employeeInfo.PositionCode;
            // Position, department and section names switch on the current language: English uses
            // the plain name, any other language uses the Arabic name.
            transferRequest.OldPositionName = AppConfiguration.CurrentLanguage == Languages.English ? employeeInfo.PositionName : employeeInfo.PositionNameAr;

            transferRequest.OldDepartmentCode = employeeInfo.DepartmentCode;
            transferRequest.OldDepartmenName = AppConfiguration.CurrentLanguage == Languages.English ? employeeInfo.DepartmentName : employeeInfo.DepartmentNameAr;

            transferRequest.OldSectionCode = employeeInfo.SectionCode;
            transferRequest.OldSectionName = AppConfiguration.CurrentLanguage == Languages.English ? employeeInfo.SectionName : employeeInfo.SectionNameAr;

            transferRequest.OldDivisionCode = employeeInfo.DivisionCode;
            // The division, cost center, level, location and general type names are copied without
            // the language switch.
            transferRequest.OldDivisionName = employeeInfo.DivisionName;


            transferRequest.OldCostCenter = employeeInfo.CostCenter;
            transferRequest.OldCostCenterName = employeeInfo.CostCenterName;

            transferRequest.OldLevelCode = employeeInfo.LevelCode;
            transferRequest.OldLevelName = employeeInfo.LevelName;


            transferRequest.OldLocationCode = employeeInfo.LocationCode;
            transferRequest.OldLocationName = employeeInfo.LocationName;

            transferRequest.OldGeneralTypeCode = employeeInfo.GeneralTypeCode;
            transferRequest.OldGeneralTypeName = employeeInfo.GeneralTypeName;

            return transferRequest;
        }

        #endregion End  ----  TransferRequest

        #region Begin FinancialPaymentHrRequest

       

        /// <summary>
        /// Bundles payment types and cost centers for the HR financial payment form. actionBy is
        /// not used.
        /// </summary>
        public FinancialPaymentHrRequestAllCommonDto GetAllCommonFinancialPaymentHrRequest(int actionBy)
        {
            return new FinancialPaymentHrRequestAllCommonDto()
            {
                FinancialPaymentTypeDto = GetFinancialPaymentType(),
                CostCenterDto = GetWFCostCenterForFinancialPaymentHrRequest(),
            };
        }

        public List<FinancialPaymentTypeDto> GetFinancialPaymentType()
        {
            var data = _unitOfWork.FinancialPaymentTypeRepo.GetAll();
            return _mapper.Map<List<FinancialPaymentTypeDto>>(data);
        }

      

        /// <summary>
        /// for finance 
        /// </summary>
        public List<WfCostCenterDto> GetWFCostCenterForFinancialPaymentHrRequest()
        {
            // The queryable is handed straight to the mapper, which enumerates it to build the DTO
            // list. Every cost center is returned with no filter.
            IQueryable<WfCostCenter> data = _unitOfWork.CostCenterRepo.GetAllQueryable();

            return _mapper.Map<List<WfCostCenterDto>>(data);
        }

        public List<EmailNotificationLogDto> GetGetEmailNotificationLog()
        {
            var data = _unitOfWork.WfCommenRepo.GetGetEmailNotificationLog();

            return _mapper.Map<List<EmailNotificationLogDto>>(data);
        }
        public List<WfRequestTypeModel> GetRequestTypes()
        {
            // Records are first projected to WfRequestTypeModel with the ID and both names, then
            // mapped again to a list of the same type, which materialises the sequence.
            var req = _unitOfWork.WfCommenRepo.GetRequestTypes().Select(x => new WfRequestTypeModel
            {
                RequestTypeId = x.RequestTypeId,
                RequestTypeName = x.RequestTypeName,
                RequestTypeNameEn = x.RequestTypeNameEn
            });
            return _mapper.Map<List<WfRequestTypeModel>>(req);
        }
        public WfRequestTypeDto GetRequestType(int requestTypeId)
        {
            var data = _unitOfWork.WfCommenRepo.GetRequestType(requestTypeId);
            // The explicit source and destination types select the mapping from the WfRequestType
            // entity.
            return _mapper.Map<DAL.Workflow.Entities.WfRequestType, WfRequestTypeDto>(data);
        }
        /// <summary>
        /// Returns the repository's integer for the request type unchanged.
        /// </summary>
        public int GetRequestTypePrint(int requestTypeId)
        {
          return _unitOfWork.WfCommenRepo.GetRequestTypePrint(requestTypeId);
        }

        #endregion End FinancialPaymentHrRequest

        #region Begin FinancialPaymentRequest
       

        public List<WfCostCenterDto> GetCostCenterEmployee()
        {
            var data = _unitOfWork.FinancialPaymentRequestRepo.GetCostCenterEmployee();
            return _mapper.Map<List<WfCostCenterDto>>(data);
        }

        public List<FinancialPaymentTypeDto> GetFinancialPaymentTypeRelated()
        {
            var data = _unitOfWork.FinancialPaymentRequestRepo.GetFinancialPaymentTypeRelated();
            return _mapper.Map<List<FinancialPaymentTypeDto>>(data);
        }

        public List<FinancialPaymentTypeDto> GetFinancialPaymentTypeRelatedForHr()
        {
            var data = _unitOfWork.FinancialPaymentRequestRepo.GetFinancialPaymentTypeRelatedForHr();
            return _mapper.Map<List<FinancialPaymentTypeDto>>(data);
        }

        /// <summary>
        /// Builds the financial payment form. FinancialPaymentTypeDto is assigned twice, so the
        /// returned DTO holds the list from GetFinancialPaymentTypeRelated, which is assigned last.
        /// actionBy is not used.
        /// </summary>
        public FinancialPaymentRequestAllCommonDto GetAllCommonFinancialPaymentRequest(int actionBy)
        {
            var finance = new FinancialPaymentRequestAllCommonDto();
            finance.FinancialPaymentTypeDto = GetFinancialPaymentType();
            finance.CostCenterDto = GetCostCenterEmployee();
            finance.FinancialPaymentTypeDto = GetFinancialPaymentTypeRelated();
            return finance;
        }

        /// <summary>
        /// Returns the foundation name of an employee in the current language: Arabic_Name when the
        /// language is Arabic, otherwise Name.
        /// </summary>
        public string GetEmployeeFoundation(int employeeCode)
        {
            var text = string.Empty;
            try
            {
                var data = _unitOfWork.FinancialPaymentRequestRepo.GetEmployeeFoundation(employeeCode);
                var element = _mapper.Map<FoundationDto>(data);
                text = AppConfiguration.CurrentLanguage == Languages.Arabic ? element.Arabic_Name : element.Name;
            }
            catch (Exception)
            {
                // Any exception during lookup or mapping is swallowed, and the still-empty string
                // is returned.
                return text;
            }
            return text;
        }
        #endregion End FinancialPaymentRequest

        #region  Begin --- Air Ticket

        public List<AirlineDto> GetAirline()
        {
            var data = _unitOfWork.WfCommenRepo.GetAirline();
            return _mapper.Map<List<AirlineDto>>(data);
        }

        /// <summary>
        /// Gathers air-ticket conditions and airlines, then resolves the requesting user to an
        /// employee to fill in that employee's airline and consumed ticket data.
        /// </summary>
        public AirTicketRequestAllCommonDto GetAllCommonAirTicketRequest(int actionBy, DateTime clientDateTime)
        {

            var item = new AirTicketRequestAllCommonDto()
            {
                AirTicketConditionDto = _mapper.Map<List<AirTicketConditionDto>>(_unitOfWork.WfCommenRepo.GetAirTicketCondition()),
                AirlineDto = _mapper.Map<List<AirlineDto>>(_unitOfWork.WfCommenRepo.GetAirline()),
            };
            // The employee is resolved from the user code, and the employee code is what the
            // airline and consumed-ticket lookups expect.
            var employee = _unitOfWork.WfCommenRepo.GetEmployeeByUserCode(actionBy);
            item.EmployeeAirlineCode = _unitOfWork.WfCommenRepo.GetAirlineEmplyee(employee.EmployeeCode);
            // The client's date, not the server's, decides which year and month of consumption are
            // read.
            item.ConsumedAirTicketRequest = GetConsumedAirTicketRequest(employee.EmployeeCode, clientDateTime);

            return item;
        }

        /// <summary>
        /// Looks up the saved air-ticket record for the employee in the year and month of the given
        /// date, with the calendar chosen by AppConfiguration.IsHijri.
        /// </summary>
        public SaveAirTicketDto GetConsumedAirTicketRequest(int employeeCode, DateTime ticketFromDate)
        {
            var strDate = DateUtilities.ConvertDateToHijri(ticketFromDate);
            // GetYearMonthFromDate receives both the DateTime and its Hijri string and returns the
            // year and month through out parameters.
            DateUtilities.GetYearMonthFromDate
                (AppConfiguration.IsHijri, ticketFromDate, strDate,
                out var ticketYear, out var ticketMonth);
            // The month is cast to byte, which the repository lookup takes as its month argument.
            SaveAirTicket consumedAirTicketRequest = _unitOfWork.AirTicketRequestRepo.GetSaveAirTicketForEmployee(employeeCode, ticketYear, (byte)ticketMonth);
            return _mapper.Map<SaveAirTicketDto>(consumedAirTicketRequest);
        }

        #endregion End  --- Air Ticket

        /// <summary>
        /// Lists inactive employees for the user's scope. Each name gets the employee code as a
        /// prefix, and the HR status is resolved to a display name.
        /// </summary>
        public List<EmployeeDto> GetEmployeesNotActive(int actionBy)
        {
            // The LocationMandatory parameter, converted to a boolean, is passed to the repository
            // along with the country code.
            var atLocation = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.LocationManadatory));

            var employees = _unitOfWork.WfCommenRepo.GetEmployeesNotActice(actionBy, AppConfiguration.CountryCode, Convert.ToBoolean(atLocation));
            // All HR statuses are loaded once and searched in memory for each employee.
            var hrStatus = _unitOfWork.WfCommenRepo.GetHRStatus();
            return employees.Select(s => new EmployeeDto()
            {
                EmployeeCode = s.EmployeeCode,
                Name = s.EmployeeCode + " - " + s.Name,
                Arabic_Name = s.EmployeeCode + " - " + s.ArabicName,
                PositionCode = s.PositionCode,
                SectionCode = s.SectionCode,
                HiringDate = s.HiringDate,
                LocationCode = s.LocationCode ?? 0,
                LevelCode = s.LevelCode,
                HrStatusName = s.HrstatusCode != null && s.HrstatusCode > 0 ?
                    AppConfiguration.CurrentLanguage == Languages.English ? hrStatus.FirstOrDefault(x => x.HRStatusCode == s.HrstatusCode)!.Name : hrStatus.FirstOrDefault(x => x.HRStatusCode == s.HrstatusCode)!.Arabic_Name : ""
            }).ToList();
        }

        public List<SecurityPrivilegeDto> GetWorkFlowPrivilage()
        {
            var data = _unitOfWork.WfCommenRepo.GetWorkFlowPrivilage();
            return _mapper.Map<List<SecurityPrivilegeDto>>(data);
        }

        #region new employee request
        /// <summary>
        /// Builds the new-employee request form. The sections come from the requesting user and
        /// that user's location, while the other lists are global.
        /// </summary>
        public NewEmployeesRequestAllCommonDto GetAllNewEmployeesRequest(int actionBy)
        {
            NewEmployeesRequestAllCommonDto newEmployees = new NewEmployeesRequestAllCommonDto();
            var employee = _unitOfWork.WfCommenRepo.GetEmployeeByUserCode(actionBy);

            // A null location code on the requesting employee is passed as 0.
            var sections = GetUserSectionsByLocation(actionBy, employee.LocationCode ?? 0);

            newEmployees.PositionListDto = GetAllPositions();
            newEmployees.CostCenterListDto = GetCostCenter();
            newEmployees.GeneralTypeListDto = GetGeneralType();
            newEmployees.GeneralTypeListDto = GetGeneralType();

            newEmployees.JobTypeListDto = GetJobTypes();
            newEmployees.CurrencyListDto = GetCurrencies();
            newEmployees.JobStatusListDto = GetRecJobStatus();
            newEmployees.SectionListDto = sections;

            return newEmployees;
        }

        public List<PositionDto> GetAllPositions()
        {
            var data = _unitOfWork.WfCommenRepo.GetAllPositions();
            return _mapper.Map<List<PositionDto>>(data);
        }

        public List<JobTypeDto> GetJobTypes()
        {
            var data = _unitOfWork.WfCommenRepo.GetJobTypes();
            return _mapper.Map<List<JobTypeDto>>(data);
        }
        public List<CurrencyDto> GetCurrencies()
        {
            var data = _unitOfWork.WfCommenRepo.GetCurrencies();
            return _mapper.Map<List<CurrencyDto>>(data);
        }
        public List<LookupDto> GetRecJobStatus()
        {
            // Job statuses come from LookupResources rather than from the database.
            return LookupResources.GetRecJobStatus();
        }

        #endregion


        public List<HRStatusDto> GetHRStatus()
        {
            var data = _unitOfWork.WfCommenRepo.GetHRStatus();
            return _mapper.Map<List<HRStatusDto>>(data);
        }

        public List<EmployeeGradesDto> GetEmployeeGrade()
        {
            // Grades are projected to DTOs with only the code and the two names, then passed
            // through the mapper as a list.
            var data = _unitOfWork.WfCommenRepo.GetEmployeeGrade().Select(x=>new EmployeeGradesDto
            {
                EmployeeGradeCode = x.EmployeeGradeCode,
                Arabic_Name =x.Arabic_Name,
                Name =x.Name
            });
            return _mapper.Map<List<EmployeeGradesDto>>(data);
        }

        /// <summary>
        /// Returns the same grade data as a generic lookup list, with EmployeeGradeCode as
        /// LookUpCode.
        /// </summary>
        public List<LookupDataDto> GetEmployeeGradeLookUp()
        {
            return _unitOfWork.WfCommenRepo.GetEmployeeGrade().Select(s => new LookupDataDto()
            {
                LookUpCode = s.EmployeeGradeCode,
                Name = s.Name,
                Arabic_Name = s.Arabic_Name
            }).ToList();
        }

        public List<PenaltiesListDto> GetPenalitiesList()
        {
            // Penalty names include the code in parentheses. Code 3 with name "Warning" becomes
            // "(3_Warning )", with the space kept before the closing parenthesis.
            return _unitOfWork.WfCommenRepo.GetPenalitiesList().Select(s => new PenaltiesListDto()
            {
                PenaltyCode = s.PenaltyCode,
                Name = "(" + s.PenaltyCode + "_" + s.Name + " )",
                Arabic_Name = "(" + s.PenaltyCode + "_" + s.Arabic_Name + " )"
            }).ToList();
        }
    }
}
