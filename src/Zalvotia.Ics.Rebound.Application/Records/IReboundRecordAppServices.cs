/*
 * Three member-less interfaces for records, details and images, each only extending
 * IApplicationService.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Rebound.Records;

public interface IReboundRecordAppService : IApplicationService;

public interface IReboundRecordDetailAppService : IApplicationService;

public interface IReboundRecordImageAppService : IApplicationService;
