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
            CreateMap<DAL.Workflow.Entities.AdministrativeRequests.EmployeeDataType, Models.Workflow.AdministrativeRequests.Dto.EmployeeDataTypeDto>();
            CreateMap<Bank, Models.Workflow.AdministrativeRequests.Dto.BankDto>();
            CreateMap<MaritalStatus, Models.Workflow.AdministrativeRequests.Dto.MaritalStatusDto>();
            CreateMap<DAL.Workflow.Entities.AdministrativeRequests.OverTimeType, OverTimeTypeDto>();
            CreateMap<WfCostCenter, CostCenterDto>();
            CreateMap<WfCostCenter, Models.Workflow.FinancialRequests.Dto.WfCostCenterDto>();
            CreateMap<PromotionReason, PromotionReasonDto>();
            CreateMap<DAL.Workflow.Entities.BasicData.Location, LocationDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            CreateMap<Division, DivisionDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName)).ForMember(d => d.Departments, o => o.Ignore());
            CreateMap<Levels, LevelDto>();
            CreateMap<FactorType, FactorTypeDto>();
            CreateMap<Basis, BasisDto>();
            CreateMap<MaintenanceType, Models.Workflow.AdministrativeRequests.Dto.MaintenanceTypeDto>();
            CreateMap<Direction, Models.Workflow.AdministrativeRequests.Dto.DirectionDto>();
            CreateMap<VehicleType, Models.Workflow.AdministrativeRequests.Dto.VehicleTypeDto>();
            CreateMap<DAL.Workflow.Entities.AdministrativeRequests.ResignationReason, Models.Workflow.AdministrativeRequests.Dto.ResignationReasonDto>();
            CreateMap<DAL.Workflow.Entities.AdministrativeRequests.TypeResidencyFee, Models.Workflow.AdministrativeRequests.Dto.TypeResidencyFeesDto>();
            CreateMap<DAL.Workflow.Entities.AdministrativeRequests.ResidenceType, Models.Workflow.AdministrativeRequests.Dto.ResidenceTypeDto>();
            CreateMap<RelativeType, RelativeTypeDto>();
            CreateMap<DAL.Workflow.Entities.AdministrativeRequests.MedicalInsuranceRequestStatus, Models.Workflow.AdministrativeRequests.Dto.MedicalInsuranceRequestStatusDto>();
            CreateMap<DAL.Workflow.Entities.FinancialRequests.FinancialPaymentType, Models.Workflow.FinancialRequests.Dto.FinancialPaymentTypeDto>();
            CreateMap<EmailNotificationLog, EmailNotificationLogDto>();
            CreateMap<WfRequestTypeModel, WfRequestTypeModel>();
            CreateMap<EmployeeGradesDto, EmployeeGradesDto>();
            CreateMap<Foundation, Models.Workflow.FinancialRequests.Dto.FoundationDto>();
            CreateMap<Airline, AirlineDto>();
            CreateMap<AirTicketCondition, Models.Workflow.AdministrativeRequests.Dto.AirTicketConditionDto>();
            CreateMap<DAL.Workflow.Entities.AdministrativeRequests.SaveAirTicket, Models.Workflow.AdministrativeRequests.Dto.SaveAirTicketDto>();
            CreateMap<HRStatus, HRStatusDto>();
            CreateMap<SecurityPrivilege, SecurityPrivilegeDto>();
            CreateMap<JobType, Models.Workflow.RecruitRequests.Dto.JobTypeDto>();
            CreateMap<Currency, Models.Workflow.RecruitRequests.Dto.CurrencyDto>();
            CreateMap<LabelsName, Models.Workflow.Employees.Dto.LabelsNameDto>();
        }
    }
}
