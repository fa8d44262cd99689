using AutoMapper;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DALTATO.Exceptions;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.Resource;
using SharedKernel.Global;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    /// <summary>What the resignation and disclaimer services share: a track's signers, names in the caller's language, mail.</summary>
    public class ResignationRequestFunctions : WFCommonRequestFunctions
    {
        protected readonly IUnitOfWork _unitOfWork;
        protected readonly IMapper _mapper;

        public ResignationRequestFunctions(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// The signers of the track's steps in the section, in step order, with the turn each
        /// starts with: on an ordered track only the first has the turn (0), the others wait (2);
        /// on an unordered one all have it. A step with no active user fails unless skippable.
        /// </summary>
        protected List<(EmployeeDto User, int UserTypeId, int Turn)> TrackSigners(int trackId, string sectionCode)
        {
            var track = _unitOfWork.TrackRepo.GetById(trackId);
            var signers = new List<(EmployeeDto User, int UserTypeId, int Turn)>();
            foreach (var step in track.WfTrackDetails.Where(p => p.UserTypeId != (int)UserType.InfoThisPerson).OrderBy(p => p.StepNumber))
            {
                var user = GetEmployeeByUserType(_unitOfWork.EmployeeRepo.GetEmployeeTypeBySection(step.UserTypeId, step.UserId, sectionCode), step.UserTypeId, step.UserId);
                if (user == null || user.Active == 0)
                {
                    if (step.Skippable)
                        continue;
                    throw new CustomException(string.Format(ValidationMessageRes.MsgEmployeeInTrackNotFound, GetUserTypeName(step.UserTypeId)));
                }
                signers.Add((user, step.UserTypeId, !track.IsOrdered || signers.Count == 0 ? 0 : 2));
            }
            return signers;
        }

        protected static string Name(string arabicName, string name) => AppConfiguration.CurrentLanguage == Languages.Arabic ? arabicName : name;

        protected static string StatusName(WfRequestStatus status) => Name(status?.RequestStatusName, status?.RequestStatusNameEn);

        protected ResignationRequestSignatureDto ToSignatureDto(ResignationRequestSignature signature)
        {
            var dto = _mapper.Map<ResignationRequestSignatureDto>(signature);
            dto.UserName = Name(signature.SecurityUserNavigation?.Arabic_Name, signature.SecurityUserNavigation?.Name);
            dto.EmployeeName = Name(signature.ResignationRequestNavigation?.EmployeesCodeNavigation?.ArabicName, signature.ResignationRequestNavigation?.EmployeesCodeNavigation?.Name);
            dto.ApprovalName = StatusName(signature.WFRequestStatusNavigation);
            return dto;
        }

        /// <summary>Mails the users that request requestNo of the type awaits them.</summary>
        protected void Mail(RequestType requestType, int requestNo, DateTime? requestDate, List<EmployeeDto> users, int actionBy)
            => CheckAndSendEmail(new WfMasterRequestDto { RequestTypeCode = (int)requestType, MasterRequestNo = requestNo, RequestDate = requestDate }, users, actionBy);
    }
}
