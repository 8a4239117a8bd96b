/*
 * Saves and reads mobile tracking records (type, date, latitude, longitude, battery, status) in
 * tblseguimientomovil. Save inserts a New record through a stored procedure and takes the
 * generated id back from an InputOutput parameter. List and Search build SQL text for the
 * inherited SqlList and SqlSearch, which map rows through LoadObjects by column position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using System.Text;
using Entidades.Base;

namespace Data.Distribucion
{
    public class SeguimientoMovil : DALEntity
    {
        string strConnection;
        public SeguimientoMovil() { }
        internal SeguimientoMovil(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public SeguimientoMovil(object Factory, object Transaction) : base(Factory, Transaction) { }
        public SeguimientoMovil(string strConnection) : base(strConnection) { this.strConnection = strConnection; }

        public void Save(Entidades.Base.SeguimientoMovil BEObj, bool actionDisposeConection = true)
        {

            string strCmd = "";
            // Only New maps to the insert procedure INSERTAR_SEGUIMIENTO_MOVIL.
            if (BEObj.statusType == Entidades.StatusType.New)
            {
                strCmd = "INSERTAR_SEGUIMIENTO_MOVIL";
            }
            else if (BEObj.statusType == Entidades.StatusType.Update)
            {
                strCmd = "NO USADO ";
            }
            else if (BEObj.statusType == Entidades.StatusType.Delete)
            {
                strCmd = "NO USADO";
            }
            try
            {
                // A record already marked Nothing makes no database call; the command, and the
                // connection if asked, are still disposed.
                if (BEObj.statusType != Entidades.StatusType.Nothing)
                {
                    Command = GetStoredProcCommand(strCmd, CommandType.StoredProcedure);
                    // The id goes in as InputOutput so the procedure can return the generated key
                    // in the same parameter.
                    AddInParameter(Command, "_IDSEGUIMIENTOMOVIL", DbType.Int64, BEObj.IdSeguimientoMovil, ParameterDirection.InputOutput);
                    AddInParameter(Command, "_IDPARAMETROMOVIL", DbType.Int64, BEObj.IdParametroMobil);
                    AddInParameter(Command, "_IDTIPO", DbType.Int32, BEObj.IdTipo);
                    AddInParameter(Command, "_FECHA", DbType.DateTime, BEObj.Fecha);
                    // Latitude, longitude and battery are sent as strings, just as LoadObjects
                    // reads them back.
                    AddInParameter(Command, "_LATITUD", DbType.String, BEObj.Latitud);
                    AddInParameter(Command, "_LONGITUD", DbType.String, BEObj.Longitud);
                    AddInParameter(Command, "_BATERIA", DbType.String, BEObj.Bateria);
                    AddInParameter(Command, "_Estado", DbType.Int32, BEObj.Estado);
                    Command.ExecuteNonQuery();
                    // The status is reset first, then the generated id is copied back; the cast
                    // needs the procedure to leave a non-null Int64 in the output parameter, or it
                    // throws and is rethrown as DALException.
                    BEObj.statusType = Entidades.StatusType.Nothing;
                    BEObj.IdSeguimientoMovil = (Int64)Command.Parameters["_IDSEGUIMIENTOMOVIL"].Value;
                }
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                // Passing false keeps the connection open for further work on it.
                if (actionDisposeConection)
                {
                    DisposeConnection();
                }
            }
        }

        /// <summary>
        /// Fields are read by position 0 to 7, so the table's column order under SELECT * must
        /// match; column 0 must hold a value, and null columns keep the entity's defaults.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.SeguimientoMovil BEObject = new Entidades.Base.SeguimientoMovil();
            BEObject.IdSeguimientoMovil = DR.GetInt64(0);
            if (!DR.IsDBNull(1))
            {
                BEObject.IdParametroMobil = DR.GetInt64(1);
            }
            if (!DR.IsDBNull(2))
            {
                BEObject.IdTipo = DR.GetInt64(2);
            }
            if (!DR.IsDBNull(3))
            {
                BEObject.Fecha = DR.GetDateTime(3);
            }
            if (!DR.IsDBNull(4))
            {
                BEObject.Latitud = DR.GetString(4);
            }
            if (!DR.IsDBNull(5))
            {
                BEObject.Longitud = DR.GetString(5);
            }
            if (!DR.IsDBNull(6))
            {
                BEObject.Bateria = DR.GetString(6);
            }
            if (!DR.IsDBNull(7))
            {
                BEObject.Estado = DR.GetInt32(7);
            }
            return (T)(object)BEObject;
        }

        protected void LoadRelations(List<Entidades.Base.SeguimientoMovil> Collection, params Enum[] Relations)
        {

        }

        protected void LoadRelations(Entidades.Base.SeguimientoMovil BEObj, params Enum[] Relations)
        {

        }

        /// <summary>
        /// Conditions and Order are added to the SQL verbatim; an empty Conditions omits WHERE,
        /// Order must be non-empty because ORDER BY is always appended, and a null Conditions
        /// throws on .Length.
        /// </summary>
        public List<Entidades.Base.SeguimientoMovil> List(string Order, string Conditions, params Enum[] Relations)
        {
            string strCmd = "SELECT * FROM tblseguimientomovil ";
            strCmd += (Conditions.Length > 0 ? " WHERE " + Conditions : "");
            strCmd += " ORDER BY " + Order;

            List<Entidades.Base.SeguimientoMovil> Collection = SqlList<Entidades.Base.SeguimientoMovil>(strCmd);

            if (Collection.Count > 0 && Relations.Count() > 0)
                LoadRelations(Collection, Relations);

            return Collection;
        }

        public Entidades.Base.SeguimientoMovil Search(Int64 Id, params Enum[] Relations)
        {
            // A null result skips relation loading and is returned to the caller as null.
            string strCmd = "SELECT * FROM tblseguimientoMovil WHERE IdSeguimientoMovil = " + Id;

            Entidades.Base.SeguimientoMovil BEObj = SqlSearch<Entidades.Base.SeguimientoMovil>(strCmd);

            if (BEObj != null)
                LoadRelations(BEObj, Relations);

            return BEObj;
        }

    }
}
