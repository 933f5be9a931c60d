/*
 * ABP module with no body, dependencies or overrides, so it configures nothing.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Rebound;

public class ReboundApplicationContractsModule : AbpModule;
