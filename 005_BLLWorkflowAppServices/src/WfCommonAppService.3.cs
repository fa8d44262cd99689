/*
 * Builds lookup lists and per-request "all common" bundles for the workflow request screens. Most
 * methods read through repositories on _unitOfWork and turn entities into DTOs, either with
 * _mapper or by hand. The bundle methods call the list methods in this class and add flags read
 * from ConfigParametersRepo by key. Several display names follow AppConfiguration.CurrentLanguage.
 * The promotion helpers take an optional promotion request code, which switches them between the
 * employee's current data and the rows saved on an existing request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using SharedKernel.Global.Dto;
using SharedKernel.Global;
using SharedKernel.Global.Helper;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using LookupDto = Models.Workflow.BasicData.Dto.LookupDto;
using MaintenanceTypeDto = Models.Workflow.AdministrativeRequests.Dto.MaintenanceTypeDto;
using Dapper;
using DALTATO.Dapper;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : WFCommonRequestFunctions, IWfCommonAppService
    {

        public List<PenaltiesListDto> GetPenaltiesList()
        {
            // Each name is wrapped with its code in front and a space before the closing bracket.
            // For example, code 3 and name "Warning" give "(3_Warning )". The Arabic name gets the
            // same format.
            return _unitOfWork.PenaltyTypeRepo.GetAll().Select(s => new PenaltiesListDto { PenaltyCode = s.PenaltyCode, Name = "(" + s.PenaltyCode.ToString() + "_" + s.Name + " )", Arabic_Name = "(" + s.PenaltyCode.ToString() + "_" + s.Arabic_Name + " )" }).ToList();
        }
        public List<PromotionReasonDto> GetPromotionResons()
        {
            var PromotionResons = _unitOfWork.WfCommenRepo.GetPromotionResons().ToList();
            return _mapper.Map<List<PromotionReasonDto>>(PromotionResons);
        }
        public List<LocationDto> GetLocations()
        {
            var locationDto = _unitOfWork.WfCommenRepo.GetLocations().ToList();
            return _mapper.Map<List<LocationDto>>(locationDto);
        }
        /// <summary>
        /// Gathers every list the promotion request screen needs in one object. The acting user's
        /// employee record supplies the location, section, position and employee code used by the
        /// dependent lookups.
        /// </summary>
        public PromotionRequestAllCommonDto GetAllPromotionRequestAllCommon(int actionBy)
        {
            var allCommonDto = new PromotionRequestAllCommonDto();
            // Later steps read employee.LocationCode, SectionCode, PositionCode and EmployeeCode,
            // so each of them depends on this lookup by user code.
            var employee = _unitOfWork.WfCommenRepo.GetEmployeeByUserCode(actionBy);
            var locations = GetLocations();
            var levels = GetLeveles();
            // A null LocationCode becomes 0 through GetValueOrDefault, and 0 is then passed as the
            // location.
            var sections = GetUserSectionsByLocation(actionBy, employee.LocationCode.GetValueOrDefault());
            allCommonDto.LocationListDto = locations;
            allCommonDto.SectionListDto = sections;
            allCommonDto.LevelListDto = levels;
            allCommonDto.PositionListDto = GetPositionsBySection(employee.SectionCode);
            allCommonDto.CostCenterListDto = GetCostCenter();
            allCommonDto.PromotionReasonListDto = GetPromotionResons();
            // Passing null as the request code asks for the conditions of a new request, so the
            // added position conditions come back unselected.
            allCommonDto.PromotionRequestConditionDto = GetPromotionPositionCondition(employee.PositionCode, null);
            allCommonDto.PromotionPenaltyCategoryDto = GetPromotionPenalty(employee.EmployeeCode);
            allCommonDto.SalaryItemDetailDto = GetAllSalaryDetails();
            // A null request code sends GetPromotionEmpSalaryDetails down its current-salary
            // branch rather than reading saved promotion rows.
            allCommonDto.SalaryItemDto = GetPromotionEmpSalaryDetails(employee.EmployeeCode, null);
            // The stored value is converted with Convert.ToBoolean. "True" or "False" in any
            // letter case parse, a null string gives false, and any other text throws
            // FormatException.
            allCommonDto.ShowConfirmedApproval = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFPromotionShowConfirmedApproval)));
            return allCommonDto;

        }

        /// <summary>
        /// Only letter types and letter authorities are mapped onto the returned DTO. Each is a
        /// list produced by _mapper.
        /// </summary>
        public IntroductionLetterRequestAllCommonDto GetAllIntroductionLetterRequestAllCommon(int actionBy)
        {
            var letterApprovedDto = new IntroductionLetterRequestAllCommonDto();
            var Nationalites = _unitOfWork.WfCommenRepo.GetNationality();
            var letterTypes = _unitOfWork.IntroductionletterRequestRepo.GetletterTypes();
            var letterAuthorities = _unitOfWork.IntroductionletterRequestRepo.GetLetterAuthorities();

            letterApprovedDto.letterAuthorityDto = _mapper.Map<List<LetterAuthorityDto>>(letterAuthorities);
            letterApprovedDto.letterTypeListDto = _mapper.Map<List<letterTypeDto>>(letterTypes);
            return letterApprovedDto;
        }
        /// <summary>
        /// The user code and the location are forwarded unchanged to the repository, and the
        /// resulting sections are mapped to SectionDto.
        /// </summary>
        public List<SectionDto> GetUserSectionsByLocation(int userSections, byte locationCode)
        {
            var ResultSection = _unitOfWork.WfCommenRepo.GetUserSectionsByLocation(userSections, locationCode).ToList();

            return _mapper.Map<List<SectionDto>>(ResultSection);

        }
        public List<DepartmentDto> GetDepartmentByCodes(List<string> departmentCodes)
        {
            var Department = _unitOfWork.WfCommenRepo.GetDepartmentByCodes(departmentCodes).ToList();
            return _mapper.Map<List<DepartmentDto>>(Department);
        }
        public List<PositionDto> GetPositionsBySection(string sectionCode)
        {
            var position = _unitOfWork.WfCommenRepo.GetPositionsBySection(sectionCode).ToList();
            return _mapper.Map<List<PositionDto>>(position);
        }

        public List<LevelDto> GetLeveles()
        {
            var levels = _unitOfWork.WfCommenRepo.GetLevels().ToList();
            return _mapper.Map<List<LevelDto>>(levels);
        }

        public List<SalaryItemDetailDto> GetAllSalaryDetails()
        {
            // The bands are materialized with ToList before projection, so the mapping below runs
            // in memory. IsEffect is true only when SystemEffect equals 1, and a null SystemEffect
            // counts as 0, giving false.
            var dto = _unitOfWork.WfCommenRepo.GetAllBands().ToList().Select(p => new SalaryItemDetailDto
            {
                BandCode = p.BandCode,
                BandNameAr = p.Arabic_Name,
                BandNameEn = p.Name,
                IsEffect = p.SystemEffect.GetValueOrDefault() == 1,
                OutofTotal = p.OutofTotal
            }).ToList();
            return dto;
        }
        /// <summary>
        /// Returns salary lines for a promotion, and the request code picks the source. Null or 0
        /// reads the employee's current salary items. Any other value reads the old and new amounts
        /// stored on that promotion request.
        /// </summary>
        public List<SalaryItemDto> GetPromotionEmpSalaryDetails(int employeeId, int? promotionRequestCode)
        {
            // Both null and 0 mean no saved request. For example, null or 0 goes to EmployeeRepo,
            // while 42 goes to PromotionRequestRepo for request 42.
            if (promotionRequestCode == 0 || !promotionRequestCode.HasValue)
            {
                // The current language is passed to the repository and also picks BasisNameAr or
                // BasisNameEn. StatusColor and EffectAmountValue are left unset on this branch.
                var dto = _unitOfWork.EmployeeRepo.GetEmployeeSalaryDetails(employeeId, AppConfiguration.CurrentLanguage).Select(e => new SalaryItemDto
                {
                    BandCode = e.BandCode,
                    ItemValue = e.ItemValue,
                    NewItemValue = e.NewItemValue,
                    ItemName = AppConfiguration.CurrentLanguage == Languages.Arabic ? e.BasisNameAr : e.BasisNameEn
                }).ToList();
                return dto;

            }
            else
            {
                // The rows are also filtered in memory to the same request code. StatusColor is
                // "red" only when the amount changed. EffectAmountValue is new minus old, so old
                // 1000 and new 1200 give 200 and "red".
                var dto = _unitOfWork.PromotionRequestRepo.GetEmpSalaryDetails(promotionRequestCode.GetValueOrDefault()).Where(p => p.PromotionRequestCode == promotionRequestCode).Select(e => new SalaryItemDto
                {
                    ItemValue = (double)e.OldAmount,
                    NewItemValue = (double)e.NewAmount,
                    BandCode = e.BandCode,
                    ItemName = AppConfiguration.CurrentLanguage == Languages.Arabic ? e.BasisCodeNavigation.Arabic_Name : e.BasisCodeNavigation.Name,
                    StatusColor = e.OldAmount == e.NewAmount ? "" : "red",
                    EffectAmountValue = (double)e.NewAmount - (double)e.OldAmount
                }).ToList();
                return dto;
            }
        }
        /// <summary>
        /// Merges two sets into one list. The first holds conditions already saved on the request.
        /// The second holds conditions from the position's setup returned by the add query for the
        /// given position and request.
        /// </summary>
        public List<PromotionRequestConditionDto> GetPromotionPositionCondition(string positionCode, int? promotionRequestCode)
        {
            var PositionConditionDto = new List<PromotionRequestConditionDto>();
            var PromotionRequestconditionEdit = _unitOfWork.WfCommenRepo.GetPromotionPositionConditionEdit(promotionRequestCode).ToList();
            foreach (var a in PromotionRequestconditionEdit)
            {
                // Saved conditions are marked selected whenever a request code is given. With a
                // null code they come back unselected.
                PositionConditionDto.Add(new PromotionRequestConditionDto()
                {
                    IsSelected = promotionRequestCode.HasValue ? true : false,
                    PositionConditionCode = a.PositionConditionCode,
                    ConditionName = AppConfiguration.CurrentLanguage == Languages.English ? a.PositionConditionCodeNavgation.ConditionCodeNavigation.Name : a.PositionConditionCodeNavgation.ConditionCodeNavigation.Arabic_Name,
                    IsMandatory = a.PositionConditionCodeNavgation.IsMandatory,
                    PromotionRequestCode = a.PromotionRequestCode,
                    ConditionCategoryCode = a.PositionConditionCodeNavgation.ConditionCodeNavigation.ConditioncategoryCode,
                    ConditionCategoryName = AppConfiguration.CurrentLanguage == Languages.English ? a.PositionConditionCodeNavgation.ConditionCodeNavigation.ConditionCategoryCodeNavgation.Name : a.PositionConditionCodeNavgation.ConditionCodeNavigation.ConditionCategoryCodeNavgation.Arabic_Name
                });
            }
            var conditionpositionList = PromotionRequestconditionEdit.Select(p => p.PositionConditionCode).ToList();

            var PromotionRequestconditionAdd = _unitOfWork.WfCommenRepo.GetPromotionPositionConditionAdd(positionCode, promotionRequestCode).ToList();
            foreach (var a in PromotionRequestconditionAdd)
            {
                // Position conditions from the add query always start unselected. Their
                // PromotionRequestCode becomes 0 when no request code is given.
                PositionConditionDto.Add(new PromotionRequestConditionDto()
                {
                    IsSelected = false,
                    PositionConditionCode = a.PositionConditionCode,
                    ConditionName = AppConfiguration.CurrentLanguage == Languages.English ? a.ConditionCodeNavigation.Name : a.ConditionCodeNavigation.Arabic_Name,
                    IsMandatory = a.IsMandatory,
                    PromotionRequestCode = promotionRequestCode.GetValueOrDefault(),
                    ConditionCategoryCode = a.ConditionCodeNavigation.ConditioncategoryCode,
                    ConditionCategoryName = AppConfiguration.CurrentLanguage == Languages.English ? a.ConditionCodeNavigation.ConditionCategoryCodeNavgation.Name : a.ConditionCodeNavigation.ConditionCategoryCodeNavgation.Arabic_Name
                });
            }
            return PositionConditionDto;

        }
        /// <summary>
        /// Counts the employee's penalties in each penalty category within a recent window, and the
        /// window length in months comes from configuration.
        /// </summary>
        public List<PromotionPenaltyCategoryDto> GetPromotionPenalty(int? employeeCode)
        {
            var PenaltyCategoryDto = new List<PromotionPenaltyCategoryDto>();
            // Convert.ToInt32 turns a null string into 0. In that case the window starts now and
            // only penalties dated later than now are counted.
            var months = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFCalculatePenalitesCountForCategory)));
            var penaltyCategories = _unitOfWork.WfCommenRepo.GetPenaltyCategories();
            // The window start is now minus the configured months. For example, 12 counts
            // penalties dated after the same moment one year earlier.
            DateTime date = DateTime.Now.AddMonths(-months);
            foreach (var category in penaltyCategories)
            {
                var penaltyCategoryCode = category.PenaltyCategoryCode;
                // The penalty codes belonging to this category are re-read from all penalty types
                // on every pass of the loop.
                var penaltyCodeList = _unitOfWork.PenaltyTypeRepo.GetAll().Where(p => p.PenaltyCategoryCode == penaltyCategoryCode).Select(p => p.PenaltyCode).ToList();
                // A penalty counts only if its code is in the category, it belongs to this
                // employee, and its date is strictly after the window start.
                var penaltyCount = _unitOfWork.WfCommenRepo.GetPenalties().Count(p => penaltyCodeList.Contains(p.PenaltyCode.Value) && p.EmployeeCode == employeeCode && p.Date > (date));
                PenaltyCategoryDto.Add(new PromotionPenaltyCategoryDto()
                {
                    PenaltyCategoryName = AppConfiguration.CurrentLanguage == Languages.Arabic ? category.Arabic_Name : category.Name,
                    PenaltyCategoryCode = category.PenaltyCategoryCode,
                    PenaltiesCount = penaltyCount
                });
            }
            return PenaltyCategoryDto;
        }

        public CompensationRequestForADayOfRestAllCommonDto GetAllCommonCompensationRequestForADayOfRest(int actionBy)
        {
            return new CompensationRequestForADayOfRestAllCommonDto
            {
                CostCenterListDto = GetCostCenter(),
                CompensationAllowanceTypeListDto = GetCompensationAllowanceTypesList(actionBy),
                AllowanceTypeListDto = GetAllowanceType(),
                FactorTypeListDto = GetFactorTypeList(),
                CompensationCommentMandatory = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFCompensationCommentMandatory)))
            };
        }

        /// <summary>
        /// Returns compensation allowance types that match the acting user's level, today's weekday
        /// and whether today is a holiday. A user with no level code gets an empty list.
        /// </summary>
        public List<CompensationAllowanceTypeDto> GetCompensationAllowanceTypesList(int actionBy)
        {
            var levelCode = _unitOfWork.EmployeeRepo.GetEmployeeLevelCodeByUserId(actionBy);
            if (levelCode == null)
                return new List<CompensationAllowanceTypeDto>();
            var entryDate = DateTime.Now;
            // DateUtilities.GetDayOfWeek converts the .NET DayOfWeek into the value the repository
            // filters on.
            int dayOfWeek = DateUtilities.GetDayOfWeek(entryDate.DayOfWeek);
            bool isHoliday = _unitOfWork.CompensationAllowanceTypeRepo.CheckHoliday(entryDate);
            // vacationType is 0 when CheckHoliday reports today as a holiday and 1 otherwise.
            int vacationType = 1;
            if (isHoliday == true)
                vacationType = 0;
            // Each entity is copied field by field into the DTO, including visibility, factor and
            // cost-center editing settings.
            var compensationAllowanceType = _unitOfWork.CompensationAllowanceTypeRepo.CompensationAllowanceTypes(vacationType, levelCode.GetValueOrDefault(), dayOfWeek).ToList().Select(s => new CompensationAllowanceTypeDto
            {
                CompensationAllowanceTypeCode = s.CompensationAllowanceTypeCode,
                Name = s.Name,
                Arabic_Name = s.Arabic_Name,
                VacationType = s.VacationType,
                AllowanceType = s.AllowanceType,
                ItemNumber = s.ItemNumber,
                Factor = s.Factor,
                FactorTypeCode = s.FactorTypeCode,
                CalculationNumber = s.CalculationNumber,
                IsVisable = s.IsVisable,
                DayOfWeek = s.DayOfWeek,
                CanEditCostCenter = s.CanEditCostCenter,
                BalanceFactorTypeCode = s.BalanceFactorTypeCode
            }).ToList();
            return compensationAllowanceType;
        }

        public List<FactorTypeDto> GetFactorTypeList()
        {
            var factorTypes = _unitOfWork.WfCommenRepo.GetFactorTypes();
            return _mapper.Map<List<FactorTypeDto>>(factorTypes);

        }
        /// <summary>
        /// Returns factor types and salary bands together. Here the bands are mapped to BasisDto
        /// through _mapper, not hand-built as in GetAllSalaryDetails.
        /// </summary>
        public FactorTypeAndBandSalaryDto GetFactorTypeAndBandSalaryList()
        {
            var factorTypeAndBandSalary = new FactorTypeAndBandSalaryDto();
            var factorTypes = _unitOfWork.WfCommenRepo.GetFactorTypes();
            var factorTypeDto = _mapper.Map<List<FactorTypeDto>>(factorTypes);
            var bandSalary = _unitOfWork.WfCommenRepo.GetAllBands();
            var bandSalaryDto = _mapper.Map<List<BasisDto>>(bandSalary);
            factorTypeAndBandSalary.FactorType = factorTypeDto;
            factorTypeAndBandSalary.BandSalary = bandSalaryDto;
            return factorTypeAndBandSalary;
        }
        /// <summary>
        /// Overload that forwards an optional location code to the repository's GetLocation and
        /// maps whatever it returns.
        /// </summary>
        public List<LocationDto> GetLocations(byte? LocationCode)
        {
            var locations = _unitOfWork.WfCommenRepo.GetLocation(LocationCode);
            return _mapper.Map<List<LocationDto>>(locations);
        }
        public MaintenanceTypeDto GetMaintenanceTypeById(int? MaintenanceTypeCode)
        {
            var maintanenceTypes = _unitOfWork.WfCommenRepo.GetMaintenanceTypeById(MaintenanceTypeCode);
            return _mapper.Map<MaintenanceTypeDto>(maintanenceTypes);
        }
        public List<MaintenanceTypeDto> GetMaintenanceType()
        {
            var maintanenceTypes = _unitOfWork.WfCommenRepo.GetMaintenanceType();
            return _mapper.Map<List<MaintenanceTypeDto>>(maintanenceTypes);
        }

        public List<LookupDto> GetCardLanguage()
        {
            return LookupResources.GetCardLanguage();
        }

        public CardRequestAllCommonDto GetAllCardRequestAllCommon(int actionBy)
        {
            // The email flag is read from configuration with the same Convert.ToBoolean rules as
            // the other flags.
            return new CardRequestAllCommonDto
            {
                WFEmployeeEmailIsNotEditable = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFEmployeeEmailIsNotEditable))),
                LookupDtoListDto = GetCardLanguage(),
                QuantityListDto = GetAllCardNo()
            };
        }
        public List<LookupDto> GetAllCardNo()
        {
            // Reads every row of WF_CardQuantity with Dapper on the branch connection string. Each
            // quantity becomes both the lookup code and its displayed text, so 100 gives code 100
            // and name "100".
            var result = DapperDataLayer.Query<CardNoModel>(ConnectionManager.BranchConnectionString,
                "select * from WF_CardQuantity", null).ToList().Select(p => new LookupDto { LookupCode = p.Quantity, LookupName = p.Quantity.ToString() }).ToList();
            return result;

        }

        public GeneralRequestAllCommonDto GetAllCommonGeneralRequest(int actionBy)
        {

            // Only the general request types are filled in, and the actionBy argument is not used.
            return new GeneralRequestAllCommonDto
            {
                GeneralTypeListDto = GetGeneralRequestType(),
            };
        }
        public List<GeneralRequestTypeDto> GetGeneralRequestType()
        {
            var generalTypes = _unitOfWork.GeneralRequestTypeRepo.GetAll();
            return _mapper.Map<List<GeneralRequestTypeDto>>(generalTypes);
        }
        /// <summary>
        /// Bundles directions and vehicle types for the vehicle request screen. Both are mapped
        /// lists from WfCommenRepo.
        /// </summary>
        public VehicleRequestAllCommonDto GetAllVehicleRequestAllCommon(int actionBy)
        {
            return new VehicleRequestAllCommonDto
            {
                directionDto = GetDirections(),
                VehicleTypeDto = GetVehicleTypes()
            };
        }
        public List<DirectionDto> GetDirections()
        {
            var direction = _unitOfWork.WfCommenRepo.GetDirections();
            return _mapper.Map<List<DirectionDto>>(direction);
        }

        public List<VehicleTypeDto> GetVehicleTypes()
        {
            var vehicleType = _unitOfWork.WfCommenRepo.GetVehicleTypes();
            return _mapper.Map<List<VehicleTypeDto>>(vehicleType);
        }

        /// <summary>
        /// Builds the resignation screen data from the acting user's employee record. The vacation
        /// balances are computed as of ActionDate.
        /// </summary>
        public ResignationRequestAllCommonDto GetAllCommonResignationRequest(int actionBy, DateTime ActionDate)
        {
            var dto = new ResignationRequestAllCommonDto();
            var Employee = _unitOfWork.WfCommenRepo.GetEmployeeByUserCode(actionBy);

            dto.ResignationReasonListDto = GetResignationReasons();

            dto.VacationBalanceDto = new VacationBalanceDto();
            // Only the annual, day-off and holiday balances are copied from the computed result
            // into a new VacationBalanceDto.
            var dtoData = GetEmployeeVacationBalanceForResignation(Employee.EmployeeCode, ActionDate);
            dto.VacationBalanceDto.AnnualBalance = dtoData.AnnualBalance;
            dto.VacationBalanceDto.DayoffBalance = dtoData.DayoffBalance;
            dto.VacationBalanceDto.HolidayBalance = dtoData.HolidayBalance;
            // The flag comes from the configuration key for adding a disclaimer request after
            // resignation approval, converted with Convert.ToBoolean.
            dto.IsThereDisclaimerRequest = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFAddDisclaimerRequestAfterResignationApproval)));

            return dto;
        }


    }


}
