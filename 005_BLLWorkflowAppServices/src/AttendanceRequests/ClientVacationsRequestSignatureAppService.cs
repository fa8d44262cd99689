using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DALTATO.Exceptions;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.AttendanceRequests.Resource;
using Models.Workflow.Resource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    /// <summary>
    /// The signers' side of combined vacation requests, for a client user: the logins sharing the
    /// user's ClientUserCode sign as one. The branch arguments name the branch database; here all
    /// branches share the one database.
    /// </summary>
    public class ClientVacationsRequestSignatureAppService : WFCommonRequestFunctions, IClientVacationsRequestSignatureAppService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly ICombinedVacationRequestAppService _vacationService;

        public ClientVacationsRequestSignatureAppService(IUnitOfWork unitOfWork, IMapper mapper, ICombinedVacationRequestAppService vacationService) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _vacationService = vacationService;
        }

        /// <summary>The requests awaiting the client user's signature.</summary>
        public List<CombinedVacationRequestDto> GetCombinedVacationsRequestSignatureByClientUser(RequestSearchDto search)
            => Requests(search, p => p.Turn == 0 && p.Approved == 0);

        /// <summary>The requests the client user has signed.</summary>
        public List<CombinedVacationRequestDto> GetRequestHistory(RequestSearchDto search) => Requests(search, p => p.Approved != 0);

        private List<CombinedVacationRequestDto> Requests(RequestSearchDto search, Func<DAL.Workflow.Entities.AttendanceRequests.VacationRequestSignature, bool> state)
        {
            var users = _unitOfWork.WfCommenRepo.GetClientUserCodes(search.SrchUserId);
            return _unitOfWork.CombinedVacationsRequestSignatureRepo.GetAll().Where(p => users.Contains(p.UserId))
                .Where(p => search.SrchEmployeeId == null || p.VacationRequest.EmployeeId == search.SrchEmployeeId)
                .Select(p => new { Signature = p, p.VacationRequest.UnitNumber }).ToList()
                .Where(p => state(p.Signature)).Select(p => p.UnitNumber).Distinct().OrderByDescending(p => p)
                .Select(p => _vacationService.GetById(p).Result).ToList();
        }

        public List<CombinedVacationRequestSignatureDto> GetCombinedVacationsRequestSignature(int actionBy, long unitNumber, int branchId)
            => _vacationService.GetDetails(unitNumber, actionBy).Result.Signatures;

        public CombinedVacationRequestSignatureDto GetSignatureById(long signatureId, int branchId)
        {
            var signature = _unitOfWork.CombinedVacationsRequestSignatureRepo.GetAll().Where(p => p.SignatureId == signatureId)
                .Select(p => new { Signature = p, p.VacationRequest.UnitNumber }).FirstOrDefault() ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            var dto = _mapper.Map<CombinedVacationRequestSignatureDto>(signature.Signature);
            (dto.UnitNumber, dto.UserName) = (signature.UnitNumber, GetUserName(signature.Signature.UserId));
            return dto;
        }

        /// <summary>The signer's form: the signature, its request and the employee's balances in the request's year.</summary>
        public async Task<PrepareVacationsRequestSignatureDto> PrepareVacationRequestSignature(long signID, double unitNumber, int branchId)
        {
            var request = await _vacationService.GetById((long)unitNumber);
            return new PrepareVacationsRequestSignatureDto
            {
                Signature = GetSignatureById(signID, branchId),
                VacationRequest = request,
                EmployeeBalance = _vacationService.GetEmployeeVacationBalance(request.EmployeeId, request.FromDate, request.FromDate, request.ToDate)
            };
        }

        /// <summary>
        /// A login of the client user whose turn it is accepts (1) or rejects (2). An acceptance
        /// passes the turn to the next step and mails its signer; the first step's acceptance is the
        /// department's, the last one's HR's, for every line. A rejection ends the request, or, of a
        /// cancellation, leaves the request standing.
        /// </summary>
        public void SaveSignature(CombinedVacationRequestSignatureDto dto)
        {
            var signature = _unitOfWork.CombinedVacationsRequestSignatureRepo.GetById(dto.SignatureId);
            if (signature == null || !_unitOfWork.WfCommenRepo.GetClientUserCodes(dto.UserId).Contains(signature.UserId) || signature.Turn != 0 || signature.Approved != 0 || (dto.Approved != 1 && dto.Approved != 2))
                throw new CustomException(PermissionRequestRes.MsgNotYourTurnToSign);
            var lines = _unitOfWork.CombinedVacationRequestRepo.GetUnit(_unitOfWork.CombinedVacationRequestRepo.GetById(signature.VacationRequestId).UnitNumber);
            (signature.Approved, signature.SignatureDate, signature.SignatureComment, signature.Turn) = (dto.Approved, dto.SignatureDate, dto.SignatureComment, 1);
            var next = lines[0].VacationRequestSignatures.Where(s => s.StepNumber > signature.StepNumber).OrderBy(s => s.StepNumber).FirstOrDefault();
            foreach (var line in lines)
            {
                if (dto.Approved == 2)
                {
                    bool cancellation = line.MainType == 1;
                    line.MainType = 0;
                    line.DepartmentApproval = line.Hrapproval = (byte)(cancellation ? 1 : 2);
                    continue;
                }
                if (signature.StepNumber == 1)
                    line.DepartmentApproval = 1;
                if (next == null)
                    line.Hrapproval = 1;
            }
            if (dto.Approved == 1 && next != null)
                next.Turn = 0;
            _unitOfWork.Commit();
            if (dto.Approved == 1 && next != null)
                MailSigner(GetEmployeeByUserType(null, 0, next.UserId), RequestType.CombinedVacation, lines[0].UnitNumber, lines[0].FromDate, dto.UserId);
        }
    }
}
