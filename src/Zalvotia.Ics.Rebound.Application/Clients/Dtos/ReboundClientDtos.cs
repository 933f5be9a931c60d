/*
 * Records for client output, with id and name, and for client input holding only the name.
 */
using System;

namespace Zalvotia.Ics.Rebound.Clients.Dtos;

public record ReboundClientDto(Guid Id, string Name);

public record CreateUpdateReboundClientDto(string Name);
