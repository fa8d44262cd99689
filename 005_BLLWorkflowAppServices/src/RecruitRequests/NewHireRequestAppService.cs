/*
 * Handles new-hire requests from preparation to onboarding. A stored or empty request is turned
 * into a DTO together with the catalog of document types, the position's conditions and the
 * custody types, each marked from the rows stored for that request. Saving checks the mandatory
 * documents and writes the child rows through SaveDetails. When adding, or when the configuration
 * asks for a rebuild, it builds the signature chain from the base class's TrackSigners, then
 * commits and mails the first signer. Edit, delete and cancel are limited to the request's
 * creator, with further state checks for each. Onboarding needs every signature accepted, and it
 * creates the Employee that the request then points to.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.RecruitRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.Entities.RecruitRequests;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using Models.Workflow.Resource;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.RecruitRequests
{
    /// <summary>
    /// Candidates to hire on new-employees requests: prepared and saved with the documents handed
    /// in, the position's conditions met and the custody to prepare, signed along their track, and
    /// onboarded as employees once every signer has approved.
    /// </summary>
    public class NewHireRequestAppService : RecruitRequestFunctions, INewHireRequestAppService
    {
        /// <summary>
        /// The same instance is passed to the base constructor, so the helpers in
        /// RecruitRequestFunctions read through this same unit of work.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public NewHireRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>The requests of the creator SrchUserId (all when 0), of the onboarded employee SrchEmployeeId, in the state SrchMainType.</summary>
        public PagingResult<NewHireRequestDto> GetAll(RequestSearchDto search)
        {
            // Each filter applies only when its search value is set, so a SrchUserId of 0 skips
            // the creator filter. Ordering by descending code puts the highest codes first before
            // ToPagingResult cuts the page. Only that page's items are mapped to DTOs.
            var page = _unitOfWork.NewHireRequestRepo.GetAll()
                .WhereIf(search.SrchUserId != 0, p => p.CreatedBy == search.SrchUserId)
                .WhereIf(search.SrchEmployeeId.HasValue, p => p.EmployeeCode == search.SrchEmployeeId)
                .WhereIf(search.SrchMainType.HasValue, p => p.MainType == search.SrchMainType)
                .OrderByDescending(p => p.NewHireRequestCode).ToPagingResult(search.PagingRequest);
            return new PagingResult<NewHireRequestDto> { Items = _mapper.Map<List<NewHireRequestDto>>(page.Items), Count = page.Count };
        }

        /// <summary>The request of the location with its signatures, handed-in documents, conditions and custody.</summary>
        public Task<NewHireRequestDto> GetDetails(int id, int locationCode, int actionBy)
        {
            // Found raises the not-exist error for an unknown id. A request of another location
            // raises the same error, so the caller cannot tell the two cases apart.
            var entity = Found(_unitOfWork.NewHireRequestRepo.GetById(id));
            if (entity.LocationCode != locationCode)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            // The details are built synchronously, and the Task is already completed when
            // returned.
            return Task.FromResult(WithDetails(entity, true));
        }

        /// <summary>
        /// Same details as GetDetails, but without the location check.
        /// </summary>
        public NewHireRequestDto GetById(int id) => WithDetails(Found(_unitOfWork.NewHireRequestRepo.GetById(id)), true);

        /// <summary>
        /// Maps the entity and fills its three child lists from the catalogs; each helper reloads
        /// the request by its code. An unsaved entity has code 0, which becomes null so nothing
        /// stored is read. Every condition and custody type then comes back unmet and unselected,
        /// and every document type comes back without a file.
        /// </summary>
        private NewHireRequestDto WithDetails(NewHireRequest entity, bool forDetail)
        {
            var dto = _mapper.Map<NewHireRequestDto>(entity);
            var code = entity.NewHireRequestCode == 0 ? (int?)null : entity.NewHireRequestCode;
            // With forDetail true, only document types that have a file are kept, so a new request
            // shows no documents. With false, every shown type is listed for filling in.
            dto.NewHireRequestDocuments = GetDocumentsFilesRead(code, forDetail);
            dto.NewHireRequestConditions = GetNewHirePositionCondition(entity.PositionCode, code);
            dto.NewHireRequestKeepings = GetKeepingHireRequest(code);
            return dto;
        }

        /// <summary>
        /// Adds (code 0) or edits the request, stamped from its Audit; every document type that is
        /// mandatory on new-hire requests needs a file. The chain is built on add, and on edit when
        /// WFDeleteSignatureAndAddInRequestModified is set; its first signer is mailed.
        /// </summary>
        public Task SaveNewHireRequest(NewHireRequestDto dto, int actionBy, string countryCode)
        {
            _unitOfWork.LogData = LogData;
            // A code of 0 means a request not yet saved.
            var isAdd = dto.NewHireRequestCode == 0;
            NewHireRequest entity;
            if (isAdd)
            {
                // A new request starts in the Request state. A TrackCode of 0 in the DTO is
                // replaced by the track of actionBy's employee, and EmployeeTrack throws when that
                // employee has none. CreatedBy and CreationDate come from the DTO's Audit, falling
                // back to 0 and the default date when it has none.
                entity = new NewHireRequest
                {
                    MainType = (byte)RecruitMainType.Request,
                    CreatedBy = dto.Audit.CreatedBy.GetValueOrDefault(),
                    CreationDate = dto.Audit.CreationDate.GetValueOrDefault(),
                    CountryCode = countryCode,
                    TrackCode = dto.TrackCode == 0 ? EmployeeTrack(actionBy, RecruitRequestType.NewHireRequest) : dto.TrackCode
                };
                _unitOfWork.NewHireRequestRepo.Add(entity);
            }
            else
            {
                entity = Found(_unitOfWork.NewHireRequestRepo.GetById(dto.NewHireRequestCode));
                // An edit is refused unless the request is still in the Request state, actionBy
                // created it, and every signature row is still waiting. Any row whose Approved is
                // other than WaitingAction blocks it.
                if (entity.MainType != (byte)RecruitMainType.Request || entity.CreatedBy != actionBy
                    || entity.NewHireRequestSignatures.Any(s => s.Approved != (byte)RequestAction.WaitingAction))
                    throw new CustomException(WorkflowCommonRes.MsgCantEditRequestHaveAction);
                // A TrackCode of 0 keeps the stored track.
                entity.TrackCode = dto.TrackCode == 0 ? entity.TrackCode : dto.TrackCode;
                entity.ModifiedBy = dto.Audit.ModifiedBy;
                entity.ModificationDate = dto.Audit.ModificationDate;
            }
            // These fields are copied the same way on add and on edit.
            entity.NewEmployeesRequestCode = dto.NewEmployeesRequestCode;
            entity.Name = dto.Name;
            entity.Arabic_Name = dto.Arabic_Name;
            entity.PositionCode = dto.PositionCode;
            entity.SectionCode = dto.SectionCode;
            entity.LocationCode = dto.LocationCode;
            entity.JoiningDate = dto.JoiningDate;

            // Document rows without a file name are dropped, so a type counts as handed in only
            // when it has a file. A null list counts as empty.
            var documents = (dto.NewHireRequestDocuments ?? new List<NewHireRequestDocumentDto>()).Where(p => !string.IsNullOrEmpty(p.FileName)).ToList();
            // The types are loaded into memory, and the first mandatory type shown on new-hire
            // requests with no matching document is reported. Example: mandatory types 1 and 4
            // with files for types 1 and 2 report type 4. It is named in Arabic when the UI
            // language is ar, otherwise by its Name.
            var missing = _unitOfWork.DocumentsTypesRepo.GetAll().Where(p => p.ShowInNewHireRequest && p.MandatoryInNewHireRequest).ToList()
                .FirstOrDefault(p => !documents.Any(d => d.DocumentTypeCode == p.DocumentTypeCode));
            if (missing != null)
                throw new CustomException(string.Format(WorkflowCommonRes.MsgMandatoryDocumentMissing, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ar" ? missing.Arabic_Name : missing.Name));
            // SaveDetails receives the entity and a detached NewHireRequest that only carries the
            // wanted child rows. These are the documents with files, every condition with its
            // IsAvailable flag, and only the custody types marked Selected.
            _unitOfWork.NewHireRequestRepo.SaveDetails(entity, new NewHireRequest
            {
                NewHireRequestDocuments = documents.Select(p => new NewHireRequestDocument { DocumentTypeCode = p.DocumentTypeCode, FileName = p.FileName }).ToList(),
                NewHireRequestConditions = (dto.NewHireRequestConditions ?? new List<NewHireRequestConditionDto>()).Select(p => new NewHireRequestCondition { ConditionCode = p.ConditionCode, IsAvailable = p.IsAvailable }).ToList(),
                NewHireRequestKeepings = (dto.NewHireRequestKeepings ?? new List<NewHireRequestKeepingDto>()).Where(p => p.Selected).Select(p => new NewHireRequestKeeping { KeepingTypeCode = p.KeepingTypeCode }).ToList()
            });

            // The signers are resolved on every save, so an invalid track or an unresolved step
            // fails the save even when the chain is kept. The first signer, collected into
            // lstMailAddresses, is mailed after the commit either way.
            var signers = TrackSigners(entity.TrackCode, RecruitRequestType.NewHireRequest, entity.CreationDate, entity.SectionCode, out var lstMailAddresses);
            // Steps are renumbered from 1 in chain order, so skipped or left-out track steps leave
            // no gaps. For example, track steps 1, 2 and 3 with step 2 skipped give StepNumbers 1
            // and 2. The first row gets Turn 0 and the others 2, and all start as WaitingAction.
            if (isAdd || RebuildOnEdit)
                _unitOfWork.NewHireRequestRepo.SaveSignatures(entity, signers.Select((s, i) => new NewHireRequestSignature
                {
                    UserCode = s.UserCode,
                    UserTypeCode = s.UserTypeCode,
                    StepNumber = i + 1,
                    Turn = i == 0 ? 0 : 2,
                    Approved = (byte)RequestAction.WaitingAction
                }).ToList());
            // Mailing comes after the commit and reads NewHireRequestCode from the saved entity.
            _unitOfWork.Commit();
            MailSigners(RecruitRequestType.NewHireRequest, entity.NewHireRequestCode, entity.CreationDate, lstMailAddresses, actionBy);
            return Task.CompletedTask;
        }

        public void Remove(int id, int actionBy)
        {
            _unitOfWork.LogData = LogData;
            var entity = Found(_unitOfWork.NewHireRequestRepo.GetById(id));
            // Delete needs actionBy to be the creator and every signature still waiting. Unlike
            // edit, it does not look at the Request state, and it raises a ConflictException.
            if (entity.NewHireRequestSignatures.Any(s => s.Approved != (byte)RequestAction.WaitingAction) || entity.CreatedBy != actionBy)
                throw new ConflictException(WorkflowCommonRes.MsgCantDeleteRequestHaveAction);
            _unitOfWork.NewHireRequestRepo.Remove(entity);
            _unitOfWork.Commit();
        }

        /// <summary>The creator cancels a pending request whose employee is not onboarded.</summary>
        public void CancelRequest(int id, int actionBy, DateTime actionDate)
        {
            _unitOfWork.LogData = LogData;
            var entity = Found(_unitOfWork.NewHireRequestRepo.GetById(id));
            // Cancel needs the Request state, no onboarded employee, and actionBy as the creator;
            // signatures already given do not block it. The request is kept but marked Cancelled,
            // which takes it out of the counts in GetRequestLookups.
            if (entity.MainType != (byte)RecruitMainType.Request || entity.EmployeeCode.HasValue || entity.CreatedBy != actionBy)
                throw new CustomException(WorkflowCommonRes.MsgCantCancelRequest);
            entity.MainType = (byte)RecruitMainType.Cancelled;
            entity.ModifiedBy = actionBy;
            entity.ModificationDate = actionDate;
            _unitOfWork.Commit();
        }

        /// <summary>The document types shown on new-hire requests with the request's files; forDetail keeps those handed in.</summary>
        public List<NewHireRequestDocumentDto> GetDocumentsFilesRead(int? newHireRequestCode, bool forDetail)
        {
            // With no request code, files stays null and every FileName comes back null. The types
            // are read into memory before the projection, and each type takes the file of its
            // first matching document row.
            var files = newHireRequestCode.HasValue ? _unitOfWork.NewHireRequestRepo.GetById(newHireRequestCode.Value)?.NewHireRequestDocuments.ToList() : null;
            return _unitOfWork.DocumentsTypesRepo.GetAll().Where(p => p.ShowInNewHireRequest).ToList()
                .Select(p => new NewHireRequestDocumentDto
                {
                    DocumentTypeCode = p.DocumentTypeCode,
                    Name = p.Name,
                    Arabic_Name = p.Arabic_Name,
                    MandatoryInNewHireRequest = p.MandatoryInNewHireRequest,
                    FileName = files?.FirstOrDefault(f => f.DocumentTypeCode == p.DocumentTypeCode)?.FileName
                })
                .Where(p => !forDetail || p.FileName != null).ToList();
        }

        /// <summary>The position's conditions and whether the request's candidate meets each.</summary>
        public List<NewHireRequestConditionDto> GetNewHirePositionCondition(string positionCode, int? newHireRequestCode)
        {
            // A condition counts as met only when a stored row for it has IsAvailable true. A
            // missing row, a null request code or an unknown request all give false.
            var met = newHireRequestCode.HasValue ? _unitOfWork.NewHireRequestRepo.GetById(newHireRequestCode.Value)?.NewHireRequestConditions.ToList() : null;
            return _unitOfWork.NewHireRequestRepo.GetPositionConditions(positionCode).Select(p => new NewHireRequestConditionDto
            {
                ConditionCode = p.ConditionCode,
                Name = p.ConditionCodeNavigation.Name,
                Arabic_Name = p.ConditionCodeNavigation.Arabic_Name,
                IsAvailable = met?.Any(m => m.ConditionCode == p.ConditionCode && m.IsAvailable) == true
            }).ToList();
        }

        /// <summary>The custody types and whether the request's new hire is to receive each.</summary>
        public List<NewHireRequestKeepingDto> GetKeepingHireRequest(int? newHireRequestCode)
        {
            // Every custody type in the catalog is returned, and Selected is true only for those
            // the request stored. A new request therefore lists them all unselected.
            var chosen = newHireRequestCode.HasValue ? _unitOfWork.NewHireRequestRepo.GetById(newHireRequestCode.Value)?.NewHireRequestKeepings.Select(p => p.KeepingTypeCode).ToList() : null;
            return _unitOfWork.KeepingTypeRepo.GetAll().ToList().Select(p => new NewHireRequestKeepingDto
            {
                KeepingTypeCode = p.KeepingTypeCode,
                Name = p.Name,
                Arabic_Name = p.Arabic_Name,
                Selected = chosen?.Contains(p.KeepingTypeCode) == true
            }).ToList();
        }

        /// <summary>The request to edit, or a new one of the location on the track of the user's employee, with every document type.</summary>
        public Task<NewHireRequestDto> GetNewHireRequestPrepareSave(int? newHireRequestCode, int actionBy, byte locationCode)
        {
            // A new request is not saved here; it only carries the location and the track of
            // actionBy's employee. EmployeeTrack throws when that employee has no track, and
            // forDetail false lists every document type shown on new-hire requests.
            var entity = newHireRequestCode.HasValue
                ? Found(_unitOfWork.NewHireRequestRepo.GetById(newHireRequestCode.Value))
                : new NewHireRequest { LocationCode = locationCode, TrackCode = EmployeeTrack(actionBy, RecruitRequestType.NewHireRequest) };
            return Task.FromResult(WithDetails(entity, false));
        }

        /// <summary>A signature of the request, with the request as its signer sees it.</summary>
        public Task<NewHireRequestSignatureDto> GetNewHireRequestForSaveSignature(int newHireRequestCode, int newHireRequestSignatureCode)
        {
            var entity = Found(_unitOfWork.NewHireRequestRepo.GetById(newHireRequestCode));
            // The signature must belong to this request. The code of another request's signature
            // raises the not-exist error.
            var signature = _mapper.Map<NewHireRequestSignatureDto>(Found(entity.NewHireRequestSignatures.FirstOrDefault(p => p.NewHireRequestSignatureCode == newHireRequestSignatureCode)));
            signature.NewHireRequest = WithDetails(entity, true);
            return Task.FromResult(signature);
        }

        /// <summary>The approved new-employees requests with places left: fewer pending or onboarded hires than employees asked.</summary>
        public List<NewEmployeesRequestDto> GetRequestLookups()
        {
            // Counts hire requests per new-employees request while they are in the Request state,
            // which includes onboarded ones because onboarding keeps that state. Cancelled
            // requests and those with no link are not counted.
            var hired = _unitOfWork.NewHireRequestRepo.GetAll().Where(p => p.NewEmployeesRequestCode != null && p.MainType == (byte)RecruitMainType.Request)
                .GroupBy(p => p.NewEmployeesRequestCode).Select(g => new { Code = g.Key, Count = g.Count() }).ToList();
            // Example: an approved request for 3 employees with 2 counted hires is offered, but
            // with 3 it is not. A request with no hires is compared against 0.
            var open = _unitOfWork.NewEmployeesRequestRepo.GetAll().Where(p => p.MainType == (byte)RecruitMainType.Approved).ToList()
                .Where(p => p.NumberOfEmployees > (hired.FirstOrDefault(h => h.Code == p.NewEmployeesRequestCode)?.Count ?? 0)).ToList();
            return _mapper.Map<List<NewEmployeesRequestDto>>(open);
        }

        /// <summary>Makes the new hire of an approved request an employee of its section and location.</summary>
        public void OnboardingActuallyEmployee(int id, int actionBy, DateTime actionDate)
        {
            _unitOfWork.LogData = LogData;
            var entity = Found(_unitOfWork.NewHireRequestRepo.GetById(id));
            // This check comes before the approval rule, so an already onboarded request gets the
            // conflict error first.
            if (entity.EmployeeCode.HasValue)
                throw new ConflictException(WorkflowCommonRes.MsgEmployeeAlreadyOnboarded);
            // Every signature row must be Accepted. Any over no rows is false, so a request with
            // no signature rows passes this check.
            if (entity.MainType != (byte)RecruitMainType.Request || entity.NewHireRequestSignatures.Any(s => s.Approved != (byte)RequestAction.Accepted))
                throw new CustomException(WorkflowCommonRes.MsgRequestNotApproved);
            var employee = new Employee { Name = entity.Name, ArabicName = entity.Arabic_Name, SectionCode = entity.SectionCode, LocationCode = entity.LocationCode };
            // The employee is committed first so that its EmployeeCode can be copied into the
            // request, which the second commit then saves.
            _unitOfWork.EmployeeRepo.Add(employee);
            _unitOfWork.Commit();
            entity.EmployeeCode = employee.EmployeeCode;
            entity.ModifiedBy = actionBy;
            entity.ModificationDate = actionDate;
            _unitOfWork.Commit();
        }
    }
}
