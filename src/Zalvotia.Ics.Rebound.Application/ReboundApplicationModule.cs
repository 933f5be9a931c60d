/*
 * Wires the application layer into ABP by depending on the domain, contracts, DDD application and
 * AutoMapper modules, and registers AutoMapper as the object mapper for this module's context.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;
using Volo.Abp.AutoMapper;
using Volo.Abp.Application;
using Volo.Abp.Domain;

namespace Zalvotia.Ics.Rebound
{
    [DependsOn(
        typeof(ReboundDomainModule),
        typeof(ReboundApplicationContractsModule),
        typeof(AbpDddApplicationModule),
        typeof(AbpAutoMapperModule)
    )]
    public class ReboundApplicationModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddAutoMapperObjectMapper<ReboundApplicationModule>();
            Configure<AbpAutoMapperOptions>(options =>
            {
                // validate: true runs AutoMapper's configuration check on the profiles in this
                // assembly, so an unmapped member is reported as a configuration error.
                options.AddMaps<ReboundApplicationModule>(validate: true);
            });
        }
    }
}
