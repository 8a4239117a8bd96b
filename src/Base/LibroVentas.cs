/*
 * Moves sales-ledger rows of tbllibroventas through a sync cycle tracked by EstadoSync.
 * GetLibroVentasForSync reads the rows still at EstadoSync 0. SyncLibroVentas inserts one entity
 * as a new row through a parameterized command. ActualizarLibroVentasSync flips every EstadoSync 0
 * row to 1 on this instance's connection. The write methods store their command in the inherited
 * Command member and release it in finally, and passing false for actionDisposeConection keeps the
 * connection open for the next call.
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
    public class LibroVentas : DALEntity
    {

        String strConnection;

        #region  Generadas 


        /// <summary>
        /// Maps the 28 columns by ordinal, from IdVenta at 0 to EstadoSync at 27. Because
        /// GetLibroVentasForSync uses SELECT *, the table's physical column order must match this
        /// list. IdVenta is the only column read without a null check.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.LibroVentas BEObj = new Entidades.Base.LibroVentas();

            BEObj.IdVenta = DR.GetInt64(0);
            if (!DR.IsDBNull(1))
                BEObj.IdEmpresa = DR.GetString(1);
            if (!DR.IsDBNull(2))
                BEObj.IdSucursal = DR.GetString(2);
            if (!DR.IsDBNull(3))
                BEObj.IdGestion = DR.GetInt64(3);
            if (!DR.IsDBNull(4))
                BEObj.IdMes = DR.GetInt64(4);
            if (!DR.IsDBNull(5))
                BEObj.Nit = DR.GetString(5);
            if (!DR.IsDBNull(6))
                BEObj.Nombre = DR.GetString(6);
            if (!DR.IsDBNull(7))
                BEObj.Fecha = DR.GetDateTime(7);
            if (!DR.IsDBNull(8))
                BEObj.NroFactura = DR.GetInt64(8);
            if (!DR.IsDBNull(9))
                BEObj.NroAutorizacion = DR.GetString(9);
            if (!DR.IsDBNull(10))
                BEObj.CodigoControl = DR.GetString(10);
            if (!DR.IsDBNull(11))
                BEObj.TotalFactura = DR.GetDecimal(11);
            if (!DR.IsDBNull(12))
                BEObj.TotalICE = DR.GetDecimal(12);
            if (!DR.IsDBNull(13))
                BEObj.ImporteExentos = DR.GetDecimal(13);
            if (!DR.IsDBNull(14))
                BEObj.ImporteNeto = DR.GetDecimal(14);
            if (!DR.IsDBNull(15))
                BEObj.DebitoFiscal = DR.GetDecimal(15);
            if (!DR.IsDBNull(16))
                BEObj.Gravada = DR.GetDecimal(16);
            if (!DR.IsDBNull(17))
                BEObj.Descuento = DR.GetDecimal(17);
            if (!DR.IsDBNull(18))
                BEObj.Espe = DR.GetInt32(18);
            if (!DR.IsDBNull(19))
                BEObj.Tipo = DR.GetInt32(19);
            if (!DR.IsDBNull(20))
                BEObj.Estado = DR.GetInt32(20);
            if (!DR.IsDBNull(21))
                BEObj.IdUsuario = DR.GetString(21);
            if (!DR.IsDBNull(22))
                BEObj.IdFecha = DR.GetDateTime(22);
            if (!DR.IsDBNull(23))
                BEObj.IdCuentaD = DR.GetString(23);
            if (!DR.IsDBNull(24))
                BEObj.IdCuentaH = DR.GetString(24);
            if (!DR.IsDBNull(25))
                BEObj.IdCom = DR.GetInt64(25);
            if (!DR.IsDBNull(26))
                BEObj.IdVentaAnterior = DR.GetInt64(26);
            if (!DR.IsDBNull(27))
                BEObj.EstadoSync = DR.GetInt32(27);

            return (T)((object)BEObj);
        }

        #endregion

        #region  Mis Métodos 

        /// <summary>
        /// Returns only the rows not yet synced (EstadoSync 0). Adding or reordering a column in
        /// the table shifts the ordinals that LoadObjects reads.
        /// </summary>
        public List<Entidades.Base.LibroVentas> GetLibroVentasForSync(params Enum[] Relations)
        {
            string sqlCommand =
            " SELECT * "+
            "from tbllibroventas WHERE EstadoSync = 0";

            return SqlList<Entidades.Base.LibroVentas>(sqlCommand);
        }

        /// <summary>
        /// Inserts every field except IdVenta, so the new row's IdVenta is left to the table's
        /// default. EstadoSync is copied exactly as given, so a row that was read as pending is
        /// inserted with 0 unless the caller changes it first.
        /// </summary>
        public void SyncLibroVentas(Entidades.Base.LibroVentas BEObj, bool actionDisposeConection = true)
        {
            string sqlCommand =
                " INSERT INTO tbllibroventas "+
                "(IdEmpresa,IdSucursal,IdGestion,IdMes,Nit,Nombre,Fecha,NroFactura,NroAutorizacion,CodigoControl,TotalFactura,TotalICE,ImporteExentos,ImporteNeto,DebitoFiscal,Gravada,Descuento,Espe,Tipo,Estado,IdUsuario,IdFecha,IdCuentaD,IdCuentaH,IdCom,IdVentaAnterior,EstadoSync) "+
                "VALUES (@IdEmpresa,@IdSucursal,@IdGestion,@IdMes,@Nit,@Nombre,@Fecha,@NroFactura,@NroAutorizacion,@CodigoControl,@TotalFactura,@TotalICE,@ImporteExentos,@ImporteNeto,@DebitoFiscal,@Gravada,@Descuento,@Espe,@Tipo,@Estado,@IdUsuario,@IdFecha,@IdCuentaD,@IdCuentaH,@IdCom,@IdVentaAnterior,@EstadoSync) ";

            try
            {
                // Each value is bound as a typed parameter instead of being spliced into the SQL
                // text, and each parameter name must match a placeholder in the VALUES list.
                Command = GetQueryCommand(sqlCommand);
                AddInParameter(Command, "@IdEmpresa", DbType.String, BEObj.IdEmpresa);
                AddInParameter(Command, "@IdSucursal", DbType.String, BEObj.IdSucursal);
                AddInParameter(Command, "@IdGestion", DbType.Int64, BEObj.IdGestion);
                AddInParameter(Command, "@IdMes", DbType.Int64, BEObj.IdMes);
                AddInParameter(Command, "@Nit", DbType.String, BEObj.Nit);
                AddInParameter(Command, "@Nombre", DbType.String, BEObj.Nombre);
                AddInParameter(Command, "@Fecha", DbType.DateTime, BEObj.Fecha);
                AddInParameter(Command, "@NroFactura", DbType.Int64, BEObj.NroFactura);
                AddInParameter(Command, "@NroAutorizacion", DbType.String, BEObj.NroAutorizacion);
                AddInParameter(Command, "@CodigoControl", DbType.String, BEObj.CodigoControl);
                AddInParameter(Command, "@TotalFactura", DbType.Decimal, BEObj.TotalFactura);
                AddInParameter(Command, "@TotalICE", DbType.Decimal, BEObj.TotalICE);
                AddInParameter(Command, "@ImporteExentos", DbType.Decimal, BEObj.ImporteExentos);
                AddInParameter(Command, "@ImporteNeto", DbType.Decimal, BEObj.ImporteNeto);
                AddInParameter(Command, "@DebitoFiscal", DbType.Decimal, BEObj.DebitoFiscal);
                AddInParameter(Command, "@Gravada", DbType.Decimal, BEObj.Gravada);
                AddInParameter(Command, "@Descuento", DbType.Decimal, BEObj.Descuento);
                AddInParameter(Command, "@Espe", DbType.Int32, BEObj.Espe);
                AddInParameter(Command, "@Tipo", DbType.Int32, BEObj.Tipo);
                AddInParameter(Command, "@Estado", DbType.Int32, BEObj.Estado);
                AddInParameter(Command, "@IdUsuario", DbType.String, BEObj.IdUsuario);
                AddInParameter(Command, "@IdFecha", DbType.DateTime, BEObj.IdFecha);
                AddInParameter(Command, "@IdCuentaD", DbType.String, BEObj.IdCuentaD);
                AddInParameter(Command, "@IdCuentaH", DbType.String, BEObj.IdCuentaH);
                AddInParameter(Command, "@IdCom", DbType.Int64, BEObj.IdCom);
                AddInParameter(Command, "@IdVentaAnterior", DbType.Int64, BEObj.IdVentaAnterior);
                AddInParameter(Command, "@EstadoSync", DbType.Int32, BEObj.EstadoSync);

                // The affected-row count is discarded, so a failed insert shows up only as an
                // exception.
                Command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
               // Rethrows as DALException, carrying the message and the caught exception's
               // InnerException rather than the caught exception itself.
               throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                // The command is released on every path. The connection is closed only when
                // actionDisposeConection is true, which lets a caller insert a batch of rows over
                // one open connection and close it on the last call.
                DisposeCommand();
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }

        /// <summary>
        /// Updates every row that is at EstadoSync 0 when the statement runs, not just the rows an
        /// earlier GetLibroVentasForSync returned. A row that became pending after that read is
        /// therefore also marked as synced.
        /// </summary>
        public void ActualizarLibroVentasSync(bool actionDisposeConection = true)
        {
            string sqlCommand = "UPDATE tbllibroventas SET EstadoSync = 1 WHERE EstadoSync = 0";

            try
            {
                Command = GetQueryCommand(sqlCommand);
                Command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }

        #endregion

        #region  Constructors 
        public LibroVentas() : base() { }
        internal LibroVentas(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }
        public LibroVentas(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        /// <summary>
        /// Passes the connection string to the base and also keeps a copy in strConnection.
        /// </summary>
        public LibroVentas(String strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion
    }
}
