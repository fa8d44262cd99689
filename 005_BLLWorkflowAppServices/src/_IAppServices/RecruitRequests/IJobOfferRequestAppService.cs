/*
 * Declares the job-offer request service, keyed both by job offer code and by master request code;
 * GetJobOfferRequestId returns a nullable id for a job offer code.
 */
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.RecruitRequests
{
    public interface IJobOfferRequestAppService : ILogData, ISendMailData
    {
        WfMasterRequestDto GetById(int id);
        int? GetJobOfferRequestId(int JobOfferCode);
        WfMasterRequestDto GetByMasterRequestId(int MasterRequestCode);
        /// <summary>
        /// Takes the track, section and the client's time instead of a DTO, while
        /// SaveJobOfferRequest takes a long id that defaults to 0.
        /// </summary>
        Task EditJobOfferRequest(int masterRequestCode, int trackCode, string SectionCode, DateTime clientDateTime);
        Task SaveJobOfferRequest(WfMasterRequestDto masterRequest, long id = 0);
        int UpdateDepartmentApprovalByJobOfferCode(int JobOfferCode);
        JobOfferRequestDto GetJobOffer(int JobOfferCode);
        bool CheckValidToCancel(int JobOfferCode);
        bool CheckDepartmentApproval(int JobOfferCode);
    }
}
