/*
 * Holds the constructor and shared members of the partial OverTimeRequestAppService. It keeps the
 * unit of work and mapper passed in, and gives shorthand properties for the overtime data-access
 * objects. It also provides small null-check helpers and the query filter that narrows overtime
 * requests by user, department, division and system.
 */
using AutoMapper;
using DAL.Workflow;
using DAL.Workflow.AdministrativeRequests;
using DALTATO.ExtensionMethods;
using Models.Workflow.AdministrativeRequests.Dto;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public partial class OverTimeRequestAppService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public OverTimeRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// These properties read the unit of work on every access rather than caching, so they
        /// always return whatever object the unit of work currently exposes.
        /// </summary>
        private WF_A_OverTimeRequestsDA WF_A_OverTimeRequestsDA => _unitOfWork.WF_A_OverTimeRequestsDA;
        private WF_A_RecomendationDetailsDA WF_A_RecomendationDetailsDA => _unitOfWork.WF_A_RecomendationDetailsDA;
        private Administrative_OverTimeRequest_Repository Administrative_OverTimeRequest_Repository => _unitOfWork.Administrative_OverTimeRequest_Repository;

        /// <summary>The grid rows as the page shows them.</summary>
        private static readonly Expression<Func<OverTimeRequestGridDto, OverTimeRequestGridDto>> mapView = x => x;

        /// <summary>
        /// True for any non-empty string, so both null and "" count as missing.
        /// </summary>
        private static bool not_null(string value) => !string.IsNullOrEmpty(value);

        /// <summary>
        /// The struct overload covers nullable values such as int? or DateTime?, true only when a
        /// value is present.
        /// </summary>
        private static bool not_null<T>(T? value) where T : struct => value.HasValue;

        /// <summary>Every request (All 1) or the user's own, of the department, division and system when given.</summary>
        private static IQueryable<TWF_A_OverTimeRequests> checkIfNotRequestsCCAndUsers(IQueryable<TWF_A_OverTimeRequests> qry, int All, int? DepartmentID, int? DivisionID, long? UserID, string systemName)
            => qry.WhereIf(All != 1, x => x.UserID == UserID)
                .WhereIf(DepartmentID.HasValue, x => x.DepartmentID == DepartmentID)
                .WhereIf(DivisionID.HasValue, x => x.DivisionID == DivisionID)
                .WhereIf(!string.IsNullOrEmpty(systemName), x => x.SystemName == systemName);
    }
}
