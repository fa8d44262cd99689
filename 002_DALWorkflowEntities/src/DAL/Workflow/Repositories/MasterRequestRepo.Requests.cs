using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.Repositories
{
    public partial class MasterRequestRepo
    {
        /// <summary>Saves the edited detail row of the request's type over the stored one.</summary>
        public void EditRequestDetail(object detail) => _context.Entry(detail).State = EntityState.Modified;
    }
}

namespace DAL.Workflow.IRepositories
{
    public partial interface IMasterRequestRepo<T>
    {
        void EditRequestDetail(object detail);
    }
}
