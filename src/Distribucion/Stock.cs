/*
 * Lists the products held in one warehouse with their available quantity. getStock joins
 * tblalmacenes with tblinventarioeditorial for the given warehouse id, and the inherited SqlList
 * maps each row through LoadObjects into an Entidades.Distribucion.Stock.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data;
using System.Text;

namespace Data.Distribucion
{
    public class Stock : DALEntity
    {
        string strConnection;

        /// <summary>
        /// Ordinals 0 to 3 match the aliases in getStock's query; column 0 has no null check, and
        /// availability is read as a double.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Distribucion.Stock BEObject = new Entidades.Distribucion.Stock();
            BEObject.IdAlmacen = DR.GetString(0);
            if (!DR.IsDBNull(1))
            {
                BEObject.nombre = DR.GetString(1);
            }
            if (!DR.IsDBNull(2))
            {
                BEObject.IdProducto = DR.GetString(2);
            }

            if (!DR.IsDBNull(3))
            {
                BEObject.stock = DR.GetDouble(3);
            }
            return (T)(object)BEObject;
        }

        public List<Entidades.Distribucion.Stock> getStock(string IdAlmacen, params Enum[] Relations)
        {
            // EscapeString escapes quote characters so the id can sit inside the single-quoted
            // literal below; a null id concatenates as an empty string, giving a.IdAlmacen = ''.
            string safeIdAlmacen = IdAlmacen == null ? null : MySqlHelper.EscapeString(IdAlmacen);
            // The inner join keeps only warehouses with inventory rows, and rows with a null
            // product are dropped; Relations is not used.
            string strCmd = "SELECT a.IdAlmacen as IdAlmacen,a.nombre as nombre,ie.IdProducto as IdProducto,ie.disponibilidad as stock " +
                            "FROM tblalmacenes a " +
                            "inner join tblinventarioeditorial ie on ie.IdAlmacen = a.IdAlmacen " +
                            "where ie.IdProducto is not null and a.IdAlmacen = '" + safeIdAlmacen + "' ";
            return SqlList<Entidades.Distribucion.Stock>(strCmd);
        }

        public Stock() { }
        internal Stock(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public Stock(object Factory, object Transaction) : base(Factory, Transaction) { }
        public Stock(string strConnection) : base(strConnection) { this.strConnection = strConnection; }
    }
}
