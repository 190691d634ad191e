/*
 * Stand-in for the ABP packages not served here. A caller is granted by the claims ("feature", name)
 * and ("permission", policy) on Thread.CurrentPrincipal.
 */
using System.Linq.Dynamic.Core;
using System.Reflection;
using System.Security.Claims;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Features;
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey>
    {
        Task<TEntity> GetAsync(TKey id);
        Task<IQueryable<TEntity>> GetQueryableAsync();
        Task<TEntity> InsertAsync(TEntity entity);
        Task DeleteAsync(TKey id);
    }
}

namespace Volo.Abp.Features
{
    public class RequiresFeatureAttribute(string name) : Attribute
    {
        public string Name { get; } = name;
    }
}

namespace Volo.Abp.Application
{
    public class AbpDddApplicationModule : AbpModule;
}

namespace Volo.Abp.Application.Dtos
{
    public class PagedAndSortedResultRequestDto
    {
        public string Sorting { get; set; }
        public int SkipCount { get; set; }
        public int MaxResultCount { get; set; } = 10;
    }

    public record PagedResultDto<T>(long TotalCount, IReadOnlyList<T> Items);
}

namespace Volo.Abp.Application.Services
{
    public interface IApplicationService;

    public abstract class ApplicationService : IApplicationService, ITransientDependency
    {
        // Set by AbpAutoMapperModule, in place of ABP's property injection.
        protected internal static IMapper ObjectMapper { get; set; }
        protected Type LocalizationResource { get; set; }
        protected Type ObjectMapperContext { get; set; }
    }

    public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>(
        IRepository<TEntity, TKey> repository) : ApplicationService
        where TGetListInput : PagedAndSortedResultRequestDto
    {
        protected virtual string GetPolicyName { get; set; }
        protected virtual string GetListPolicyName { get; set; }
        protected virtual string CreatePolicyName { get; set; }
        protected virtual string UpdatePolicyName { get; set; }
        protected virtual string DeletePolicyName { get; set; }

        public virtual async Task<TEntityDto> GetAsync(TKey id)
        {
            CheckCaller(GetPolicyName);
            return ObjectMapper.Map<TEntityDto>(await repository.GetAsync(id));
        }

        public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
        {
            CheckCaller(GetListPolicyName);
            var query = await repository.GetQueryableAsync();
            return new(query.Count(), ObjectMapper.Map<List<TEntityDto>>(
                query.OrderBy(input.Sorting ?? "Id desc").Skip(input.SkipCount).Take(input.MaxResultCount)));
        }

        public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
        {
            CheckCaller(CreatePolicyName);
            return ObjectMapper.Map<TEntityDto>(await repository.InsertAsync(ObjectMapper.Map<TEntity>(input)));
        }

        public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
        {
            CheckCaller(UpdatePolicyName);
            // Maps the input onto the loaded entity and never calls a repository update, whereas
            // ABP's version saves the entity through its repository.
            return ObjectMapper.Map<TEntityDto>(ObjectMapper.Map(input, await repository.GetAsync(id)));
        }

        public virtual Task DeleteAsync(TKey id)
        {
            CheckCaller(DeletePolicyName);
            return repository.DeleteAsync(id);
        }

        /// <summary>
        /// An unset policy name is still appended and looked up as a permission claim here, whereas
        /// ABP skips the check when the name is empty; a refusal throws UnauthorizedAccessException
        /// rather than ABP's AbpAuthorizationException.
        /// </summary>
        private void CheckCaller(string policyName)
        {
            var caller = Thread.CurrentPrincipal as ClaimsPrincipal ?? new();
            if (!GetType().GetCustomAttributes<RequiresFeatureAttribute>().All(a => caller.HasClaim("feature", a.Name))
                || !GetType().GetCustomAttributes<AuthorizeAttribute>().Select(a => a.Policy).Append(policyName)
                    .All(policy => caller.HasClaim("permission", policy)))
            {
                throw new UnauthorizedAccessException();
            }
        }
    }
}

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperModule : AbpModule
    {
        public override void OnApplicationInitialization(ApplicationInitializationContext context) =>
            ApplicationService.ObjectMapper = context.ServiceProvider.GetRequiredService<IMapper>();
    }

    public class AbpAutoMapperOptions
    {
        internal Dictionary<Assembly, bool> Maps { get; } = new();

        public void AddMaps<TModule>(bool validate) => Maps[typeof(TModule).Assembly] = validate;
    }

    public static class AbpAutoMapperServiceCollectionExtensions
    {
        /// <summary>
        /// TContext is ignored here, and one shared IMapper is built from every added assembly,
        /// whereas ABP registers a mapping provider tied to that context.
        /// </summary>
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) =>
            services.AddSingleton(provider =>
            {
                var options = provider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value;
                var configuration = new MapperConfiguration(c => c.AddMaps(options.Maps.Keys));
                if (options.Maps.ContainsValue(true))
                {
                    configuration.AssertConfigurationIsValid();
                }
                return configuration.CreateMapper();
            });
    }
}
