/*
 * Lists stock per warehouse for reports by joining tblinventarioeditorial with tblproductos on the
 * product id. GetInventario covers every inventory row that has a warehouse set, while
 * GetInventarioCentralizado limits the rows to one warehouse. Both pass their SQL to SqlList,
 * which maps the rows through LoadObjects, and both sort by warehouse and then by product
 * description.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Entidades.Reports;
using MySql.Data.MySqlClient;


namespace Data.Base
{

    public class IonicRptInventario : DALEntity
    {

        String strConnection;
        #region Methods

        /// <summary>
        /// Reads the columns by position, in the order both queries select them. IdAlmacen at 0 has
        /// no null check, and both queries only return rows whose IdAlmacen is not null or matches
        /// a given value.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Reports.IonicRptInventario BEObj = new Entidades.Reports.IonicRptInventario();

            BEObj.IdAlmacen = DR.GetString(0);
            if (!DR.IsDBNull(1)) BEObj.IdProducto = DR.GetString(1);
            if (!DR.IsDBNull(2)) BEObj.IdGrupo = DR.GetString(2);
            if (!DR.IsDBNull(3)) BEObj.Producto = DR.GetString(3);

            if (!DR.IsDBNull(4)) BEObj.Dispone = DR.GetDecimal(4);
            if (!DR.IsDBNull(5)) BEObj.Costo = DR.GetDecimal(5);
            if (!DR.IsDBNull(6)) BEObj.Venta = DR.GetDecimal(6);

            return (T)((object)BEObj);
        }

        public List<Entidades.Reports.IonicRptInventario> GetInventario(params Enum[] Relations)
        {
            string sqlCommand =
            "select  i.IdAlmacen, i.IdProducto,  p.IdGrupo, p.Descripcion as Producto,  " +
            "i.Disponibilidad as Dispone,i.PrecioCosto,i.PrecioVenta " +
            " from tblinventarioeditorial i, tblproductos p " +
            " where p.idproducto = i.idproducto and i.IdAlmacen is not null " +
            " order by i.IdAlmacen,p.Descripcion; ";

            return SqlList<Entidades.Reports.IonicRptInventario>(sqlCommand);
        }

        /// <summary>
        /// The IdSucursal argument is escaped and compared against i.IdAlmacen, so the rows
        /// returned are those of the warehouse whose id equals that value.
        /// </summary>
        public List<Entidades.Reports.IonicRptInventario> GetInventarioCentralizado(string IdSucursal, params Enum[] Relations)
        {
            string sqlCommand =
            "select  i.IdAlmacen, i.IdProducto,  p.IdGrupo, p.Descripcion as Producto,  " +
            "i.Disponibilidad as Dispone,i.PrecioCosto,i.PrecioVenta " +
            " from tblinventarioeditorial i, tblproductos p " +
            " where p.idproducto = i.idproducto and i.IdAlmacen = '" + EscapeValue(IdSucursal) + "' " +
            " order by i.IdAlmacen,p.Descripcion; ";

            return SqlList<Entidades.Reports.IonicRptInventario>(sqlCommand);
        }

        /// <summary>
        /// Escapes the value with MySqlHelper for use inside the quoted literal; null passes
        /// through unchanged.
        /// </summary>
        private static string EscapeValue(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        #endregion

        #region  Constructors 
        public IonicRptInventario() : base() { }
        internal IonicRptInventario(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }
        public IonicRptInventario(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public IonicRptInventario(String strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion
    }
}
