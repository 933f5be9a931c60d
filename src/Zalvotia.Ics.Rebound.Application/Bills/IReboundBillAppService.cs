/*
 * Declares no members beyond those of IApplicationService.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Rebound.Bills;

public interface IReboundBillAppService : IApplicationService;
