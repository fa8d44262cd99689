/*
 * Serves residence requests. Reads, saves and deletes go through the MasterRequestsAppService
 * helpers with the selector p => p.ResidenceRequestNavigations. The lookups, the employee picker,
 * the print data and the payment number work directly on the unit-of-work repositories.
 * GetDetailsWithNavigation builds on GetDetails and then looks up the residence and fee type
 * names, and GetById returns GetDetails. GetDetails, the print data and the payment change compute
 * synchronously and wrap their results with Task.FromResult.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Enums;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class ResidenceRequestAppService : MasterRequestsAppService, IResidenceRequestAppService
    {
        private readonly IMapper _mapper;
        /// <summary>
        /// Used for the direct repository reads below and for the commit of the payment number.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public ResidenceRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public PagingResult<WfMasterRequestDto> GetAll(RequestSearchDto search) => SearchRequests<WfMasterRequestDto>(search, p => p.ResidenceRequestNavigations);

        /// <summary>
        /// GetRequest runs synchronously; Task.FromResult only lets callers await the mapped
        /// result.
        /// </summary>
        public Task<WfResidenceRequestOutPutDto> GetDetails(int id) => Task.FromResult(_mapper.Map<WfResidenceRequestOutPutDto>(GetRequest(id, p => p.ResidenceRequestNavigations)));

        /// <summary>The request with the names of its residence and fee types.</summary>
        public async Task<WfResidenceRequestOutPutDto> GetDetailsWithNavigation(int id)
        {
            var dto = await GetDetails(id);
            // The residence type name is null when the code matches no type. The fee name is
            // looked up only when a fee type code is present; otherwise it keeps its mapped value.
            dto.ResidenceTypeName = _unitOfWork.ResidenceTypeRepo.GetById(dto.ResidenceRequestNavigations.ResidenceTypeCode)?.Name;
            if (dto.ResidenceRequestNavigations.TypeResidencyFeeCode.HasValue)
                dto.TypeResidencyFeeName = _unitOfWork.TypeResidencyFeeRepo.GetById(dto.ResidenceRequestNavigations.TypeResidencyFeeCode.Value)?.Name;
            return dto;
        }

        public WfResidenceRequestOutPutDto GetWithOutSigById(int id) => _mapper.Map<WfResidenceRequestOutPutDto>(GetRequest(id, p => p.ResidenceRequestNavigations, false));

        public Task<WfResidenceRequestOutPutDto> GetById(int id) => GetDetails(id);

        public Task Add(WfResidenceRequestSaveDto dto) => SaveRequest(dto, p => p.ResidenceRequestNavigations);

        public Task Edit(WfResidenceRequestSaveDto dto) => SaveRequest(dto, p => p.ResidenceRequestNavigations);

        public Task Remove(int id, int actionBy) => RemoveRequest(id, actionBy, p => p.ResidenceRequestNavigations);

        /// <summary>The employees of the division (section) with a track for the residence type, whom the user may request for.</summary>
        public List<EmployeeDto> GetEmployeeByDivisionAndResidenceType(int actionBy, SearchEmployeeResidenceDto search)
        {
            // Selects employees who have a residence-request track for this residence type. The
            // query stays deferred, with no ToList, so its Contains becomes part of the employee
            // query below.
            var withTrack = _unitOfWork.WfEmployeeTrackRepo.GetAll()
                .Where(p => p.RequestTypeId == (int)WfRequestTypeEnum.ResidenceRequest && p.OtherTypeCode == search.ResidenceTypeCode).Select(p => p.EmployeeCode);
            // The database query ends at the first ToList, and the privilege check then runs in
            // memory, one CheckEmployeePrivilageRequest call per tracked employee of the section
            // in EmployeeCode order. A section with 40 tracked employees therefore makes 40 calls.
            return _unitOfWork.EmployeeRepo.GetAll().Where(p => p.SectionCode == search.DivisionCode && withTrack.Contains(p.EmployeeCode)).OrderBy(p => p.EmployeeCode).ToList()
                .Where(p => _unitOfWork.WfCommenRepo.CheckEmployeePrivilageRequest(actionBy, new List<int> { p.EmployeeCode }, ConnectionManager.CountryCode, 1))
                .Select(p => new EmployeeDto { EmployeeCode = p.EmployeeCode, Name = p.Name, Arabic_Name = p.ArabicName }).ToList();
        }

        public List<ResidenceTypeDto> GetResidenceType() => _mapper.Map<List<ResidenceTypeDto>>(_unitOfWork.ResidenceTypeRepo.GetAll().ToList());

        public List<TypeResidencyFeeDto> GetTypeResidencyFee() => _mapper.Map<List<TypeResidencyFeeDto>>(_unitOfWork.TypeResidencyFeeRepo.GetAll().ToList());

        public int? GetTrackForResidenceType(int employeeCode, int residenceTypeCode)
            => _unitOfWork.WfCommenRepo.GetOtherEmployeeTrack(employeeCode, residenceTypeCode, (int)WfRequestTypeEnum.ResidenceRequest);

        /// <summary>What the printed request shows: its number and date, the employee, the residence type, the fee and its payment number.</summary>
        public Task<ResidenceTypesAndRequestPrintDto> GetResidenceTypeAndRequestPrint(int requestId)
        {
            // Passes false as GetRequest's third argument, as GetWithOutSigById does.
            var request = GetRequest(requestId, p => p.ResidenceRequestNavigations, false);
            var detail = request.ResidenceRequestNavigations;
            // A request with no EmployeeCode is printed for the employee of the user who created
            // it.
            var employeeCode = request.EmployeeCode ?? _unitOfWork.WfCommenRepo.GetEmployeeCodeByUserCode(request.CreatedBy);
            // Names are null when their codes match no record. Fee is null when the request has no
            // fee type or the type is not found.
            return Task.FromResult(new ResidenceTypesAndRequestPrintDto
            {
                MasterRequestNo = request.MasterRequestNo,
                RequestDate = request.RequestDate,
                EmployeeCode = employeeCode,
                EmployeeName = _unitOfWork.EmployeeRepo.GetById(employeeCode)?.Name,
                ResidenceTypeName = _unitOfWork.ResidenceTypeRepo.GetById(detail.ResidenceTypeCode)?.Name,
                Fee = detail.TypeResidencyFeeCode.HasValue ? _unitOfWork.TypeResidencyFeeRepo.GetById(detail.TypeResidencyFeeCode.Value)?.Fee : null,
                PaymentNo = detail.PaymentNo
            });
        }

        public List<ResidencyFeesNationalityDto> ResidencyFeesNationalitiesEstablishment() => _mapper.Map<List<ResidencyFeesNationalityDto>>(_unitOfWork.ResidencyFeesNationalityRepo.GetAll().ToList());

        /// <summary>Records the payment number of the request's fee; false when there is no such residence request.</summary>
        public Task<bool> ChangeResidenceRequestPaymentNo(int requestId, string paymentNo)
        {
            // Hands the service's LogData to the unit of work before the commit, as the
            // resignation save paths do.
            _unitOfWork.LogData = LogData;
            // The record is looked up by requestId on ResidenceRequestRepo. A miss returns false
            // instead of throwing, so the caller decides how to report it.
            var detail = _unitOfWork.ResidenceRequestRepo.GetById(requestId);
            if (detail == null)
                return Task.FromResult(false);
            // Replaces any earlier payment number with the value given.
            detail.PaymentNo = paymentNo;
            _unitOfWork.Commit();
            return Task.FromResult(true);
        }
    }
}
