using AutoMapper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using SharedKernel.Global.Dto;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using WFBLL = BLL.Workflow;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : WFCommonRequestFunctions, _IAppServices.IWfCommonAppService
    {
        /// <summary>
        /// Retrieves a list of employees eligible for replacement based on the given employee code.
        /// Filters out employees based on vacation replacement configurations.
        /// If a replacement employee code is provided, it's included in the list if not already present.
        /// </summary>
        /// <param name="employeeCode">The code of the employee for whom the list of potential replacements is generated.</param>
        /// <param name="replacementEmployeeCode">An optional replacement employee code to include in the result if not part of the initial list.</param>
        /// <returns>A list of ReplacementEmployeeDto objects representing eligible employees.</returns>
        public List<ReplacementEmployeeDto> GetEmployeesReplacement(int? employeeCode, int replacementEmployeeCode)
        {
            // Retrieve vacation replacement rules for the specified employee code.
            List<int> vacReplacement = _unitOfWork.WfCommenRepo.GetReplacementEmployeeCode(employeeCode.GetValueOrDefault());

            // Fetch employees based on the replacement code from the repository.
            List<SharedKernel.Global.Entities.Employee> employees = _unitOfWork.EmployeeRepo.GetEmployeesByReplacementEmployeeCode(vacReplacement);
            // Map the employee entities to the ReplacementEmployeeDto model.
            List<ReplacementEmployeeDto> employeesList = employees.Select(p => new ReplacementEmployeeDto()
            {
                EmployeeCode = p.EmployeeCode,
                ReplacementSectionCode = p.SectionCode,
                Name = p.EmployeeCode.ToString() + " - " + p.Name,
                Arabic_Name = p.EmployeeCode.ToString() + " - " + p.ArabicName,
            }).ToList();

            // Check if a specific replacement employee code is provided and not already in the list.
            if (replacementEmployeeCode > 0)
            {
                // Add the replacement employee to the list if they are not already present.
                if (!employees.Select(x => x.EmployeeCode).Contains(replacementEmployeeCode))
                {
                    // The requested replacement is added even when the configured rule would not
                    // list them, so a replacement already chosen on a request stays selectable. It
                    // is added before the self-exclusion below, so a code equal to employeeCode is
                    // still removed.
                    var employee = _unitOfWork.EmployeeRepo.GetById(replacementEmployeeCode);
                    employeesList.Add(new ReplacementEmployeeDto()
                    {
                        EmployeeCode = employee.EmployeeCode,
                        ReplacementSectionCode = employee.SectionCode,
                        Name = employee.EmployeeCode.ToString() + " - " + employee.Name,
                        Arabic_Name = employee.EmployeeCode.ToString() + " - " + employee.ArabicName,
                    });
                }
            }

            // Exclude the original employee code from the replacement list.
            if (employeesList.Count > 0)
            {
                // A null employeeCode becomes 0 here, so only entries whose code is 0 are removed.
                // The Count check only skips the filter on an empty list.
                employeesList = employeesList.Where(p => p.EmployeeCode != employeeCode.GetValueOrDefault()).ToList();
            }

            // Return the final list of eligible ReplacementEmployeeDto objects.
            return employeesList;
        }
        public DAL.Workflow.Models.EmployeeInfo GetEmployeeInfo(int employeeCode, int branchId = 0)
        {
            // The current UI language is passed so names come back in that language.
            return _unitOfWork.EmployeeRepo.GetEmployeeInfo(employeeCode, AppConfiguration.CurrentLanguage, branchId);
        }

        /// <summary>
        /// Retrieves a list of employees eligible for replacement based on specified criteria.
        /// Filters employees based on vacation replacement configurations and additional search criteria.
        /// </summary>
        /// <param name="employeeCode">The code of the employee for whom the replacement list is needed, optional.</param>
        /// <param name="locationCode">The location code to filter employees by, optional.</param>
        /// <returns>A list of EmployeeDto objects that meet the specified criteria.</returns>
        public List<EmployeeDto> GetEmployeesReplacement(int? employeeCode, byte? locationCode)
        {
            // Initialize the search criteria.
            var search = new DAL.Workflow.Entities.EmployeeSearch();
            // EmpCode is also the key used to look up the employee's organisational value, so it
            // is set before that lookup.
            search.EmpCode = employeeCode;
            // The caller's location may be replaced below when the configured rule is 92.
            search.LocationCode = locationCode;

            // Get the vacation replacement configuration parameter.
            var vacReplacement = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(DAL.Workflow.ConfigParametersKeys.VacEmployeeReplacement));

            // Fetch the employee information based on vacation replacement config.
            var EmpInfo = _unitOfWork.EmployeeRepo.GetEmpInfoByVacReplacement(search.EmpCode, Convert.ToByte(vacReplacement));

            // Each level gets its own list, so the code added below filters that level only.
            search.DepartmentCode = new List<string>();
            search.SectionCode = new List<string>();
            search.DivisionCode = new List<string>();
            var onlyInLocation = false;

            // Filter the employees based on a vacation replacement config value.
            if (Convert.ToByte(vacReplacement) == 30)  // Division
            {
                search.DivisionCode.Add(EmpInfo);
            }
            else if (Convert.ToByte(vacReplacement) == 31) // Department
            {
                search.DepartmentCode.Add(EmpInfo);
            }
            else if (Convert.ToByte(vacReplacement) == 32) // Section
            {
                search.SectionCode.Add(EmpInfo);
            }
            else if (Convert.ToByte(vacReplacement) == 92) // Location
            {
                onlyInLocation = true;
                // For the location rule EmpInfo holds a location code, which replaces the caller's
                // locationCode and must parse as a byte. onlyInLocation tells the repository to
                // keep results inside that location.
                search.LocationCode = Convert.ToByte(EmpInfo);
            }
            else if (Convert.ToByte(vacReplacement) == 93) // Organ Stage 4
            {
                search.Org4 = EmpInfo;
            }
            else if (Convert.ToByte(vacReplacement) == 94) // Organ Stage 5
            {
                search.Org5 = EmpInfo;
            }
            else if (Convert.ToByte(vacReplacement) == 95) // Organ Stage 6
            {
                search.Org6 = EmpInfo;
            }
            else if (Convert.ToByte(vacReplacement) == 96) // Organ Stage 7
            {
                search.Org7 = EmpInfo;
            }
            else if (Convert.ToByte(vacReplacement) == 97) // Organ Stage 8
            {
                search.Org8 = EmpInfo;
            }
            else if (Convert.ToByte(vacReplacement) == 98) // Organ Stage 9
            {
                search.Org9 = EmpInfo;
            }

            // Convert.ToBoolean accepts only "True" or "False" in any letter case and throws on
            // other text. A null value gives false.
            var locationManadatory = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(DAL.Workflow.ConfigParametersKeys.LocationManadatory));
            // Retrieve the list of employees who meet the search criteria.
            var employees = _unitOfWork.EmployeeRepo.GetEmployeesReplacement(search, AppConfiguration.CountryCode, Convert.ToBoolean(locationManadatory), onlyInLocation);
            // Map the entities to DTOs.
            return _mapper.Map<List<EmployeeDto>>(employees);
        }


        /// <summary>
        /// Retrieves all common permission request-related data for the specified user.
        /// </summary>
        /// <param name="actionBy">The code of the user initiating the request.</param>
        /// <returns>A PermissionRequestAllCommonDto object containing lists of permissions, places, months, etc.</returns>
        public PermissionRequestAllCommonDto GetAllCommonPermissionRequest(int actionBy)
        {
            // Each list is loaded by its own call when the form opens. The last flag decides
            // whether the instead-of-time sign and part-number fields are shown.
            return new PermissionRequestAllCommonDto()
            {
                TimePermissionsKindListDto = GetTimePermissionsKind(),
                TimePermissionsTypeListDto = GetTimePermissionsType(),
                InsteadOFTimeSignListDto = GetInsteadTimeSign(),
                PartShiftListDto = GetPartShift(),
                MissionPlaceListDto = GetMissionPlace(),
                MonthsListDto = GetMonths(),
                YearsListDto = GetYears(),
                MonthsAfterClosingMonth = GetMonthsAfterClosingMonth(),
                ClosingYear = GetClosingYear(),
                ClosingMonth = GetClosingMonth(),
                ViewInsteadOFTimeSignAndForPartNo = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFViewInsteadOFTimeSignAndForPartNo))),
            };
        }

        /// <summary>
        /// Retrieves all common combined vacation request-related data, including vacation types and places, for the specified user.
        /// </summary>
        /// <param name="actionBy">The code of the user initiating the request.</param>
        /// <returns>A CombinedVacationRequestAllCommonDto object containing lists of vacation types and places.</returns>
        public CombinedVacationRequestAllCommonDto GetAllCommonCombinedVacationRequest(int actionBy)
        {
            var combinedVacationRequestAllCommonDto = new CombinedVacationRequestAllCommonDto();
            combinedVacationRequestAllCommonDto.VacationTypeListDto = GetVacationType();
            // Get the employee information for the user performing the action.
            var employeeInfo = _unitOfWork.SecurityUserRepo.GetEmployeeByUserCode(actionBy);
            // Only mission places tagged with the combined-vacation request type are offered. A
            // null RequestTypeCode counts as 0 and is dropped unless that enum value is 0.
            combinedVacationRequestAllCommonDto.MissionPlaceListDto = GetMissionPlace().Where(x => x.RequestTypeCode.GetValueOrDefault() == (int)Models.Workflow.WorkflowOptions.RequestType.CombinedVacation).ToList();
            // Each flag below is a separate configuration lookup, and each must hold "True" or
            // "False" text, or be null, which reads as false.
            combinedVacationRequestAllCommonDto.HaveDisclaimer = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFHaveDisclaimer)));
            combinedVacationRequestAllCommonDto.AirTicketRequired = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFAirTicketRequired)));
            combinedVacationRequestAllCommonDto.SalaryAdvanceRequired = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFSalaryAdvanceRequired)));
            combinedVacationRequestAllCommonDto.HideSettlementBalance = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(DAL.Workflow.ConfigParametersKeys.HideFinalConsumptionAndSettlementBalance)));
            combinedVacationRequestAllCommonDto.AllowMultipleVacation = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(DAL.Workflow.ConfigParametersKeys.AllowMultipleVacation)));
            combinedVacationRequestAllCommonDto.HideReplacementEmployee = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(DAL.Workflow.ConfigParametersKeys.HideReplacementEmployee)));
            return combinedVacationRequestAllCommonDto;
        }

        /// <summary>
        /// Retrieves all common loan request-related data for the specified user.
        /// </summary>
        /// <param name="actionBy">The code of the user initiating the request.</param>
        /// <returns>A LoanRequestAllCommonDto object containing loan types, months, and the closing year.</returns>
        public LoanRequestAllCommonDto GetAllCommonLoanRequest(int actionBy)
        {
            // The month list offers only months after the closing month, so deductions cannot
            // start in a closed period. ClosingYear is read straight from the repository.
            return new LoanRequestAllCommonDto()
            {
                LoanTypeListDto = GetLoanType(),
                MonthsListDto = GetMonthsAfterClosingMonth(),
                ClosingYear = _unitOfWork.WfCommenRepo.GetClosingYear(),
            };
        }

        /// <summary>
        /// Retrieves all common renew contract request-related data for the specified user.
        /// </summary>
        /// <param name="actionBy">The code of the user initiating the request.</param>
        /// <returns>A RenewContractRequestAllCommonDto object containing contract details.</returns>
        public RenewContractRequestAllCommonDto GetAllCommonRenewContractRequest(int actionBy)
        {
            var renewContractRequestAllCommon = new RenewContractRequestAllCommonDto();
            // Only contracts whose Closed flag is false are offered for renewal.
            renewContractRequestAllCommon.Contracts = _unitOfWork.WfCommenRepo.GetContracts().Where(x => x.Closed == false).Select(x => new ContractDto()
            {
                ContractCode = x.ContractCode,
                ArabicName = x.Arabic_Name,
                Name = x.Name,
                Period = x.Period
            }).ToList();
            return renewContractRequestAllCommon;
        }

        /// <summary>
        /// Retrieves all common social care request-related data for the specified user.
        /// </summary>
        /// <param name="actionBy">The code of the user initiating the request.</param>
        /// <returns>A SocialCareRequestAllCommonDto object containing social care details.</returns>
        public SocialCareRequestAllCommonDto GetAllCommonSocialCareRequest(int actionBy)
        {
            return new SocialCareRequestAllCommonDto()
            {
                SocialCareListDto = GetAllSocialCare(),
            };
        }

        /// <summary>
        /// Retrieves a list of loan types.
        /// </summary>
        /// <returns>A list of loan types wrapped in a LoanTypeDto object.</returns>
        public List<Models.Workflow.BasicData.Dto.LoanTypeDto> GetLoanType()
        {
            var locationInfo = _unitOfWork.LoanTypeRepo.GetAll();
            return _mapper.Map<List<Models.Workflow.BasicData.Dto.LoanTypeDto>>(locationInfo);
        }

        /// <summary>
        /// Retrieves all common fingerprint request-related data for the specified user.
        /// </summary>
        /// <param name="actionBy">The code of the user initiating the request.</param>
        /// <returns>A FingerPrintRequestAllCommonDto object containing fingerprint types and direction types.</returns>
        public FingerPrintRequestAllCommonDto GetAllCommonFingerPrintRequest(int actionBy)
        {
            return new FingerPrintRequestAllCommonDto()
            {
                DirectionTypeDto = GetDirectionTypes(),
                FingerPrintTypeDto = GetFingerPrintType()
            };
        }

        /// <summary>
        /// Supplies the bonus type list that the bonus request form needs.
        /// </summary>
        public BonusRequestAllCommonDto GetAllCommonBonusesRequest(int actionBy)
        {
            return new BonusRequestAllCommonDto()
            {
                BonusTypeDto = GetBonusTypes(),
            };
        }

        /// <summary>
        /// Months come straight from the static lookup rather than GetMonths. Vacation types
        /// exclude closed ones, and permission types follow the payroll configuration.
        /// </summary>
        public GetAllCommonProfileDto GetAllCommonProfile(int actionBy)
        {
            return new GetAllCommonProfileDto()
            {
                MonthsListDto = WFBLL.Helper.LookupResources.GetMonths(),
                YearsListDto = GetYears(),
                YearsDefaultListDto = GetDefaultYears(),
                ListCalculationNumber = GetCalculationNumber(),
                VacationTypeListDto = GetVacationTypeNotClose(),
                TimePermissionsTypeListDto = GetPermissionTypesByPayrollConfig()
            };
        }

        /// <summary>
        /// Collects, for each employee this user may act on, the current personal data plus the
        /// bank, marital-status and data-type lists that a change-of-data request needs.
        /// </summary>
        public ChangeEmployeeDataRequestAllCommonDto GetAllCommonChangeEmployeeDataRequest(int actionBy)
        {
            var dto = new ChangeEmployeeDataRequestAllCommonDto();
            // Only employees returned for this user's privilege, or for the full option, are
            // loaded. Display names carry the code as a prefix, so code 1024 with name "X" becomes
            // "1024 - X".
            var employeeCodes = GetEmployeesByUserPrivilegeOrFullOption(actionBy).Select(x => x.EmployeeCode).ToList();
            var employeeData = _unitOfWork.WfCommenRepo.GetEmployeeOldData(employeeCodes);
            // Name and Arabic_Name carry the code prefix. All other fields are copied unchanged as
            // the current values the change form starts from.
            dto.EmployeeOldDataDto = employeeData.Select(s => new EmployeeRequestDataDto
            {
                EmployeeCode = s.EmployeeCode,
                Name = s.EmployeeCode.ToString() + " - " + s.Name,
                Arabic_Name = s.EmployeeCode.ToString() + " - " + s.Arabic_Name,
                BirthDate = s.BirthDate,
                BankCode = s.BankCode,
                BankAccountNumber = s.BankAccountNumber,
                ArabicFullAddress = s.ArabicFullAddress,
                EngFullAddress = s.EngFullAddress,
                EMail = s.EMail,
                Mobile = s.Mobile,
                MaritalCode = s.MaritalCode,
                ExtensionNumber = s.ExtensionNumber
            }).ToList();
            dto.EmployeeDataTypeListDto = GetEmployeeDataType();
            dto.BankListDto = GetBank();
            dto.MaritalStatusListDto = GetMaritalStatus();
            return dto;
        }
        public List<EmployeeDataTypeDto> GetEmployeeDataType()
        {
            var pageControl = _unitOfWork.ChangeEmployeeDataRequestRepo.GetEmployeeDataType();
            return _mapper.Map<List<EmployeeDataTypeDto>>(pageControl);
        }
        public List<BankDto> GetBank()
        {
            var pageControl = _unitOfWork.WfCommenRepo.GetBank();
            return _mapper.Map<List<BankDto>>(pageControl);
        }
        public List<MaritalStatusDto> GetMaritalStatus()
        {
            var pageControl = _unitOfWork.WfCommenRepo.GetMaritalStatus();
            return _mapper.Map<List<MaritalStatusDto>>(pageControl);
        }

        /// <summary>
        /// Loads all overtime settings in one repository call instead of one lookup per key.
        /// </summary>
        private Models.Workflow.AdministrativeRequests.Dto.OverTimeRequestConfigParameter GetOverTimeRequestConfigParameter()
        {
            // Builds one string of single-quoted enum names joined by commas, such as
            // 'KeyA','KeyB', which the repository receives as a single argument. Order does not
            // matter because each value is later picked out by key.
            var includedConfigKeys = "'" + Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFMinOverTimeHoursCount) + "'";
            includedConfigKeys += ",'" + Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFMaxOverTimeHoursCount) + "'";
            includedConfigKeys += ",'" + Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFStartPeriodTransaction) + "'";
            includedConfigKeys += ",'" + Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFMethodOFCalculateOvertime) + "'";
            includedConfigKeys += ",'" + Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFChangeOvertimeTrack) + "'";
            includedConfigKeys += ",'" + Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFOverTimeHoursCountForChangeTrack) + "'";
            includedConfigKeys += ",'" + Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFCanShowCost) + "'";
            includedConfigKeys += ",'" + Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFDependsOnTheMonthOfClosure) + "'";
            includedConfigKeys += ",'" + Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFRequstOverTimeBeforeToday) + "'";
            includedConfigKeys += ",'" + Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFDisplayOverTimeRequestToDate) + "'";
            includedConfigKeys += ",'" + Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFOverTimeNumberShiftHours) + "'";
            var GetConfigParameter = _unitOfWork.WfCommenRepo.GetConfigParameterByConfigKeyListString(includedConfigKeys);
            // Single throws if any of the eleven keys is missing or appears more than once in the
            // result, so every key listed above must exist exactly once in the configuration.
            // Integer fields need whole-number text, and the double fields accept fractions such
            // as "1.5", parsed with the current culture.
            var OverTimeRequestConfigParameter = new Models.Workflow.AdministrativeRequests.Dto.OverTimeRequestConfigParameter
            {
                WFMinOverTimeHoursCount = Convert.ToInt32(GetConfigParameter.Single(p => p.ConfigKey == Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFMinOverTimeHoursCount)).ConfigValue),
                WFMaxOverTimeHoursCount = Convert.ToDouble(GetConfigParameter.Single(p => p.ConfigKey == Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFMaxOverTimeHoursCount)).ConfigValue),
                WFStartPeriodTransaction = Convert.ToInt32(GetConfigParameter.Single(p => p.ConfigKey == Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFStartPeriodTransaction)).ConfigValue),
                WFMethodOFCalculateOvertime = Convert.ToInt32(GetConfigParameter.Single(p => p.ConfigKey == Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFMethodOFCalculateOvertime)).ConfigValue),
                WFChangeOvertimeTrack = Convert.ToBoolean(GetConfigParameter.Single(p => p.ConfigKey == Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFChangeOvertimeTrack)).ConfigValue),
                WFOverTimeHoursCountForChangeTrack = Convert.ToDouble(GetConfigParameter.Single(p => p.ConfigKey == Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFOverTimeHoursCountForChangeTrack)).ConfigValue),
                WFCanShowCost = Convert.ToBoolean(GetConfigParameter.Single(p => p.ConfigKey == Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFCanShowCost)).ConfigValue),
                WFDependsOnTheMonthOfClosure = Convert.ToBoolean(GetConfigParameter.Single(p => p.ConfigKey == Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFDependsOnTheMonthOfClosure)).ConfigValue),
                WFRequstOverTimeBeforeToday = Convert.ToBoolean(GetConfigParameter.Single(p => p.ConfigKey == Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFRequstOverTimeBeforeToday)).ConfigValue),
                WFDisplayOverTimeRequestToDate = Convert.ToBoolean(GetConfigParameter.Single(p => p.ConfigKey == Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFDisplayOverTimeRequestToDate)).ConfigValue),
                WFOverTimeNumberShiftHours = Convert.ToDouble(GetConfigParameter.Single(p => p.ConfigKey == Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFOverTimeNumberShiftHours)).ConfigValue)
            };
            return OverTimeRequestConfigParameter;
        }

        /// <summary>
        /// Retrieves all common over time request-related data for the specified user.
        /// </summary>
        /// <param name="actionBy">The code of the user initiating the request.</param>
        /// <returns>An OverTimeRequestAllCommonDto object containing OverTime types.</returns>
        public OverTimeRequestAllCommonDto GetAllCommonOverTimeRequest(int actionBy)
        {
            var dto = new OverTimeRequestAllCommonDto()
            {
                OverTimeTypeListDto = GetOvertimeType(),
                AllowanceTypeListDto = GetAllowanceType(),
                CostCenterListDto = GetCostCenter(),
                OvertimeDependOnTypeListDto = GetOvertimeDependOnType(),
            };
            // Only three of the loaded values are read here, but the whole batch is parsed, so a
            // missing or malformed value for any of the eleven keys fails this request too.
            var overTimeRequestConfigParameter = GetOverTimeRequestConfigParameter();
            dto.CanShowCost = overTimeRequestConfigParameter.WFCanShowCost;
            // The flag is true only when the configured calculation method equals the
            // OpenEgyptianLow option.
            dto.IsOpenEgyptianLow = overTimeRequestConfigParameter.WFMethodOFCalculateOvertime == (int)WorkflowOptions.OverTimeKind.OpenEgyptianLow;
            dto.DisplayOverTimeRequestToDate = overTimeRequestConfigParameter.WFDisplayOverTimeRequestToDate;
            // This flag is read on its own rather than in the overtime batch, so a missing value
            // does not fail the batch.
            dto.OverTimeFinalRequired = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFOverTimeFinalRequired)));
            return dto;
        }

        /// <summary>
        /// Retrieves a list of over time types.
        /// </summary>
        /// <returns>A list of over time types wrapped in a OverTimeTypeDto object.</returns>
        public List<Models.Workflow.BasicData.Dto.OverTimeTypeDto> GetOvertimeType()
        {
            var locationInfo = _unitOfWork.OverTimeTypeRepo.GetAll();
            return _mapper.Map<List<Models.Workflow.BasicData.Dto.OverTimeTypeDto>>(locationInfo);
        }

        /// <summary>
        /// Retrieves the details for a specific loan type by its code.
        /// </summary>
        /// <param name="loanTypeCode">The code of the loan type.</param>
        /// <returns>A LoanTypeWithCustomDetialsDto object containing loan details.</returns>
        public Models.Workflow.BasicData.Dto.LoanTypeWithCustomDetialsDto GetLoanTypeDetails(int loanTypeCode)
        {
            var loanType = _unitOfWork.LoanTypeRepo.GetById(loanTypeCode);
            // A loan type needs at least one detail row, or indexing the empty list throws. Only
            // the first row is used.
            var loanTypeDetials = loanType.LoanTypeDetialsNavigation.ToList()[0];
            var model = new Models.Workflow.BasicData.Dto.LoanTypeWithCustomDetialsDto();

            model.LoanTypeCategoryCode = (int)loanType.LoanCategoryCode;
            model.CanEditLoanDate = loanTypeDetials.CanEditLoanDate;
            model.DisplayMonthToStartLoanDeduct = loanTypeDetials.DisplayMonthToStartLoanDeduct;
            model.HasGuarantor = loanTypeDetials.HasGuarantor;
            model.IsSplitLoan = loanType.IsSplitLoan;

            // LoanTypeSplit is filled only for split loans. For other loan types it keeps the
            // DTO's default.
            if (loanType.IsSplitLoan)
            {
                // Instalment parts start with InstallmentsCount, PYear and Period at 0 so the user
                // fills them in, and take their cap from the type. A part that is not an
                // instalment is fixed at one instalment due in the server's current local year and
                // month. For example, MaxInstallmentsCount and InstallmentsCount are both 1.
                model.LoanTypeSplit = loanType.LoanTypeSplitNavigation.Select(x => new Models.Workflow.FinancialRequests.Dto.LoanRequestSplitDetailDto()
                {
                    LoanPercentage = x.LoanPercentage,
                    CalculateNumber = x.CalculateNumber,
                    IsInstallment = x.IsInstallment,
                    MaxInstallmentsCount = x.IsInstallment ? x.MaxInstallmentsCount : 1,
                    InstallmentsCount = x.IsInstallment ? 0 : 1,
                    PYear = x.IsInstallment ? 0 : DateTime.Now.Year,
                    Period = x.IsInstallment ? 0 : DateTime.Now.Month

                }).ToList();
            }
            return model;
        }

        /// <summary>
        /// Retrieves a list of cost centers.
        /// </summary>
        /// <returns>A list of cost centers wrapped in a CostCenterDto object.</returns>
        public List<Models.Workflow.CostCenterDto> GetCostCenter()
        {
            var pageControl = _unitOfWork.WfCommenRepo.GetCostCenter();
            return _mapper.Map<List<Models.Workflow.CostCenterDto>>(pageControl);
        }

        /// <summary>
        /// Retrieves a list of OvertimeDependOn types.
        /// </summary>
        /// <returns>A list of OvertimeDependOn types wrapped in a LookupDto object.</returns>
        public List<Models.Workflow.BasicData.Dto.LookupDto> GetOvertimeDependOnType()
        {
            return WFBLL.Helper.LookupResources.GetOvertimeDependOnType();
        }

        /// <summary>
        /// Retrieves a list of AllowanceTypes types.
        /// </summary>
        /// <returns>A list of AllowanceTypes types wrapped in a LookupDto object.</returns>
        public List<Models.Workflow.BasicData.Dto.LookupDto> GetAllowanceType()
        {
            return WFBLL.Helper.LookupResources.GetAllowanceType();
        }

        /// <summary>
        /// Retrieves a list of calculation numbers based on the closing transaction number in the configuration parameters.
        /// </summary>
        /// <returns>A list of calculation numbers.</returns>
        public List<int> GetCalculationNumber()
        {
            var list = new List<int>();
            // A setting of 3 yields [1, 2, 3]. Zero or a negative value yields an empty list, and
            // non-numeric text makes Convert.ToInt32 throw.
            var closingNumber = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(DAL.Workflow.ConfigParametersKeys.ClosingTransactionNumber)));
            if (closingNumber > 0)
            {
                for (int i = 1; i <= closingNumber; i++)
                {
                    list.Add(i);
                }
            }
            return list;
        }

        /// <summary>
        /// Retrieves a list of master request numbers based on master request codes.
        /// </summary>
        /// <param name="masterRequestCodes">The list of master request codes.</param>
        /// <returns>A list of master request numbers wrapped in a WfMasterRequestDto object.</returns>
        public List<Models.Workflow.WfMasterRequestDto> GetMasterRequestNumbersByIdz(List<int> masterRequestCodes)
        {
            // Only the code and the number are carried into each DTO, and results keep the
            // repository's order.
            return _unitOfWork.MasterRequestRepo.GetMasterRequestNumbersByIdz(masterRequestCodes).Select(p => new WfMasterRequestDto()
            {
                MasterRequestCode = p.MasterRequestCode,
                MasterRequestNo = p.MasterRequestNo
            }).ToList();
        }

        /// <summary>
        /// Retrieves a list of master request numbers based on request type.
        /// </summary>
        /// <param name="requestType">The request type.</param>
        /// <returns>A list of master request numbers wrapped in a WfMasterRequestDto object.</returns>
        public List<Models.Workflow.WfMasterRequestDto> GetMasterRequestNumbersByRequestType(int requestType)
        {
            return _unitOfWork.MasterRequestRepo.GetMasterRequestNumbersByRequestType(requestType).Select(p => new WfMasterRequestDto()
            {
                MasterRequestCode = p.MasterRequestCode,
                MasterRequestNo = p.MasterRequestNo
            }).ToList();
        }

        /// <summary>
        /// Retrieves all common Penalty request-related data for the specified user.
        /// </summary>
        /// <param name="actionBy">The code of the user initiating the request.</param>
        /// <returns>A PenaltyRequestAllCommonDto object containing the penalties list.</returns>
        public Models.Workflow.AdministrativeRequests.Dto.PenaltyRequestAllCommonDto GetAllCommonPenaltyRequest(int actionBy)
        {
            var dto = new Models.Workflow.AdministrativeRequests.Dto.PenaltyRequestAllCommonDto()
            {
                PenaltiesListDto = GetPenaltiesList()
            };
            return dto;
        }
    }
}
