/*
 * Serves the lookup and helper data that workflow request screens need: academic tracks,
 * time-permission and vacation types, tracks and cost centers, year and month pickers, employee
 * lists and guarantor candidates. Most methods read from a repository reached through the shared
 * unit of work and map the entities to DTO lists with AutoMapper, while some build the DTOs by
 * hand to combine or trim fields. Several methods read configuration parameters by key and convert
 * the stored value to int, bool or byte before using it. The year and month helpers combine the
 * payroll closing year and month from the repository with the current clock. Apart from the
 * injected unit of work and mapper, no state is shared between calls.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using Models.Workflow;
using Models.Workflow.BasicData.Dto;
using DALTATO.Exceptions;
using SharedKernel.Global;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Helper;
using SharedKernel.Global.Log;

#endregion

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : WFCommonRequestFunctions, IWfCommonAppService
    {
        #region Properties

        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public LogData LogData { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The same unit of work and mapper go to the base class, and this class also keeps its own
        /// references, so the base and derived code work against the same repositories.
        /// </summary>
        public WfCommonAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        #endregion

        #region Academic Functions

        public List<AcademicTrackTypeDto> GetAcademicTrackType(int employeeCode, int requestType)
        {
            var list = _unitOfWork.WfCommenRepo.GetAcademicTrackType(employeeCode, requestType);
            return _mapper.Map<List<AcademicTrackTypeDto>>(list);
        }

        public List<SubContractGroupDto> GetSubContractGroupForEmployee(int employeeId, int requestTypeId, DateTime requestDate)
        {
            var list = _unitOfWork.WfCommenRepo.GetSubContractGroupForEmployee(employeeId, requestTypeId, requestDate);
            return _mapper.Map<List<SubContractGroupDto>>(list);
        }

        /// <summary>
        /// Each assignment's label is built from its serial and the name of its section, for
        /// example "3- ( Sales )", with the Arabic label built the same way. The section is fetched
        /// twice per row, once for each language, and every SectionCode is expected to resolve to a
        /// section.
        /// </summary>
        public List<AssignmentDto> GetAssignmentForEmployee(int employeeId, int subContractGroupCode)
        {
            return _unitOfWork.WfCommenRepo.GetAssignmentForEmployee(employeeId, subContractGroupCode).Select(x =>
            {
                return new AssignmentDto
                {
                    Serial = x.Serial,
                    AssignmentName = x.Serial + "- ( " + _unitOfWork.WfCommenRepo.GetSectionByCode(x.SectionCode).Name + " )",
                    AssignmentName_Arabic = x.Serial + "- ( " + _unitOfWork.WfCommenRepo.GetSectionByCode(x.SectionCode).ArabicName + " )",
                };
            }).ToList();
        }

        #endregion

        #region Time Permission Functions

        public List<TimePermissionsKindDto> GetTimePermissionsKind()
        {
            var list = _unitOfWork.WfCommenRepo.GetTimePermissionsKind();
            return _mapper.Map<List<TimePermissionsKindDto>>(list);
        }

        /// <summary>
        /// Maps the permission types. It then reads the WFPermissionMissionNo parameter as an int
        /// and marks the type with that code as needing a mission place. For example, with the
        /// parameter "5" and types 1, 5 and 7, only type 5 gets ShowMissionPlace = true. A value of
        /// 0 or below, or a code that matches no type, leaves every flag at its default.
        /// </summary>
        public List<TimePermissionsTypeDto> GetTimePermissionsType()
        {
            var timePermissionsTypes = _unitOfWork.TimePermissionsTypeRepo.GetPermissionsTypes().ToList();
            var m = _mapper.Map<List<TimePermissionsTypeDto>>(timePermissionsTypes);
            var permissionMissionNo = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFPermissionMissionNo)));
            if (permissionMissionNo > 0 && m.Any(x => x.TimePermissionCode == permissionMissionNo))
            {
                // The Any check in the condition guarantees a match, so FirstOrDefault cannot
                // return null here.
                m.FirstOrDefault(x => x.TimePermissionCode == permissionMissionNo).ShowMissionPlace = true;
            }
            return m;
        }

        /// <summary>
        /// Reads GetAllPermissionsTypes rather than GetPermissionsTypes and copies only four fields
        /// by hand. ShowMissionPlace and every other DTO field keep their defaults.
        /// </summary>
        public List<TimePermissionsTypeDto> GetTimePermissionsTypeCustom()
        {
            return _unitOfWork.TimePermissionsTypeRepo.GetAllPermissionsTypes().Select(s => new TimePermissionsTypeDto
            {
                TimePermissionCode = s.TimePermissionCode,
                Name = s.Name,
                Arabic_Name = s.Arabic_Name,
                IncludeWorkingHour = s.IncludeWorkingHour
            }).ToList();
        }

        public List<TimePermissionsTypeDto> GetPermissionTypesByPayrollConfig()
        {
            var list = _unitOfWork.TimePermissionsTypeRepo.GetPermissionTypesByPayrollConfig();
            var result = _mapper.Map<List<TimePermissionsTypeDto>>(list);
            // An "All Permissions" entry with code 0 is put at index 0, so it comes before every
            // mapped type in the returned list.
            var emptyData = new TimePermissionsTypeDto { TimePermissionCode = 0, Name = "All Permissions", Arabic_Name = " الكل " };
            result.Insert(0, emptyData);
            return result;
        }

        #endregion

        #region Instead Time Sign Functions

        public List<InsteadOFTimeSignDto> GetInsteadTimeSign()
        {
            var list = _unitOfWork.WfCommenRepo.GetInsteadTimeSign();
            return _mapper.Map<List<InsteadOFTimeSignDto>>(list);
        }

        /// <summary>
        /// Reads the same source as GetInsteadTimeSign, but projects it into generic code/name
        /// pairs for lookup controls.
        /// </summary>
        public List<LookupDataDto> GetInsteadTimeSignLookUp()
        {
            return _unitOfWork.WfCommenRepo.GetInsteadTimeSign().Select(s => new LookupDataDto
            {
                LookUpCode = s.InsteadTimeSignCode,
                Name = s.Name,
                Arabic_Name = s.Arabic_Name
            }).ToList();
        }

        #endregion

        #region Track & Cost Functions

        /// <summary>
        /// Throws NotExistException, with the missing-track message, only when the mapping yields
        /// null. An empty list is returned as is.
        /// </summary>
        public List<WfTrackDto> GetBranchTrack(int branchId, int requestTypeId)
        {
            var track = _unitOfWork.WfCommenRepo.GetBranchTrack(branchId, requestTypeId);
            var trackDto = _mapper.Map<List<WfTrackDto>>(track);
            if (trackDto == null) throw new NotExistException(Models.Workflow.Resource.WorkflowCommonRes.MsgEmployeeTrackNotExist);
            return trackDto;
        }

        public WfTrackDto GetEmployeeTrack(int employeeId, int requestTypeId)
        {
            // Looks up the employee's track for the request type and throws NotExistException when
            // no mapped track results.
            var track = _unitOfWork.WfCommenRepo.GetEmployeeTrack(employeeId, requestTypeId, false);
            var trackDto = _mapper.Map<WfTrackDto>(track);
            if (trackDto == null) throw new NotExistException(Models.Workflow.Resource.WorkflowCommonRes.MsgEmployeeTrackNotExist);
            return trackDto;
        }

        public TrackAndCostCenterCustomDto GetEmployeeTrackWithCost(int employeeId, int requestTypeId)
        {
            // Joins two separate reads: the track comes from the workflow repository and the cost
            // center comes from the bonuses repository.
            TrackAndCostCenterCustomDto trackAndCost = new TrackAndCostCenterCustomDto();
            var track = _unitOfWork.WfCommenRepo.GetEmployeeTrack(employeeId, requestTypeId, false);
            var trackDto = _mapper.Map<WfTrackDto>(track);
            trackAndCost.trackNavigation = trackDto;
            trackAndCost.CostCenter = _unitOfWork.BonusesRequestRepo.GetEmployeeCostCenter(employeeId);

            if (trackAndCost == null) throw new NotExistException(Models.Workflow.Resource.WorkflowCommonRes.MsgEmployeeTrackNotExist);

            return trackAndCost;
        }

        public List<DepartmentDto> GetDepartmentsByBranch(int branchId)
        {
            var list = _unitOfWork.WfCommenRepo.GetDepartmentsByBranch(branchId);
            return _mapper.Map<List<DepartmentDto>>(list);
        }

        public List<SectionDto> GetSectionsByBranch(int branchId, string departmentCode)
        {
            var list = _unitOfWork.WfCommenRepo.GetSectionsByBranch(branchId, departmentCode);
            return _mapper.Map<List<SectionDto>>(list);
        }

        public List<PositionDto> GetPositionsByBranch(int branchId)
        {
            var list = _unitOfWork.WfCommenRepo.GetPositionsByBranch(branchId);
            return _mapper.Map<List<PositionDto>>(list);
        }

        /// <summary>
        /// Returns an empty WfTrackDto instead of throwing when the employee has no record.
        /// Otherwise it picks the Arabic or English track name according to the current language.
        /// </summary>
        public WfTrackDto GetEmpTrackOverLoadBudget(int employeeId, int requestTypeId)
        {
            var employeeLocation = _unitOfWork.WfCommenRepo.GetEmpTrackOverLoadBudget(employeeId, requestTypeId);
            if (employeeLocation == null)
                return new WfTrackDto();
            
            return new WfTrackDto
            {
                TrackId = employeeLocation.TrackId,
                TrackName = AppConfiguration.CurrentLanguage == Languages.Arabic ? employeeLocation.TrackName : employeeLocation.TrackNameEn,
                IsOverloadBudget = employeeLocation.IsOverloadBudget
            };
        }

        #endregion

        #region Public Function

        public List<PartShiftDto> GetPartShift()
        {
            var list = _unitOfWork.WfCommenRepo.GetPartShift();
            return _mapper.Map<List<PartShiftDto>>(list);
        }

        public List<LookupDataDto> GetPartShiftLookUp()
        {
            return _unitOfWork.WfCommenRepo.GetPartShift().Select(s => new LookupDataDto
            {
                LookUpCode = s.PartShiftCode,
                Name = s.Name,
                Arabic_Name = s.Arabic_Name
            }).ToList();
        }

        public List<MissionPlaceDto> GetMissionPlace()
        {
            var list = _unitOfWork.WfCommenRepo.GetMissionPlace();
            return _mapper.Map<List<MissionPlaceDto>>(list);
        }

        public List<GeneralTypeDto> GetGeneralType()
        {
            var list = _unitOfWork.WfCommenRepo.GetGeneralType();
            return _mapper.Map<List<GeneralTypeDto>>(list);
        }

        public List<VacationTypeDto> GetVacationType()
        {
            // Keeps only vacation types whose RequestSystem flag is true.
            var list = _unitOfWork.WfCommenRepo.GetVacationType().Where(a => a.RequestSystem == true).ToList();
            return _mapper.Map<List<VacationTypeDto>>(list);
        }

        public List<VacationTypeDto> GetVacationTypeNotClose()
        {
            // Keeps only vacation types that are not closed, then adds an "All Vacations" entry
            // with code 0 at the start of the list.
            var list = _unitOfWork.WfCommenRepo.GetVacationType().Where(p => p.Closed == false);
            var result = _mapper.Map<List<VacationTypeDto>>(list);
            var emptyData = new VacationTypeDto { VacationCode = 0, Name = "All Vacations", Arabic_Name = " الكل " };
            result.Insert(0, emptyData);
            return result;
        }

        public List<FingerPrintTypeDto> GetFingerPrintType()
        {
            var list = _unitOfWork.FingerPrintTypeRepo.GetAllQueryable();
            return _mapper.Map<List<FingerPrintTypeDto>>(list);
        }

        public List<BonusTypeDto> GetBonusTypes()
        {
            var bonusTypes = _unitOfWork.BonusTypeRepo.GetBonusTypes();
            return _mapper.Map<List<BonusTypeDto>>(bonusTypes);
        }

        public List<LookupDto> GetDirectionTypes()
        {
            return LookupResources.GetDirectionTypes();
        }

        public List<LookupDto> GetMonths()
        {
            return LookupResources.GetMonths();
        }

        /// <summary>
        /// Builds 19 season labels of the form "Y - Y+1", from nine years before the current year
        /// to nine years after it, in ascending order. Earlier years are inserted at the front and
        /// later years appended at the end. For example, in 2024 the list runs from "2015 - 2016"
        /// to "2033 - 2034", and each LookupCode is the first year of its season.
        /// </summary>
        public static List<LookupDto> GetYearForWorkBySeason()
        {
            var result = new List<LookupDto>();
            DateUtilities.ConvertDateToHijri(DateTime.UtcNow, 0);
            var currentYear = DateTime.Now.Year;
            var dataRow = new LookupDto { LookupCode = currentYear, LookupName = currentYear.ToString(CultureInfo.InvariantCulture) + " - " + (currentYear + 1).ToString(CultureInfo.InvariantCulture) };
            result.Add(dataRow);
            var firstYear = dataRow.LookupCode;
            for (int i = 1; i < 10; i++)
            {
                var item = new LookupDto { LookupCode = firstYear - i, LookupName = (firstYear - i).ToString(CultureInfo.InvariantCulture) + " - " + (firstYear - i + 1).ToString(CultureInfo.InvariantCulture) };
                result.Insert(0, item);
                var item2 = new LookupDto { LookupCode = firstYear + i, LookupName = (firstYear + i).ToString(CultureInfo.InvariantCulture) + " - " + (firstYear + i + 1).ToString(CultureInfo.InvariantCulture) };
                result.Add(item2);
            }
            return result;
        }

        /// <summary>
        /// Lists every year from the SyncYear parameter up to the current local year, inclusive.
        /// When WorkBySeason is true, each label covers the season. For example, with sync year
        /// 2020 in 2022 the labels are "2020 - 2021", "2021 - 2022" and "2022 - 2023". A sync year
        /// later than the current year gives an empty list.
        /// </summary>
        public List<LookupDto> GetYears()
        {
            bool workBySeason = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WorkBySeason)));
            var result = new List<LookupDto>();
            var currentYear = DateTime.Now.Year;
            int syncYear = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.SyncYear)));
            for (int year = syncYear; year <= currentYear; year++)
            {
                var item = new LookupDto { LookupCode = year, LookupName = workBySeason ? year.ToString(CultureInfo.InvariantCulture) + " - " + (year + 1).ToString(CultureInfo.InvariantCulture) : year.ToString(CultureInfo.InvariantCulture) };
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Like GetYears, but it runs one year past the current year and always uses plain year
        /// labels. With sync year 2020 in 2022, it returns 2020 through 2023.
        /// </summary>
        public List<LookupDto> GetDefaultYears()
        {
            var result = new List<LookupDto>();
            var currentYear = DateTime.Now.Year + 1;
            int syncYear = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.SyncYear)));
            for (int year = syncYear; year <= currentYear; year++)
            {
                var item = new LookupDto { LookupCode = year, LookupName = year.ToString(CultureInfo.InvariantCulture) };
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Offers only the months that can still be used after the payroll close. With closing
        /// month 4, it returns months 5 to 12. When month 12 is closed, the whole of the next year
        /// is open, so all months are returned.
        /// </summary>
        public List<LookupDto> GetMonthsAfterClosingMonth()
        {
            var closingYear = _unitOfWork.WfCommenRepo.GetClosingYear();
            var closingMonth = _unitOfWork.WfCommenRepo.GetClosingMonth(closingYear);
            if (closingMonth == 12)
            {
                return LookupResources.GetMonths();
            }
            else
            {
                return LookupResources.GetMonths().Where(p => p.LookupCode > closingMonth).ToList();
            }
        }

        /// <summary>
        /// Returns the first year still open for payroll: the closing year, or the next one once
        /// month 12 is closed. On Hijri setups the year is taken from the first four characters of
        /// the Hijri form of a date in the closing year that uses today's month and day (29 February falls back to the 28th).
        /// </summary>
        public int GetClosingYear()
        {
            var closingYear = _unitOfWork.WfCommenRepo.GetClosingYear();
            var closingMonth = _unitOfWork.WfCommenRepo.GetClosingMonth(closingYear);
            var newDate = DateTime.UtcNow;
            // The day is clamped to the length of the month in the closing year, so a 31st in a
            // 30-day month becomes the 30th. This conversion runs even when the setup is not
            // Hijri.
            int msYear = Convert.ToInt32(DateUtilities.ConvertDateToHijri(new DateTime(closingYear, newDate.Month, Math.Min(newDate.Day, DateTime.DaysInMonth(closingYear, newDate.Month))), 0).Substring(0, 4));
            if (closingMonth == 12)
            {
                // Both branches go through Convert.ToInt16 before widening back to int, so a year
                // outside the Int16 range would throw OverflowException.
                return AppConfiguration.IsHijri ? Convert.ToInt16(msYear + 1) : Convert.ToInt16(closingYear + 1);
            }
            else
            {
                return AppConfiguration.IsHijri ? Convert.ToInt16(msYear) : Convert.ToInt16(closingYear);
            }
        }

        /// <summary>
        /// Returns the raw closing month of the repository's closing year. Unlike GetClosingYear,
        /// it is not advanced when month 12 is closed.
        /// </summary>
        public int GetClosingMonth()
        {
            var closingYear = _unitOfWork.WfCommenRepo.GetClosingYear();
            return _unitOfWork.WfCommenRepo.GetClosingMonth(closingYear);
        }

        /// <summary>
        /// Prefixes both names with the employee code, for example "102 - Name", so the code shows
        /// in either language.
        /// </summary>
        public List<EmployeeLookupDto> GetEmployees(int employeeCode)
        {
            return _unitOfWork.WfCommenRepo.GetEmployees(employeeCode).Select(s => new EmployeeLookupDto
            {
                EmployeeCode = s.EmployeeCode,
                Name = s.EmployeeCode + " - " + s.Name,
                Arabic_Name = s.EmployeeCode + " - " + s.ArabicName,
                PositionCode = s.PositionCode,
                SectionCode = s.SectionCode,
                HiringDate = s.HiringDate,
                HiringDateHijri = s.HiringDateHijri,
                CostCenterCode = s.CostCenter
            }).ToList();
        }

        /// <summary>
        /// Swaps the arguments when they are reversed, so the result is never negative. It counts
        /// whole months only, going down by one when the last month is not complete. For example,
        /// 15 Jan to 20 Mar gives 2. From 31 Jan to 28 Feb, the calendar difference is 1, but since
        /// 28 is less than 31 the result is 0.
        /// </summary>
        public int GetMonthsBetween(DateTime from, DateTime to)
        {
            if (from > to) return GetMonthsBetween(to, from);

            var monthDiff = Math.Abs(to.Year * 12 + (to.Month - 1) - (from.Year * 12 + (from.Month - 1)));

            if (from.AddMonths(monthDiff) > to || to.Day < from.Day)
            {
                return monthDiff - 1;
            }
            return monthDiff;
        }

        /// <summary>
        /// Returns true only when the requested gender code matches the employee. A true result
        /// from the repository counts as female. Any other value counts as male, including null if
        /// the repository returns it. Gender codes other than Female and Male always give false.
        /// </summary>
        public bool CheckEmployeeGenderType(int genderTypeCode, int employeeId)
        {
            var isFemale = _unitOfWork.EmployeeRepo.GetEmployeeGender(employeeId);
            if (isFemale == true && genderTypeCode == (int)GenderTypes.Female)
            {
                return true;
            }
            else if (isFemale != true && genderTypeCode == (int)GenderTypes.Male)
            {
                return true;
            }
            return false;
        }

        public List<VacationTypeDto> GetVacationTypesByTime()
        {
            var vacationTypes = _unitOfWork.WfCommenRepo.GetVacationTypesByTime();
            return _mapper.Map<List<VacationTypeDto>>(vacationTypes);
        }
        
        public VacationTypeDto GetVacationTypeInfo(int id)
        {
            var lookUpDataLocation = _unitOfWork.WfCommenRepo.GetVacationTypeInfo(id);
            return _mapper.Map<VacationTypeDto>(lookUpDataLocation);
        }
        #endregion
        
        #region Guarantor Functions

        public List<EmployeeDto> GetEmployeesGuarantor(int employeeCode, byte locationCode)
        {
            // The search starts from the employee and location. Which organisational filter is
            // added next depends on the WFGuarantor parameter.
            var searchModel = new EmployeeSearch
            {
                EmpCode = employeeCode,
                LocationCode = locationCode
            };
            var guarantorType = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFGuarantor));
            // The repository resolves the employee's division, department or section code for the
            // configured guarantor type. That code becomes the single filter value in the matching
            // list below.
            var guarantorCode = _unitOfWork.EmployeeRepo.GetEmpInfoByWFGuarantor(searchModel.EmpCode, Convert.ToByte(guarantorType));
            var locationMandatory = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.LocationManadatory));
            // All three code lists are created empty before the branch, so the types that fill
            // only one list leave the other two empty rather than null.
            searchModel.DepartmentCode = new List<string>();
            searchModel.SectionCode = new List<string>();
            searchModel.DivisionCode = new List<string>();
            bool isMultiLocation = false;

            // The guarantor type from configuration is converted with Convert.ToByte in each
            // comparison, so a non-numeric parameter throws before any search runs. A type outside
            // these four values leaves every list empty.
            if (Convert.ToByte(guarantorType) == (byte)WfGuarantorTypeEnum.Division)
            {
                searchModel.DivisionCode.Add(guarantorCode);
            }
            else if (Convert.ToByte(guarantorType) == (byte)WfGuarantorTypeEnum.Department)
            {
                searchModel.DepartmentCode.Add(guarantorCode);
            }
            else if (Convert.ToByte(guarantorType) == (byte)WfGuarantorTypeEnum.Section)
            {
                searchModel.SectionCode.Add(guarantorCode);
            }
            else if (Convert.ToByte(guarantorType) == (byte)WfGuarantorTypeEnum.MultiLocation)
            {
                searchModel.LocationCodeList = new List<byte>();
                isMultiLocation = true;
                // For the multi-location type, the filter is the set of locations the repository
                // returns for the employee. That set depends on the passed location and on the
                // LocationManadatory parameter.
                var employeeLocationCode = _unitOfWork.EmployeeRepo.GetEmpLocations(employeeCode, searchModel.LocationCode.GetValueOrDefault(), Convert.ToBoolean(locationMandatory));
                searchModel.LocationCodeList.AddRange(employeeLocationCode);
            }

            // The final search gets the country code, the multi-location flag and the
            // location-mandatory flag, along with the filters built above.
            var data = _unitOfWork.EmployeeRepo.GetEmployeesGuarantor(searchModel, AppConfiguration.CountryCode, isMultiLocation, Convert.ToBoolean(locationMandatory));

            return _mapper.Map<List<EmployeeDto>>(data);
        }

        #endregion
    }
}
