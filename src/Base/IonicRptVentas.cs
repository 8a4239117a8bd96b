/*
 * Builds sales report rows and totals for four sales channels: local invoices, commercial sales,
 * mobile orders and point-of-sale invoices. It does this by formatting MySQL query text over their
 * tables, each query limited to a day range and to rows with non-zero status. Each list method
 * returns per-product rows whose column order matches what LoadObjects reads by position. Each
 * total method returns one summed amount and turns a NULL sum into 0. Every caller-supplied string
 * passes through Escape before string.Format puts it inside a single-quoted SQL literal, and the
 * Centralizado variants repeat their base queries with an added branch filter.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Text;
using System.Collections.Generic;

using Entidades;
using Entidades.Base;
using Entidades.Reports;

namespace Data.Base
{
	public class IonicRptVentas : DALEntity
	{
		/// <summary>
		/// Set only by the single-string constructor; the other constructors leave it null.
		/// </summary>
		private string strConnection;

		#region  Funciones

		#region Load Object

		/// <summary>
		/// Columns are read by position in the order product id, product, branch, group, Nro,
		/// quantity, price, subtotal, which is the order every list query below selects. Column 0
		/// is read without a null check, so it must hold a value; a NULL in any other column leaves
		/// that property at its default.
		/// </summary>
		protected override T LoadObjects<T>(MySqlDataReader DR)
		{
			Entidades.Reports.IonicRptVentas BEObj = new Entidades.Reports.IonicRptVentas();

			BEObj.IdProducto = DR.GetString(0);
			if (!DR.IsDBNull(1)) BEObj.Producto = DR.GetString(1);
			if (!DR.IsDBNull(2)) BEObj.IdSucursal = DR.GetString(2);
			if (!DR.IsDBNull(3)) BEObj.Grupo = DR.GetString(3);
			if (!DR.IsDBNull(4)) BEObj.Nro = DR.GetDecimal(4);
			if (!DR.IsDBNull(5)) BEObj.Cantidad = DR.GetDecimal(5);
			if (!DR.IsDBNull(6)) BEObj.Precio = DR.GetDecimal(6);
			if (!DR.IsDBNull(7)) BEObj.SubTotal = DR.GetDecimal(7);

			return (T)(object)BEObj;
		}

		/// <summary>
		/// MySqlHelper escapes quotes and other special characters so the value can sit inside a
		/// single-quoted literal; null passes through, and string.Format then inserts it as an
		/// empty string.
		/// </summary>
		private static string Escape(string value)
		{
			return value == null ? null : MySqlHelper.EscapeString(value);
		}

		#endregion

		#region Load Relations

		#endregion

		#region Search and Count



		#endregion

		#region Reports




		#endregion
		#region Ventas Local	
		/// <summary>
		/// Groups local invoice detail rows by product for one company, from 00:00 of initDate
		/// through 23:59 of finalDate, both compared as DATETIME, so the date strings must be
		/// castable once a time is appended. Nro counts detail rows, and Precio is the rounded
		/// per-row average, not weighted by quantity. SubTotal is the rounded total quantity times
		/// that average: rows of 2 at 10 and 3 at 12 give Nro 2, Cantidad 5, Precio 11, SubTotal
		/// 55.
		/// </summary>
		public List<Entidades.Reports.IonicRptVentas> GetVentasLocal(String initDate, String finalDate, String IdEmpresa, params Enum[] Relations)
		{

			List<Entidades.Reports.IonicRptVentas> Collection = new List<Entidades.Reports.IonicRptVentas>();
			// An invoice and a detail row are matched only when both idfactura and iddosificacion
			// agree.
			string sqlServer = string.Format("select  df.IdProducto, p.Descripcion as Producto, f.IdSucursal, g.Descripcion as Grupo, count(df.IdProducto) as Nro,  sum(df.Cantidad) as Cantidad, round(avg(df.Precio)) as Precio, round(sum(df.Cantidad) * avg(df.Precio)) as SubTotal  from tblfacturaslocal f, tbldetfacturaslocal df, tblproductoslocal p, tblgrupolocal g  where f.idfactura = df.idfactura and f.iddosificacion = df.iddosificacion and p.idproducto = df.idproducto and f.estado <> 0  and g.idgrupo = p.idgrupo  and CAST(f.IdFecha AS DATETIME) >= CAST('{0} 00:00' as DATETIME)  and CAST(f.IdFecha AS DATETIME) <= CAST('{1} 23:59' as DATETIME)  and f.IdEmpresa = '{2}'  group by  df.IdProducto, p.Descripcion  order by g.Descripcion,p.Descripcion; ", Escape(initDate), Escape(finalDate), Escape(IdEmpresa));

			Collection = SqlList<Entidades.Reports.IonicRptVentas>(sqlServer);
			return Collection;
		}


		/// <summary>
		/// Sums ImporteNeto over non-zero-status local invoices in the same time range as
		/// GetVentasLocal; SUM gives NULL when nothing matches, which arrives as DBNull and leaves
		/// the result at 0.
		/// </summary>
		public Decimal GetVentasLocalTotal(String initDate, String finalDate, String IdEmpresa, params Enum[] Relations)
		{

			decimal totalVentas;
			totalVentas = 0;

			string sqlServer = string.Format("  select sum(ImporteNeto) as Total   from tblfacturaslocal   where  estado <> 0  and CAST(IdFecha AS DATETIME) >= CAST('{0} 00:00' as DATETIME)   and CAST(IdFecha AS DATETIME) <= CAST('{1} 23:59' as DATETIME) ", Escape(initDate), Escape(finalDate));

			Object myobj = Value(sqlServer);
			if (myobj.GetType() != typeof(System.DBNull))
			{
				totalVentas = Convert.ToDecimal(myobj);
			}
			return totalVentas;
		}


		/// <summary>
		/// Same grouping and arithmetic as GetVentasLocal, narrowed to one branch through
		/// f.IdSucursal, the fourth format argument.
		/// </summary>
		public List<Entidades.Reports.IonicRptVentas> GetVentasLocalCentralizado(String initDate, String finalDate, String IdEmpresa, String strIdSucursal, params Enum[] Relations)
		{

			List<Entidades.Reports.IonicRptVentas> Collection = new List<Entidades.Reports.IonicRptVentas>();
			string sqlServer = string.Format("select  df.IdProducto, p.Descripcion as Producto, f.IdSucursal, g.Descripcion as Grupo, count(df.IdProducto) as Nro,  sum(df.Cantidad) as Cantidad, round(avg(df.Precio)) as Precio, round(sum(df.Cantidad) * avg(df.Precio)) as SubTotal  from tblfacturaslocal f, tbldetfacturaslocal df, tblproductoslocal p, tblgrupolocal g  where f.idfactura = df.idfactura and f.iddosificacion = df.iddosificacion and p.idproducto = df.idproducto and f.estado <> 0  and g.idgrupo = p.idgrupo  and CAST(f.IdFecha AS DATETIME) >= CAST('{0} 00:00' as DATETIME)  and CAST(f.IdFecha AS DATETIME) <= CAST('{1} 23:59' as DATETIME)  and f.IdEmpresa = '{2}'  and f.IdSucursal = '{3}'  group by  df.IdProducto, p.Descripcion  order by  g.Descripcion,p.Descripcion; ", Escape(initDate), Escape(finalDate), Escape(IdEmpresa), Escape(strIdSucursal));

			Collection = SqlList<Entidades.Reports.IonicRptVentas>(sqlServer);
			return Collection;
		}


		/// <summary>
		/// Branch-filtered local total; the branch fills {0} and the dates fill {1} and {2}, so the
		/// argument order differs from the list query.
		/// </summary>
		public Decimal GetVentasLocalCentralizadoTotal(String initDate, String finalDate, String IdEmpresa, String strIdSucursal, params Enum[] Relations)
		{

			decimal totalVentas;
			totalVentas = 0;

			string sqlServer = string.Format("  select sum(ImporteNeto) as Total   from tblfacturaslocal   where  estado <> 0  and IdSucursal = '{0}'  and CAST(IdFecha AS DATETIME) >= CAST('{1} 00:00' as DATETIME)   and CAST(IdFecha AS DATETIME) <= CAST('{2} 23:59' as DATETIME) ", Escape(strIdSucursal), Escape(initDate), Escape(finalDate));

			Object myobj = Value(sqlServer);
			if (myobj.GetType() != typeof(System.DBNull))
			{
				totalVentas = Convert.ToDecimal(myobj);
			}
			return totalVentas;
		}
		#endregion


		#region Ventas Comercial

		/// <summary>
		/// Groups commercial sale details by product over whole days: both sides are cast to DATE,
		/// so the appended times have no effect and both end days are included. Precio is the
		/// rounded average of price minus discount per row, and SubTotal multiplies the rounded
		/// quantity sum by that rounded price. For example, quantities 2 and 3 with net prices 9.6
		/// and 10.2 give Precio round(9.9) = 10 and SubTotal 5 * 10 = 50. The branch column holds
		/// the literal text 'SUCURSAL'.
		/// </summary>
		public List<Entidades.Reports.IonicRptVentas> GetVentasComercial(String initDate, String finalDate, String IdEmpresa, params Enum[] Relations)
		{

			List<Entidades.Reports.IonicRptVentas> Collection = new List<Entidades.Reports.IonicRptVentas>();
			// Nro is always 0 here, and the group column holds the group id, not its description.
			string sqlServer = string.Format(" SELECT dv.idproducto,  c.descripcion as Producto,'SUCURSAL' AS SUCURSAL,c.idgrupo,0 as Nro, sum(dv.Cantidad) as Cantidad, round(avg(dv.Precio-dv.descuento)) as Precio,round(sum(dv.Cantidad))* round(avg(dv.Precio-dv.descuento)) as SubTotal FROM TBLVENTACOMERCIAL v, tblproductos c, tbldetventacomercial dv   WHERE  CAST(v.Fecha as DATE)>=CAST('{0} 00:00' as DATE) and   CAST(v.Fecha  as DATE) <= CAST('{1} 23:59' as DATE)   and dv.idproducto = c.idproducto  and v.idventa = dv.idventa and v.estadov<>0  group by dv.idproducto,c.descripcion  order by c.idgrupo, c.descripcion ", Escape(initDate), Escape(finalDate));

			Collection = SqlList<Entidades.Reports.IonicRptVentas>(sqlServer);
			return Collection;
		}

		/// <summary>
		/// Sums Vendido over TBLVENTACOMERCIAL rows with non-zero estadov and IdFecha from 00:00 of
		/// initDate through 23:59 of finalDate; a NULL sum from no matches returns 0.
		/// </summary>
		public Decimal GetVentasComercialTotal(String initDate, String finalDate, String IdEmpresa, params Enum[] Relations)
		{

			decimal totalVentas;
			totalVentas = 0;

			string sqlServer = string.Format("  select sum(Vendido) as Total   from TBLVENTACOMERCIAL   where  estadov <> 0  and CAST(IdFecha AS DATETIME) >= CAST('{0} 00:00' as DATETIME)   and CAST(IdFecha AS DATETIME) <= CAST('{1} 23:59' as DATETIME) ", Escape(initDate), Escape(finalDate));

			Object myobj = Value(sqlServer);
			if (myobj.GetType() != typeof(System.DBNull))
			{
				totalVentas = Convert.ToDecimal(myobj);
			}
			return totalVentas;
		}


		/// <summary>
		/// GetVentasComercial restricted to v.IdSucursal, which is the third format argument.
		/// </summary>
		public List<Entidades.Reports.IonicRptVentas> GetVentasComercialCentralizado(String initDate, String finalDate, String IdEmpresa, String strIdSucursal, params Enum[] Relations)
		{

			List<Entidades.Reports.IonicRptVentas> Collection = new List<Entidades.Reports.IonicRptVentas>();
			string sqlServer = string.Format(" SELECT dv.idproducto,  c.descripcion as Producto,'SUCURSAL' AS SUCURSAL,c.idgrupo,0 as Nro, sum(dv.Cantidad) as Cantidad, round(avg(dv.Precio-dv.descuento)) as Precio,round(sum(dv.Cantidad))* round(avg(dv.Precio-dv.descuento)) as SubTotal FROM TBLVENTACOMERCIAL v, tblproductos c, tbldetventacomercial dv   WHERE  CAST(v.Fecha as DATE)>=CAST('{0} 00:00' as DATE) and   CAST(v.Fecha  as DATE) <= CAST('{1} 23:59' as DATE)   and dv.idproducto = c.idproducto  and v.IdSucursal = '{2}'  and v.idventa = dv.idventa and v.estadov<>0  group by dv.idproducto,c.descripcion  order by c.idgrupo,c.descripcion ", Escape(initDate), Escape(finalDate), Escape(strIdSucursal));

			Collection = SqlList<Entidades.Reports.IonicRptVentas>(sqlServer);
			return Collection;
		}

		/// <summary>
		/// Branch-filtered commercial total with the branch in {0} and the dates in {1} and {2}; no
		/// matching rows returns 0.
		/// </summary>
		public Decimal GetVentasComercialCentralizadoTotal(String initDate, String finalDate, String IdEmpresa, String strIdSucursal, params Enum[] Relations)
		{

			decimal totalVentas;
			totalVentas = 0;

			string sqlServer = string.Format("  select sum(Vendido) as Total   from TBLVENTACOMERCIAL   where  estadov <> 0  and IdSucursal = '{0}'  and CAST(IdFecha AS DATETIME) >= CAST('{1} 00:00' as DATETIME)   and CAST(IdFecha AS DATETIME) <= CAST('{2} 23:59' as DATETIME) ", Escape(strIdSucursal), Escape(initDate), Escape(finalDate));

			Object myobj = Value(sqlServer);
			if (myobj.GetType() != typeof(System.DBNull))
			{
				totalVentas = Convert.ToDecimal(myobj);
			}
			return totalVentas;
		}

		#endregion


		#region Ventas Distribucion

		/// <summary>
		/// Groups mobile order details by product over whole days and labels each product as
		/// '(price type) description' from tbltipoprecios; only details whose idtipo matches a
		/// price type are counted. Here the average net price is rounded before multiplying and the
		/// product is rounded again. For example, quantities 2 and 3 with net prices 9.6 and 10.2
		/// give Precio 10 and SubTotal round(5 * 10) = 50.
		/// </summary>
		public List<Entidades.Reports.IonicRptVentas> GetVentasDistribucion(String initDate, String finalDate, String IdEmpresa, params Enum[] Relations)
		{

			List<Entidades.Reports.IonicRptVentas> Collection = new List<Entidades.Reports.IonicRptVentas>();
			string sqlServer = string.Format("  select df.IdProducto, CONCAT('(',t.Descripcion, ') ', p.Descripcion)   as Producto, f.IdSucursal,   p.IdGrupo, count(df.IdProducto) as Nro, sum(df.Cantidad) as Cantidad, round(avg(df.Precio - df.descuento)) as Precio, round(sum(df.Cantidad) * round(avg(df.Precio - df.descuento))) as SubTotal  from tblpedidosmobil f, tbldetpedidosmobil df, tblproductos p, tbltipoprecios t   where f.idpedido = df.idpedido and p.idproducto = df.idproducto and f.estado <> 0 and df.idtipo = t.idtipo   and CAST(f.Fecha AS DATE) >= CAST('{0} 00:00' as DATE) and CAST(f.Fecha AS DATE) <= CAST('{1} 23:59' as DATE)   group by df.IdProducto, p.Descripcion  order by p.IdGrupo,t.Descripcion, p.Descripcion ", Escape(initDate), Escape(finalDate));

			Collection = SqlList<Entidades.Reports.IonicRptVentas>(sqlServer);
			return Collection;
		}

		/// <summary>
		/// Groups point-of-sale invoice details over whole days of FechaEmision through inner
		/// joins, so a detail whose product or group row is missing drops out. Rows are grouped by
		/// group description and product description rather than by id, so two products sharing
		/// both descriptions fall into one row. Precio and SubTotal follow the commercial
		/// arithmetic.
		/// </summary>
		public List<Entidades.Reports.IonicRptVentas> GetVentasPunto(String initDate, String finalDate, params Enum[] Relations)
		{

			List<Entidades.Reports.IonicRptVentas> Collection = new List<Entidades.Reports.IonicRptVentas>();
			string sqlServer = string.Format(" SELECT df.IdProducto, p.Descripcion , f.IdSucursal, G.DESCRIPCION AS GRUPO,0 as Nro, sum(df.Cantidad) as Cantidad, round(avg(df.Precio -df.descuento )) as Precio,round(sum(df.Cantidad))* round(avg(df.Precio - df.descuento)) as SubTotal FROM tblfacturaspunto F   INNER JOIN tbldetfacturaspunto DF ON DF.IdFactura = F.IdFactura  INNER JOIN TBLPRODUCTOS P ON P.IdProducto = DF.IdProducto   inner join tblgrupo G ON G.IDGRUPO = P.IDGRUPO   WHERE  CAST(f.FechaEmision as DATE)>=CAST('{0} 00:00' as DATE) and      CAST(f.FechaEmision  as DATE) <= CAST('{1} 23:59' as DATE) and f.Estado <> 0  group by G.DESCRIPCION,p.descripcion  order by G.DESCRIPCION,p.descripcion ", Escape(initDate), Escape(finalDate));

			Collection = SqlList<Entidades.Reports.IonicRptVentas>(sqlServer);
			return Collection;
		}



		/// <summary>
		/// GetVentasPunto limited to f.IdSucursal, which is the third format argument.
		/// </summary>
		public List<Entidades.Reports.IonicRptVentas> GetVentasPuntoCentralizado(String initDate, String finalDate, String IdSucursal, params Enum[] Relations)
		{

			List<Entidades.Reports.IonicRptVentas> Collection = new List<Entidades.Reports.IonicRptVentas>();
			string sqlServer = string.Format(" SELECT df.IdProducto, p.Descripcion , f.IdSucursal, G.DESCRIPCION AS GRUPO,0 as Nro, sum(df.Cantidad) as Cantidad, round(avg(df.Precio -df.descuento )) as Precio,round(sum(df.Cantidad))* round(avg(df.Precio - df.descuento)) as SubTotal FROM tblfacturaspunto F   INNER JOIN tbldetfacturaspunto DF ON DF.IdFactura = F.IdFactura  INNER JOIN TBLPRODUCTOS P ON P.IdProducto = DF.IdProducto   inner join tblgrupo G ON G.IDGRUPO = P.IDGRUPO   WHERE  CAST(f.FechaEmision as DATE)>=CAST('{0} 00:00' as DATE) and      CAST(f.FechaEmision  as DATE) <= CAST('{1} 23:59' as DATE)  and   f.IdSucursal = '{2}' and f.Estado <> 0  group by G.DESCRIPCION,p.descripcion  order by G.DESCRIPCION,p.descripcion ", Escape(initDate), Escape(finalDate), Escape(IdSucursal));

			Collection = SqlList<Entidades.Reports.IonicRptVentas>(sqlServer);
			return Collection;
		}


		/// <summary>
		/// Sums Monto minus Descuento over non-zero-status mobile orders by IdFecha range. A NULL
		/// sum returns 0, and a row with NULL Descuento adds nothing, since its difference is NULL
		/// and SUM skips it.
		/// </summary>
		public Decimal GetVentasDistribucionTotal(String initDate, String finalDate, String IdEmpresa, params Enum[] Relations)
		{

			decimal totalVentas;
			totalVentas = 0;

			string sqlServer = string.Format("  select sum(Monto - Descuento) as Total   from tblpedidosmobil   where  estado <> 0  and CAST(IdFecha AS DATETIME) >= CAST('{0} 00:00' as DATETIME)   and CAST(IdFecha AS DATETIME) <= CAST('{1} 23:59' as DATETIME) ", Escape(initDate), Escape(finalDate));

			Object myobj = Value(sqlServer);
			if (myobj.GetType() != typeof(System.DBNull))
			{
				totalVentas = Convert.ToDecimal(myobj);
			}
			return totalVentas;
		}

		#endregion






		#region Simple Querys

		public IonicRptVentas()
		{ }

		///<summary> 
		///Constructor to acces the data base for the entityName: IonicRptVentas
		///</summary> 
		///<param name="ConnectionName" type="string">
		///Connection Name from App.Config Connection Section
		///</param> 
		///<param name="Factory" type="string">
		///Connection Name to select the Factory Members
		///</param>

		internal IonicRptVentas(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }

		///<summary> 
		///Constructor to acces the data base for the entityName: IonicRptVentas
		///</summary> 
		///<param name="Factory" type="string">
		///Connection Name to select the Factory Members
		///</param>
		///<param name="Transaction" type="string">
		///string to instance a new transaction connection
		///</param>

		public IonicRptVentas(object Factory, object Transaction) : base(Factory, Transaction) { }
		#endregion

		#endregion


		#region Constructors

		/// <summary>
		/// Passes the connection string to DALEntity and keeps a copy in strConnection.
		/// </summary>
		public IonicRptVentas(string strConnection) : base(strConnection)
		{
			this.strConnection = strConnection;
		}

		#endregion






	}
}
