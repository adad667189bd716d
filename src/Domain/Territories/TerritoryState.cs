using System;

namespace EcosDelUmbral.Domain.Territories
{
    /// <summary>
    /// One territory of MatchState.territories; its id is the territoryId that GameEventState and
    /// PlayCardIntent name.
    /// </summary>
    [Serializable] public sealed class TerritoryState { public int id; }
}
