/*
 * Maps rows of the MySQL table tbldosificaciones to and from Entidades.Base.Dossage objects on top
 * of the shared DALEntity helpers. Writes go through Save, which picks INSERT, UPDATE or DELETE
 * from the object's statusType, or through SyncDossage, which calls a stored procedure and reads
 * the new id back. Reads go through List, GetByIdDosificacion, ReturnChild and
 * GetDosificacionForSync; each builds a SELECT * string and hands it to SqlList or SqlSearch,
 * which turn every row into an entity by calling the LoadObjects override. Save and SyncDossage
 * dispose the command and, by default, the connection when they finish.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using Entidades.Base;
using System.Linq;
using Entidades;

namespace Data.Base
{
    public class Dossage : DALEntity
    {
        /// <summary>
        /// Set only by the single-string constructor, which also passes the value to the base
        /// class.
        /// </summary>
        private string strConnection;

        public Dossage() { }

        internal Dossage(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }

        public Dossage(object Factory, object Transaction) : base(Factory, Transaction) { }

        public Dossage(string strConnection) : base(strConnection) { this.strConnection = strConnection; }

        /// <summary>
        /// Writes one entity according to its statusType and then marks it as Get. Pass
        /// actionDisposeConection = false to keep the connection open for later calls on the same
        /// instance.
        /// </summary>
        public void Save(Entidades.Base.Dossage BEObj, bool actionDisposeConection = true)
        {
            string Sql = "";

            // Add, Edit and Delete each select a statement. Any other status leaves Sql empty, but
            // only Get reaches the guard below. The UPDATE does not touch Llave,
            // IdDosificacionAnterior or EstadoSync, so those keep their stored values after an
            // Edit.
            if (BEObj.statusType == StatusType.Add)
            {
                Sql = " INSERT INTO tbldosificaciones (IdDosificacion,IdEmpresa,IdSucursal,Descripcion,NroAutorizacion,NroInicial,NroActual,FechaInicio,FechaLimite,Llave,Encabezado1,Encabezado2,Pie1,Pie2,Estado,IdDosificacionAnterior,EstadoSync) VALUES(@IdDosificacion,@IdEmpresa,@IdSucursal,@Descripcion,@NroAutorizacion,@NroInicial,@NroActual,@FechaInicio,@FechaLimite,@Llave,@Encabezado1,@Encabezado2,@Pie1,@Pie2,@Estado,@IdDosificacionAnterior,@EstadoSync)";
            }
            else if (BEObj.statusType == StatusType.Edit)
            {
                Sql = "UPDATE tbldosificaciones SET IdEmpresa = @IdEmpresa,IdSucursal = @IdSucursal,Descripcion = @Descripcion,NroAutorizacion = @NroAutorizacion,NroInicial = @NroInicial,NroActual = @NroActual,FechaInicio = @FechaInicio,FechaLimite = @FechaLimite,Encabezado1 = @Encabezado1,Encabezado2 = @Encabezado2,Pie1 = @Pie1,Pie2 = @Pie2,Estado = @Estado WHERE IdDosificacion = @IdDosificacion ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                Sql = "DELETE FROM tbldosificaciones WHERE IdDosificacion = @IdDosificacion";
            }

            try
            {
                // A Get entity has no pending change, so nothing is executed and only the finally
                // block runs.
                if (BEObj.statusType != StatusType.Get)
                {
                    // The full parameter set is bound for every statement; the DELETE refers only
                    // to @IdDosificacion, and the UPDATE leaves some of them unreferenced.
                    Command = GetQueryCommand(Sql);
                    AddInParameter(Command, "@IdDosificacion", DbType.String, BEObj.IdDosificacion);
                    AddInParameter(Command, "@IdEmpresa", DbType.String, BEObj.IdEmpresa);
                    AddInParameter(Command, "@IdSucursal", DbType.String, BEObj.IdSucursal);
                    AddInParameter(Command, "@Descripcion", DbType.String, BEObj.Descripcion);
                    AddInParameter(Command, "@NroAutorizacion", DbType.String, BEObj.NroAutorizacion);
                    AddInParameter(Command, "@NroInicial", DbType.String, BEObj.NroInicial);
                    AddInParameter(Command, "@NroActual", DbType.String, BEObj.NroActual);
                    AddInParameter(Command, "@FechaInicio", DbType.DateTime, BEObj.FechaInicio);
                    AddInParameter(Command, "@FechaLimite", DbType.DateTime, BEObj.FechaLimite);
                    AddInParameter(Command, "@Llave", DbType.String, BEObj.Llave);
                    AddInParameter(Command, "@Encabezado1", DbType.String, BEObj.Encabezado1);
                    AddInParameter(Command, "@Encabezado2", DbType.String, BEObj.Encabezado2);
                    AddInParameter(Command, "@Pie1", DbType.String, BEObj.Pie1);
                    AddInParameter(Command, "@Pie2", DbType.String, BEObj.Pie2);
                    AddInParameter(Command, "@Estado", DbType.Boolean, BEObj.Estado);
                    AddInParameter(Command, "@IdDosificacionAnterior", DbType.Int64, BEObj.IdDosificacionAnterior);
                    AddInParameter(Command, "@EstadoSync", DbType.Int32, BEObj.EstadoSync);
                    Command.ExecuteNonQuery();
                    // Resetting to Get makes a second Save call on the same object do nothing
                    // until its status is changed again.
                    BEObj.statusType = StatusType.Get;
                }
            }
            catch (Exception ex)
            {
                // The wrapper keeps the original message and the original's inner exception, not
                // the caught exception itself.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs on success and failure alike, so the command is always released. The
                // connection is released only when the caller asked for it.
                DisposeCommand();
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }

        /// <summary>
        /// Inserts the entity through the INSERTAR_DOSIFICACION stored procedure and writes the id
        /// the procedure returns into BEObj.IdDosificacion. The entity's statusType is not changed.
        /// </summary>
        public void SyncDossage(Entidades.Base.Dossage BEObj, bool actionDisposeConection = true)
        {
            string Sql = "INSERTAR_DOSIFICACION";

            try
            {

                Command = GetStoredProcCommand(Sql, CommandType.StoredProcedure);

                // Sent as 0 in an InputOutput parameter so the procedure can return the generated
                // key in the same parameter.
                AddInParameter(Command, "_IDDOSIFICACION", DbType.Int64, 0, ParameterDirection.InputOutput);
                AddInParameter(Command, "_IDEMPRESA", DbType.String, BEObj.IdEmpresa);
                AddInParameter(Command, "_IDSUCURSAL", DbType.String, BEObj.IdSucursal);
                AddInParameter(Command, "_DESCRIPCION", DbType.String, BEObj.Descripcion);
                AddInParameter(Command, "_NROAUTORIZACION", DbType.String, BEObj.NroAutorizacion);
                AddInParameter(Command, "_NROINICIAL", DbType.String, BEObj.NroInicial);
                AddInParameter(Command, "_NROACTUAL", DbType.String, BEObj.NroActual);
                AddInParameter(Command, "_FECHAINICIO", DbType.DateTime, BEObj.FechaInicio);
                AddInParameter(Command, "_FECHALIMITE", DbType.DateTime, BEObj.FechaLimite);
                AddInParameter(Command, "_LLAVE", DbType.String, BEObj.Llave);
                AddInParameter(Command, "_ENCABEZADO1", DbType.String, BEObj.Encabezado1);
                AddInParameter(Command, "_ENCABEZADO2", DbType.String, BEObj.Encabezado2);
                AddInParameter(Command, "_PIE1", DbType.String, BEObj.Pie1);
                AddInParameter(Command, "_PIE2", DbType.String, BEObj.Pie2);
                AddInParameter(Command, "_ESTADO", DbType.Int32, BEObj.Estado);
                AddInParameter(Command, "_IDDOSIFICACIONANTERIOR", DbType.Int64, BEObj.IdDosificacionAnterior);
                AddInParameter(Command, "_ESTADOSYNC", DbType.Int32, BEObj.EstadoSync);
                Command.ExecuteNonQuery();

                // The output value is unboxed straight to long. Any failure here is wrapped as a
                // DALException by the catch below, and the command is still disposed.
                BEObj.IdDosificacion = (long)Command.Parameters["_IDDOSIFICACION"].Value;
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

        /// <summary>
        /// Loads one row by key, with the same behaviour as GetByIdDosificacion.
        /// </summary>
        internal Entidades.Base.Dossage ReturnMaster(long IdDosificacion, params Enum[] Relations)
        {
            return GetByIdDosificacion(IdDosificacion, Relations);
        }

        internal List<Entidades.Base.Dossage> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // KeysArray turns the keys into the text of an IN list, which is concatenated into the
            // query.
            string Sql = "SELECT * FROM tbldosificaciones WHERE IdDosificacion IN " + KeysArray(Keys);
            List<Entidades.Base.Dossage> Collection = null;
            Collection = SqlList<Entidades.Base.Dossage>(Sql);

            // Relations are loaded only when at least one row came back and at least one relation
            // was requested.
            if (Collection.Count > 0 && Relations.Count() > 0)
                LoadRelations(Collection, Relations);

            return Collection;
        }

        /// <summary>
        /// Reads columns by position, so it depends on tbldosificaciones keeping this column order
        /// for SELECT *. Ordinals 0 to 14 are read. NULL columns leave the entity's defaults in
        /// place, and columns after 14 are not copied.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.Dossage BEObj = new Entidades.Base.Dossage();

            // The key column is read without a NULL check, so it must be non-NULL in every row.
            BEObj.IdDosificacion = DR.GetInt64(0);
            if (!DR.IsDBNull(1)) BEObj.IdEmpresa = DR.GetString(1);
            if (!DR.IsDBNull(2)) BEObj.IdSucursal = DR.GetString(2);
            if (!DR.IsDBNull(3)) BEObj.Descripcion = DR.GetString(3);
            if (!DR.IsDBNull(4)) BEObj.NroAutorizacion = DR.GetInt64(4);
            if (!DR.IsDBNull(5)) BEObj.NroInicial = DR.GetInt64(5);
            if (!DR.IsDBNull(6)) BEObj.NroActual = DR.GetInt64(6);
            if (!DR.IsDBNull(7)) BEObj.FechaInicio = DR.GetDateTime(7);
            if (!DR.IsDBNull(8)) BEObj.FechaLimite = DR.GetDateTime(8);
            if (!DR.IsDBNull(9)) BEObj.Llave = DR.GetString(9);
            if (!DR.IsDBNull(10)) BEObj.Encabezado1 = DR.GetString(10);
            if (!DR.IsDBNull(11)) BEObj.Encabezado2 = DR.GetString(11);
            if (!DR.IsDBNull(12)) BEObj.Pie1 = DR.GetString(12);
            if (!DR.IsDBNull(13)) BEObj.Pie2 = DR.GetString(13);
            if (!DR.IsDBNull(14)) BEObj.Estado = DR.GetInt32(14);

            return (T)(object)BEObj;
        }

        protected void LoadRelations(List<Entidades.Base.Dossage> Collection, params Enum[] Relations)
        {

        }

        protected void LoadRelations(Entidades.Base.Dossage BEObj, params Enum[] Relations)
        {

        }

        /// <summary>
        /// Conditions is appended as raw SQL after WHERE and Order as raw SQL after ORDER BY.
        /// Conditions must be non-null, and an empty string means no WHERE clause. Order must name
        /// at least one column because ORDER BY is always emitted. Example: Order "FechaInicio",
        /// Conditions "Estado = 1" gives SELECT * FROM tbldosificaciones WHERE Estado = 1 ORDER BY
        /// FechaInicio.
        /// </summary>
        public List<Entidades.Base.Dossage> List(string Order, string Conditions, params Enum[] Relations)
        {
            string Sql = "SELECT * FROM tbldosificaciones ";
            Sql = Sql + ((Conditions.Length > 0) ? " WHERE " + Conditions : "");
            Sql = Sql + " ORDER BY " + Order;
            List<Entidades.Base.Dossage> Collection = SqlList<Entidades.Base.Dossage>(Sql);

            if (Collection.Count > 0 && Relations.Count() > 0)
                LoadRelations(Collection, Relations);

            return Collection;
        }

        public Entidades.Base.Dossage GetByIdDosificacion(long IdDosificacion, params Enum[] Relations)
        {
            // The id is a long, so concatenating it yields a bare numeric literal.
            string Sql = "SELECT * FROM tbldosificaciones WHERE IdDosificacion = " + IdDosificacion;

            Entidades.Base.Dossage result = SqlSearch<Entidades.Base.Dossage>(Sql);
            // A missing row gives null and skips relation loading. Here relation loading is not
            // gated on Relations being non-empty.
            if (result != null)
                LoadRelations(result, Relations);
            return result;
        }

        /// <summary>
        /// Calls ACTUALIZAR_DOSIFICACIONMOVIL with only the id and the current number, binding both
        /// as Int32. The command and connection are not disposed here, so the caller owns their
        /// cleanup.
        /// </summary>
        public void UpdateDosificacion(Entidades.Base.Dossage objDosificacion)
        {
            try
            {
                MySqlCommand mysqlCommand = GetStoredProcCommand("ACTUALIZAR_DOSIFICACIONMOVIL", CommandType.StoredProcedure);
                AddInParameter(mysqlCommand, "_IDDOSIFICACION", DbType.Int32, objDosificacion.IdDosificacion);
                AddInParameter(mysqlCommand, "_NROACTUAL", DbType.Int32, objDosificacion.NroActual);
                mysqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Errors are rethrown as they are, not wrapped in DALException as in Save.
                throw ex;
            }
        }

        /// <summary>
        /// Returns every row whose EstadoSync is 0, mapped through LoadObjects.
        /// </summary>
        public List<Entidades.Base.Dossage> GetDosificacionForSync(params Enum[] Relations)
        {
            string Sql = "SELECT * FROM tbldosificaciones WHERE EstadoSync = 0";

            return SqlList<Entidades.Base.Dossage>(Sql);
        }
    }
}
