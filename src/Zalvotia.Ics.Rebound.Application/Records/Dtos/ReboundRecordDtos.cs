/*
 * Records for measurement records and their per-index details and images, in output shapes
 * carrying ids and input shapes without them; the record input nests its detail and image inputs,
 * and a mutable class holds one day's count for reports.
 */
using System;
using System.Collections.Generic;

namespace Zalvotia.Ics.Rebound.Records.Dtos;

public record ReboundRecordDto(Guid Id, string BillNo, double PresumptiveValue, DateTime ServerTime, bool IsQualified);

public record CreateUpdateReboundRecordDto(string BillNo, double PresumptiveValue, List<CreateUpdateReboundRecordDetailDto> Details, List<CreateUpdateReboundRecordImageDto> Images);

public record ReboundRecordDetailDto(Guid Id, Guid RecordId, int Index, double Value);

public record CreateUpdateReboundRecordDetailDto(int Index, double Value);

public record ReboundRecordImageDto(Guid Id, Guid RecordId, int Index, string Url);

public record CreateUpdateReboundRecordImageDto(int Index, string Url);

public class ReboundRecordReportDto
{
    public DateTime Day { get; set; }
    public int Count { get; set; }
}
