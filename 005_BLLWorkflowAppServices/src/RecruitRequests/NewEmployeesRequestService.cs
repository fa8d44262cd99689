/*
 * Handles a section's requests for new employees directly on NewEmployeesRequestRepo: paged
 * listing, reads passed through Found, saving with a signature chain, removal, cancellation, and
 * two lookups for the request form. Saving resolves the track, then gets the ordered signers and
 * their mail addresses from TrackSigners. It stores one signature per signer, with only the first
 * holding the turn, commits, and then calls MailSigners. Edit, remove and cancel each require
 * actionBy to be the creator, and edit and remove also require every signature to still be
 * WaitingAction.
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
using Models.Workflow.RecruitRequests;
using Models.Workflow.RecruitRequests.Dto;
using Models.Workflow.Resource;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.RecruitRequests
{
    /// <summary>
    /// A section's requests for new employees: saved with their signature chain, edited, cancelled
    /// or deleted by their creator while no signer has acted.
    /// </summary>
    public class NewEmployeesRequestService : RecruitRequestFunctions, INewEmployeesRequestService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public NewEmployeesRequestService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>The requests of the creator SrchUserId (all when 0) in the state SrchMainType, newest first.</summary>
        public PagingResult<NewEmployeesRequestDto> GetAll(RequestSearchDto search)
        {
            // Paging runs on the query after the descending sort by code. A null SrchMainType
            // leaves every state in.
            var page = _unitOfWork.NewEmployeesRequestRepo.GetAll()
                .WhereIf(search.SrchUserId != 0, p => p.CreatedBy == search.SrchUserId)
                .WhereIf(search.SrchMainType.HasValue, p => p.MainType == search.SrchMainType)
                .OrderByDescending(p => p.NewEmployeesRequestCode).ToPagingResult(search.PagingRequest);
            return new PagingResult<NewEmployeesRequestDto> { Items = _mapper.Map<List<NewEmployeesRequestDto>>(page.Items), Count = page.Count };
        }

        /// <summary>The request with its signatures and their signers' names.</summary>
        public NewEmployeesRequestDto GetDetails(long id) => _mapper.Map<NewEmployeesRequestDto>(Found(_unitOfWork.NewEmployeesRequestRepo.GetDetails((int)id)));

        /// <summary>
        /// Uses the repository's GetById, whereas GetWithOutSigById queries by
        /// NewEmployeesRequestCode. The long id is narrowed to int for the repository.
        /// </summary>
        public NewEmployeesRequestDto GetById(long id) => _mapper.Map<NewEmployeesRequestDto>(Found(_unitOfWork.NewEmployeesRequestRepo.GetById((int)id)));

        public NewEmployeesRequestDto GetWithOutSigById(int id)
            => _mapper.Map<NewEmployeesRequestDto>(Found(_unitOfWork.NewEmployeesRequestRepo.GetAll().FirstOrDefault(p => p.NewEmployeesRequestCode == id)));

        /// <summary>
        /// Adds (id 0) or edits the request, stamped from its Audit. The chain is built on add, and
        /// on edit when WFDeleteSignatureAndAddInRequestModified is set; its first signer is mailed.
        /// </summary>
        public void SaveNewEmployeesRequest(NewEmployeesRequestDto dto, int id, int actionBy)
        {
            // LogData is handed to the unit of work first, so the commit at the end carries it.
            _unitOfWork.LogData = LogData;
            NewEmployeesRequest entity;
            if (id == 0)
            {
                entity = _mapper.Map<NewEmployeesRequest>(dto);
                // A new request starts in the Request state whatever the DTO holds. Its creator
                // and creation date come from Audit, and missing values become 0 and
                // DateTime.MinValue.
                entity.MainType = (byte)RecruitMainType.Request;
                entity.CreatedBy = dto.Audit.CreatedBy.GetValueOrDefault();
                entity.CreationDate = dto.Audit.CreationDate.GetValueOrDefault();
                // A track of 0 means none was given, so EmployeeTrack supplies one for actionBy
                // and this request type.
                if (entity.TrackCode == 0)
                    entity.TrackCode = EmployeeTrack(actionBy, RecruitRequestType.NewEmployeesRequest);
                _unitOfWork.NewEmployeesRequestRepo.Add(entity);
            }
            else
            {
                entity = Found(_unitOfWork.NewEmployeesRequestRepo.GetById(id));
                // Editing needs the Request state, actionBy as creator, and every signature still
                // WaitingAction. For example, once step 1 has approved, the edit throws.
                if (entity.MainType != (byte)RecruitMainType.Request || entity.CreatedBy != actionBy
                    || entity.NewEmployeesRequestSignatures.Any(s => s.Approved != (byte)RequestAction.WaitingAction))
                    throw new CustomException(WorkflowCommonRes.MsgCantEditRequestHaveAction);
                // A DTO track of 0 keeps the stored track. Only the fields listed here are copied,
                // so the creator, creation date, state and request number stay as stored.
                entity.TrackCode = dto.TrackCode == 0 ? entity.TrackCode : dto.TrackCode;
                entity.SectionCode = dto.SectionCode;
                entity.PositionCode = dto.PositionCode;
                entity.NumberOfEmployees = dto.NumberOfEmployees;
                entity.ReplacedEmployeeCode = dto.ReplacedEmployeeCode;
                entity.RequestDate = dto.RequestDate;
                entity.Notes = dto.Notes;
                entity.ModifiedBy = dto.Audit.ModifiedBy;
                entity.ModificationDate = dto.Audit.ModificationDate;
            }
            // TrackSigners runs on every save, so MailSigners receives its addresses even on an
            // edit that keeps the existing chain.
            var signers = TrackSigners(entity.TrackCode, RecruitRequestType.NewEmployeesRequest, entity.CreationDate, entity.SectionCode, out var lstMailAddresses);
            // Steps are numbered from 1 in the order TrackSigners returns them. The first step
            // gets Turn 0, which SaveSignature in the signature service treats as the current
            // turn, and the rest get Turn 2, the value it searches for the next step. For example,
            // three signers give steps 1, 2 and 3 with turns 0, 2 and 2.
            if (id == 0 || RebuildOnEdit)
                _unitOfWork.NewEmployeesRequestRepo.SaveSignatures(entity, signers.Select((s, i) => new NewEmployeesRequestSignature
                {
                    UserCode = s.UserCode,
                    UserTypeCode = s.UserTypeCode,
                    StepNumber = i + 1,
                    Turn = i == 0 ? 0 : 2,
                    Approved = (byte)RequestAction.WaitingAction
                }).ToList());
            // Mail goes out only after the commit returns, so if Commit throws, no signer is
            // mailed.
            _unitOfWork.Commit();
            MailSigners(RecruitRequestType.NewEmployeesRequest, entity.NewEmployeesRequestNo, entity.RequestDate, lstMailAddresses, actionBy);
        }

        public Task Remove(int id, int actionBy)
        {
            _unitOfWork.LogData = LogData;
            var entity = Found(_unitOfWork.NewEmployeesRequestRepo.GetById(id));
            // Unlike editing, removal does not check MainType, so the creator can also remove a
            // cancelled request whose signatures are all still waiting. The refusal here is a
            // ConflictException rather than a CustomException.
            if (entity.NewEmployeesRequestSignatures.Any(s => s.Approved != (byte)RequestAction.WaitingAction) || entity.CreatedBy != actionBy)
                throw new ConflictException(WorkflowCommonRes.MsgCantDeleteRequestHaveAction);
            _unitOfWork.NewEmployeesRequestRepo.Remove(entity);
            _unitOfWork.Commit();
            return Task.CompletedTask;
        }

        /// <summary>The creator cancels a pending request.</summary>
        public void CancelRequest(int id, int actionBy, DateTime actionDate)
        {
            _unitOfWork.LogData = LogData;
            var entity = Found(_unitOfWork.NewEmployeesRequestRepo.GetById(id));
            // Signatures are not checked here. A request whose early steps have approved but whose
            // chain is unfinished is still in the Request state, so its creator can cancel it.
            if (entity.MainType != (byte)RecruitMainType.Request || entity.CreatedBy != actionBy)
                throw new CustomException(WorkflowCommonRes.MsgCantCancelRequest);
            // The row is kept with the Cancelled state rather than deleted, and the change is
            // committed without mailing anyone.
            entity.MainType = (byte)RecruitMainType.Cancelled;
            entity.ModifiedBy = actionBy;
            entity.ModificationDate = actionDate;
            _unitOfWork.Commit();
        }

        /// <summary>The active users of the location's employees other than userCode, of the security group when given.</summary>
        public List<SecurityUserDto> FindUsersByGroup(int locationCode, int userCode, int? groupCode)
            => _unitOfWork.SecurityUserRepo.GetAll()
                .Where(p => p.IsActive && p.SecurityUserCode != userCode && p.EmployeeCodeNavigation.LocationCode == locationCode)
                .WhereIf(groupCode.HasValue, p => p.SecurityGroupCode == groupCode)
                .Select(p => new SecurityUserDto { SecurityUserCode = p.SecurityUserCode, SecurityGroupCode = p.SecurityGroupCode, UserName = p.UserName, IsActive = p.IsActive, Name = p.Name, Arabic_Name = p.Arabic_Name, Email = p.Email, EmployeeCode = p.EmployeeCode })
                .ToList();

        /// <summary>The employees of the branch and section whom new employees may replace.</summary>
        public List<EmployeeListDto> GetBranchStaffReplacementData(BranchStaffReplacementDataSearchDto search)
            => _unitOfWork.EmployeeRepo.GetAll()
                .WhereIf(search.LocationCode.HasValue, p => p.LocationCode == search.LocationCode)
                .WhereIf(!string.IsNullOrEmpty(search.SectionCode), p => p.SectionCode == search.SectionCode)
                .Select(p => new EmployeeListDto { EmployeeCode = p.EmployeeCode, Name = p.Name, Arabic_Name = p.ArabicName })
                .ToList();
    }
}
