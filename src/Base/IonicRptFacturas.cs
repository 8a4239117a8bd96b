/*
 * Produces invoice lists for reports. They read either tblfacturavarios or tblfacturaventas within
 * an inclusive date range, and the centralized variants also restrict the rows to one branch. Each
 * public method builds a SQL string with the caller's values escaped through EscapeValue and
 * passes it to SqlList from DALEntity, which maps each row with the LoadObjects override. All four
 * queries select the same six columns in the same order, and LoadObjects depends on that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Entidades.Reports;
using MySql.Data.MySqlClient;

namespace Data.Base
{

    public class IonicRptFacturas : DALEntity
    {

        String strConnection;
        #region Methods

        /// <summary>
        /// Maps by position. IdFactura at 0 is read as Int64 with no null check, and the Fecha
        /// alias at 2 carries FechaEmision.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Reports.IonicRptFacturas BEObj = new Entidades.Reports.IonicRptFacturas();

            BEObj.IdFactura = DR.GetInt64(0);
            if (!DR.IsDBNull(1)) BEObj.IdSucursal = DR.GetString(1);
            if (!DR.IsDBNull(2)) BEObj.Fecha = DR.GetDateTime(2);
            if (!DR.IsDBNull(3)) BEObj.Nit = DR.GetString(3);
            if (!DR.IsDBNull(4)) BEObj.Nombre = DR.GetString(4);

            if (!DR.IsDBNull(5)) BEObj.ImporteNeto = DR.GetDecimal(5);

            return (T)((object)BEObj);
        }

        /// <summary>
        /// Casting both sides to DATE drops the time of day, so the range is inclusive by calendar
        /// day and an invoice issued late on the final day still matches. Rows with Estado 0 are
        /// left out, and the highest IdFactura comes first.
        /// </summary>
        public List<Entidades.Reports.IonicRptFacturas> GetFacturas(string initDate,string finalDate, string IdEmpresa, params Enum[] Relations)
        {
            string sqlCommand =
            " select IdFactura,  IdSucursal, FechaEmision as Fecha, Nit, Nombre, ImporteNeto " +
            " from tblfacturavarios " +
            " where CAST(FechaEmision as DATE) >= CAST('"+ EscapeValue(initDate) + "' as DATE) and  "+
            " CAST(FechaEmision as DATE) <= CAST('"+ EscapeValue(finalDate) + "' as DATE) " +
            " and Estado <> 0 " +
            " order by idFactura desc; ";

            return SqlList<Entidades.Reports.IonicRptFacturas>(sqlCommand);
        }

        /// <summary>
        /// Uses the same filters and ordering as GetFacturas, but over tblfacturaventas.
        /// </summary>
        public List<Entidades.Reports.IonicRptFacturas> GetFacturasComercial(string initDate, string finalDate, string IdEmpresa, params Enum[] Relations)
        {
            string sqlCommand =
            " select IdFactura,  IdSucursal, FechaEmision as Fecha, Nit, Nombre, ImporteNeto " +
            " from tblfacturaventas " +
            " where CAST(FechaEmision as DATE) >= CAST('" + EscapeValue(initDate) + "' as DATE) and  " +
            " CAST(FechaEmision as DATE) <= CAST('" + EscapeValue(finalDate) + "' as DATE) " +
            " and Estado <> 0 " +
            " order by idFactura desc; ";

            return SqlList<Entidades.Reports.IonicRptFacturas>(sqlCommand);
        }

        /// <summary>
        /// Adds an exact IdSucursal match to the GetFacturasComercial query. The branch id is the
        /// first parameter here, but in GetFacturasCentralizadas it comes after IdEmpresa, so
        /// callers must watch the argument order.
        /// </summary>
        public List<Entidades.Reports.IonicRptFacturas> GetFacturasComercialCentralizado(string IdSucursal, string initDate, string finalDate, string IdEmpresa, params Enum[] Relations)
        {
            string sqlCommand =
            " select IdFactura,  IdSucursal, FechaEmision as Fecha, Nit, Nombre, ImporteNeto " +
            " from tblfacturaventas " +
            " where CAST(FechaEmision as DATE) >= CAST('" + EscapeValue(initDate) + "' as DATE) and  " +
            " CAST(FechaEmision as DATE) <= CAST('" + EscapeValue(finalDate) + "' as DATE) " +
            " and Estado <> 0 " +
            " and   IdSucursal = '" + EscapeValue(IdSucursal) + "' " +
            " order by idFactura desc; ";

            return SqlList<Entidades.Reports.IonicRptFacturas>(sqlCommand);
        }

        #endregion

        /// <summary>
        /// Branch-restricted version of GetFacturas over tblfacturavarios, matching IdSucursal
        /// exactly.
        /// </summary>
        public List<Entidades.Reports.IonicRptFacturas> GetFacturasCentralizadas(string initDate, string finalDate, string IdEmpresa, string IdSucursal, params Enum[] Relations)
        {
            string sqlCommand =
            " select IdFactura,  IdSucursal, FechaEmision as Fecha, Nit, Nombre, ImporteNeto " +
            " from tblfacturavarios " +
            " where CAST(FechaEmision as DATE) >= CAST('" + EscapeValue(initDate) + "' as DATE) and  " +
            " CAST(FechaEmision as DATE) <= CAST('" + EscapeValue(finalDate) + "' as DATE) " +
            " and Estado <> 0 " +
            " and  IdSucursal = '" + EscapeValue(IdSucursal) + "' " +
            " order by idFactura desc; ";

            return SqlList<Entidades.Reports.IonicRptFacturas>(sqlCommand);
        }

        /// <summary>
        /// Escapes the value with MySqlHelper so that it stays inside its single-quoted literal. A
        /// null value comes back as null, and string concatenation then turns it into empty text
        /// between the quotes.
        /// </summary>
        private static string EscapeValue(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        #region  Constructors 
        public IonicRptFacturas() : base() { }
        internal IonicRptFacturas(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }
        public IonicRptFacturas(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public IonicRptFacturas(String strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion
    }
}
