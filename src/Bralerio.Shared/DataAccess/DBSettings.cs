namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// Names that qualify the database objects: database.owner.object
    /// </summary>
    public static class DBSettings
    {
        /// <summary>
        /// Owner of the database objects
        /// </summary>
        public const string DBObjectOwner = "dbo";

        /// <summary>
        /// Name of the common database for the database in use
        /// </summary>
        /// <param name="dbInUse">Name of the database in use</param>
        /// <returns>Name of the common database</returns>
        public static string CommonDBName(string dbInUse)
        {
            return dbInUse;
        }
    }
}
