/*
 * Names the two database engines a connection can target.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
namespace Abacus.Satellite.DataAccess
{
    /// <summary>
    /// 连接的数据库类型
    /// </summary>
    public enum eDataBaseType
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches neither member.
        /// </summary>
        SqlServer = 1,
        MSAccess = 2
    }
}
