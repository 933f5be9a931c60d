/*
 * Abstract base for application services that sends localization to ReboundResource and object
 * mapping to this module's AutoMapper context.
 */
using Zalvotia.Ics.Rebound.Localization;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Rebound;

/* Inherit your application services from this class.
 */
public abstract class ReboundAppService : ApplicationService
{
    protected ReboundAppService()
    {
        LocalizationResource = typeof(ReboundResource);
        ObjectMapperContext = typeof(ReboundApplicationModule);
    }
}
