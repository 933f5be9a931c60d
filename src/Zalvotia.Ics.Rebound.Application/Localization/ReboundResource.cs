namespace Zalvotia.Ics.Rebound.Localization;

/// <summary>
/// An empty type whose identity matters, not its members.
/// </summary>
public class ReboundResource;
