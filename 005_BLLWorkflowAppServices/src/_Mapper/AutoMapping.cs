/*
 * Registers, in one AutoMapper profile, the maps between the workflow entities and models and the
 * DTOs the services return. ReverseMap adds the opposite direction. ForMember calls placed after
 * it configure that reverse map, mostly to leave keys, navigations and child collections untouched
 * when a DTO is mapped onto an entity. A map without ReverseMap works in one direction only.
 * Several maps flatten a navigation's name into a flat member, or fill members whose names differ
 * from the source's.
 */
using AutoMapper;
using DAL.Workflow.Entities.Academic;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.General;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.Entities;
using DAL.Workflow.Models;
using DAL.Workflow.Entities.AdministrativeRequests;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.General;
using Models.Workflow.RecruitRequests.Dto;
using Models.Workflow;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Entities;

using DAL.Workflow.Entities.AdministrativeRequests;
using Models.Workflow.AdministrativeRequests.Dto;

namespace BLL.Workflow._Mapper
{
    /// <summary>
    /// The maps between the DAL entities and the DTOs of Models.Workflow.
    /// </summary>
    public class AutoMapping : Profile
    {
        /// <summary>
        /// The maps used as bases by IncludeBase and IncludeMembers further down are declared in
        /// this same constructor.
        /// </summary>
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
            // The ForMember after ReverseMap configures the DTO-to-entity direction.
            // LoanTypeDetialCode is left as the destination has it, so a new entity keeps the
            // default value and an existing one keeps its own key. The split map that follows does
            // the same for LoanTypeSplitCode.
            CreateMap<LoanTypeDetials, LoanTypeDetialsDto>().ReverseMap().ForMember(d => d.LoanTypeDetialCode, o => o.Ignore());
            CreateMap<LoanTypeSplit, LoanTypeSplitDto>().ReverseMap().ForMember(d => d.LoanTypeSplitCode, o => o.Ignore());
            CreateMap<PositionTasks, PositionTasksDto>().ReverseMap();

            // General
            CreateMap<CircularsDecisionType, CircularsDecisionTypeDto>().ReverseMap();
            CreateMap<EmployeeRuleFilter, EmployeeRuleFilterDto>().ReverseMap();
            CreateMap<EmployeeRuleFilterDetail, EmployeeRuleFilterDetailDto>().ReverseMap();
            // One-way: these models map to DTOs only, and mapping back would throw for lack of a
            // map.
            CreateMap<EmployeeFingerAreaPointModel, EmployeeFingerAreaPointDto>();
            CreateMap<FingerPrintInProjectModel, FingerPrintInProjectDto>().ReverseMap();
            // Unlike the in-project map above it, this one runs from the DTO to the model only.
            CreateMap<FingerPrintOutProjectDto, FingerPrintOutProjectModel>();
            CreateMap<FingerAreaProject, FingerAreaProjectFAPDto>().ReverseMap();
            CreateMap<FingerAreaUnit, FingerAreaUnitFAPDto>().ReverseMap();

            // Request engine
            CreateMap<WfRequestType, WfRequestTypeDto>();
            CreateMap<WfMasterRequest, WfMasterRequestDto>().ReverseMap();
            CreateMap<WfMasterRequestsSignature, WfMasterRequestsSignatureDto>().ReverseMap();
            CreateMap<WfMasterRequestsFile, WfMasterRequestsFileDto>().ReverseMap();
            CreateMap<WfMasterRequestsCondition, MasterRequestsConditionDto>().ReverseMap();
            CreateMap<JobOfferRequest, JobOfferRequestDto>().ReverseMap();

