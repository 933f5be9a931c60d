/*
 * Declares no members beyond those of IApplicationService.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Rebound.Clients;

public interface IReboundClientAppService : IApplicationService;
