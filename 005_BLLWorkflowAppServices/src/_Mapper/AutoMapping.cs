using AutoMapper;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.RecruitRequests;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;

namespace BLL.Workflow._Mapper
{
    /// <summary>
    /// The maps between the DAL entities and the DTOs of Models.Workflow.
    /// </summary>
    public class AutoMapping : Profile
    {
        public AutoMapping()
        {
            // Request engine
            CreateMap<WfRequestType, WfRequestTypeDto>();
            CreateMap<WfMasterRequest, WfMasterRequestDto>().ReverseMap();
            CreateMap<WfMasterRequestsSignature, WfMasterRequestsSignatureDto>().ReverseMap();
            CreateMap<WfMasterRequestsFile, WfMasterRequestsFileDto>().ReverseMap();
            CreateMap<WfMasterRequestsCondition, MasterRequestsConditionDto>().ReverseMap();
            CreateMap<JobOfferRequest, JobOfferRequestDto>().ReverseMap();
        }
    }
}
