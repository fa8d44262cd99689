/*
 * Serves general request types through the generic lookup service and adds two filtered lists: one
 * of types that carry a track code and one of active types, each mapped to DTOs.
 */
using System.Linq;
using System.Collections.Generic;
using AutoMapper;
using BLL.Workflow._IAppServices.BasicData;
using DAL.Workflow;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.IRepositories;
using Models.Workflow.BasicData.Dto;

namespace BLL.Workflow.AppServices.BasicData
{
    public class GeneralRequestTypeAppService : LookupAppService<GeneralRequestType, GeneralRequestTypeDto>, IGeneralRequestTypeAppService
    {
        public GeneralRequestTypeAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        protected override IRepository<GeneralRequestType> Repo => _unitOfWork.GeneralRequestTypeRepo;

        /// <summary>
        /// The request types that have a track, with it.
        /// </summary>
        public List<GeneralRequestTypeDto> GetRequestTypeTrack()
        {
            // ToList runs the filter before mapping, so AutoMapper works on loaded entities; types
            // with a null TrackCode are left out, and no match yields an empty list.
            return _mapper.Map<List<GeneralRequestTypeDto>>(Repo.GetAll().Where(p => p.TrackCode != null).ToList());
        }

        public List<GeneralRequestTypeDto> GetGeneralRequestTypeActive()
        {
            // Only rows whose IsActive flag is true are kept; this filter ignores TrackCode, so an
            // active type without a track still appears here.
            return _mapper.Map<List<GeneralRequestTypeDto>>(Repo.GetAll().Where(p => p.IsActive).ToList());
        }
    }
}
