using System.Linq;

namespace DAL.Workflow.IRepositories
{
    /// <summary>
    /// Reads and changes of one table; the changes are saved by the unit of work's Commit.
    /// </summary>
    public interface IRepository<T> where T : class
    {
        T GetById(object id);
        IQueryable<T> GetAll();
        void Add(T entity);
        void Edit(T entity);
        void Remove(T entity);
    }
}
