/*
 * Lists purchase lines for a date range: one row per detail line of each purchase whose estado is
 * not 0, joined with its client record (used here as the supplier) and its product. Both query
 * methods build the SQL text with escaped arguments and pass it to the inherited SqlList helper.
 * LoadObjects maps each result row by column position into Entidades.Reports.IonicRptCompras, so
 * the SELECT column order and the reader indices must change together. GetComprasCentralizado adds
 * only a match on IdSucursal.
 */
using System;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Collections.Generic;

//Entidades
using Entidades.Reports;

namespace Data.Base
{
    public class IonicRptCompras : DALEntity
    {
        #region Constructors
        public IonicRptCompras() { }
        internal IonicRptCompras(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public IonicRptCompras(object Factory, object Transaction) : base(Factory, Transaction) { }
        public IonicRptCompras(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion
        private string strConnection;

        #region Load
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Reports.IonicRptCompras oEntity = new Entidades.Reports.IonicRptCompras();

                // Fecha is read without a null check, so a NULL Fecha makes GetDateTime throw.
                // Every other column is optional and keeps the entity's default when NULL.
                oEntity.Fecha = DR.GetDateTime(0);
                if (!DR.IsDBNull(1)) oEntity.IdCompra = DR.GetInt64(1);
            if (!DR.IsDBNull(2)) oEntity.IdAlmacen = DR.GetString(2);
            if (!DR.IsDBNull(3)) oEntity.IdProveedor = DR.GetString(3);
            if (!DR.IsDBNull(4)) oEntity.Proveedor = DR.GetString(4);
            if (!DR.IsDBNull(5)) oEntity.IdGrupo = DR.GetString(5);
            if (!DR.IsDBNull(6)) oEntity.Producto = DR.GetString(6);
            if (!DR.IsDBNull(7)) oEntity.Cantidad = DR.GetDecimal(7);
            if (!DR.IsDBNull(8)) oEntity.Costo = DR.GetDecimal(8);
            // SubTotal comes already computed by the query as Cantidad * Costo; for example, 3
            // units at 12.50 are read as 37.50.
            if (!DR.IsDBNull(9)) oEntity.SubTotal = DR.GetDecimal(9);

            return (T)(object)oEntity;
        }
        #endregion



        public List<Entidades.Reports.IonicRptCompras> GetCompras(string IdSucursal, string initDate, string finalDate, params Enum[] Relations){
            // Both bounds and c.Fecha are cast to DATE and compared inclusively, so the same value
            // for initDate and finalDate returns that whole day whatever the time of day. A null
            // bound becomes an empty string before escaping.
            string sql = "select c.Fecha, c.IdCompra, c.IdAlmacen, c.IdCliente as IdProveedor, cl.Nombre as Proveedor, p.IdGrupo, p.Descripcion as Producto, ce.Cantidad,   ce.Costo , (ce.Cantidad * ce.Costo) as SubTotal  from tblcompraeditorial c, tblclientes cl, tbldetcompraeditorial ce, tblproductos p  where c.idcliente = cl.idcliente and c.idcompra = ce.idcompra and ce.idproducto = p.idproducto  and c.estado<>0  and CAST(c.Fecha AS DATE) >= CAST('" + MySqlHelper.EscapeString(initDate ?? "") + "' as DATE) and CAST(c.Fecha AS DATE) <= CAST('" + MySqlHelper.EscapeString(finalDate ?? "") + "' as DATE)  order by c.Fecha ";
            return this.SqlList<Entidades.Reports.IonicRptCompras>(sql);
        }

        public List<Entidades.Reports.IonicRptCompras> GetComprasCentralizado(string IdSucursal, string initDate, string finalDate, params Enum[] Relations)
        {
            // Same joins and filters as GetCompras, plus an equality on c.IdSucursal. A null
            // IdSucursal is turned into an empty string before escaping.
            string sql = "select c.Fecha, c.IdCompra, c.IdAlmacen, c.IdCliente as IdProveedor, cl.Nombre as Proveedor, p.IdGrupo, p.Descripcion as Producto, ce.Cantidad,   ce.Costo , (ce.Cantidad * ce.Costo) as SubTotal  from tblcompraeditorial c, tblclientes cl, tbldetcompraeditorial ce, tblproductos p  where c.idcliente = cl.idcliente and c.idcompra = ce.idcompra and ce.idproducto = p.idproducto  and c.estado<>0  and c.IdSucursal = '"+MySqlHelper.EscapeString(IdSucursal ?? "")+"'  and CAST(c.Fecha AS DATE) >= CAST('" + MySqlHelper.EscapeString(initDate ?? "") + "' as DATE) and CAST(c.Fecha AS DATE) <= CAST('" + MySqlHelper.EscapeString(finalDate ?? "") + "' as DATE)  order by c.Fecha ";
            return this.SqlList<Entidades.Reports.IonicRptCompras>(sql);
        }
    }
}
