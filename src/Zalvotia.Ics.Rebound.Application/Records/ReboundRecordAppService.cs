/*
 * Gives read access to Rebound records, plus a create path and a daily count report. CreateAsync
 * maps the input to a record, stamps tenant, server time and qualification, inserts it, then
 * inserts its details and any images linked by the new record id, and finally marks the matching
 * bill as uploaded. GetReportListAsync steps one day at a time from a month ago to tomorrow,
 * asking GetRecordCountAsync for each day's count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Rebound.Bills;
using Zalvotia.Ics.Rebound.Records.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Data;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Rebound.Records;

public class ReboundRecordAppService : ReadOnlyAppService<ReboundRecord, ReboundRecordDto, Guid, PagedAndSortedResultRequestDto>, IReboundRecordAppService
{
    private readonly IDataFilter _dataFilter;
    private readonly IReboundRecordRepository _repository;
    private readonly IReboundRecordDetailRepository _detailRepository;
    private readonly IReboundBillRepository _billRepository;
    private readonly IReboundRecordImageRepository _imageRepository;
    
    protected override string GetPolicyName { get; set; } = "Rebound.ReboundRecord";
    protected override string GetListPolicyName { get; set; } = "Rebound.ReboundRecord";
    

    public ReboundRecordAppService(IDataFilter dataFilter, IReboundRecordRepository repository, IReboundRecordDetailRepository detailRepository, IReboundBillRepository billRepository, IReboundRecordImageRepository imageRepository) : base(repository)
    {
        _dataFilter = dataFilter;
        _repository = repository;
        _detailRepository = detailRepository;
        _billRepository = billRepository;
        _imageRepository = imageRepository;
    }

    public virtual async Task<ReboundRecordDto> CreateAsync(CreateUpdateReboundRecordDto input)
    {
        var recordEntity = ObjectMapper.Map<CreateUpdateReboundRecordDto, ReboundRecord>(input);
        recordEntity.TenantId = CurrentTenant.Id;
        recordEntity.ServerTime = DateTime.Now;
        // A PresumptiveValue of 40 or more counts as qualified: 40 gives true, 39.9 gives false.
        recordEntity.IsQualified = recordEntity.PresumptiveValue >= 40;
        using (CurrentTenant.Change(CurrentTenant.Id))
        {
            recordEntity = await _repository.InsertAsync(recordEntity);
            // Select is lazy, so each detail is mapped when InsertManyAsync enumerates it, after
            // the insert above has set recordEntity.Id; a null Details makes Select throw.
            var details = input.Details.Select(item =>
            {
                var detail = ObjectMapper.Map<CreateUpdateReboundRecordDetailDto, ReboundRecordDetail>(item);
                detail.TenantId = CurrentTenant.Id;
                detail.RecordId = recordEntity.Id;
                return detail;
            });
            await _detailRepository.InsertManyAsync(details);
            // Images are optional: null or an empty list inserts none.
            if (input.Images != null && input.Images.Count > 0)
            {
                var images = input.Images.Select(item =>
                {
                    var image = ObjectMapper.Map<CreateUpdateReboundRecordImageDto, ReboundRecordImage>(item);
                    image.TenantId = CurrentTenant.Id;
                    image.RecordId = recordEntity.Id;
                    return image;
                });
                await _imageRepository.InsertManyAsync(images);
            }
        }
        // A null or empty BillNo skips the bill update; otherwise it runs with the multi-tenant
        // filter off, so any query it makes is not limited to the current tenant.
        if (!string.IsNullOrEmpty(input.BillNo))
            using (_dataFilter.Disable<IMultiTenant>())
            {
                await _billRepository.SetIsUploadedAsync(input.BillNo, true);
            }
        return await MapToGetListOutputDtoAsync(recordEntity);
        
    }

    public async Task<List<ReboundRecordReportDto>> GetReportListAsync()
    {
        // Both ends are included: with 30 days between the start and today, the loop yields 32
        // entries, the last one for tomorrow.
        var startTime = DateTime.Today.AddMonths(-1);
        var endTime = DateTime.Today.AddDays(1);
        var res = new List<ReboundRecordReportDto>();
        var tempTime = startTime;
        while (tempTime <= endTime)
        {
            var item = new ReboundRecordReportDto()
            {
                Day = tempTime
            };
            item.Count = await GetRecordCountAsync(tempTime);
            res.Add(item);
            tempTime = tempTime.AddDays(1);
        }
        return res;
    }

    private async Task<int> GetRecordCountAsync(DateTime day)
    {
        // The half-open window from midnight to the next midnight counts a record at exactly
        // midnight once only; ServerTime comes from DateTime.Now, matching the local
        // DateTime.Today bounds.
        return (await _repository.GetQueryableAsync()).Count(x => x.ServerTime >= day && x.ServerTime < day.AddDays(1));
    }
}
