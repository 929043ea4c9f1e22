using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// Named values handed to a data-access method
    /// </summary>
    public class DBParameters
    {
        #region Private Members
        private readonly Dictionary<string, IDataParameter> parameters = new Dictionary<string, IDataParameter>();
        #endregion Private Members

        /// <summary>
        /// Adds the value under the given name
        /// </summary>
        /// <param name="name">Name of the parameter</param>
        /// <param name="value">Value of the parameter</param>
        public void Add(string name, object value)
        {
            parameters[name] = new SqlParameter(name, value);
        }

        /// <summary>
        /// The parameter of the given name
        /// </summary>
        /// <param name="name">Name of the parameter</param>
        /// <returns>The parameter</returns>
        public IDataParameter Item(string name)
        {
            return parameters[name];
        }
    }
}
