/*
 * Gives read-only access to record image rows under the Rebound.ReboundRecord policy, plus
 * GetAllListAsync, which returns every image of one record without paging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Rebound.Records.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Rebound.Records;

public class ReboundRecordImageAppService: 
    ReadOnlyAppService<ReboundRecordImage, ReboundRecordImageDto, Guid, 
        PagedAndSortedResultRequestDto>, IReboundRecordImageAppService
{
    private readonly IReboundRecordImageRepository _repository;
    
    protected override string GetPolicyName { get; set; } = "Rebound.ReboundRecord";
    protected override string GetListPolicyName { get; set; } = "Rebound.ReboundRecord";

    public ReboundRecordImageAppService(IReboundRecordImageRepository repository) : base(repository)
    {
        _repository = repository;
    }
    
    public async Task<List<ReboundRecordImageDto>> GetAllListAsync(Guid recordId)
    {
        // Filters by RecordId and sorts by Index ascending, running the query once with ToList
        // before mapping; an unknown recordId yields an empty list.
        var list = (await _repository.GetQueryableAsync()).Where(x=>x.RecordId == recordId).OrderBy(x=>x.Index).ToList();
        return await MapToGetListOutputDtosAsync(list);
    }
}
