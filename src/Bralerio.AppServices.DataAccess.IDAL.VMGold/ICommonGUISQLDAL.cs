using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold
{
    /// <summary>
    /// Declaration of Operations related to mail data
    /// </summary>
    public interface ICommonGUISQLDAL
    {
        /// <summary>Get Mail Group records</summary>
        DataSet GetMailDataSet(DataSet parameters);
        /// <summary>Get Mail Group records with pagination</summary>
        DataSet GetMailPaging(DBParameters dbParams);
    }
}
