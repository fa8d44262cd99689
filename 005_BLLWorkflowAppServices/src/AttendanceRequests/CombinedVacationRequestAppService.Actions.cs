/*
 * Reads, saves, deletes and cancels combined vacation requests, each stored as several
 * VacationRequest rows that share a UnitNumber, with the signature chain kept on the first row.
 * Queries rebuild one request from its rows through Unit, which spans their dates and sums their
 * days. Balance gives a type's yearly figures: the year's balance rows minus the days of the
 * employee's other requests in that year. SaveVacationRequest runs its checks before a new request
 * gets its unit number, so on an add the checks see UnitNumber 0. It then maps each detail to a
 * row, commits, and mails the first signer only after the commit. The private checks test detail
 * lines against date windows, monthly and weekly maximums, balances and compensation dates, and
 * fill in missing day counts along the way.
 */
using AutoMapper;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.Entities.AttendanceRequests;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.AttendanceRequests.Resource;
using Models.Workflow.Resource;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using SecurityUser = DAL.Workflow.Entities.SecurityUser;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    /// <summary>
    /// Combined vacation requests: one request (UnitNumber) of several lines, each of a vacation
    /// type, signed through the employee's vacation track; balances, consumption and days off.
    /// </summary>
    public partial class CombinedVacationRequestAppService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public CombinedVacationRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// Reads a configuration value as a boolean; text other than "true" or "false" (in any
        /// letter case) makes Convert.ToBoolean throw a FormatException, so each key read this way
        /// must hold one of those words.
        /// </summary>
        private bool ConfigFlag(string key) => Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(key));

        #region Queries

        /// <summary>The requests the user added or that are the user's own employee's, newest first.</summary>
        public Task<PagingResult<CombinedVacationRequestDto>> GetAll(RequestSearchDto search)
        {
            // The user's own employee code, so the list also shows requests that someone else
            // entered for the user.
            int ownEmployee = _unitOfWork.WfCommenRepo.GetEmployeeCodeByUserCode(search.SrchUserId);
            // A request has one row per line, so the filters run on rows and Distinct reduces them
            // to unit numbers. Paging counts units rather than rows, newest (highest) unit number
            // first. A null filter matches everything. The approval filters compare "== 1" with
            // the flag, so a false flag matches both 0 (pending) and 2 (rejected).
            var units = _unitOfWork.CombinedVacationRequestRepo.GetAll()
                .Where(p => p.AddBy == search.SrchUserId || p.EmployeeId == ownEmployee)
                .Where(p => search.SrchEmployeeId == null || p.EmployeeId == search.SrchEmployeeId)
                .Where(p => search.SrchMainType == null || p.MainType == search.SrchMainType)
                .Where(p => search.DeptAccepted == null || (p.DepartmentApproval == 1) == search.DeptAccepted)
                .Where(p => search.HRAccepted == null || (p.Hrapproval == 1) == search.HRAccepted)
                .Where(p => search.SrchAirTicketRequired == null || p.AirTicketRequired == search.SrchAirTicketRequired)
                .Select(p => p.UnitNumber).Distinct().OrderByDescending(p => p).ToPagingResult(search.PagingRequest);
            // Only the units of the requested page are expanded, and each one through Unit, so the
            // page costs one query per request.
            return Task.FromResult(new PagingResult<CombinedVacationRequestDto> { Count = units.Count, Items = units.Items.Select(Unit).ToList() });
        }

        /// <summary>The request with its signatures; CanEdit tells whether the user may still edit it.</summary>
        public Task<CombinedVacationRequestDto> GetDetails(long unitNumber, int actionBy)
        {
            var dto = Unit(unitNumber);
            dto.Signatures = Signatures(unitNumber);
            // Editable only by its creator, only while it is not a cancellation (MainType 0), and
            // only while no signer has accepted or rejected it.
            dto.CanEdit = dto.AddBy == actionBy && dto.MainType == 0 && dto.Signatures.All(s => s.Approved == 0);
            return Task.FromResult(dto);
        }

        public Task<CombinedVacationRequestDto> GetById(long unitNumber) => Task.FromResult(Unit(unitNumber));

        private CombinedVacationRequestDto Unit(long unitNumber)
        {
            // Every row of the unit; an empty result means the unit number does not exist.
            var lines = _unitOfWork.CombinedVacationRequestRepo.GetUnit(unitNumber);
            if (lines.Count == 0)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            // The header fields come from the first row. The dates and day counts are then rebuilt
            // across all rows: for a line from the 3rd to the 5th and another from the 20th to the
            // 22nd, the request spans the 3rd to the 22nd and its DaysCount is the sum of the two
            // lines' counts.
            var dto = _mapper.Map<CombinedVacationRequestDto>(lines[0]);
            dto.FromDate = lines.Min(p => p.FromDate);
            dto.ToDate = lines.Max(p => p.ToDate);
            dto.DaysCount = lines.Sum(p => p.DaysCount);
            dto.EffectDaysCount = lines.Sum(p => p.EffectDaysCount);
            // A missing employee leaves the name null rather than failing.
            dto.EmployeeName = _unitOfWork.EmployeeRepo.GetById(dto.EmployeeId)?.Name;
            dto.CombinedVacationsRequestDetails = _mapper.Map<List<CombinedVacationsRequestDetailDto>>(lines);
            return dto;
        }

        /// <summary>
        /// The chain hangs off the row that GetDetails returns. A missing row yields an empty list.
        /// Signatures are ordered by StepNumber, so the first step comes first, and each is stamped
        /// with the unit number and the signer's user name.
        /// </summary>
        private List<CombinedVacationRequestSignatureDto> Signatures(long unitNumber)
            => (_unitOfWork.CombinedVacationRequestRepo.GetDetails(unitNumber)?.VacationRequestSignatures ?? new List<VacationRequestSignature>()).OrderBy(s => s.StepNumber)
                .Select(s => { var d = _mapper.Map<CombinedVacationRequestSignatureDto>(s); d.UnitNumber = unitNumber; d.UserName = GetUserName(s.UserId); return d; }).ToList();

        /// <summary>
        /// The request form: the request (a new one for the user's employee on the employee's
        /// track), the vacation types, mission places, the employees the user may request for
        /// (only the user's own unless addEmployees) and the settings; the signatures when opened from a signature.
        /// </summary>
        public PrepareVacationRequestDto PrepareVacationRequest(long? unitNumber, bool showVacationTime, bool addEmployees, bool fromSig, int actionBy)
        {
            // A null unitNumber compares as not greater than 0, just as 0 does, so both open a
            // blank request for the user's own employee.
            int ownEmployee = _unitOfWork.WfCommenRepo.GetEmployeeCodeByUserCode(actionBy);
            var dto = unitNumber > 0 ? Unit(unitNumber.Value) : new CombinedVacationRequestDto
            {
                EmployeeId = ownEmployee,
                TrackCode = _unitOfWork.WfCommenRepo.GetEmployeeTrackCode(ownEmployee, (int)RequestType.CombinedVacation, false),
                ShowVacationTime = showVacationTime,
                AddDate = DateTime.Now
            };
            // The signatures are loaded only when the form is opened from a signature on a saved
            // request; otherwise Signatures stays as Unit left it.
            dto.DisplayFromSig = fromSig;
            if (fromSig && unitNumber > 0)
                dto.Signatures = Signatures(unitNumber.Value);
            // With addEmployees, the list is every employee that GetUserEmployees returns for the
            // user; otherwise it is just the user's own employee.
            var employees = addEmployees ? _unitOfWork.WfCommenRepo.GetUserEmployees(actionBy, 1) : new List<int> { ownEmployee };
            return new PrepareVacationRequestDto
            {
                VacationRequest = dto,
                VacationTypes = _unitOfWork.VacationTypeRepo.GetAll().Select(p => new LookupItemDto { Id = p.VacationCode, Name = p.Name, Arabic_Name = p.Arabic_Name }).ToList(),
                MissionPlaces = _unitOfWork.MissionPlaceRepo.GetAll().Select(p => new LookupItemDto { Id = p.MissionPlaceCode, Name = p.Name, Arabic_Name = p.Arabic_Name }).ToList(),
                Employees = _unitOfWork.EmployeeRepo.GetAll().Where(p => employees.Contains(p.EmployeeCode)).Select(p => new LookupItemDto { Id = p.EmployeeCode, Name = p.Name, Arabic_Name = p.ArabicName }).ToList(),
                ConfigParameter = GetCombinedVacationRequestConfigParameter()
            };
        }

        public VacationRequestConfigParameter GetCombinedVacationRequestConfigParameter() => new VacationRequestConfigParameter
        {
            WFWorkByVacationTracks = ConfigFlag(ConfigParametersKeys.WFWorkByVacationTracks),
            WFAllowMultipleVacationRequest = ConfigFlag(ConfigParametersKeys.WFAllowMultipleVacationRequest),
            VacCheckCalculationWays = ConfigFlag(ConfigParametersKeys.VacCheckCalculationWays),
            WFReplacementApprove = ConfigFlag(ConfigParametersKeys.WFReplacementApprove),
            VacOverlappingVacation = ConfigFlag(ConfigParametersKeys.VacOverlappingVacation),
            VacBalanceCalcPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.VacBalanceCalcPeriod))
        };

        /// <summary>The employee's balance, use and rest of the year (this year when none) for each type with a balance or a use.</summary>
        public VacationConsumptionDto GetVacationConsumption(int employeeId, int? year)
        {
            // A null year means the current calendar year.
            int y = year ?? DateTime.Today.Year;
            var day = new DateTime(y, 1, 1);
            // Each type is measured at 1 January of the year with nothing excluded (0), and the
            // day-off range is that single day. Types with neither a balance nor any use are
            // dropped.
            var types = _unitOfWork.VacationTypeRepo.GetAll().ToList().Select(t => Balance(employeeId, t, day, 0, day, day))
                .Where(p => p.Balance != 0 || p.Consumed != 0).ToList();
            return new VacationConsumptionDto { EmployeeId = employeeId, Year = y, Types = types };
        }

        /// <summary>The days of the range that are the employee's weekly days off or holidays.</summary>
        public int GetVacationDayOffAndHoliday(int employeeId, DateTime fromDate, DateTime toDate)
        {
            // DayOffs is a comma list of DayOfWeek numbers (0 is Sunday). A missing employee or an
            // empty list means no weekly days off, and an entry that is not a number makes
            // int.Parse throw.
            var dayOffs = (_unitOfWork.EmployeeRepo.GetById(employeeId)?.DayOffs ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
            // Only holidays overlapping the range are loaded, once, and each day is then tested
            // against them in memory.
            var holidays = _unitOfWork.HolidayRepo.GetAll().Where(p => p.FromDate.Date <= toDate.Date && p.ToDate.Date >= fromDate.Date).ToList();
            int count = 0;
            // A day counts once even when it is both a day off and a holiday. For a seven-day
            // range with DayOffs "5,6" and no holidays, the result is 2.
            for (var day = fromDate.Date; day <= toDate.Date; day = day.AddDays(1))
                if (dayOffs.Contains((int)day.DayOfWeek) || holidays.Any(h => h.FromDate.Date <= day && h.ToDate.Date >= day))
                    count++;
            return count;
        }

        /// <summary>
        /// An unknown vacation code throws rather than yielding an empty balance.
        /// </summary>
        public EmployeeVacationBalanceByTypeDto GetEmployeeVacationBalanceByType(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, int vacationCode)
            => Balance(employeeCode, _unitOfWork.VacationTypeRepo.GetById(vacationCode) ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist), requestDate, 0, minFromDate, maxToDate);

        public EmployeeInfoAndVacationBalanceDto GetEmployeeVacationBalance(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate)
            => EmployeeBalance(employeeCode, requestDate, minFromDate, maxToDate, 0);

        /// <summary>The employee's balances for a user who may request for the employee, not counting the request being edited (unitNumber).</summary>
        public EmployeeInfoAndVacationBalanceDto GetEmployeeDetailsAndVacationBalance(int actionBy, int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, double? unitNumber)
        {
            // The permission check comes first, so a user who may not request for the employee
            // learns nothing of the employee's balances.
            if (!_unitOfWork.WfCommenRepo.CheckEmployeePrivilageRequest(actionBy, new List<int> { employeeCode }, null, 1))
                throw new CustomException(WorkflowCommonRes.MsgCantAddRequestForThisEmployee);
            // A null unitNumber becomes 0, the number a request carries before it is saved, so no
            // stored request is left out of the used days.
            return EmployeeBalance(employeeCode, requestDate, minFromDate, maxToDate, (long)unitNumber.GetValueOrDefault());
        }

        /// <summary>The employee and the balance of each type the employee has a balance of in the year of requestDate.</summary>
        private EmployeeInfoAndVacationBalanceDto EmployeeBalance(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, long exceptUnitNumber)
        {
            // The types listed are those with a balance row in requestDate's year; a type with no
            // row is left out even when days of it were taken.
            var employee = _unitOfWork.EmployeeRepo.GetById(employeeCode) ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            var typeIds = _unitOfWork.VacationBalanceRepo.GetAll().Where(p => p.EmployeeId == employeeCode && p.Year == requestDate.Year).Select(p => p.VacationTypeId).ToList();
            return new EmployeeInfoAndVacationBalanceDto
            {
                EmployeeId = employeeCode,
                EmployeeName = employee.Name,
                SectionCode = employee.SectionCode,
                Balances = _unitOfWork.VacationTypeRepo.GetAll().Where(p => typeIds.Contains(p.VacationCode)).ToList()
                    .Select(t => Balance(employeeCode, t, requestDate, exceptUnitNumber, minFromDate, maxToDate)).ToList()
            };
        }

        /// <summary>The type's balance of the year of date, the days of the other requests in that year, the rest, and the days off and holidays from minFromDate to maxToDate.</summary>
        private EmployeeVacationBalanceByTypeDto Balance(int employeeId, VacationType type, DateTime date, long exceptUnitNumber, DateTime minFromDate, DateTime maxToDate)
        {
            // Sums every balance row of the employee, type and year, so several rows for one year
            // add up.
            double balance = _unitOfWork.VacationBalanceRepo.GetAll().Where(p => p.EmployeeId == employeeId && p.VacationTypeId == type.VacationCode && p.Year == date.Year).Sum(p => p.Balance);
            // Days taken in the whole calendar year of date by the employee's requests other than
            // exceptUnitNumber, so a request being edited is not counted against itself. Remaining
            // can go below zero. For example, a balance of 21 with 15 used leaves 6.
            double consumed = _unitOfWork.CombinedVacationRequestRepo.GetConsumedDays(employeeId, type.VacationCode, new DateTime(date.Year, 1, 1), new DateTime(date.Year, 12, 31), exceptUnitNumber);
            return new EmployeeVacationBalanceByTypeDto
            {
                VacationTypeId = type.VacationCode, VacationTypeName = type.Name, Balance = balance, Consumed = consumed, Remaining = balance - consumed,
                DayOffAndHoliday = GetVacationDayOffAndHoliday(employeeId, minFromDate, maxToDate)
            };
        }

        public byte GetVacationCollectCode(byte vacationCode) => _unitOfWork.WfCommenRepo.GetVacationCollectCode(vacationCode);

        /// <summary>For a type with a monthly maximum, the last day a vacation from the date may reach: the maximum's last day, at most the month's end.</summary>
        public CombinedVacationMaxDaysPerMonthDto GetVacationToDateIfHaveMaxDaysPerMonth(byte vacationTypeId, string fromDateStr)
        {
            // An unknown type, or a type without a monthly maximum, returns an empty result with
            // HasMaxDaysPerMonth false.
            var type = _unitOfWork.WfCommenRepo.GetVacationTypeById(vacationTypeId);
            if (type?.MaxDaysPerMonth == null)
                return new CombinedVacationMaxDaysPerMonthDto();
            // The date text is parsed with the invariant culture, and text that does not parse
            // throws.
            var from = DateTime.Parse(fromDateStr, CultureInfo.InvariantCulture).Date;
            var monthEnd = new DateTime(from.Year, from.Month, 1).AddMonths(1).AddDays(-1);
            // The maximum counts the start day itself. With a maximum of 5 from the 28th of a
            // 31-day month, the end would be the 1st of the next month, so it is cut back to the
            // 31st.
            var to = from.AddDays(type.MaxDaysPerMonth.Value - 1);
            return new CombinedVacationMaxDaysPerMonthDto { HasMaxDaysPerMonth = true, MaxDaysPerMonth = type.MaxDaysPerMonth, ToDate = to > monthEnd ? monthEnd : to };
        }

        /// <summary>Whether the employee has a punch on a day of a line.</summary>
        public bool CheckEmpHaveFingerprint(CombinedVacationRequestDto dto)
        {
            // The start-of-period setting passed to every day's work-minutes lookup.
            int startPeriodTransaction = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFStartPeriodTransaction));
            foreach (var item in dto.CombinedVacationsRequestDetails)
                for (var day = item.FromDate.Date; day <= item.ToDate.Date; day = day.AddDays(1))
                {
                    // Queries each day of each line in turn and stops at the first day with either
                    // a first or a last punch. A request with no punches costs one lookup per day.
                    _unitOfWork.EmployeeRepo.GetEmployeeWorkMinutes(dto.EmployeeId, day, startPeriodTransaction, out string first, out string last);
                    if (!string.IsNullOrEmpty(first) || !string.IsNullOrEmpty(last))
                        return true;
                }
            return false;
        }

        #endregion

        #region Save

        /// <summary>
        /// Adds (UnitNumber 0) or edits a request after its checks. A new request gets a unit
        /// number and its track's signers on its first line, and its first signer is mailed; an
        /// edit removes the lines no longer sent, updates the others and adds the new ones.
        /// </summary>
        public async Task SaveVacationRequest(CombinedVacationRequestDto dto)
        {
            // UnitNumber 0 marks an add; any other value is an edit of the stored request with
            // that number.
            bool isAdd = dto.UnitNumber == 0;
            if (isAdd)
            {
                // On an add, the creator is the logged-in user and the date is the audit creation
                // date, or now when there is none.
                dto.AddBy = LogData.UserCode;
                dto.AddDate = dto.Audit?.CreationDate ?? DateTime.Now;
            }
            else
            {
                // On an edit, the stored creator, creation date and MainType replace whatever the
                // caller sent, so an edit cannot change who added the request or turn it into a
                // cancellation.
                var old = _unitOfWork.CombinedVacationRequestRepo.GetDetails(dto.UnitNumber) ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
                dto.ModifiedBy = LogData.UserCode;
                (dto.AddBy, dto.AddDate, dto.MainType) = (old.AddBy, old.AddDate, old.MainType);
            }
            bool hideReplacementEmployee = ConfigFlag(ConfigParametersKeys.HideReplacementEmployee);
            // The checks run before a unit number is assigned. On an add they see UnitNumber 0,
            // which excludes no stored request from the used-day totals.
            CheckValidation(dto, isAdd, hideReplacementEmployee);
            CheckCombinedVacationDetails(dto, isAdd, hideReplacementEmployee);

            if (isAdd)
                dto.UnitNumber = _unitOfWork.CombinedVacationRequestRepo.GetNewUnitNumber();
            // Fresh lists for the type names the mail template joins; GetTemplateFields needs them
            // to be non-null.
            dto.VacationTypeNameList = new List<string>();
            dto.VacationTypeNameArList = new List<string>();
            var lines = new List<VacationRequest>();
            foreach (var item in dto.CombinedVacationsRequestDetails)
            {
                // Each row is mapped from the whole request dto after PrepareVacationModelForSave
                // has taken the current item; the compensation date is copied from the item
                // directly.
                PrepareVacationModelForSave(dto, item);
                var line = _mapper.Map<VacationRequest>(dto);
                line.CompensationDate = item.CompensationDate;
                // A new row has no modification date. An edited one takes the audit modification
                // date, or now when there is none, because the conditional applies before the ??
                // fallback.
                line.ModifiedDate = isAdd ? null : dto.Audit?.ModificationDate ?? DateTime.Now;
                lines.Add(line);
            }
            var mailTo = new List<EmployeeDto>();
            if (isAdd)
            {
                // The employee's track signers as of the request's date, in track order.
                var signers = GetTrackSigners(dto.TrackCode, dto.EmployeeId, dto.AddDate, RequestType.CombinedVacation);
                // Steps are numbered from 1 in track order and only the first row carries them.
                // The first step gets Turn 0 (its turn) and the rest Turn 2 (waiting). A signer
                // with Turn 0 and Approved 0 is what ClientVacationsRequestSignatureAppService
                // lists as awaiting a signature.
                lines[0].VacationRequestSignatures = signers.Select((s, i) => new VacationRequestSignature
                {
                    UserId = s.User.UserId, UserTypeCode = s.UserTypeCode, StepNumber = i + 1, Turn = (byte)(i == 0 ? 0 : 2)
                }).ToList();
                // Only the first signer is mailed on an add; SaveSignature mails each later signer
                // when the turn reaches that signer.
                mailTo.AddRange(signers.Take(1).Select(s => s.User));
                lines.ForEach(_unitOfWork.CombinedVacationRequestRepo.Add);
            }
            else
            {
                // Rows of the stored request missing from the new detail list are deleted first.
                // Detail lines with id 0, including month parts split off by SplitVacation, are
                // then added, and the rest are edited in place.
                DeleteVacationNotFound(dto);
                lines.ForEach(p => { if (p.VacationRequestId == 0) _unitOfWork.CombinedVacationRequestRepo.Add(p); else _unitOfWork.CombinedVacationRequestRepo.Edit(p); });
            }
            // One commit writes the deletions, additions and edits together.
            _unitOfWork.CommitTransaction();
            // The request's reported id is the smallest line id, and its dates span all of its
            // lines.
            dto.VacationRequestId = lines.Min(p => p.VacationRequestId);
            (dto.FromDate, dto.ToDate) = (lines.Min(p => p.FromDate), lines.Max(p => p.ToDate));
            // Mail goes out only after the commit, so a failed save sends nothing. Edits never
            // mail, because mailTo is filled only on an add.
            if (mailTo.Count > 0 && SendMailData?.IsSendMail == true)
                await SendMailAsync(dto, mailTo, EmailTemplateCodes.NewRequest);
        }

        /// <summary>A mission as a request of one line of its vacation type at its mission place (an edit when it has an id).</summary>
        public Task SaveVacationRequestFromMission(MissionRequestDto dto) => SaveVacationRequest(new CombinedVacationRequestDto
        {
            UnitNumber = dto.MissionRequestId.GetValueOrDefault(),
            EmployeeId = dto.EmployeeId,
            TrackCode = dto.TrackCode,
            Notes = dto.Notes,
            Audit = dto.Audit,
            CombinedVacationsRequestDetails = new List<CombinedVacationsRequestDetailDto>
            {
                new CombinedVacationsRequestDetailDto { VacationTypeId = dto.TypeId, FromDate = dto.FromDate, ToDate = dto.ToDate, MissionPlaceCode = dto.MissionPlaceCode }
            }
        });

        /// <summary>Deletes a request no signer has acted on, by its creator.</summary>
        public Task Remove(long unitNumber, int actionBy)
        {
            // Deleting a whole request removes every line row.
            var lines = _unitOfWork.CombinedVacationRequestRepo.GetUnit(unitNumber);
            if (lines.Count == 0)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            // The signatures live on the first row. A single accepted or rejected step, or a
            // caller who is not the creator, blocks the delete.
            if (lines[0].VacationRequestSignatures.Any(s => s.Approved != 0) || lines[0].AddBy != actionBy)
                throw new CustomException(WorkflowCommonRes.MsgCantDeleteRequestHaveAction);
            // All rows are removed in one commit, so a request is never left half deleted.
            lines.ForEach(_unitOfWork.CombinedVacationRequestRepo.Remove);
            _unitOfWork.CommitTransaction();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The creator cancels an accepted request: it becomes a cancellation (MainType 1) that goes
        /// through the same signers again, the first of them mailed.
        /// </summary>
        public async Task CancelRequest(long unitNumber, int actionBy, DateTime actionDate)
        {
            // Cancelling works on every row of the request.
            var lines = _unitOfWork.CombinedVacationRequestRepo.GetUnit(unitNumber);
            if (lines.Count == 0)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            // Only the creator may cancel, and only an ordinary request (MainType 0) whose
            // department approval is 1, which SaveSignature sets when step 1 accepts.
            if (lines[0].AddBy != actionBy || lines[0].MainType != 0 || lines[0].DepartmentApproval != 1)
                throw new CustomException(WorkflowCommonRes.MsgCantEditRequestHaveAction);
            // Each line becomes a cancellation with both approvals reset to pending. A rejected
            // cancellation in SaveSignature sets MainType back to 0 and both approvals to 1.
            foreach (var line in lines)
                (line.MainType, line.DepartmentApproval, line.Hrapproval, line.ModifiedBy, line.ModifiedDate) = (1, 0, 0, actionBy, actionDate);
            // The chain restarts: every step loses its decision and date, step 1 gets the turn (0)
            // and the rest wait (2).
            foreach (var signature in lines[0].VacationRequestSignatures)
                (signature.Approved, signature.SignatureDate, signature.Turn) = (0, null, (byte)(signature.StepNumber == 1 ? 0 : 2));
            _unitOfWork.CommitTransaction();
            // Looked up after the commit; a chain with no step 1 sends no mail.
            var first = lines[0].VacationRequestSignatures.FirstOrDefault(s => s.StepNumber == 1);
            if (first != null && SendMailData?.IsSendMail == true)
            {
                var dto = Unit(unitNumber);
                // The type names come from each row's VacationType, so the template lists them the
                // way GetTemplateFields joins them.
                dto.VacationTypeNameList = lines.Select(p => p.VacationType.Name).ToList();
                dto.VacationTypeNameArList = lines.Select(p => p.VacationType.Arabic_Name).ToList();
                await SendMailAsync(dto, new List<EmployeeDto> { GetEmployeeByUserType(null, 0, first.UserId) }, EmailTemplateCodes.CancelRequest);
            }
        }

        #endregion

        #region Checks

        /// <summary>
        /// Splits each line that crosses a month's end into one line a month (the first keeps the
        /// line's id, each part's days are counted anew); every line gets its month and year (Period, PYear).
        /// </summary>
        private CombinedVacationRequestDto SplitVacation(CombinedVacationRequestDto vacationRequest)
        {
            // Splits lines at month ends. A line from the 25th to the 5th of the next month
            // becomes the 25th to the month's end, which keeps the line's id, and the 1st to the
            // 5th with id 0, which SaveVacationRequest adds as a new row.
            var lines = new List<CombinedVacationsRequestDetailDto>();
            foreach (var item in vacationRequest.CombinedVacationsRequestDetails)
            {
                var from = item.FromDate;
                // Compares dates only, so a time of day on FromDate does not drop the last day.
                while (from.Date <= item.ToDate.Date)
                {
                    var monthEnd = new DateTime(from.Year, from.Month, 1).AddMonths(1).AddDays(-1);
                    var part = new CombinedVacationsRequestDetailDto
                    {
                        VacationRequestId = item.VacationRequestId, VacationTypeId = item.VacationTypeId, FromDate = from, ToDate = item.ToDate,
                        FromDateHijri = item.FromDateHijri, ToDateHijri = item.ToDateHijri, DaysCount = item.DaysCount, MissionPlaceCode = item.MissionPlaceCode,
                        MissionPlaceCodeStr = item.MissionPlaceCodeStr, CompensationDate = item.CompensationDate, Period = from.Month, PYear = from.Year
                    };
                    if (item.ToDate.Date > monthEnd)
                        part.ToDate = monthEnd;
                    // A part that no longer matches the whole line loses its day count and Hijri
                    // dates. CheckCombindVacationDetailsValidation fills a null count with the
                    // part's own working days.
                    if (part.FromDate != item.FromDate || part.ToDate != item.ToDate)
                        (part.DaysCount, part.FromDateHijri, part.ToDateHijri) = (null, null, null);
                    if (part.FromDate != item.FromDate)
                        part.VacationRequestId = 0;
                    lines.Add(part);
                    // The next part starts on the 1st of the following month, at midnight.
                    from = monthEnd.AddDays(1);
                }
            }
            vacationRequest.CombinedVacationsRequestDetails = lines;
            return vacationRequest;
        }

        /// <summary>The line's start must lie in the request type's submission window around the request's date.</summary>
        private void CheckRequestDateValidationByRequestType(CombinedVacationsRequestDetailDto item, DateTime addDate)
        {
            // The repository returns the limit that was broken: a latest creation date when the
            // request came too late, otherwise an earliest date that the line starts before.
            if (!_unitOfWork.WfCommenRepo.RequestDateIsValid(item.FromDate, addDate, (int)RequestType.CombinedVacation, out DateTime? maxCreationDate, out DateTime? minRequestDate))
            {
                if (maxCreationDate.HasValue)
                    throw new CustomException(string.Format(WorkflowCommonRes.MsgRequestMustBeSubmittedBeforeDate, maxCreationDate.GetValueOrDefault().ToString("dd/MM/yyyy")));
                throw new CustomException(string.Format(WorkflowCommonRes.MsgRequestMustBeSubmittedAfterDate, minRequestDate.GetValueOrDefault().ToString("dd/MM/yyyy")));
            }
        }

        /// <summary>The days of the type in the line's month (this request's lines and the employee's other requests) may not pass the type's monthly maximum.</summary>
        private void CheckMaxDaysPerMonthValidation(CombinedVacationRequestDto vacationRequest, CombinedVacationsRequestDetailDto item)
        {
            // A type without a monthly maximum, or an unknown type, passes.
            var max = _unitOfWork.WfCommenRepo.GetVacationTypeById(item.VacationTypeId)?.MaxDaysPerMonth;
            var monthStart = new DateTime(item.FromDate.Year, item.FromDate.Month, 1);
            // Checks the calendar month of the line's start.
            if (max != null && DaysOfType(vacationRequest, item.VacationTypeId, monthStart, monthStart.AddMonths(1).AddDays(-1)) > max)
                throw new CustomException(string.Format(CombinedVacationRequestRes.MsgMaxDaysPerMonth, max));
        }

        /// <summary>The same for the week (Sunday to Saturday) of the line's start and the type's weekly maximum.</summary>
        private void CheckMaxDaysPerWeekValidation(CombinedVacationRequestDto vacationRequest, CombinedVacationsRequestDetailDto item)
        {
            var max = _unitOfWork.WfCommenRepo.GetVacationTypeById(item.VacationTypeId)?.MaxDaysPerWeek;
            // Moves back by the day-of-week number to that week's Sunday. A line starting on a
            // Wednesday (3) is checked against the Sunday three days earlier through the following
            // Saturday.
            var weekStart = item.FromDate.Date.AddDays(-(int)item.FromDate.DayOfWeek);
            if (max != null && DaysOfType(vacationRequest, item.VacationTypeId, weekStart, weekStart.AddDays(6)) > max)
                throw new CustomException(string.Format(CombinedVacationRequestRes.MsgMaxDaysPerWeek, max));
        }

        /// <summary>
        /// Counts this request's lines of the type that start in the range, with a null day count
        /// as 0, plus the days of the employee's other requests in the range. A line is counted
        /// whole by its start day even when it runs past the range's end.
        /// </summary>
        private double DaysOfType(CombinedVacationRequestDto vacationRequest, int vacationTypeId, DateTime from, DateTime to)
            => vacationRequest.CombinedVacationsRequestDetails.Where(p => p.VacationTypeId == vacationTypeId && p.FromDate.Date >= from && p.FromDate.Date <= to).Sum(p => p.DaysCount ?? 0)
                + _unitOfWork.CombinedVacationRequestRepo.GetConsumedDays(vacationRequest.EmployeeId, vacationTypeId, from, to, vacationRequest.UnitNumber);

        /// <summary>A line ends no earlier than it starts; a line without a day count counts its days that are not days off or holidays.</summary>
        private void CheckCombindVacationDetailsValidation(CombinedVacationRequestDto vacationRequest, CombinedVacationsRequestDetailDto item)
        {
            // Only the order of the two dates is checked here.
            if (item.ToDate < item.FromDate)
                throw new CustomException(CombinedVacationRequestRes.MsgToDateBeforeFromDate);
            // An existing count is kept. A missing one is the inclusive day span minus days off
            // and holidays: seven days with two days off gives 5.
            item.DaysCount ??= (item.ToDate.Date - item.FromDate.Date).Days + 1 - GetVacationDayOffAndHoliday(vacationRequest.EmployeeId, item.FromDate, item.ToDate);
        }

        /// <summary>A type taken from the balance (collect code 1) may not take more days in the line's year than remain.</summary>
        private void CheckVacationCollectCode(CombinedVacationRequestDto vacationRequest, CombinedVacationsRequestDetailDto item)
        {
            // Only types with collect code 1 are limited by the remaining balance; every other
            // code passes.
            if (_unitOfWork.WfCommenRepo.GetVacationCollectCode(item.VacationTypeId) != 1)
                return;
            var type = _unitOfWork.VacationTypeRepo.GetById(item.VacationTypeId);
            // The remaining balance is taken in the year of the line's start, leaving this request
            // out so that its own stored lines are not counted twice.
            var remaining = Balance(vacationRequest.EmployeeId, type, item.FromDate, vacationRequest.UnitNumber, item.FromDate, item.FromDate).Remaining;
            var yearStart = new DateTime(item.FromDate.Year, 1, 1);
            // Every line of this request of the same type that starts in that year is added up.
            // With 6 days remaining, lines of 4 and 3 days (7 in all) fail.
            var requested = vacationRequest.CombinedVacationsRequestDetails.Where(p => p.VacationTypeId == item.VacationTypeId && p.FromDate >= yearStart && p.FromDate < yearStart.AddYears(1)).Sum(p => p.DaysCount ?? 0);
            if (requested > remaining)
                throw new CustomException(string.Format(CombinedVacationRequestRes.MsgBalanceNotEnough, remaining));
        }

        /// <summary>
        /// In the year the employee was hired, only the part of the year's balance earned by the
        /// full months worked before the line starts may be taken (balance × months / 12).
        /// </summary>
        private void VacationCalculationWaysforFirstMonthsAfterHiring(CombinedVacationRequestDto vacationRequest, byte vacationCollectCode)
        {
            // Applies only when the employee has a hiring date in the year of the request's start.
            var hireDate = _unitOfWork.EmployeeRepo.GetById(vacationRequest.EmployeeId)?.HiringDate;
            if (hireDate == null || hireDate.Value.Year != vacationRequest.FromDate.Year)
                return;
            // Full months from hiring to the start; a start day earlier than the hiring day leaves
            // out the last, partial month. Hired on the 15th of March and starting on the 10th of
            // July gives 7 - 3 - 1 = 3 months.
            int months = (vacationRequest.FromDate.Year - hireDate.Value.Year) * 12 + vacationRequest.FromDate.Month - hireDate.Value.Month - (vacationRequest.FromDate.Day < hireDate.Value.Day ? 1 : 0);
            var type = _unitOfWork.VacationTypeRepo.GetById(vacationRequest.VacationTypeId.GetValueOrDefault());
            var balance = Balance(vacationRequest.EmployeeId, type, vacationRequest.FromDate, vacationRequest.UnitNumber, vacationRequest.FromDate, vacationRequest.FromDate);
            // For those 3 months, a balance of 30 earns 30 × 3 / 12 = 7.5 days, less the days
            // already used, rounded to three decimals. A negative month count counts as 0.
            var earned = Math.Round(balance.Balance * Math.Max(months, 0) / 12 - balance.Consumed, 3);
            if (vacationRequest.DaysCount > earned)
                throw new CustomException(string.Format(CombinedVacationRequestRes.MsgBalanceNotEnough, earned));
        }

        /// <summary>A line of a type that compensates a worked day off (collect code 4) names that day when the setting requires it.</summary>
        private void CheckCompensationDateValidation(CombinedVacationsRequestDetailDto item, VacationRequest vacationRequestEntity, byte vacationCollectCode)
        {
            // The entity receives the item's compensation date before the check, whether the date
            // is set or not.
            vacationRequestEntity.CompensationDate = item.CompensationDate;
            // Requires a date only for collect code 4, only when VacCompensationDateRequired is
            // true, and only when the item has no date.
            if (vacationCollectCode == 4 && item.CompensationDate == null && ConfigFlag(ConfigParametersKeys.VacCompensationDateRequired))
                throw new CustomException(CombinedVacationRequestRes.MsgCompensationDateRequired);
        }

        /// <summary>Whether the lines fall in more than one month.</summary>
        private bool CheckDifferentMonth(CombinedVacationRequestDto vacationRequest)
            => vacationRequest.CombinedVacationsRequestDetails.Select(p => (p.FromDate.Year, p.FromDate.Month)).Distinct().Count() > 1;

        #endregion

        /// <summary>The fields a vacation mail template may name (@Model.X).</summary>
        public class VacationMailFields
        {
            /// <summary>
            /// Each property is a value a mail template can show, already formatted as text where
            /// it needs to be.
            /// </summary>
            public string SignatureLink { get; set; }
            public long UnitNumber { get; set; }
            public string EmployeeName { get; set; }
            public string EmployeeNameAr { get; set; }
            public string VacationTypeName { get; set; }
            public string VacationTypeNameAr { get; set; }
            public string FromDate { get; set; }
            public string ToDate { get; set; }
            public string SenderName { get; set; }
            public string SenderEmployeeName { get; set; }
            public string RecipientNames { get; set; }
        }

        /// <summary>
        /// Builds the template values for a request and its recipients. A type used on several
        /// lines appears once, the Arabic names are joined with the Arabic comma, and both dates
        /// are written dd/MM/yyyy. A null sender or sender employee leaves the matching name null.
        /// Both type-name lists must be set, as SaveVacationRequest and CancelRequest do before
        /// mailing.
        /// </summary>
        private VacationMailFields GetTemplateFields(string signatureLink, CombinedVacationRequestDto vacationRequest, List<EmployeeDto> lstMailAddresses,
            DAL.Workflow.Models.EmployeeInfo employeeInfo, SecurityUser sender, Employee senderEmployee) => new VacationMailFields
        {
            SignatureLink = signatureLink,
            UnitNumber = vacationRequest.UnitNumber,
            EmployeeName = employeeInfo.English_Name,
            EmployeeNameAr = employeeInfo.Arabic_Name,
            VacationTypeName = string.Join(", ", vacationRequest.VacationTypeNameList.Distinct()),
            VacationTypeNameAr = string.Join("، ", vacationRequest.VacationTypeNameArList.Distinct()),
            FromDate = vacationRequest.FromDate.ToString("dd/MM/yyyy"),
            ToDate = vacationRequest.ToDate.ToString("dd/MM/yyyy"),
            SenderName = sender?.Name,
            SenderEmployeeName = senderEmployee?.Name,
            RecipientNames = string.Join(", ", lstMailAddresses.Select(p => p.Name))
        };
    }
}
