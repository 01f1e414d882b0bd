namespace Abacus.Satellite.DataAccess
{
    /// <summary>
    /// Names shared with the satellite cache: the codes of the cache's DataSet XML and of its
    /// tables. AbacusDataAccess imports both under aliases.
    /// </summary>
    public static class StaticData
    {
        public static class DatasetXMLCodes
        {
        }

        public static class DataTableCodes
        {
        }
    }
}
