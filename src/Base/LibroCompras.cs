/*
 * Reads tbllibrocompras rows whose EstadoSync is 0, inserts ledger entities into tbllibrocompras
 * one at a time, and marks pending rows as synced. GetLibroComprasForSync fetches the pending rows
 * through the inherited SqlList helper, and LoadObjects maps each row by position.
 * SyncLibroCompras inserts one entity with bound parameters, and ActualizarLibroComprasSync sets
 * EstadoSync to 1 on every pending row. The insert and the update share the inherited Command
 * field and dispose the connection unless the caller passes false.
 */
using System;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Collections.Generic;

//Entidades
using Entidades.Base;

namespace Data.Base
{
    public class LibroCompras : DALEntity
    {
        #region Constructors
        public LibroCompras() { }
        internal LibroCompras(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public LibroCompras(object Factory, object Transaction) : base(Factory, Transaction) { }
        public LibroCompras(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion
        private string strConnection;

        #region Load
        /// <summary>
        /// Reads by position from SELECT *, so it depends on the table's physical column order.
        /// Index 27 is IdCompraAnterior and 28 is EstadoSync.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.LibroCompras oEntity = new Entidades.Base.LibroCompras();

            // IdCompra is read without a null check and must be the first physical column;
            // GetInt64 throws on NULL.
            oEntity.IdCompra = DR.GetInt64(0);
            if (!DR.IsDBNull(1)) oEntity.IdEmpresa = DR.GetString(1);
            if (!DR.IsDBNull(2)) oEntity.IdSucursal = DR.GetString(2);
            if (!DR.IsDBNull(3)) oEntity.IdGestion = DR.GetInt64(3);
            if (!DR.IsDBNull(4)) oEntity.IdMes = DR.GetInt64(4);
            if (!DR.IsDBNull(5)) oEntity.Nit = DR.GetString(5);
            if (!DR.IsDBNull(6)) oEntity.Nombre = DR.GetString(6);
            if (!DR.IsDBNull(7)) oEntity.Fecha = DR.GetDateTime(7);
            if (!DR.IsDBNull(8)) oEntity.NroAduana = DR.GetString(8);
            if (!DR.IsDBNull(9)) oEntity.NroFactura = DR.GetInt64(9);
            if (!DR.IsDBNull(10)) oEntity.NroAutorizacion = DR.GetString(10);
            if (!DR.IsDBNull(11)) oEntity.CodigoControl = DR.GetString(11);
            if (!DR.IsDBNull(12)) oEntity.ImporteFactura = DR.GetDecimal(12);
            if (!DR.IsDBNull(13)) oEntity.ImporteICE = DR.GetDecimal(13);
            if (!DR.IsDBNull(14)) oEntity.ImporteNeto = DR.GetDecimal(14);
            if (!DR.IsDBNull(15)) oEntity.ImporteExentos = DR.GetDecimal(15);
            if (!DR.IsDBNull(16)) oEntity.CreditoFiscal = DR.GetDecimal(16);
            if (!DR.IsDBNull(17)) oEntity.Descuento = DR.GetDecimal(17);
            if (!DR.IsDBNull(18)) oEntity.Espe = DR.GetInt32(18);
            if (!DR.IsDBNull(19)) oEntity.Tipo = DR.GetInt32(19);
            if (!DR.IsDBNull(20)) oEntity.Estado = DR.GetInt32(20);
            if (!DR.IsDBNull(21)) oEntity.IdUsuario = DR.GetString(21);
            if (!DR.IsDBNull(22)) oEntity.IdFecha = DR.GetDateTime(22);
            if (!DR.IsDBNull(23)) oEntity.IdCuentaD = DR.GetString(23);
            if (!DR.IsDBNull(24)) oEntity.IdCuentaH = DR.GetString(24);
            if (!DR.IsDBNull(25)) oEntity.IdCom = DR.GetInt64(25);
            if (!DR.IsDBNull(26)) oEntity.Descripcion = DR.GetString(26);
            if (!DR.IsDBNull(27)) oEntity.IdCompraAnterior = DR.GetInt64(27);
            if (!DR.IsDBNull(28)) oEntity.EstadoSync = DR.GetInt32(28);

            return (T)(object)oEntity;
        }
        #endregion
        #region Custom Methods
        public List<Entidades.Base.LibroCompras> GetLibroComprasForSync (params Enum[] Relations)
        {
            // Selects only pending rows (EstadoSync 0) and returns them in the table's physical
            // column layout, which is what LoadObjects expects.
            string sql = " SELECT * from tbllibrocompras WHERE EstadoSync = 0";
            return this.SqlList<Entidades.Base.LibroCompras>(sql);
        }

        /// <summary>
        /// Inserts one ledger row from BEObj. Passing false for actionDisposeConection skips
        /// DisposeConnection in the finally block, so the caller decides when the connection ends;
        /// the default true closes it after this insert.
        /// </summary>
        public void SyncLibroCompras(Entidades.Base.LibroCompras BEObj, Boolean actionDisposeConection = true)
        {
            // IdCompra is not in the column list, so the inserted row does not take
            // BEObj.IdCompra. EstadoSync is copied from BEObj unchanged, so a row read while
            // pending is inserted with 0 unless the caller changes it first.
            string sql = " INSERT INTO tbllibrocompras (IdEmpresa,IdSucursal,IdGestion,IdMes,Nit,Nombre,Fecha,NroAduana,NroFactura,NroAutorizacion,CodigoControl,ImporteFactura,ImporteICE,ImporteNeto,ImporteExentos,CreditoFiscal,Descuento,Espe,Tipo,Estado,IdUsuario,IdFecha,IdCuentaD,IdCuentaH,IdCom,Descripcion,IdCompraAnterior,EstadoSync) VALUES (@IdEmpresa,@IdSucursal,@IdGestion,@IdMes,@Nit,@Nombre,@Fecha,@NroAduana,@NroFactura,@NroAutorizacion,@CodigoControl,@ImporteFactura,@ImporteICE,@ImporteNeto,@ImporteExentos,@CreditoFiscal,@Descuento,@Espe,@Tipo,@Estado,@IdUsuario,@IdFecha,@IdCuentaD,@IdCuentaH,@IdCom,@Descripcion,@IdCompraAnterior,@EstadoSync) ";
            try
            {
                // Each AddInParameter binds one placeholder with an explicit DbType. Every name
                // must match an @ placeholder in the SQL, or the insert fails.
                Command = GetQueryCommand(sql);
                AddInParameter(Command, "@IdEmpresa", DbType.String, BEObj.IdEmpresa);
                AddInParameter(Command, "@IdSucursal", DbType.String, BEObj.IdSucursal);
                AddInParameter(Command, "@IdGestion", DbType.Int64, BEObj.IdGestion);
                AddInParameter(Command, "@IdMes", DbType.Int64, BEObj.IdMes);
                AddInParameter(Command, "@Nit", DbType.String, BEObj.Nit);
                AddInParameter(Command, "@Nombre", DbType.String, BEObj.Nombre);
                AddInParameter(Command, "@Fecha", DbType.DateTime, BEObj.Fecha);
                AddInParameter(Command, "@NroAduana", DbType.String, BEObj.NroAduana);
                AddInParameter(Command, "@NroFactura", DbType.Int64, BEObj.NroFactura);
                AddInParameter(Command, "@NroAutorizacion", DbType.String, BEObj.NroAutorizacion);
                AddInParameter(Command, "@CodigoControl", DbType.String, BEObj.CodigoControl);
                AddInParameter(Command, "@ImporteFactura", DbType.Decimal, BEObj.ImporteFactura);
                AddInParameter(Command, "@ImporteICE", DbType.Decimal, BEObj.ImporteICE);
                AddInParameter(Command, "@ImporteNeto", DbType.Decimal, BEObj.ImporteNeto);
                AddInParameter(Command, "@ImporteExentos", DbType.Decimal, BEObj.ImporteExentos);
                AddInParameter(Command, "@CreditoFiscal", DbType.Decimal, BEObj.CreditoFiscal);
                AddInParameter(Command, "@Descuento", DbType.Decimal, BEObj.Descuento);
                AddInParameter(Command, "@Espe", DbType.Int32, BEObj.Espe);
                AddInParameter(Command, "@Tipo", DbType.Int32, BEObj.Tipo);
                AddInParameter(Command, "@Estado", DbType.Int32, BEObj.Estado);
                AddInParameter(Command, "@IdUsuario", DbType.String, BEObj.IdUsuario);
                AddInParameter(Command, "@IdFecha", DbType.DateTime, BEObj.IdFecha);
                AddInParameter(Command, "@IdCuentaD", DbType.String, BEObj.IdCuentaD);
                AddInParameter(Command, "@IdCuentaH", DbType.String, BEObj.IdCuentaH);
                AddInParameter(Command, "@IdCom", DbType.Int64, BEObj.IdCom);
                AddInParameter(Command, "@Descripcion", DbType.String, BEObj.Descripcion);
                AddInParameter(Command, "@IdCompraAnterior", DbType.Int64, BEObj.IdCompraAnterior);
                AddInParameter(Command, "@EstadoSync", DbType.Int32, BEObj.EstadoSync);
                Command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Any failure surfaces as a DALException carrying the original message and the
                // original exception's InnerException.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                // The command is disposed on every path, success or failure; the connection is
                // disposed only when actionDisposeConection is true.
                DisposeCommand();
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }

        /// <summary>
        /// Sets EstadoSync to 1 on every row that is 0 when this runs, not only on rows an earlier
        /// GetLibroComprasForSync returned. Calling it before those rows are inserted means
        /// GetLibroComprasForSync will no longer return them.
        /// </summary>
        public void ActualizarLibroComprasSync(Boolean actionDisposeConection = true)
        {
            string sql = "UPDATE tbllibrocompras SET EstadoSync = 1 WHERE EstadoSync = 0";
            try
            {
                Command = GetQueryCommand(sql);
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
    }
}
