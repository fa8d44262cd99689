/*
 * Declares repositories for new-employees and new-hire requests. Each main one saves a request
 * with its list of signatures; the new-employees one can also return a user's pending requests as
 * a query, and the new-hire one reads a position's conditions.
 */
using DAL.Workflow.Entities.RecruitRequests;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.IRepositories
{
    public interface INewEmployeesRequestRepo : IRepository<NewEmployeesRequest>
    {
        NewEmployeesRequest GetDetails(int id);
        void SaveSignatures(NewEmployeesRequest entity, List<NewEmployeesRequestSignature> signatures);
        IQueryable<NewEmployeesRequest> GetPendingByUser(int userCode);
    }

    public partial interface INewEmployeesRequestSignatureRepo : IRepository<NewEmployeesRequestSignature>
    {
    }

    public interface INewHireRequestRepo : IRepository<NewHireRequest>
    {
        List<PositionCondition> GetPositionConditions(string positionCode);
        void SaveDetails(NewHireRequest entity, NewHireRequest details);
        void SaveSignatures(NewHireRequest entity, List<NewHireRequestSignature> signatures);
    }
}
