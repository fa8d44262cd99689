/*
 * Adds three members to the loan-type lookup service: a detail list and a read, both by loan type
 * code, and a full list.
 */
using System.Collections.Generic;
using Models.Workflow.BasicData.Dto;

namespace BLL.Workflow._IAppServices.BasicData
{
    public interface ILoanTypeAppService : ILookupAppService<LoanTypeDto>
    {
        List<LoanTypeDetialsDto> GetLoanTypeDetail(int loanTypeCode);
        LoanTypeDto GetByLoanTypeById(int loanTypeCode);
        List<LoanTypeDto> GetLoanTypes();
    }
}
