/*
 * Gives lookup tables a shared read, quick-search, save and remove service over the repository
 * each subclass supplies through Repo, with AutoMapper converting between entities and DTOs.
 * Writes go through the unit of work, which receives LogData before it commits. Save finds the
 * entity key by reflection on its [Key] attribute. After the commit it copies that key back to the
 * DTO property of the same name, so a key generated on add reaches the caller.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.IRepositories;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using Microsoft.EntityFrameworkCore;
using Models.Workflow.BasicData.Resource;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Log;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace BLL.Workflow.AppServices
{
    /// <summary>
    /// A lookup table's service in the shape of CircularsDecisionTypeAppService, on the entity's
    /// repository of the unit of work; the entity's [Key] property and the DTO's property of the
    /// same name carry the code.
    /// </summary>
    public abstract class LookupAppService<TEntity, TDto> : ILookupAppService<TDto> where TEntity : class
    {
        protected readonly IMapper _mapper;
        protected readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Set by the caller before Save or Remove, each of which copies it onto the unit of work
        /// so the commit carries it.
        /// </summary>
        public LogData LogData { get; set; }

        protected LookupAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        protected abstract IRepository<TEntity> Repo { get; }

        public virtual TDto GetById(int id)
        {
            return _mapper.Map<TDto>(Repo.GetById(id));
        }

        public IList<TDto> GetAll()
        {
            return _mapper.Map<IList<TDto>>(Repo.GetAll().ToList());
        }

        public List<TDto> GetAllSearch(QuickSearchDto search)
        {
            // EF.Property names the columns by string, so every TEntity searched here must map
            // string properties Arabic_Name and Name. Without a quick search or its text, all rows
            // are returned.
            var query = Repo.GetAll().WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                p => EF.Property<string>(p, "Arabic_Name").Contains(search.SrchQuickSearch) || EF.Property<string>(p, "Name").Contains(search.SrchQuickSearch));
            return _mapper.Map<List<TDto>>(query.ToList());
        }

        public virtual int Save(TDto model, int id = 0)
        {
            _unitOfWork.LogData = LogData;
            var item = _mapper.Map<TDto, TEntity>(model);
            if (id == 0)
            {
                Repo.Add(item);
            }
            else
            {
                // The int id is converted to the key's own type before it is set, for example 5
                // becomes a short 5 for a short key. An id outside that type's range makes
                // Convert.ChangeType throw OverflowException.
                Key.SetValue(item, Convert.ChangeType(id, Key.PropertyType));
                Repo.Edit(item);
            }

            var count = _unitOfWork.Commit();
            // Runs after the commit so that a key generated on add is already on the entity when
            // it is read.
            typeof(TDto).GetProperty(Key.Name).SetValue(model, Key.GetValue(item));
            return count;
        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;

            var dataFromRepo = Repo.GetById(id);
            if (dataFromRepo == null)
                throw new CustomException(BasicDataRes.NotExistdata);

            Repo.Remove(dataFromRepo);
            return _unitOfWork.Commit();
        }

        /// <summary>
        /// Reflection runs on every access. First throws InvalidOperationException when TEntity has
        /// no [Key] property, so that attribute is a precondition of Save.
        /// </summary>
        private static PropertyInfo Key => typeof(TEntity).GetProperties().First(p => p.IsDefined(typeof(KeyAttribute)));
    }
}
