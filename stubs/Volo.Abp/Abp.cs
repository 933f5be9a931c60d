// Stand-in for the ABP Framework members that this module calls, not ABP itself: policies are not checked, tenants are not filtered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Modularity
{
    /// <summary>
    /// The listed types are dropped here, while ABP follows DependsOn to load and configure each
    /// dependency module.
    /// </summary>
    public class DependsOnAttribute(params Type[] types) : Attribute;

    public record ServiceConfigurationContext(IServiceCollection Services);

    public abstract class AbpModule
    {
        internal IServiceCollection Services;

        public virtual void ConfigureServices(ServiceConfigurationContext context) { }

        protected void Configure<TOptions>(Action<TOptions> configure) where TOptions : class => Services.Configure(configure);
    }

    public static class AbpModuleExtensions
    {
        /// <summary>
        /// Registers only services and repositories from TModule's own assembly and runs only its
        /// ConfigureServices; ABP does this for every module in the dependency graph.
        /// </summary>
        public static IServiceCollection AddApplication<TModule>(this IServiceCollection services) where TModule : AbpModule, new()
        {
            services.AddSingleton<ICurrentTenant, CurrentTenant>().AddSingleton<IDataFilter, CurrentTenant>();
            foreach (var type in typeof(TModule).Assembly.GetTypes().Where(t => !t.IsAbstract &&
                         (typeof(IApplicationService).IsAssignableFrom(t) || typeof(IRepository).IsAssignableFrom(t))))
            {
                services.AddTransient(type, sp =>
                {
                    var service = ActivatorUtilities.CreateInstance(sp, type);
                    (service as ApplicationService)?.ServiceProvider = sp;
                    return service;
                });
                foreach (var face in type.GetInterfaces())
                    services.AddTransient(face, sp => sp.GetRequiredService(type));
            }
            services.AddControllers(o => o.Conventions.Add(new AbpServiceConvention())).AddControllersAsServices();
            new TModule { Services = services }.ConfigureServices(new ServiceConfigurationContext(services));
            return services;
        }
    }
}

namespace Volo.Abp.Domain
{
    public class AbpDddDomainModule;
}

namespace Volo.Abp.Application
{
    public class AbpDddApplicationModule;
}

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperModule;

    public class AbpAutoMapperOptions
    {
        internal List<Assembly> Assemblies = [];
        internal bool Validate;

        public void AddMaps<TModule>(bool validate = false)
        {
            Assemblies.Add(typeof(TModule).Assembly);
            Validate |= validate;
        }
    }

    public static class AbpAutoMapperExtensions
    {
        /// <summary>
        /// TContext is ignored and a plain AutoMapper IMapper is registered; ABP registers an
        /// IObjectMapper for that context.
        /// </summary>
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) =>
            services.AddSingleton(sp =>
            {
                var options = sp.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value;
                var configuration = new MapperConfiguration(c => c.AddMaps(options.Assemblies));
                if (options.Validate)
                    configuration.AssertConfigurationIsValid();
                return configuration.CreateMapper();
            });
    }
}

namespace Volo.Abp.MultiTenancy
{
    public interface IMultiTenant
    {
        Guid? TenantId { get; }
    }

    public interface ICurrentTenant
    {
        Guid? Id { get; }
        IDisposable Change(Guid? id);
    }

    /// <summary>
    /// Id is always null and Change and Disable do nothing; ABP returns the ambient tenant and
    /// applies changes until the returned handle is disposed.
    /// </summary>
    public class CurrentTenant : ICurrentTenant, IDataFilter, IDisposable
    {
        public Guid? Id => null;
        public IDisposable Change(Guid? id) => this;
        public IDisposable Disable<TFilter>() => this;
        public void Dispose() { }
    }
}

namespace Volo.Abp.Data
{
    public interface IDataFilter
    {
        IDisposable Disable<TFilter>();
    }
}

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        public TKey Id { get; set; }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository;

    public interface IRepository<TEntity, TKey> : IRepository
    {
        Task<IQueryable<TEntity>> GetQueryableAsync();
        Task<TEntity> GetAsync(TKey id);
        Task<TEntity> InsertAsync(TEntity entity);
        Task InsertManyAsync(IEnumerable<TEntity> entities);
        Task<TEntity> UpdateAsync(TEntity entity);
        Task DeleteAsync(TKey id);
    }
}

