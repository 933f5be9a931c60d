/*
 * Records for bill output, with id and upload flag, and for bill input holding only the number.
 */
using System;

namespace Zalvotia.Ics.Rebound.Bills.Dtos;

public record ReboundBillDto(Guid Id, string BillNo, bool IsUploaded);

public record CreateUpdateReboundBillDto(string BillNo);
