/*
 * Empty ABP module whose only content is its declared dependency on AbpDddDomainModule.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Rebound;

[DependsOn(typeof(AbpDddDomainModule))]
public class ReboundDomainModule : AbpModule;