namespace Volo.Abp.EntityFrameworkCore
{
    public class EfCoreRepository<TDbContext, TEntity, TKey>(TDbContext dbContext) : IRepository<TEntity, TKey>
        where TDbContext : DbContext where TEntity : Entity<TKey>
    {
        protected Task<DbSet<TEntity>> GetDbSetAsync() => Task.FromResult(dbContext.Set<TEntity>());

        public async Task<IQueryable<TEntity>> GetQueryableAsync() => await GetDbSetAsync();

        /// <summary>
        /// A missing id throws KeyNotFoundException; ABP throws EntityNotFoundException.
        /// </summary>
        public async Task<TEntity> GetAsync(TKey id) =>
            await dbContext.Set<TEntity>().FindAsync(id) ?? throw new KeyNotFoundException();

        /// <summary>
        /// Saves at once; ABP leaves saving to the unit of work unless autoSave is true.
        /// </summary>
        public Task<TEntity> InsertAsync(TEntity entity) => SaveAsync(dbContext.Add(entity).Entity);

        public Task InsertManyAsync(IEnumerable<TEntity> entities)
        {
            dbContext.AddRange(entities);
            return dbContext.SaveChangesAsync();
        }

        public Task<TEntity> UpdateAsync(TEntity entity) => SaveAsync(dbContext.Update(entity).Entity);

        /// <summary>
        /// Throws when the id is missing; ABP's delete by id returns without error.
        /// </summary>
        public async Task DeleteAsync(TKey id) => await SaveAsync(dbContext.Remove(await GetAsync(id)));

        private async Task<T> SaveAsync<T>(T result)
        {
            await dbContext.SaveChangesAsync();
            return result;
        }
    }
}

namespace Volo.Abp.Application.Dtos
{
    public class PagedAndSortedResultRequestDto
    {
        public int SkipCount { get; set; }
        public int MaxResultCount { get; set; } = 10;
        public string Sorting { get; set; }
    }

    public record PagedResultDto<T>(long TotalCount, IReadOnlyList<T> Items);
}

namespace Volo.Abp.Application.Services
{
    public interface IApplicationService;

    [Controller]
    public abstract class ApplicationService : IApplicationService
    {
        public IServiceProvider ServiceProvider { get; set; }
        protected Type LocalizationResource { get; set; }
        protected Type ObjectMapperContext { get; set; }
        protected IMapper ObjectMapper => ServiceProvider.GetRequiredService<IMapper>();
        protected ICurrentTenant CurrentTenant => ServiceProvider.GetRequiredService<ICurrentTenant>();
    }

    public abstract class ReadOnlyAppService<TEntity, TDto, TKey, TGetListInput>(IRepository<TEntity, TKey> repository)
        : ApplicationService where TEntity : Entity<TKey> where TGetListInput : PagedAndSortedResultRequestDto
    {
        protected virtual string GetPolicyName { get; set; }
        protected virtual string GetListPolicyName { get; set; }

        public virtual async Task<TDto> GetAsync(TKey id) => await MapToGetListOutputDtoAsync(await repository.GetAsync(id));

        public virtual async Task<PagedResultDto<TDto>> GetListAsync(TGetListInput input)
        {
            var query = await repository.GetQueryableAsync();
            var sorted = string.IsNullOrEmpty(input.Sorting) ? query.OrderBy(e => e.Id) : query.OrderBy(input.Sorting);
            return new(query.Count(), await MapToGetListOutputDtosAsync(sorted.Skip(input.SkipCount).Take(input.MaxResultCount).ToList()));
        }

        protected virtual Task<TDto> MapToGetListOutputDtoAsync(TEntity entity) => Task.FromResult(ObjectMapper.Map<TEntity, TDto>(entity));

        protected virtual Task<List<TDto>> MapToGetListOutputDtosAsync(List<TEntity> entities) =>
            Task.FromResult(ObjectMapper.Map<List<TEntity>, List<TDto>>(entities));
    }

    public abstract class CrudAppService<TEntity, TDto, TKey, TGetListInput, TCreateInput>(IRepository<TEntity, TKey> repository)
        : ReadOnlyAppService<TEntity, TDto, TKey, TGetListInput>(repository)
        where TEntity : Entity<TKey> where TGetListInput : PagedAndSortedResultRequestDto
    {
        protected virtual string CreatePolicyName { get; set; }
        protected virtual string UpdatePolicyName { get; set; }
        protected virtual string DeletePolicyName { get; set; }

        public virtual async Task<TDto> CreateAsync(TCreateInput input) =>
            await MapToGetListOutputDtoAsync(await repository.InsertAsync(ObjectMapper.Map<TCreateInput, TEntity>(input)));

        public virtual async Task<TDto> UpdateAsync(TKey id, TCreateInput input)
        {
            var entity = await repository.GetAsync(id);
            ObjectMapper.Map(input, entity);
            return await MapToGetListOutputDtoAsync(await repository.UpdateAsync(entity));
        }

        public virtual Task DeleteAsync(TKey id) => repository.DeleteAsync(id);
    }
}

namespace Volo.Abp.AspNetCore.Mvc
{
    /// <summary>
    /// Only renames controllers and binds class parameters of non-Get actions from the body; ABP
    /// also derives HTTP verbs and routes from method names.
    /// </summary>
    public class AbpServiceConvention : IControllerModelConvention
    {
        public void Apply(ControllerModel controller)
        {
            controller.ControllerName = controller.ControllerName.Replace("AppService", "");
            foreach (var parameter in controller.Actions.Where(a => !a.ActionName.StartsWith("Get"))
                         .SelectMany(a => a.Parameters).Where(p => p.ParameterType.IsClass))
                parameter.BindingInfo = new BindingInfo { BindingSource = BindingSource.Body };
        }
    }
}
