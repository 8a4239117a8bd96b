/*
 * Computes headline totals for purchases and several sales channels over a date range, each from a
 * single aggregate row. Every method builds one SELECT of a SUM and two COUNTs over one table. It
 * keeps rows whose state column is not 0 and whose date lies between initDate at 00:00 and
 * finalDate at 23:59, and the Centralizado variants add an IdSucursal match. The SQL goes to the
 * inherited SqlSearch helper, and LoadObjects maps the three columns by position into
 * Entidades.Reports.IonicRptTotales.
 */
using System;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;

//Entidades
using Entidades.Reports;

namespace Data.Base
{
    public class IonicRptTotales : DALEntity
    {
        #region Constructors
        public IonicRptTotales() { }
        internal IonicRptTotales(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public IonicRptTotales(object Factory, object Transaction) : base(Factory, Transaction) { }
        public IonicRptTotales(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion
        private string strConnection;

        #region Load
        /// <summary>
        /// SUM over no matching rows returns NULL, so an empty date range gives a zero total.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Reports.IonicRptTotales oEntity = new Entidades.Reports.IonicRptTotales();

            // Column 0 is the SUM. Columns 1 and 2 are both COUNT of the same key in every query
            // here, so Registros and Transacciones receive the same value, read as decimal.
            if (!DR.IsDBNull(0)) oEntity.Total = DR.GetDecimal(0);
            if (!DR.IsDBNull(1))oEntity.Registros = DR.GetDecimal(1);
            if (!DR.IsDBNull(2)) oEntity.Transacciones = DR.GetDecimal(2);

            return (T)(object)oEntity;
        }
        #endregion



        public Entidades.Reports.IonicRptTotales GetTotalCompras(string initDate, string finalDate, params Enum[] Relations)
        {
            // The time suffixes are appended to the escaped date text, so initDate and finalDate
            // must be date-only strings; equal values cover that single day. Total is the sum of
            // MontoCompra.
            string sql = "  select sum(MontoCompra) as Total,count(IdCompra), count(IdCompra)   from tblcompraeditorial   where  estado <> 0  and CAST(IdFecha AS DATETIME) >= CAST('" + MySqlHelper.EscapeString(initDate ?? "") + " 00:00' as DATETIME)   and CAST(IdFecha AS DATETIME) <= CAST('" + MySqlHelper.EscapeString(finalDate ?? "") + " 23:59' as DATETIME) ";
            return this.SqlSearch<Entidades.Reports.IonicRptTotales>(sql);
        }

        /// <summary>
        /// The parameter order here is the dates first, then IdSucursal.
        /// IonicRptCompras.GetComprasCentralizado takes IdSucursal first, so check the order when
        /// calling.
        /// </summary>
        public Entidades.Reports.IonicRptTotales GetTotalComprasCentralizado(string initDate, string finalDate,string IdSucursal, params Enum[] Relations) {
            string sql = "  select sum(MontoCompra) as Total,count(IdCompra), count(IdCompra)   from tblcompraeditorial   where  estado <> 0  and IdSucursal = '"+MySqlHelper.EscapeString(IdSucursal ?? "")+"'  and CAST(IdFecha AS DATETIME) >= CAST('" + MySqlHelper.EscapeString(initDate ?? "") + " 00:00' as DATETIME)   and CAST(IdFecha AS DATETIME) <= CAST('" + MySqlHelper.EscapeString(finalDate ?? "") + " 23:59' as DATETIME) ";
            return this.SqlSearch<Entidades.Reports.IonicRptTotales>(sql);
        }

        public Entidades.Reports.IonicRptTotales GetVentasLocalTotal(string initDate, string finalDate, params Enum[] Relations)
        {
            // Local sales: sums ImporteNeto of tblfacturaslocal and counts Idfactura; COUNT skips
            // NULL ids.
            string sql = "  select sum(ImporteNeto) as Total,count(Idfactura), count(Idfactura)   from tblfacturaslocal   where  estado <> 0  and CAST(IdFecha AS DATETIME) >= CAST('" + MySqlHelper.EscapeString(initDate ?? "") + " 00:00' as DATETIME)   and CAST(IdFecha AS DATETIME) <= CAST('" + MySqlHelper.EscapeString(finalDate ?? "") + " 23:59' as DATETIME) ";
            return this.SqlSearch<Entidades.Reports.IonicRptTotales>(sql);
        }

        public Entidades.Reports.IonicRptTotales GetVentasLocalTotalCentralizado(string initDate, string finalDate,string idSucursal, params Enum[] Relations)
        {
            // Same query as GetVentasLocalTotal, restricted to one IdSucursal; a null value
            // becomes an empty string before escaping.
            string sql = "  select sum(ImporteNeto) as Total,count(Idfactura), count(Idfactura)   from tblfacturaslocal   where  estado <> 0  and  IdSucursal = '"+MySqlHelper.EscapeString(idSucursal ?? "")+"'  and CAST(IdFecha AS DATETIME) >= CAST('" + MySqlHelper.EscapeString(initDate ?? "") + " 00:00' as DATETIME)   and CAST(IdFecha AS DATETIME) <= CAST('" + MySqlHelper.EscapeString(finalDate ?? "") + " 23:59' as DATETIME) ";
            return this.SqlSearch<Entidades.Reports.IonicRptTotales>(sql);
        }

        public Entidades.Reports.IonicRptTotales GetVentasComercialTotal(string initDate, string finalDate, params Enum[] Relations)
        {
            // Commercial sales are in TBLVENTACOMERCIAL, whose state column is estadov rather than
            // estado; Total sums Vendido.
            string sql = "  select sum(Vendido) as Total,count(IdVenta), count(IdVenta)   from TBLVENTACOMERCIAL   where  estadov <> 0  and CAST(IdFecha AS DATETIME) >= CAST('" + MySqlHelper.EscapeString(initDate ?? "") + " 00:00' as DATETIME)   and CAST(IdFecha AS DATETIME) <= CAST('" + MySqlHelper.EscapeString(finalDate ?? "") + " 23:59' as DATETIME) ";
            return this.SqlSearch<Entidades.Reports.IonicRptTotales>(sql);
        }

        public Entidades.Reports.IonicRptTotales GetVentasComercialCentralizadoTotal(string initDate, string finalDate,string IdSucursal, params Enum[] Relations){
            // Adds an IdSucursal match to GetVentasComercialTotal's query.
            string sql = "  select sum(Vendido) as Total,count(IdVenta), count(IdVenta)   from TBLVENTACOMERCIAL   where  estadov <> 0  and IdSucursal = '"+MySqlHelper.EscapeString(IdSucursal ?? "")+"'  and CAST(IdFecha AS DATETIME) >= CAST('" + MySqlHelper.EscapeString(initDate ?? "") + " 00:00' as DATETIME)   and CAST(IdFecha AS DATETIME) <= CAST('" + MySqlHelper.EscapeString(finalDate ?? "") + " 23:59' as DATETIME) ";
            return this.SqlSearch<Entidades.Reports.IonicRptTotales>(sql);
        }

        public Entidades.Reports.IonicRptTotales GetVentasDistribucionTotal(string initDate, string finalDate, params Enum[] Relations)
        {
            // Total is the sum of Monto - Descuento per order; for example, Monto 100 and
            // Descuento 15 add 85. An order whose Descuento is NULL adds nothing, because the
            // difference is NULL and SUM ignores NULLs. This query filters on the Fecha column.
            string sql = "  select sum(Monto - Descuento) as Total,count(IdPedido), count(IdPedido)   from tblpedidosmobil   where  estado <> 0  and CAST(Fecha AS DATETIME) >= CAST('" + MySqlHelper.EscapeString(initDate ?? "") + " 00:00' as DATETIME)   and CAST(Fecha AS DATETIME) <= CAST('" + MySqlHelper.EscapeString(finalDate ?? "") + " 23:59' as DATETIME) ";
            return this.SqlSearch<Entidades.Reports.IonicRptTotales>(sql);
        }

        public Entidades.Reports.IonicRptTotales GetVentasPuntoTotal(string initDate, string finalDate, params Enum[] Relations){
            // Point-of-sale invoices are filtered on FechaEmision, and ImporteNeto is summed.
            string sql = "  select sum(ImporteNeto) as Total,count(IdFactura), count(IdFactura)   FROM tblfacturaspunto F    where  estado <> 0  and CAST(FechaEmision AS DATETIME) >= CAST('" + MySqlHelper.EscapeString(initDate ?? "") + " 00:00' as DATETIME)   and CAST(FechaEmision AS DATETIME) <= CAST('" + MySqlHelper.EscapeString(finalDate ?? "") + " 23:59' as DATETIME) ";
            return this.SqlSearch<Entidades.Reports.IonicRptTotales>(sql);
        }

        public Entidades.Reports.IonicRptTotales GetVentasPuntoTotalCentralizado(string initDate, string finalDate,string IdSucursal, params Enum[] Relations)
        {
            // Adds an IdSucursal match to GetVentasPuntoTotal's query.
            string sql = "  select sum(ImporteNeto) as Total,count(IdFactura), count(IdFactura)   FROM tblfacturaspunto F    where  estado <> 0 and   IdSucursal ='"+MySqlHelper.EscapeString(IdSucursal ?? "")+"'  and CAST(FechaEmision AS DATETIME) >= CAST('" + MySqlHelper.EscapeString(initDate ?? "") + " 00:00' as DATETIME)   and CAST(FechaEmision AS DATETIME) <= CAST('" + MySqlHelper.EscapeString(finalDate ?? "") + " 23:59' as DATETIME) ";
            return this.SqlSearch<Entidades.Reports.IonicRptTotales>(sql);
        }

        public Entidades.Reports.IonicRptTotales GetVentasDistribucionCentralizadoTotal(string initDate, string finalDate,string IdSucursal, params Enum[] Relations)
        {
            // Adds an IdSucursal match and filters on the IdFecha column; Total is computed as
            // Monto - Descuento, as in GetVentasDistribucionTotal.
            string sql = "  select sum(Monto - Descuento) as Total,count(IdPedido), count(IdPedido)   from tblpedidosmobil   where  estado <> 0  and IdSucursal = '"+MySqlHelper.EscapeString(IdSucursal ?? "")+"'  and CAST(IdFecha AS DATETIME) >= CAST('" + MySqlHelper.EscapeString(initDate ?? "") + " 00:00' as DATETIME)   and CAST(IdFecha AS DATETIME) <= CAST('" + MySqlHelper.EscapeString(finalDate ?? "") + " 23:59' as DATETIME) ";
            return this.SqlSearch<Entidades.Reports.IonicRptTotales>(sql);
        }

    }
}
