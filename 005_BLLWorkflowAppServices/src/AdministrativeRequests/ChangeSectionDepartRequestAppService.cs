/*
 * Serves one request type through MasterRequestsAppService. Every query, save and removal passes
 * the shared routines a selector for ChangeSectionDepartRequestNavigations, so they work on this
 * type's child rows.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using SharedKernel.Global.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class ChangeSectionDepartRequestAppService : MasterRequestsAppService, IChangeSectionDepartRequestAppService
    {
        private readonly IMapper _mapper;

        /// <summary>
        /// The mapper is passed to the base and also kept in _mapper for the Map calls below.
        /// </summary>
        public ChangeSectionDepartRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _mapper = mapper;
        }

        public PagingResult<WfMasterRequestDto> GetAll(RequestSearchDto search) => SearchRequests<WfMasterRequestDto>(search, p => p.ChangeSectionDepartRequestNavigations);

        public WfMasterRequestDto GetDetails(int id) => _mapper.Map<WfMasterRequestDto>(GetRequest(id, p => p.ChangeSectionDepartRequestNavigations));

        /// <summary>
        /// Differs from GetDetails only in passing false as GetRequest's third argument.
        /// </summary>
        public WfMasterRequestDto GetWithOutSigById(int id) => _mapper.Map<WfMasterRequestDto>(GetRequest(id, p => p.ChangeSectionDepartRequestNavigations, false));

        /// <summary>
        /// Returns the same result as GetDetails.
        /// </summary>
        public WfMasterRequestDto GetById(int id) => GetDetails(id);

        public override WfMasterRequest Add(WfMasterRequestDto dto, out List<EmployeeDto> lstMailAddresses, bool cantAddOtherReqWhenHavePending = false)
        {
            // The base Add must run first, because it builds the entity and fills
            // lstMailAddresses, and CommitRequest needs both. Passing null means the new request
            // has no earlier child rows.
            var entity = base.Add(dto, out lstMailAddresses, cantAddOtherReqWhenHavePending);
            CommitRequest(dto, entity, null, lstMailAddresses);
            return entity;
        }

        public override WfMasterRequest Edit(WfMasterRequestDto dto, out List<EmployeeDto> lstMailAddresses, bool cantAddOtherReqWhenHavePending = false)
        {
            var entity = base.Edit(dto, out lstMailAddresses, cantAddOtherReqWhenHavePending);
            // On edit, the entity's existing ChangeSectionDepartRequestNavigations go to
            // CommitRequest in place of the null that Add passes.
            CommitRequest(dto, entity, entity.ChangeSectionDepartRequestNavigations, lstMailAddresses);
            return entity;
        }

        public Task Remove(int id, int actionBy) => RemoveRequest(id, actionBy, p => p.ChangeSectionDepartRequestNavigations);
    }
}