            // Recruit
            CreateMap<NewEmployeesRequest, NewEmployeesRequestDto>().ReverseMap().ForMember(d => d.NewEmployeesRequestSignatures, o => o.Ignore());
            // UserName is flattened from the signing user's navigation; the expression form of
            // MapFrom yields null instead of throwing when UserCodeNavigation is not loaded.
            CreateMap<NewEmployeesRequestSignature, NewEmployeesRequestSignatureDto>().ForMember(d => d.UserName, o => o.MapFrom(s => s.UserCodeNavigation.Name));
            // The documents, conditions and keeping lists stay unset on the DTO;
            // INewHireRequestAppService exposes them through GetDocumentsFilesRead,
            // GetNewHirePositionCondition and GetKeepingHireRequest.
            CreateMap<NewHireRequest, NewHireRequestDto>().ForMember(d => d.NewHireRequestDocuments, o => o.Ignore())
                .ForMember(d => d.NewHireRequestConditions, o => o.Ignore()).ForMember(d => d.NewHireRequestKeepings, o => o.Ignore());
            CreateMap<NewHireRequestSignature, NewHireRequestSignatureDto>();
            // Requests
            CreateMap<ChangeSectionDepartRequest, ChangeSectionDepartRequestDto>().ReverseMap();
            CreateMap<EmployeeDelegationRequest, EmployeeDelegationRequestDto>().ReverseMap();
            CreateMap<IntroductionletterRequest, IntroductionletterRequestDto>().ReverseMap();
            CreateMap<WfManpowerBudgetRequest, WfManpowerBudgetRequestDto>().ReverseMap();
            CreateMap<HireCandidateRequest, HireCandidateRequestDto>().ReverseMap();
            CreateMap<ReimbursementRequest, ReimbursementRequestDto>().ReverseMap();
            CreateMap<ScholarshipRequest, ScholarshipRequestDto>().ReverseMap();
            CreateMap<ResidenceRequest, ResidenceRequestDto>().ReverseMap();
            CreateMap<LetterAuthentication, LetterAuthenticationDto>();
            CreateMap<ResidenceType, ResidenceTypeDto>();
            CreateMap<TypeResidencyFee, TypeResidencyFeeDto>();
            CreateMap<ResidencyFeesNationality, ResidencyFeesNationalityDto>();
            // IncludeBase makes these three output maps reuse every member rule of WfMasterRequest
            // to WfMasterRequestDto, so the base members need not be repeated.
            CreateMap<WfMasterRequest, WfReimbursementRequestSaveDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<WfMasterRequest, WfHireCandidateRequestOutPutDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<WfMasterRequest, WfResidenceRequestOutPutDto>().IncludeBase<WfMasterRequest, WfMasterRequestDto>();
            // IncludeMembers fills any grid member not found on WfMasterRequest from its
            // WF_ManpowerBudgetRequestNavigations member, using the map that follows.
            CreateMap<WfMasterRequest, ManpowerBudgetRequestOutPutGridDto>().IncludeMembers(s => s.WF_ManpowerBudgetRequestNavigations);
            // MemberList.None stops configuration validation from reporting grid members this
            // source lacks, since the master request supplies the rest.
            CreateMap<WfManpowerBudgetRequest, ManpowerBudgetRequestOutPutGridDto>(MemberList.None);
            // Same pattern as the manpower-budget grid, taking the missing members from
            // HireCandidateRequestNavigations.
            CreateMap<WfMasterRequest, HireCandidateRequestOutPutGridDto>().IncludeMembers(s => s.HireCandidateRequestNavigations);
            CreateMap<HireCandidateRequest, HireCandidateRequestOutPutGridDto>(MemberList.None);
            // Resign
            CreateMap<ResignationRequest, ResignationRequestDto>();
            CreateMap<ResignationRequest, ResignationRequestDetailsDto>();
            CreateMap<ResignationRequestSignature, ResignationRequestSignatureDto>();
            CreateMap<DisclaimerRequestSignature, DisclaimerSignatureDto>();
            // Converts the RequestSearchDto that most listings take into RequestSearchModel, the
            // type IFingerPrintInOutProjectAppService pages by.
            CreateMap<RequestSearchDto, RequestSearchModel>();
            // Attendance
            CreateMap<PermissionRequest, PermissionRequestDto>().ReverseMap().ForMember(d => d.PermissionRequestSignatures, o => o.Ignore());
            // The type's English and Arabic names are flattened from PermissionType;
            // IncludeAllDerived carries these two rules over to maps between types derived from
            // this pair.
            CreateMap<PermissionRequest, PermissionRequestDetailsDto>().ForMember(d => d.PermissionTypeName, o => o.MapFrom(s => s.PermissionType.Name))
                .ForMember(d => d.PermissionTypeArabicName, o => o.MapFrom(s => s.PermissionType.Arabic_Name)).IncludeAllDerived();
            CreateMap<PermissionRequest, PermissionCustomDetailDto>();
            CreateMap<PermissionRequest, PermissionReqDetailEmpInfoDto>();
            CreateMap<PermissionRequestSignature, PermissionRequestSignatureDto>();
            CreateMap<TimePermissionsType, TimePermissionsTypeDto>();
            // On the way back to the entity, the signature collection and the VacationType
            // navigation are left as they are.
            CreateMap<VacationRequest, CombinedVacationRequestDto>().ReverseMap()
                .ForMember(d => d.VacationRequestSignatures, o => o.Ignore()).ForMember(d => d.VacationType, o => o.Ignore());
            // An explicit rule maps Pyear onto PYear, and the vacation type's name is flattened.
            CreateMap<VacationRequest, CombinedVacationsRequestDetailDto>().ForMember(d => d.PYear, o => o.MapFrom(s => s.Pyear))
                .ForMember(d => d.VacationTypeName, o => o.MapFrom(s => s.VacationType.Name));
            CreateMap<VacationRequestSignature, CombinedVacationRequestSignatureDto>();
            CreateMap<EmailTemplate, EmailTemplateDto>();
            // OverTime
            CreateMap<OverTimeType, OverTimeTypeDto>();
            CreateMap<Budget, BudgetDto>();
            // A null OverTimeRequestId becomes 0 on the entity: null gives 0, while 15 stays 15.
            CreateMap<OverTimeRequestDto, OverTimeRequest>().ForMember(d => d.OverTimeRequestId, o => o.MapFrom(s => s.OverTimeRequestId ?? 0));
            CreateMap<OverTimeRequestSignature, OverTimeRequestSignatureDto>();
            // Symphony signatures map to two DTO types, and the destination type asked for picks
            // the map; the second map leaves Request unset.
            CreateMap<OverTimeSymphonyRequestSignature, OverTimeRequestSignatureDto>();
            CreateMap<OverTimeSymphonyRequestSignature, OverTimeSymphonyRequestSignatureDto>().ForMember(d => d.Request, o => o.Ignore());
            // EmployeeName is flattened from Employee; the reverse map leaves Audit, Signatures
            // and Employee as the entity already has them.
            CreateMap<OverTimeSymphonyRequest, OverTimeSymphonyRequestDto>().ForMember(d => d.EmployeeName, o => o.MapFrom(s => s.Employee.Name))
                .ReverseMap().ForMember(d => d.Audit, o => o.Ignore()).ForMember(d => d.Signatures, o => o.Ignore()).ForMember(d => d.Employee, o => o.Ignore());
            // Common
            CreateMap<Academic_TrackType, AcademicTrackTypeDto>();
            CreateMap<SubContractGroup, SubContractGroupDto>();
            CreateMap<TimePermissionsKind, TimePermissionsKindDto>();
            CreateMap<InsteadTimeSign, InsteadOFTimeSignDto>();
            // The track's Name fills TrackName.
            CreateMap<WfTrack, WfTrackDto>().ForMember(d => d.TrackName, o => o.MapFrom(s => s.Name));
            // Fully qualified names pin these maps to the BasicData entities; each DTO's
            // Arabic_Name is filled from the differently named ArabicName.
            CreateMap<DAL.Workflow.Entities.BasicData.Department, DepartmentDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            CreateMap<DAL.Workflow.Entities.BasicData.Section, SectionDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            CreateMap<DAL.Workflow.Entities.BasicData.Position, PositionDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            CreateMap<PartShift, PartShiftDto>();
            CreateMap<MissionPlace, MissionPlaceDto>();
            CreateMap<GeneralType, GeneralTypeDto>();
            CreateMap<VacationType, VacationTypeDto>();
            CreateMap<FingerPrintType, FingerPrintTypeDto>();
            CreateMap<BonusType, BonusTypeDto>();
            // Arabic_Name is filled from ArabicName here too, and Section on EmployeeDto stays
            // unset.
            CreateMap<Employee, EmployeeDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName)).ForMember(d => d.Section, o => o.Ignore());
            CreateMap<DAL.Workflow.Entities.AdministrativeRequests.EmployeeDataType, Models.Workflow.AdministrativeRequests.Dto.EmployeeDataTypeDto>();
            CreateMap<Bank, Models.Workflow.AdministrativeRequests.Dto.BankDto>();
            CreateMap<MaritalStatus, Models.Workflow.AdministrativeRequests.Dto.MaritalStatusDto>();
            CreateMap<DAL.Workflow.Entities.AdministrativeRequests.OverTimeType, OverTimeTypeDto>();
            CreateMap<WfCostCenter, CostCenterDto>();
            // WfCostCenter maps to two DTO types, one of them in the financial-requests namespace;
            // the destination asked for picks the map.
            CreateMap<WfCostCenter, Models.Workflow.FinancialRequests.Dto.WfCostCenterDto>();
            CreateMap<PromotionReason, PromotionReasonDto>();
            CreateMap<DAL.Workflow.Entities.BasicData.Location, LocationDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            // Besides the Arabic_Name rule, Departments on DivisionDto stays unset.
            CreateMap<Division, DivisionDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName)).ForMember(d => d.Departments, o => o.Ignore());
            CreateMap<Levels, LevelDto>();
            CreateMap<FactorType, FactorTypeDto>();
            CreateMap<Basis, BasisDto>();
            CreateMap<MaintenanceType, Models.Workflow.AdministrativeRequests.Dto.MaintenanceTypeDto>();
            CreateMap<Direction, Models.Workflow.AdministrativeRequests.Dto.DirectionDto>();
            CreateMap<VehicleType, Models.Workflow.AdministrativeRequests.Dto.VehicleTypeDto>();
            CreateMap<DAL.Workflow.Entities.AdministrativeRequests.ResignationReason, Models.Workflow.AdministrativeRequests.Dto.ResignationReasonDto>();
            // Besides TypeResidencyFeeDto above, fees also map to TypeResidencyFeesDto.
            CreateMap<DAL.Workflow.Entities.AdministrativeRequests.TypeResidencyFee, Models.Workflow.AdministrativeRequests.Dto.TypeResidencyFeesDto>();
            CreateMap<DAL.Workflow.Entities.AdministrativeRequests.ResidenceType, Models.Workflow.AdministrativeRequests.Dto.ResidenceTypeDto>();
            CreateMap<RelativeType, RelativeTypeDto>();
            CreateMap<DAL.Workflow.Entities.AdministrativeRequests.MedicalInsuranceRequestStatus, Models.Workflow.AdministrativeRequests.Dto.MedicalInsuranceRequestStatusDto>();
            CreateMap<DAL.Workflow.Entities.FinancialRequests.FinancialPaymentType, Models.Workflow.FinancialRequests.Dto.FinancialPaymentTypeDto>();
            CreateMap<EmailNotificationLog, EmailNotificationLogDto>();
            // A same-type map lets Map produce a new instance of the same type with its members
            // copied; the same holds for the same-type maps after it and under Common2.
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
            // Common2
            CreateMap<WfRequestTypeDto, WfRequestTypeDto>();
            CreateMap<Models.Workflow.RecruitRequests.Dto.NewJobRequestConditionDto, Models.Workflow.RecruitRequests.Dto.NewJobRequestConditionDto>();
            // Condition categories map one way, to DTOs.
            CreateMap<ConditionCategory, ConditionCategoryDto>();
        }
    }
}
