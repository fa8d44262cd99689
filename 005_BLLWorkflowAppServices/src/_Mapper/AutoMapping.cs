using AutoMapper;
using DAL.Workflow.Entities.Academic;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.General;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.General;
using Models.Workflow.RecruitRequests.Dto;
using Models.Workflow;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Entities;

namespace BLL.Workflow._Mapper
{
    /// <summary>
    /// The maps between the DAL entities and the DTOs of Models.Workflow.
    /// </summary>
    public class AutoMapping : Profile
    {
        public AutoMapping()
        {
            CreateMap<CreateModify, CreateModifyDto>().ReverseMap();

            // Lookups
            CreateMap<Academic_ActivityType, AcademicActivityTypeDto>().ReverseMap();
            CreateMap<Academic_AgencyNature, AcademicAgencyNatureDto>().ReverseMap();
            CreateMap<Academic_AgencyType, AcademicAgencyTypeDto>().ReverseMap();
            CreateMap<Academic_AuthorOrder, AcademicAuthorOrderDto>().ReverseMap();
            CreateMap<LetterType, letterTypeDto>().ReverseMap();
            CreateMap<LetterAuthority, LetterAuthorityDto>().ReverseMap();
            CreateMap<GeneralRequestType, GeneralRequestTypeDto>().ReverseMap();
            CreateMap<KeepingType, KeepingTypeDto>().ReverseMap();
            CreateMap<LoanType, LoanTypeDto>().ReverseMap();
            CreateMap<LoanTypeDetials, LoanTypeDetialsDto>().ReverseMap().ForMember(d => d.LoanTypeDetialCode, o => o.Ignore());
            CreateMap<LoanTypeSplit, LoanTypeSplitDto>().ReverseMap().ForMember(d => d.LoanTypeSplitCode, o => o.Ignore());
            CreateMap<PositionTasks, PositionTasksDto>().ReverseMap();

            // General
            CreateMap<CircularsDecisionType, CircularsDecisionTypeDto>().ReverseMap();
            CreateMap<EmployeeRuleFilter, EmployeeRuleFilterDto>().ReverseMap();
            CreateMap<EmployeeRuleFilterDetail, EmployeeRuleFilterDetailDto>().ReverseMap();

            // Request engine
            CreateMap<WfRequestType, WfRequestTypeDto>();
            CreateMap<WfMasterRequest, WfMasterRequestDto>().ReverseMap();
            CreateMap<WfMasterRequestsSignature, WfMasterRequestsSignatureDto>().ReverseMap();
            CreateMap<WfMasterRequestsFile, WfMasterRequestsFileDto>().ReverseMap();
            CreateMap<WfMasterRequestsCondition, MasterRequestsConditionDto>().ReverseMap();
            CreateMap<JobOfferRequest, JobOfferRequestDto>().ReverseMap();

            // OverTime
            CreateMap<OverTimeType, OverTimeTypeDto>();
            CreateMap<Budget, BudgetDto>();
            CreateMap<OverTimeRequestDto, OverTimeRequest>().ForMember(d => d.OverTimeRequestId, o => o.MapFrom(s => s.OverTimeRequestId ?? 0));
            CreateMap<OverTimeRequestSignature, OverTimeRequestSignatureDto>();
            CreateMap<OverTimeSymphonyRequestSignature, OverTimeRequestSignatureDto>();
            CreateMap<OverTimeSymphonyRequestSignature, OverTimeSymphonyRequestSignatureDto>().ForMember(d => d.Request, o => o.Ignore());
            CreateMap<OverTimeSymphonyRequest, OverTimeSymphonyRequestDto>().ForMember(d => d.EmployeeName, o => o.MapFrom(s => s.Employee.Name))
                .ReverseMap().ForMember(d => d.Audit, o => o.Ignore()).ForMember(d => d.Signatures, o => o.Ignore()).ForMember(d => d.Employee, o => o.Ignore());
        }
    }
}
