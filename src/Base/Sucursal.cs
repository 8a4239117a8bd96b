/*
 * Lists branches from tblsucursal as Entidades.Base.Sucursal objects. GetSucursales passes a
 * SELECT * to SqlList, which maps each row through LoadObjects.
 */
using System;
using System.Collections.Generic;
using System.Data;

using MySql.Data.Types;
using System.Text;
using MySql.Data.MySqlClient;

using System.Data.Common;
using System.Data.SqlClient;
using Entidades.Base;

namespace Data.Base
{
    public class Sucursal : DALEntity
    {

        String strConnection;

        #region  Generadas 


        /// <summary>
        /// Reads only the first two columns by ordinal: IdSucursal without a null check, and
        /// Descripcion when it is not null. Because the query is SELECT *, the table's first two
        /// columns must keep that order, and any further columns are ignored.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.Sucursal BEObj = new Entidades.Base.Sucursal();

            BEObj.IdSucursal = DR.GetString(0);
            if (!DR.IsDBNull(1))
                BEObj.Descripcion = DR.GetString(1);

            return (T)((object)BEObj);
        }

        #endregion

        #region  Mis Métodos 

        public List<Entidades.Base.Sucursal> GetSucursales(params Enum[] Relations)
        {
            string sqlCommand =
            " SELECT * "+
            "from tblsucursal";

            return SqlList<Entidades.Base.Sucursal>(sqlCommand);
        }

        

        #endregion

        #region  Constructors 
        public Sucursal() : base() { }
        internal Sucursal(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }
        public Sucursal(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public Sucursal(String strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion
    }
}
