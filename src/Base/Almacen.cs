/*
 * Reads warehouse rows from tblalmacenes into Entidades.Base.Almacen objects. GetAlmacenes builds
 * the SELECT and hands it to SqlList from DALEntity, which calls the LoadObjects override here
 * once for each row to map its columns by position.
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
    public class Almacen : DALEntity
    {

        String strConnection;

        #region  Generadas 


        /// <summary>
        /// Maps one reader row by ordinal, so GetAlmacenes must keep the column order IdAlmacen,
        /// IdSucursal, Nombre, Direccion, Telefono, Contacto. Column 0 is read without a null
        /// check; every other column is set only when it is not null, and otherwise the entity
        /// keeps its default.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.Almacen BEObj = new Entidades.Base.Almacen();

            BEObj.IdAlmacen = DR.GetString(0);
            if (!DR.IsDBNull(1))
                BEObj.IdSucursal = DR.GetString(1);
            if (!DR.IsDBNull(2))
                BEObj.Nombre = DR.GetString(2);
            if (!DR.IsDBNull(3))
                BEObj.Direccion = DR.GetString(3);
            if (!DR.IsDBNull(4))
                BEObj.Telefono = DR.GetString(4);
            if (!DR.IsDBNull(5))
                BEObj.Contacto = DR.GetString(5);

            return (T)((object)BEObj);
        }

        #endregion

        #region  Mis Métodos 

        public List<Entidades.Base.Almacen> GetAlmacenes(params Enum[] Relations)
        {
            string sqlCommand =
            " SELECT IdAlmacen,IdSucursal,Nombre,Direccion,Telefono,Contacto "+
            "from tblalmacenes";

            return SqlList<Entidades.Base.Almacen>(sqlCommand);
        }

        

        #endregion

        #region  Constructors 
        public Almacen() : base() { }
        internal Almacen(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }
        public Almacen(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        /// <summary>
        /// Passes the connection string to the base and also keeps a copy in strConnection.
        /// </summary>
        public Almacen(String strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion
    }
}
