using AutoMapper;
using DAL.Workflow.Entities.Academic;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.General;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.Entities;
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

            // Common
            CreateMap<Academic_TrackType, AcademicTrackTypeDto>();
            CreateMap<SubContractGroup, SubContractGroupDto>();
            CreateMap<TimePermissionsKind, TimePermissionsKindDto>();
            CreateMap<TimePermissionsType, TimePermissionsTypeDto>();
            CreateMap<InsteadTimeSign, InsteadOFTimeSignDto>();
            CreateMap<WfTrack, WfTrackDto>().ForMember(d => d.TrackName, o => o.MapFrom(s => s.Name));
            CreateMap<DAL.Workflow.Entities.BasicData.Department, DepartmentDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            CreateMap<DAL.Workflow.Entities.BasicData.Section, SectionDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            CreateMap<DAL.Workflow.Entities.BasicData.Position, PositionDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            CreateMap<PartShift, PartShiftDto>();
            CreateMap<MissionPlace, MissionPlaceDto>();
            CreateMap<GeneralType, GeneralTypeDto>();
            CreateMap<VacationType, VacationTypeDto>();
            CreateMap<FingerPrintType, FingerPrintTypeDto>();
            CreateMap<BonusType, BonusTypeDto>();
            CreateMap<Employee, EmployeeDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName)).ForMember(d => d.Section, o => o.Ignore());
        }
    }
}
