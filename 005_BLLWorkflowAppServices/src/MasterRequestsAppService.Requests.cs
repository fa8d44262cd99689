using DAL.Workflow.Entities;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using Microsoft.EntityFrameworkCore;
using Models.Workflow;
using Models.Workflow.Resource;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices
{
    /// <summary>What the services of the request types share: search, read, save and remove a request with the detail row of its type.</summary>
    public partial class MasterRequestsAppService
    {
        private static Expression<Func<WfMasterRequest, bool>> HasDetail(Expression<Func<WfMasterRequest, object>> detail)
            => Expression.Lambda<Func<WfMasterRequest, bool>>(Expression.NotEqual(detail.Body, Expression.Constant(null, detail.Body.Type)), detail.Parameters);

        /// <summary>The requests of the type (those with its detail row) of the search's creator, employee and main type, newest first, one page.</summary>
        protected PagingResult<TDto> SearchRequests<TDto>(RequestSearchDto search, Expression<Func<WfMasterRequest, object>> detail)
        {
            var page = _unitOfWork.MasterRequestRepo.GetAll().AsNoTracking().Include(detail).Where(HasDetail(detail))
                .WhereIf(search.SrchUserId > 0, p => p.CreatedBy == search.SrchUserId)
                .WhereIf(search.SrchEmployeeId.HasValue, p => p.EmployeeCode == search.SrchEmployeeId)
                .WhereIf(search.SrchMainType.HasValue, p => p.MainType == search.SrchMainType)
                .OrderByDescending(p => p.MasterRequestCode).ToPagingResult(search.PagingRequest);
            return new PagingResult<TDto> { Items = _mapper.Map<List<TDto>>(page.Items), Count = page.Count };
        }

        /// <summary>The request of the type with its detail row and files, and its signatures when asked.</summary>
        protected WfMasterRequest GetRequest(int id, Expression<Func<WfMasterRequest, object>> detail, bool withSignatures = true)
        {
            var query = _unitOfWork.MasterRequestRepo.GetAll().AsNoTracking().Include(detail).Include(p => p.WfMasterRequestsFiles).AsQueryable();
            if (withSignatures)
                query = query.Include(p => p.WfMasterRequestsSignatures);
            return query.Where(HasDetail(detail)).FirstOrDefault(p => p.MasterRequestCode == id)
                ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
        }

        /// <summary>Adds the request (it has no code yet) or edits it, then saves it with its detail row.</summary>
        protected Task SaveRequest(WfMasterRequestDto dto, Func<WfMasterRequest, object> detail)
        {
            List<EmployeeDto> lstMailAddresses;
            var isEdit = dto.MasterRequestCode.GetValueOrDefault() != 0;
            var entity = isEdit ? Edit(dto, out lstMailAddresses) : Add(dto, out lstMailAddresses);
            CommitRequest(dto, entity, isEdit ? detail(entity) : null, lstMailAddresses);
            return Task.CompletedTask;
        }

        /// <summary>Saves the added or edited request (and the edited detail row), then mails its first signer.</summary>
        protected void CommitRequest(WfMasterRequestDto dto, WfMasterRequest entity, object editedDetail, List<EmployeeDto> lstMailAddresses)
        {
            if (editedDetail != null)
                _unitOfWork.MasterRequestRepo.EditRequestDetail(editedDetail);
            _unitOfWork.Commit();
            var isEdit = dto.MasterRequestCode.GetValueOrDefault() != 0;
            dto.MasterRequestCode = entity.MasterRequestCode;
            CheckAndSendEmail(dto, lstMailAddresses, isEdit ? dto.ModifiedBy.GetValueOrDefault() : dto.CreatedBy);
        }

        /// <summary>Removes the request of the type under the engine's rules: by its creator, before anyone has signed.</summary>
        protected async Task RemoveRequest(int id, int actionBy, Expression<Func<WfMasterRequest, object>> detail)
        {
            await Remove(GetRequest(id, detail), actionBy);
            _unitOfWork.Commit();
        }
    }
}
