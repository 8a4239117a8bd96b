/*
 * Reads rows from tblturnoslocal and sends them one at a time to a stored procedure.
 * GetTurnosLocalForSync selects the rows whose EstadoSync is 0, and LoadObjects maps their
 * thirteen columns by position. SyncTurnoLocal then sends one such entity to INSERTAR_TURNOLOCAL
 * and writes the returned identifier back into it. No method here changes EstadoSync on the source
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using Entidades.Base;

namespace Data.Base
{
    public class TurnoLocal : DALEntity
    {
        private string strConnection;

        /// <summary>
        /// IdTurno at ordinal 0 is read unchecked, and null values in columns 1 to 12 keep the
        /// entity defaults. The ordinals assume the SELECT * column order of tblturnoslocal: the
        /// two ids, three dates, Estado, the two user ids, two more dates, IdTurnoAnterior, then
        /// EstadoSync.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.TurnoLocal BEObj = new Entidades.Base.TurnoLocal();

            BEObj.IdTurno = DR.GetInt64(0);
            if (!DR.IsDBNull(1)) BEObj.IdEmpresa = DR.GetString(1);
            if (!DR.IsDBNull(2)) BEObj.IdSucursal = DR.GetString(2);
            if (!DR.IsDBNull(3)) BEObj.FechaTurno = DR.GetDateTime(3);
            if (!DR.IsDBNull(4)) BEObj.FechaApertura = DR.GetDateTime(4);
            if (!DR.IsDBNull(5)) BEObj.FechaCierre = DR.GetDateTime(5);
            if (!DR.IsDBNull(6)) BEObj.Estado = DR.GetInt32(6);
            if (!DR.IsDBNull(7)) BEObj.IdUsuarioA = DR.GetString(7);
            if (!DR.IsDBNull(8)) BEObj.IdUsuarioC = DR.GetString(8);
            if (!DR.IsDBNull(9)) BEObj.IdFechaA = DR.GetDateTime(9);
            if (!DR.IsDBNull(10)) BEObj.IdFechaC = DR.GetDateTime(10);
            if (!DR.IsDBNull(11)) BEObj.IdTurnoAnterior = DR.GetInt64(11);
            if (!DR.IsDBNull(12)) BEObj.EstadoSync = DR.GetInt32(12);

            return (T)Convert.ChangeType(BEObj, typeof(T));
        }

        public List<Entidades.Base.TurnoLocal> GetTurnosLocalForSync(params Enum[] Relations)
        {
            List<Entidades.Base.TurnoLocal> Collection = new List<Entidades.Base.TurnoLocal>();
            string sqlQuery = @" SELECT * from tblturnoslocal WHERE EstadoSync = 0";
            Collection = SqlList<Entidades.Base.TurnoLocal>(sqlQuery);
            return Collection;
        }

        #region SP's
        /// <summary>
        /// Grabar Turno Local
        /// </summary>
        /// <param name="BEObj">Turno Local</param>
        public void SyncTurnoLocal(Entidades.Base.TurnoLocal BEObj, bool actionDisposeConection = true)
        {
            string strSP = "INSERTAR_TURNOLOCAL";

            try
            {

                // Every entity field is passed through unchanged, including EstadoSync, so the
                // procedure receives whatever value the entity currently holds.
                Command = GetStoredProcCommand(strSP, CommandType.StoredProcedure);

                // _IDTURNO is an InputOutput parameter seeded with 0. Its value after execution is
                // copied into BEObj.IdTurno, so the entity's incoming IdTurno is never sent.
                AddInParameter(Command, "_IDTURNO", DbType.Int64, 0, ParameterDirection.InputOutput);
                AddInParameter(Command, "_IDEMPRESA", DbType.String, BEObj.IdEmpresa);
                AddInParameter(Command, "_IDSUCURSAL", DbType.String, BEObj.IdSucursal);
                AddInParameter(Command, "_FECHATURNO", DbType.DateTime, BEObj.FechaTurno);
                AddInParameter(Command, "_FECHAAPERTURA", DbType.DateTime, BEObj.FechaApertura);
                AddInParameter(Command, "_FECHACIERRE", DbType.DateTime, BEObj.FechaCierre);
                AddInParameter(Command, "_ESTADO", DbType.Int32, BEObj.Estado);
                AddInParameter(Command, "_IDUSUARIOA", DbType.String, BEObj.IdUsuarioA);
                AddInParameter(Command, "_IDUSUARIOC", DbType.String, BEObj.IdUsuarioC);
                AddInParameter(Command, "_IDFECHAA", DbType.DateTime, BEObj.IdFechaA);
                AddInParameter(Command, "_IDFECHAC", DbType.DateTime, BEObj.IdFechaC);
                AddInParameter(Command, "_IDTURNOANTERIOR", DbType.Int64, BEObj.IdTurnoAnterior);
                AddInParameter(Command, "_ESTADOSYNC", DbType.Int32, BEObj.EstadoSync);

                Command.ExecuteNonQuery();

                // The unboxing cast needs an Int64 value. A DBNull or any other type raises
                // InvalidCastException, which the catch below rethrows as a DALException.
                BEObj.IdTurno = (Int64)Command.Parameters["_IDTURNO"].Value;

            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                // The command is always disposed. Pass actionDisposeConection as false to reuse
                // the connection for the next entity, for example when looping over the list from
                // GetTurnosLocalForSync.
                DisposeCommand();
                if (actionDisposeConection)
                    this.DisposeConnection();
            }

        }
        #endregion

        public TurnoLocal() : base() { }

        internal TurnoLocal(String ConnectionName, Object Factory) : base(ConnectionName, Factory) { }

        public TurnoLocal(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public TurnoLocal(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
    }
}
