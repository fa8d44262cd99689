/*
 * Manages symphony overtime requests: paged lists, reads, blank or copied forms, the overtime type
 * for a day, save, remove and cancel. Saving fills missing track and section from the employee and
 * takes the factor from the overtime type. It computes the cost from the basic salary and
 * (re)builds the signer chain from the track, first signer at Turn 0 and the rest at 2. Editing,
 * removing and cancelling are refused once any signer has answered. Many methods are async without
 * awaits and so run synchronously.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.Entities.AdministrativeRequests;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods.Paging;
using Microsoft.EntityFrameworkCore;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AdministrativeRequests.Resource;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.Resource;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    /// <summary>Overtime hours of an employee on a date, costed from the basic salary and signed along the employee's overtime track.</summary>
    public class OverTimeSymphonyRequestAppService : WFCommonRequestFunctions, IOverTimeSymphonyRequestAppService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public OverTimeSymphonyRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>The requests the user made, or those of the searched employee, newest first.</summary>
        public async Task<PagingResult<OverTimeSymphonyRequestDto>> GetAllSearch(RequestSearchDto search)
        {
            // A searched employee returns all of that employee's requests whoever created them;
            // otherwise only requests the user created are shown. Including Employee loads it
            // alongside each row.
            var requests = _unitOfWork.OverTimeSymphonyRequestRepo.GetAll().Include(p => p.Employee)
                .Where(p => search.SrchEmployeeId.HasValue ? p.EmployeeCode == search.SrchEmployeeId : p.Audit.CreatedBy == search.SrchUserId)
                .OrderByDescending(p => p.OverTimeRequestId);
            // Paging is applied to the query before mapping, so only one page of entities is
            // mapped.
            var page = requests.ToPagingResult(search.PagingRequest);
            var items = _mapper.Map<List<OverTimeSymphonyRequestDto>>(page.Items);
            // Signatures are cleared from list items, so the grid never carries the chains.
            items.ForEach(p => p.Signatures = null);
            return new PagingResult<OverTimeSymphonyRequestDto> { Count = page.Count, Items = items };
        }

        public async Task<OverTimeSymphonyRequestDto> GetById(long id)
        {
            // Find throws NotExistException for an unknown id. Signatures are cleared here too, so
            // only GetDetails returns them.
            var dto = _mapper.Map<OverTimeSymphonyRequestDto>(Find(id));
            dto.Signatures = null;
            return dto;
        }

        /// <summary>The request with its employee and its signers in step order.</summary>
        public async Task<OverTimeSymphonyRequestDto> GetDetails(long id)
        {
            var dto = _mapper.Map<OverTimeSymphonyRequestDto>(Find(id));
            // The signatures come from a separate query ordered by step, each with its user name.
            dto.Signatures = await GetAllSignaturesByOverTimeRequestId(id);
            return dto;
        }

        /// <summary>
        /// Signing uses the same full details, chain included.
        /// </summary>
        public Task<OverTimeSymphonyRequestDto> GetCustomDetailsForSign(long id) => GetDetails(id);

        public async Task<List<OverTimeRequestSignatureDto>> GetAllSignaturesByOverTimeRequestId(long id)
        {
            // Each signature costs one GetUserName call.
            var signatures = _mapper.Map<List<OverTimeRequestSignatureDto>>(_unitOfWork.OverTimeSymphonyRequestSignatureRepo.GetAll().Where(p => p.OverTimeRequestId == id).OrderBy(p => p.StepNumber).ToList());
            signatures.ForEach(p => p.UserName = GetUserName(p.UserId));
            return signatures;
        }

        /// <summary>The form of a saved request (when id is given) or of an empty one, with the overtime types.</summary>
        public async Task<OverTimeSymphonyRequestFormDto> GetForSave(long? id, int actionBy)
            => new OverTimeSymphonyRequestFormDto { Request = id.HasValue ? await GetById(id.Value) : new OverTimeSymphonyRequestDto(), OverTimeTypes = OverTimeTypes() };

        /// <summary>
        /// A new request for the user's employee, prefilled with the employee's section, overtime
        /// track and basic salary (or copied from request id), with the overtime types.
        /// </summary>
        public async Task<OverTimeSymphonyRequestFormDto> GetForAdd(long? id, int actionBy)
        {
            // A copy loads the source request and then resets its id to 0, so saving it adds a new
            // request. A blank request starts on today's date.
            var request = id.HasValue ? await GetById(id.Value) : new OverTimeSymphonyRequestDto { OverTimeDate = DateTime.Today };
            request.OverTimeRequestId = 0;
            // Only a blank form is filled from the acting user's employee; a copy keeps the
            // source's employee, section, track and salary.
            if (!id.HasValue)
            {
                request.EmployeeCode = _unitOfWork.WfCommenRepo.GetEmployeeCodeByUserCode(actionBy);
                request.EmployeeName = _unitOfWork.EmployeeRepo.GetById(request.EmployeeCode)?.Name;
                request.SectionCode = _unitOfWork.EmployeeRepo.GetEmployeeSectionCode(request.EmployeeCode);
                request.TrackCode = _unitOfWork.WfCommenRepo.GetEmployeeTrackCode(request.EmployeeCode, (int)RequestType.OvertimeRequest, false);
                request.BasicSalary = GetEmployeeBasicSalary(request.EmployeeCode);
            }
            return new OverTimeSymphonyRequestFormDto { Request = request, OverTimeTypes = OverTimeTypes() };
        }

        /// <summary>
        /// Ordered by code, so the first listed type is the one with the lowest code.
        /// </summary>
        private List<OverTimeTypeDto> OverTimeTypes() => _mapper.Map<List<OverTimeTypeDto>>(_unitOfWork.OverTimeTypeRepo.GetAll().OrderBy(p => p.OverTimeTypeCode).ToList());

        public OverTimeTypeDto GetOvertimeTypeByCode(int id) => _mapper.Map<OverTimeTypeDto>(_unitOfWork.OverTimeTypeRepo.GetById(id));

        /// <summary>The type for the day: a holiday type on a holiday, a day-off type on the employee's day off, else a work-day type.</summary>
        public OverTimeTypeDto GetOvertimeType(int? employeeCode, DateTime? overtimeDate)
        {
            // A missing date means today, and a missing employee is looked up as code 0.
            var date = overtimeDate ?? DateTime.Today;
            // Holiday is checked before day off. A date that is both gives kind 3; neither gives
            // 1.
            byte dayKind = _unitOfWork.EmployeeRepo.GetEmpHolidayCount(date, date, employeeCode.GetValueOrDefault()) > 0 ? (byte)3
                : _unitOfWork.EmployeeRepo.GetEmpDayOffCount(date, date, employeeCode.GetValueOrDefault()) > 0 ? (byte)2 : (byte)1;
            // The lowest-coded type of that kind is returned, or a mapped null when no type has
            // it.
            return _mapper.Map<OverTimeTypeDto>(_unitOfWork.OverTimeTypeRepo.GetAll().Where(p => p.DayKind == dayKind).OrderBy(p => p.OverTimeTypeCode).FirstOrDefault());
        }

        /// <summary>
        /// The section's budget rows come from WfCommenRepo, mapped straight to DTOs with no
        /// filtering.
        /// </summary>
        public List<BudgetDto> GetBudgetDetailsBysectionCode(string sectionCode) => _mapper.Map<List<BudgetDto>>(_unitOfWork.WfCommenRepo.GetBudgetBySection(sectionCode));

        /// <summary>The employee's salary item of band code 1.</summary>
        public double? GetEmployeeBasicSalary(int employeeCode)
            => _unitOfWork.EmployeeRepo.GetEmployeeSalaryDetails(employeeCode, DAL.Workflow.ApplicationContext.AppConfiguration.CurrentLanguage).Where(p => p.BandCode == 1).Select(p => p.ItemValue).FirstOrDefault();

        /// <summary>
        /// Adds (id 0) or edits the request. The factor comes from its type, the cost from the
        /// factored hours at the hourly rate of the basic salary (salary / WFMonthelyWorkingDays /
        /// WFDailyWorkingHours); a date on the employee's day off is refused when
        /// NotAcceptOverTimeInDayOff is set. A request any signer has answered cannot be edited.
        /// </summary>
        public async Task SaveOverTimeSymphonyRequest(OverTimeSymphonyRequestDto request, long id)
        {
            // LogData is set first, so every change below is committed with it.
            _unitOfWork.LogData = LogData;
            // The day-off check runs only when the config flag is true, testing the single date as
            // both range ends.
            if (Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.NotAcceptOverTimeInDayOff))
                && _unitOfWork.EmployeeRepo.GetEmpDayOffCount(request.OverTimeDate, request.OverTimeDate, request.EmployeeCode) > 0)
                throw new CustomException(string.Format(OverTimeRequestRes.RequestDateInDayOff, request.EmployeeCode));
            // The type must exist because its Factor drives the cost.
            var type = _unitOfWork.OverTimeTypeRepo.GetById(request.OvertimeTypeCode) ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            // A zero track is filled from the employee's overtime track, and still zero afterwards
            // means no track is configured, which refuses the save.
            if (request.TrackCode == 0)
                request.TrackCode = _unitOfWork.WfCommenRepo.GetEmployeeTrackCode(request.EmployeeCode, (int)RequestType.OvertimeRequest, false);
            if (request.TrackCode == 0)
                throw new CustomException(WorkflowCommonRes.TrackCodeRequired);
            // Only a missing section is filled, so a section sent by the client is kept.
            if (string.IsNullOrEmpty(request.SectionCode))
                request.SectionCode = _unitOfWork.EmployeeRepo.GetEmployeeSectionCode(request.EmployeeCode);
            // Factor and salary are always taken from the server, replacing whatever the client
            // sent.
            request.Factor = type.Factor;
            request.BasicSalary = GetEmployeeBasicSalary(request.EmployeeCode);
            int monthlyWorkingDays = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFMonthelyWorkingDays));
            int dailyWorkingHours = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFDailyWorkingHours));
            // Example: 4 hours × factor 1.5 × salary 6000 / 30 days / 8 hours = 150.00. A missing
            // salary gives cost 0. The result is rounded to 2 decimals.
            request.Cost = Math.Round(request.HoursCount * request.Factor * (request.BasicSalary ?? 0) / monthlyWorkingDays / dailyWorkingHours, 2);

            OverTimeSymphonyRequest entity;
            // A new request always gets a chain; on edit this is replaced by the config flag
            // below.
            bool rebuild = true;
            if (id == 0)
            {
                // The id is forced to 0 so the mapped entity is inserted. Audit is built only from
                // the creator values, with nulls becoming defaults.
                entity = _mapper.Map<OverTimeSymphonyRequest>(request);
                entity.OverTimeRequestId = 0;
                entity.Audit = new CreateModify { CreatedBy = request.Audit.CreatedBy.GetValueOrDefault(), CreationDate = request.Audit.CreationDate.GetValueOrDefault() };
                _unitOfWork.OverTimeSymphonyRequestRepo.Add(entity);
            }
            else
            {
                entity = Find(id);
                // Editing requires every signature still waiting and the request not cancelled.
                if (entity.Signatures.Any(p => p.Approved != (byte)RequestAction.WaitingAction) || entity.IsCancelled)
                    throw new ConflictException(WorkflowCommonRes.MsgCantEditRequestHaveAction);
                // The DTO is mapped onto the loaded entity. The modify audit is then set
                // explicitly from the request.
                _mapper.Map(request, entity);
                entity.Audit.ModifiedBy = request.Audit.ModifiedBy;
                entity.Audit.ModificationDate = request.Audit.ModificationDate;
                // On edit the chain is rebuilt only when WFDeleteSignatureAndAddInRequestModified
                // is true; otherwise the old signers stay.
                rebuild = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFDeleteSignatureAndAddInRequestModified));
            }
            if (rebuild)
            {
                // Signers depend on the track, section and creation date, so a changed track or
                // section only takes effect when the chain is rebuilt.
                var signers = GetTrackSigners(entity.TrackCode, entity.SectionCode, entity.Audit.CreationDate, RequestType.OvertimeRequest, null);
                entity.Signatures.Clear();
                foreach (var (user, userTypeCode) in signers)
                    entity.Signatures.Add(new OverTimeSymphonyRequestSignature { UserId = user.UserId, UserTypeCode = userTypeCode, StepNumber = entity.Signatures.Count + 1, Turn = (byte)(entity.Signatures.Count == 0 ? 0 : 2) });
            }
            _unitOfWork.CommitTransaction();
        }

        /// <summary>Deletes the user's own request while no signer has answered it.</summary>
        public void Remove(long id, int actionBy)
        {
            var entity = Find(id);
            // Only the creator may remove, and only while every signature is still waiting.
            if (entity.Audit.CreatedBy != actionBy || entity.Signatures.Any(p => p.Approved != (byte)RequestAction.WaitingAction))
                throw new ConflictException(WorkflowCommonRes.MsgCantDeleteRequestHaveAction);
            _unitOfWork.LogData = LogData;
            _unitOfWork.OverTimeSymphonyRequestRepo.Remove(entity);
            _unitOfWork.CommitTransaction();
        }

        /// <summary>Cancels the request while no signer has answered it; its signers then no longer see it.</summary>
        public void CancelRequest(long id, int actionBy, DateTime actionDate)
        {
            var entity = Find(id);
            // Unlike Remove, who cancels is not checked, only that no signer has answered;
            // actionBy is recorded as the modifier.
            if (entity.Signatures.Any(p => p.Approved != (byte)RequestAction.WaitingAction))
                throw new ConflictException(WorkflowCommonRes.MsgCantEditRequestHaveAction);
            _unitOfWork.LogData = LogData;
            // A cancelled request drops out of the signers' pending list, refuses SaveSignature
            // and can no longer be edited here.
            entity.IsCancelled = true;
            entity.Audit.ModifiedBy = actionBy;
            entity.Audit.ModificationDate = actionDate;
            _unitOfWork.CommitTransaction();
        }

        /// <summary>
        /// Every read and change that goes through Find throws NotExistException for an unknown id.
        /// </summary>
        private OverTimeSymphonyRequest Find(long id)
            => _unitOfWork.OverTimeSymphonyRequestRepo.GetById(id) ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
    }
}
