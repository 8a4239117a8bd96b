using System;
using System.Linq;
using System.Text;
using System.Data;
using Entidades;
using System.Data.Common;
using MySql.Data.MySqlClient;
using MySql.Data;
using Entidades.Base;

namespace Data.Base
{
    /// <summary>
    /// Looks up invoice buyers in tblfacturavarios by tax number.
    /// </summary>
    public class ClienteVenta : DALEntity
    {
        string strConnection;

        #region Constructors
        public ClienteVenta() : base() { }

        internal ClienteVenta(string ConnectionName, Object Factory)
            : base(ConnectionName, Factory) { }

        public ClienteVenta(Object Factory, Object Transaction)
            : base(Factory, Transaction) { }

        public ClienteVenta(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion
        #region Query
      



    /// <summary>
    /// Registros donde el nit, sean exactamente igual al solicitado
    /// </summary>
    /// <param name="id"></param>
    /// <param name="Relations"></param>
    /// <returns></returns>
    public Entidades.Base.ClienteVenta searchByNit(string id, params Enum[] Relations)
        {
            // Rows are grouped by Nit so each tax number yields one row, with the greatest NOMBRE
            // of its rows.
            string _query = "SELECT " +
                     "sq.* " +
     "FROM(" +
     "select " +
             "NIT, MAX(NOMBRE) AS NOMBRE " + 
             "from tblfacturavarios " +
             "group by Nit" +
            ") sq where NIT ='" + MySqlHelper.EscapeString(id ?? "") + "'";
            // Returns the single mapped row, or SqlSearch's result when nothing matches.
            return SqlSearch<Entidades.Base.ClienteVenta>(_query);
        }
       



        #endregion

        #region ORM

        /// <summary>
        /// For Return Simple Object
        /// For Lists or i someone wants to save a lot of variables
        /// consider use LoadObjetct Only Necceary Properties considering the Sp results
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="DR"></param>
        /// <returns></returns>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.ClienteVenta BEObj = new Entidades.Base.ClienteVenta();
            // The NIT is read without a NULL check; only the name may be NULL.
            BEObj.nit = DR.GetString(0);
            if (!DR.IsDBNull(1))
            {
               BEObj.nombre = DR.GetString(1);
            }
            return (T)(object)BEObj;

        }
        #endregion
    }
}
