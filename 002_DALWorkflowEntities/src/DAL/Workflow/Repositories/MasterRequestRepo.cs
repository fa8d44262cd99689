using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public partial class MasterRequestRepo : IMasterRequestRepo<WfMasterRequest>, IDisposable
    {
        /// <summary>
        /// گرفتن کد امضایی که نوتیفیکیشن مربوط به یادآوری آنها باید ارسال شود
        /// </summary>
        public int GetSignatureIdForNotificationFirstSign(int masterRequestCode)
        {
           // Returns 0 when no signature row has StepNumber 1 for this request, since
           // FirstOrDefault yields the int default; with several step-1 rows, which one is
           // returned is unspecified without ordering.
           return _context.WfMasterRequestsSignatures.Where(p => p.MasterRequestCode == masterRequestCode && p.StepNumber == 1).Select(p => p.MasterRequestSignatureCode).FirstOrDefault();
        }
    }
}
