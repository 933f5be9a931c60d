/*
 * Gives read-only access to record detail rows under the Rebound.ReboundRecord policy, plus
 * GetAllListAsync, which returns every detail of one record without paging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Rebound.Records.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Rebound.Records;

public class ReboundRecordDetailAppService: 
    ReadOnlyAppService<ReboundRecordDetail, ReboundRecordDetailDto, Guid, 
        PagedAndSortedResultRequestDto>, IReboundRecordDetailAppService
{
    private readonly IReboundRecordDetailRepository _repository;
    
    protected override string GetPolicyName { get; set; } = "Rebound.ReboundRecord";
    protected override string GetListPolicyName { get; set; } = "Rebound.ReboundRecord";

    public ReboundRecordDetailAppService(IReboundRecordDetailRepository repository) : base(repository)
    {
        _repository = repository;
    }
    
    public async Task<List<ReboundRecordDetailDto>> GetAllListAsync(Guid recordId)
    {
        // Filters by RecordId and sorts by Index ascending, running the query once with ToList
        // before mapping; an unknown recordId yields an empty list.
        var list = (await _repository.GetQueryableAsync()).Where(x=>x.RecordId == recordId).OrderBy(x=>x.Index).ToList();
        return await MapToGetListOutputDtosAsync(list);
    }
}
