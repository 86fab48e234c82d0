namespace FennoDex.Data
{
    /// <summary>
    /// Indexes of the player's resources in DPlayerProfile.CurRes: index 0 is gold and index 1 is
    /// diamonds.
    /// </summary>
    public static class DBMetaResourceType
    {
        public const int MetaResourceType_Diamond = 1;
    }
}
