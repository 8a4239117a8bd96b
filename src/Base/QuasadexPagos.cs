/*
 * Reads and writes payment rows of tblpauropagos as Entidades.Base.QuasadexPagos objects. Each row
 * holds a collector id, date, description, client id, client name and amount. Save picks an
 * INSERT, UPDATE or DELETE statement from statusType, and the UPDATE and DELETE locate rows by
 * IdCobrador. Reads go through SqlList or SqlSearch, which map rows with LoadObjects. Both
 * LoadRelations hooks are empty, so Relations arguments change nothing.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using Entidades;

namespace Data.Base
{
    public class QuasadexPagos : DALEntity
    {
        private string strConnection;        
        public QuasadexPagos() { }
        internal QuasadexPagos(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public QuasadexPagos(object Factory, object Transaction) : base(Factory, Transaction) { }
        public QuasadexPagos(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }


        /// <summary>
        /// UnChanged objects cause no database work. Passing actionDisposeConection as false keeps
        /// the connection open for further saves, but the command is always disposed in the finally
        /// block.
        /// </summary>
        public void Save(Entidades.Base.QuasadexPagos BEObj, bool actionDisposeConection = true)
        {
            string strSQL = "";
            if (BEObj.statusType == StatusType.New)
                strSQL = @" INSERT INTO tblpauropagos (IdCobrador,Fecha,Descripcion,IdCliente,Cliente,Monto) VALUES(@IdCobrador,@Fecha,@Descripcion,@IdCliente,@Cliente,@Monto) ";
            else if (BEObj.statusType == StatusType.Edited)
                strSQL = @"UPDATE tblpauropagos SET  Fecha = @Fecha,Descripcion = @Descripcion,IdCliente = @IdCliente,Cliente = @Cliente,Monto = @Monto WHERE IdCobrador = @IdCobrador ";
            else if (BEObj.statusType == StatusType.Destroy)
                strSQL = @"DELETE FROM tblpauropagos WHERE IdCobrador = @IdCobrador";
            try
            {
                if (BEObj.statusType != StatusType.UnChanged)
                {
                    Command = GetQueryCommand(strSQL);
                    // IdCobrador is the key for UPDATE and DELETE and is bound as Int64, matching
                    // the GetInt64 read in LoadObjects.
                    AddInParameter(Command, "@IdCobrador", DbType.Int64, BEObj.IdCobrador);
                    // Fecha and Monto are bound with DateTime and Double types, so their values
                    // reach the database without string formatting.
                    AddInParameter(Command, "@Fecha", DbType.DateTime, BEObj.Fecha);
                    AddInParameter(Command, "@Descripcion", DbType.String, BEObj.Descripcion);
                    AddInParameter(Command, "@IdCliente", DbType.String, BEObj.IdCliente);
                    AddInParameter(Command, "@Cliente", DbType.String, BEObj.Cliente);
                    AddInParameter(Command, "@Monto", DbType.Double, BEObj.Monto);

                    Command.ExecuteNonQuery();
                    // Resetting the status makes a repeated Save on the same object a no-op.
                    BEObj.statusType = StatusType.UnChanged;
                }
            }
            catch (Exception ex)
            {
                // The new DALException carries the caught exception's message and its
                // InnerException, not the caught exception itself.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                this.DisposeCommand();
                if (actionDisposeConection)
                    this.DisposeConnection();
            }
        }

        /// <summary>
        /// Widens the int key to long and delegates to Search.
        /// </summary>
        internal Entidades.Base.QuasadexPagos ReturnMaster(int IdCobrador, params Enum[] Relations)
        {
            return Search(IdCobrador, Relations);
        }

        internal List<Entidades.Base.QuasadexPagos> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // Matches the keys against the idTabla column, not IdCobrador; KeysArray formats them
            // into the IN list.
            string strSQL = @"SELECT * FROM tblpauropagos WHERE idTabla IN " + KeysArray(Keys);
            List<Entidades.Base.QuasadexPagos> Collection = null;
            Collection = SqlList<Entidades.Base.QuasadexPagos>(strSQL);
            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(Collection, Relations);
            }
            return Collection;
        }

        /// <summary>
        /// Reads by position, so the SELECT * queries rely on the table's first six columns being
        /// IdCobrador, Fecha, Descripcion, IdCliente, Cliente, Monto. Column 0 is read without a
        /// null check, and NULLs in the others leave the property at its default.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.QuasadexPagos BEObj = new Entidades.Base.QuasadexPagos();
            BEObj.IdCobrador = DR.GetInt64(0);
            if (!DR.IsDBNull(1)) BEObj.Fecha = DR.GetDateTime(1);
            if (!DR.IsDBNull(2)) BEObj.Descripcion = DR.GetString(2);
            if (!DR.IsDBNull(3)) BEObj.IdCliente = DR.GetString(3);
            if (!DR.IsDBNull(4)) BEObj.Cliente = DR.GetString(4);
            if (!DR.IsDBNull(5)) BEObj.Monto = DR.GetDouble(5);

            return (T)(object)BEObj;
        }

        /// <summary>
        /// Both hooks are empty, so the Relations passed to List, ReturnChild and Search are
        /// accepted but not used.
        /// </summary>
        protected void LoadRelations(List<Entidades.Base.QuasadexPagos> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Base.QuasadexPagos BEObj, params Enum[] Relations)
        {
        }

        /// <summary>
        /// Conditions is inserted after WHERE unchanged, an empty string drops the clause, and a
        /// null throws. Order is always appended and must not be empty.
        /// </summary>
        public List<Entidades.Base.QuasadexPagos> List(string Order, string Conditions, params Enum[] Relations)
        {
            string strSQL = @"SELECT * FROM tblpauropagos ";

            strSQL += Conditions.Length > 0 ? " WHERE " + Conditions : "";

            strSQL += " ORDER BY " + Order;

            List<Entidades.Base.QuasadexPagos> Collection = SqlList<Entidades.Base.QuasadexPagos>(strSQL);
            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(Collection, Relations);
            }
            return Collection;
        }

        public Entidades.Base.QuasadexPagos Search(long IdCobrador, params Enum[] Relations)
        {
            // Returns the first row SqlSearch yields for this collector id, or null when there is
            // none; several payments may share the same IdCobrador.
            string strSQL = @"SELECT * FROM tblpauropagos WHERE IdCobrador = " + IdCobrador;

            Entidades.Base.QuasadexPagos BEObj = SqlSearch<Entidades.Base.QuasadexPagos>(strSQL);

            if (BEObj != null)
                LoadRelations(BEObj, Relations);

            return BEObj;
        }
    }
}
