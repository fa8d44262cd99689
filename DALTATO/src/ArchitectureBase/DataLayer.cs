/*
 * Holds two generic readers. The Dapper one loads a whole table. The Entity Framework one projects
 * an entity onto a DTO through its same-named properties and then filters on that DTO, without
 * change tracking.
 */
using Dapper;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;

namespace DALTATO.ArchitectureBase.DataLayer
{
    /// <summary>Reads a table with Dapper; FindAllAsQueryable queries the rows in memory.</summary>
    public class DapperDataAccess<T>
    {
        protected readonly DbConnection Connection;
        protected readonly string TableName;

        public DapperDataAccess(DbConnection connection, string tableName)
        {
            Connection = connection;
            TableName = tableName;
        }

        /// <summary>
        /// The table name goes into the SQL text as given rather than as a parameter, so it must
        /// name a table this connection can read.
        /// </summary>
        public virtual List<T> FindAll() => Connection.Query<T>($"SELECT * FROM {TableName}").ToList();

        public IQueryable<T> FindAllAsQueryable() => FindAll().AsQueryable();
    }

    /// <summary>Reads an EF entity as a DTO of the same-named properties, filtered on the DTO.</summary>
    public class EfDataAccess<TEntity> where TEntity : class
    {
        protected readonly DbContext Context;

        public EfDataAccess(DbContext context)
        {
            Context = context;
        }

        public IQueryable<TDto> FindAllAsync<TDto>(Expression<Func<TDto, bool>> predicate) where TDto : new()
        {
            var entity = Expression.Parameter(typeof(TEntity), "e");
            // Binds only writable DTO properties with a same-named public entity property; entity
            // {Code:int, Name} and DTO {Code:long?, Name, Extra} give Code = (long?)e.Code and
            // Name = e.Name, leaving Extra at its default.
            var bindings = typeof(TDto).GetProperties().Where(p => p.CanWrite && typeof(TEntity).GetProperty(p.Name) != null)
                .Select(p => Expression.Bind(p, Expression.Convert(Expression.Property(entity, p.Name), p.PropertyType)));
            var map = Expression.Lambda<Func<TEntity, TDto>>(Expression.MemberInit(Expression.New(typeof(TDto)), bindings), entity);
            // Nothing runs until the result is enumerated, and the predicate applies after the
            // projection.
            return Context.Set<TEntity>().AsNoTracking().Select(map).Where(predicate);
        }
    }
}
