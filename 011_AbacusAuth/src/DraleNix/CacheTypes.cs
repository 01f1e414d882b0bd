/*
 * bellaVia labels what a lookup value identifies, a user or a device detail; eSourceType records
 * cache or database origin.
 */
namespace AbacusAuth
{
    public enum bellaVia
    {
        DataType_Unknown = 0,
        User_Pin = 1,
        User_Name = 2,
        Device_Serial = 3,
        Device_IPAddress = 4,
        Device_Name = 5,
    }

    public enum eSourceType
    {
        Source_Unknown = 0,
        Source_Cache = 1,
        Source_Database = 2,
    }
}
