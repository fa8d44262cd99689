/*
 * Generic repository over one entity set of WorkflowContext, which the specific repositories
 * derive from and override. Lookups by id use the primary key read from the model metadata. Writes
 * only change tracking state, so nothing reaches the database until the context is saved.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.IRepositories;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using SharedKernel.Global.Entities;
using System;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class Repository<T> : IRepository<T> where T : class
    {
        protected readonly WorkflowContext _context;

        public Repository(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Finds by key; the id is converted to the key's type (e.g. an int id of a byte key).
        /// </summary>
        public virtual T GetById(object id) => _context.Set<T>().Find(Convert.ChangeType(id, Key.ClrType));

        public virtual IQueryable<T> GetAll() => _context.Set<T>();

        public virtual void Add(T entity) => _context.Set<T>().Add(entity);

        /// <summary>
        /// Saves every column of the detached entity, except who created it and when.
        /// </summary>
        public virtual void Edit(T entity)
        {
            // Update throws when another instance with the same key is already tracked, so a
            // tracked copy is found in Local and detached first. Key values are compared with
            // Equals, so equal boxed values match.
            var tracked = _context.Set<T>().Local.FirstOrDefault(e => Equals(_context.Entry(e).Property(KeyName).CurrentValue, _context.Entry(entity).Property(KeyName).CurrentValue));
            if (tracked != null && !ReferenceEquals(tracked, entity))
                _context.Entry(tracked).State = EntityState.Detached;
            _context.Update(entity);
            foreach (var audit in _context.Entry(entity).References.Where(r => r.TargetEntry?.Entity is CreateModify))
            {
                audit.TargetEntry.Property(nameof(CreateModify.CreatedBy)).IsModified = false;
                audit.TargetEntry.Property(nameof(CreateModify.CreationDate)).IsModified = false;
            }
        }

        public virtual void Remove(T entity) => _context.Set<T>().Remove(entity);

        private IProperty Key => _context.Model.FindEntityType(typeof(T)).FindPrimaryKey().Properties[0];

        private string KeyName => Key.Name;
    }
}
