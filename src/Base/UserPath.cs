/*
 * Stores and reads points of a path, each with latitude and longitude text, a Fecha timestamp and
 * a link to a user-Imei record, in table tblusuriopath. Save maps the entity's statusType to
 * INSERT, UPDATE or DELETE keyed by IdUserPath, runs it through the inherited Command and marks
 * the entity clean. Lookups build SQL text for DALEntity's SqlList and SqlSearch, and each row is
 * turned into an entity by LoadObjects by position. The relation hooks invoked after reads do
 * nothing.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Data.Base;
using Entidades;
using Entidades.Base;
using MySql.Data.MySqlClient;


#endregion

namespace Data.Base
{
    public class UserPath : DALEntity
    {
        #region "Constructors"
        /// <summary>
        /// Set only by the string constructor.
        /// </summary>
        private string strConnection;

        public UserPath() { }
        internal UserPath(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }

        public UserPath(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public UserPath(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        #endregion

        #region "Actions - Methods"

        /// <summary>
        /// Keeps the connection open when actionDisposeConection is false, so a caller can chain
        /// several saves and dispose it later. The command is always disposed.
        /// </summary>
        public void Save(Entidades.Base.UserPath BEObj, bool actionDisposeConection = true)
        {
            string StrQuery = "";

            // Unlike the string-keyed tables, both ids here are 64-bit integers.
            if (BEObj.statusType == StatusType.Insert)
            {
                #region "Insert"
                StrQuery = " INSERT INTO tblusuriopath (IdUserPath,IdUsuarioImei,Latitud,Longitud,Fecha) VALUES(@IdUserPath,@IdUsuarioImei,@Latitud,@Longitud,@Fecha) ";

                #endregion "Insert"
            }
            else if (BEObj.statusType == StatusType.Update)
            {
                #region "Update"
                StrQuery = "UPDATE tblusuriopath SET  IdUsuarioImei = @IdUsuarioImei,Latitud = @Latitud,Longitud = @Longitud,Fecha = @Fecha WHERE IdUserPath = @IdUserPath ";
                #endregion "Update"
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                #region "Delete"
                StrQuery = "DELETE FROM tblusuriopath WHERE IdUserPath = @IdUserPath";
                #endregion "Delete"
            }

            try
            {
                if (BEObj.statusType != StatusType.None)
                {
                    this.Command = this.GetQueryCommand(StrQuery);
                    // Latitud and Longitud are bound as strings, not numbers; all five parameters
                    // are bound even for DELETE, which uses only @IdUserPath.
                    this.AddInParameter(this.Command, "@IdUserPath", DbType.Int64, BEObj.IdUserPath);
                    this.AddInParameter(this.Command, "@IdUsuarioImei", DbType.Int64, BEObj.IdUsuarioImei);
                    this.AddInParameter(this.Command, "@Latitud", DbType.String, BEObj.Latitud);
                    this.AddInParameter(this.Command, "@Longitud", DbType.String, BEObj.Longitud);
                    this.AddInParameter(this.Command, "@Fecha", DbType.DateTime, BEObj.Fecha);

                    this.Command.ExecuteNonQuery();

                    // Cleared after success, so a repeated Save call on the same object is a
                    // no-op.
                    BEObj.statusType = StatusType.None;
                }
            }
            catch (Exception ex)
            {
                // The rethrown DALException keeps the caught message and the caught exception's
                // InnerException.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                this.DisposeCommand();
                if (actionDisposeConection)
                {
                    this.DisposeConnection();
                }
            }

        }

        #endregion

        #region "As Child Properties"

        /// <summary>
        /// The int argument widens to long for Search; the result is null when no row has that key.
        /// </summary>
        internal Entidades.Base.UserPath ReturnMaster(int IdUserPath, params Enum[] Relations)
        {
            return this.Search(IdUserPath, Relations);
        }

        internal List<Entidades.Base.UserPath> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // The key list from KeysArray is appended after IN as text.
            string strQuery = "SELECT * FROM tblusuriopath WHERE IdUserPath IN " + KeysArray(Keys);
            List<Entidades.Base.UserPath> Collection = null;
            Collection = SqlList<Entidades.Base.UserPath>(strQuery);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        #endregion

        #region "Laod Objects Database - Mode"

        /// <summary>
        /// Columns are read by index 0 to 4 as IdUserPath, IdUsuarioImei, Latitud, Longitud, Fecha,
        /// so the table's column order must match for SELECT *. Index 0 is read with GetInt64
        /// without a null check; null later columns keep defaults.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            var objT = new Entidades.Base.UserPath();
            objT.IdUserPath = DR.GetInt64(0);
            if (!DR.IsDBNull(1))
                objT.IdUsuarioImei = DR.GetInt64(1);

            if (!DR.IsDBNull(2))
                objT.Latitud = DR.GetString(2);

            if (!DR.IsDBNull(3))
                objT.Longitud = DR.GetString(3);

            if (!DR.IsDBNull(4))
                objT.Fecha = DR.GetDateTime(4);

            return (T)(object)objT;
        }
        #endregion

        #region "Load Relations"

        /// <summary>
        /// No body: Relations arguments trigger no loading.
        /// </summary>
        protected void LoadRelations(List<Entidades.Base.UserPath> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Base.UserPath BEObj, params Enum[] Relations)
        {

        }

        #endregion

        #region "Methods, Functions, and Procedures"

        #region "List"
        /// <summary>
        /// Order must be given, since ORDER BY is always appended. For Conditions "IdUsuarioImei =
        /// 3" and Order "Fecha" the query becomes SELECT * FROM tblusuriopath  WHERE IdUsuarioImei
        /// = 3 ORDER BY Fecha; an empty Conditions omits the WHERE clause.
        /// </summary>
        public List<Entidades.Base.UserPath> List(string Order, string Conditions, params Enum[] Relations)
        {

            string strQuery = "SELECT * FROM tblusuriopath ";
            strQuery += (Conditions.Length > 0 ? " WHERE " + Conditions : "");
            strQuery += " ORDER BY " + Order;

            List<Entidades.Base.UserPath> Collection = this.SqlList<Entidades.Base.UserPath>(strQuery);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        #endregion

        #region "Search"
        public Entidades.Base.UserPath Search(long IdUserPath, params Enum[] Relations)
        {
            // Numeric concatenation: 42 gives ... WHERE IdUserPath = 42.
            string strQuery = "SELECT * FROM tblusuriopath WHERE IdUserPath = " + IdUserPath;
            Entidades.Base.UserPath BEObj = this.SqlSearch<Entidades.Base.UserPath>(strQuery);

            // When no row matches, null is returned and LoadRelations is skipped.
            if (BEObj != null)
            {
                this.LoadRelations(BEObj, Relations);
            }

            return BEObj;

        }
        #endregion

        #endregion

    }
}
