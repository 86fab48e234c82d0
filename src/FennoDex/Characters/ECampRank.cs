namespace FennoDex.Characters
{
    /// <summary>
    /// Rank of a member in a guild (camp), as stored in DGuildMember.Rank: 1 is the master and 2
    /// the deputy; larger numbers stand lower.
    /// </summary>
    public enum ECampRank
    {
        ECampRankMaster = 1,
        ECampRankDeputy = 2,
    }
}
