/*
 * Persists and reads records in tblvendedor that link an IdUsuario to an Imei string between
 * Inicio and Fin dates, with an Estado text. Save chooses INSERT, UPDATE or DELETE from the
 * entity's statusType, keyed by the string IdRegistro, executes it and clears the status. Reads
 * build SQL text for DALEntity's SqlList or SqlSearch, and LoadObjects turns each row into an
 * entity by column position. The relation hooks invoked afterwards have empty bodies.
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
    public class VendedorImei : DALEntity
    {
        #region "Constructors"
        /// <summary>
        /// Filled only by the string constructor; null otherwise.
        /// </summary>
        private string strConnection;

        public VendedorImei() { }
        internal VendedorImei(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }
        public VendedorImei(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public VendedorImei(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }


        #endregion

        #region "Actions - Methods"

        /// <summary>
        /// With actionDisposeConection false the connection survives so several saves can share it;
        /// the command is disposed after every call.
        /// </summary>
        public void Save(Entidades.Base.VendedorImei BEObj, bool actionDisposeConection = true)
        {
            string StrQuery = "";

            // Statuses other than Insert, Update and Delete leave the query empty; the None check
            // below then prevents execution.
            if (BEObj.statusType == StatusType.Insert)
            {
                #region "Insert"
                StrQuery = " INSERT INTO tblvendedor (IdRegistro,IdUsuario,Imei,Inicio,Fin,Estado) VALUES(@IdRegistro,@IdUsuario,@Imei,@Inicio,@Fin,@Estado) ";

                #endregion "Insert"
            }
            else if (BEObj.statusType == StatusType.Update)
            {
                #region "Update"
                StrQuery = "UPDATE tblvendedor SET IdUsuario = @IdUsuario,Imei = @Imei,Inicio = @Inicio,Fin = @Fin,Estado = @Estado WHERE IdRegistro = @IdRegistro ";
                #endregion "Update"
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                #region "Delete"
                StrQuery = "DELETE FROM tblvendedor WHERE IdRegistro = @IdRegistro";
                #endregion "Delete"
            }

            try
            {
                if (BEObj.statusType != StatusType.None)
                {
                    this.Command = this.GetQueryCommand(StrQuery);
                    // Every field is bound, including Estado as a string, even though DELETE
                    // refers only to @IdRegistro.
                    this.AddInParameter(this.Command, "@IdRegistro", DbType.String, BEObj.IdRegistro);
                    this.AddInParameter(this.Command, "@IdUsuario", DbType.String, BEObj.IdUsuario);
                    this.AddInParameter(this.Command, "@Imei", DbType.String, BEObj.Imei);
                    this.AddInParameter(this.Command, "@Inicio", DbType.DateTime, BEObj.Inicio);
                    this.AddInParameter(this.Command, "@Fin", DbType.DateTime, BEObj.Fin);
                    this.AddInParameter(this.Command, "@Estado", DbType.String, BEObj.Estado);

                    this.Command.ExecuteNonQuery();

                    // Reached only when ExecuteNonQuery does not throw, so a failed save leaves
                    // the status for a retry.
                    BEObj.statusType = StatusType.None;
                }
            }
            catch (Exception ex)
            {
                // Any error is rethrown as DALException with the same message and the caught
                // exception's InnerException.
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
        /// Widens the int key to long and defers to Search; null when absent.
        /// </summary>
        internal Entidades.Base.VendedorImei ReturnMaster(int IdRegistro, params Enum[] Relations)
        {
            return this.Search(IdRegistro, Relations);
        }

        internal List<Entidades.Base.VendedorImei> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // The text built by KeysArray is placed directly after IN.
            string strQuery = "SELECT * FROM tblvendedor WHERE IdRegistro IN " + KeysArray(Keys);
            List<Entidades.Base.VendedorImei> Collection = null;
            Collection = SqlList<Entidades.Base.VendedorImei>(strQuery);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        #endregion

        #region "Laod Objects Database - Mode"

        /// <summary>
        /// SELECT * must return IdRegistro, IdUsuario, Imei, Inicio, Fin, Estado as columns 0 to 5
        /// for these reads to match. Column 0 is read without a null check and must be non-null;
        /// other null columns keep defaults.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            var objT = new Entidades.Base.VendedorImei();
            objT.IdRegistro = DR.GetString(0);
            if (!DR.IsDBNull(1))
                objT.IdUsuario = DR.GetString(1);

            if (!DR.IsDBNull(2))
                objT.Imei = DR.GetString(2);

            if (!DR.IsDBNull(3))
                objT.Inicio = DR.GetDateTime(3);

            if (!DR.IsDBNull(4))
                objT.Fin = DR.GetDateTime(4);

            if (!DR.IsDBNull(5))
                objT.Estado = DR.GetString(5);

            return (T)(object)objT;
        }
        #endregion

        #region "Load Relations"

        /// <summary>
        /// No-op bodies, so relation arguments change nothing.
        /// </summary>
        protected void LoadRelations(List<Entidades.Base.VendedorImei> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Base.VendedorImei BEObj, params Enum[] Relations)
        {

        }

        #endregion

        #region "Methods, Functions, and Procedures"

        #region "List"
        /// <summary>
        /// Conditions and Order are inserted verbatim: Conditions "Imei = 'X'" with Order "Inicio
        /// DESC" gives SELECT * FROM tblvendedor  WHERE Imei = 'X' ORDER BY Inicio DESC. An empty
        /// Conditions drops the WHERE clause, and null throws on Length.
        /// </summary>
        public List<Entidades.Base.VendedorImei> List(string Order, string Conditions, params Enum[] Relations)
        {

            string strQuery = "SELECT * FROM tblvendedor ";
            strQuery += (Conditions.Length > 0 ? " WHERE " + Conditions : "");
            strQuery += " ORDER BY " + Order;

            List<Entidades.Base.VendedorImei> Collection = this.SqlList<Entidades.Base.VendedorImei>(strQuery);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        #endregion

        #region "Search"
        public Entidades.Base.VendedorImei Search(long IdRegistro, params Enum[] Relations)
        {
            // The long id is appended as digits, e.g. 9 gives WHERE IdRegistro = 9.
            string strQuery = "SELECT * FROM tblvendedor WHERE IdRegistro = " + IdRegistro;
            Entidades.Base.VendedorImei BEObj = this.SqlSearch<Entidades.Base.VendedorImei>(strQuery);

            // LoadRelations runs only when a row came back; otherwise null is returned.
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
