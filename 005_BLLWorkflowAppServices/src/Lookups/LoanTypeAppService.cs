using System.Linq;
using System.Collections.Generic;
using Models.Workflow.BasicData.Resource;
using Microsoft.EntityFrameworkCore;
using DALTATO.Exceptions;
using AutoMapper;
using BLL.Workflow._IAppServices.BasicData;
using DAL.Workflow;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.IRepositories;
using Models.Workflow.BasicData.Dto;

namespace BLL.Workflow.AppServices.BasicData
{
    public class LoanTypeAppService : LookupAppService<LoanType, LoanTypeDto>, ILoanTypeAppService
    {
        public LoanTypeAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        protected override IRepository<LoanType> Repo => _unitOfWork.LoanTypeRepo;

        /// <summary>
        /// The request rules (detail rows) of a loan type.
        /// </summary>
        public List<LoanTypeDetialsDto> GetLoanTypeDetail(int loanTypeCode)
        {
            return _mapper.Map<List<LoanTypeDetialsDto>>(LoadWithDetails(loanTypeCode)?.LoanTypeDetialsNavigation);
        }

        /// <summary>
        /// The loan type with its detail rows and split parts.
        /// </summary>
        public LoanTypeDto GetByLoanTypeById(int loanTypeCode)
        {
            return _mapper.Map<LoanTypeDto>(LoadWithDetails(loanTypeCode));
        }

        /// <summary>
        /// The loan types a request can use: those with their request rules set.
        /// </summary>
        public List<LoanTypeDto> GetLoanTypes()
        {
            return _mapper.Map<List<LoanTypeDto>>(Repo.GetAll().Where(p => p.LoanTypeDetialsNavigation.Any()).ToList());
        }

        /// <summary>
        /// An update replaces the type's detail rows and split parts with those sent.
        /// </summary>
        public override int Save(LoanTypeDto model, int id = 0)
        {
            if (id == 0)
                return base.Save(model, id);

            _unitOfWork.LogData = LogData;
            var loanType = LoadWithDetails(id) ?? throw new CustomException(BasicDataRes.NotExistdata);
            var created = (loanType.Audit.CreatedBy, loanType.Audit.CreationDate);
            model.LoanTypeCode = id;
            _mapper.Map(model, loanType);
            (loanType.Audit.CreatedBy, loanType.Audit.CreationDate) = created;
            return _unitOfWork.Commit();
        }

        private LoanType LoadWithDetails(int loanTypeCode)
        {
            return Repo.GetAll().Include(p => p.LoanTypeDetialsNavigation).Include(p => p.LoanTypeSplitNavigation)
                .FirstOrDefault(p => p.LoanTypeCode == loanTypeCode);
        }
    }
}
