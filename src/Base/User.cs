/*
 * Maps users between the tblusuario table and Entidades.Base.User objects, using helpers from
 * DALEntity for commands, parameters, queries and disposal. Save turns an entity's statusType into
 * one INSERT, UPDATE or DELETE, runs it and marks the entity clean. Reads build a SQL string and
 * pass it to SqlList or SqlSearch, which hand each row to the LoadObjects override. Every read
 * then calls a relation-loading hook, and both hooks have empty bodies.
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
    public class User : DALEntity
    {
        #region "Constructors"
        /// <summary>
        /// Set only by the string constructor; the other constructors leave it null.
        /// </summary>
        private string strConnection;

        public User() { }
        internal User(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }
        public User(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public User(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion

        #region "Actions - Methods"

        /// <summary>
        /// Writes one entity according to its statusType. With actionDisposeConection false the
        /// connection stays open, so a caller can run several saves on it and dispose it later; the
        /// command is disposed either way.
        /// </summary>
        public void Save(Entidades.Base.User BEObj, bool actionDisposeConection = true)
        {
            string StrQuery = "";

            // Only Insert, Update and Delete pick a query; for None StrQuery stays empty and the
            // guard below skips execution.
            if (BEObj.statusType == StatusType.Insert)
            {
                #region "Insert"
                StrQuery = " INSERT INTO tblusuario (IdUsuario,IdSucursal,Nombre,Clave,Nivel,Estado) VALUES(@IdUsuario,@IdSucursal,@Nombre,@Clave,@Nivel,@Estado) ";

                #endregion "Insert"
            }
            else if (BEObj.statusType == StatusType.Update)
            {
                #region "Update"
                StrQuery = "UPDATE tblusuario SET  IdSucursal = @IdSucursal,Nombre = @Nombre,Clave = @Clave,Nivel = @Nivel,Estado = @Estado WHERE IdUsuario = @IdUsuario ";

                #endregion "Update"
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                #region "Delete"
                StrQuery = "DELETE FROM tblusuario WHERE IdUsuario = @IdUsuario";
                #endregion "Delete"
            }

            try
            {
                if (BEObj.statusType != StatusType.None)
                {
                    this.Command = this.GetQueryCommand(StrQuery);
                    // All six parameters are bound for every statement kind, although the DELETE
                    // text references only @IdUsuario.
                    this.AddInParameter(this.Command, "@IdUsuario", DbType.String, BEObj.IdUsuario);
                    this.AddInParameter(this.Command, "@IdSucursal", DbType.String, BEObj.IdSucursal);
                    this.AddInParameter(this.Command, "@Nombre", DbType.String, BEObj.Nombre);
                    this.AddInParameter(this.Command, "@Clave", DbType.String, BEObj.Clave);
                    this.AddInParameter(this.Command, "@Nivel", DbType.String, BEObj.Nivel);
                    this.AddInParameter(this.Command, "@Estado", DbType.Int32, BEObj.Estado);

                    this.Command.ExecuteNonQuery();

                    // Reset after a successful write, so calling Save again on the same object
                    // does nothing instead of repeating the insert.
                    BEObj.statusType = StatusType.None;
                }
            }
            catch (Exception ex)
            {
                // The DALException carries the caught message and the caught exception's
                // InnerException, not the caught exception itself.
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
        /// The int key widens to the long parameter of Search, so this returns null when no row
        /// matches.
        /// </summary>
        internal Entidades.Base.User ReturnMaster(int IdUsuario, params Enum[] Relations)
        {
            return this.Search(IdUsuario, Relations);
        }

        internal List<Entidades.Base.User> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            string strQuery = "SELECT * FROM tblusuario WHERE IdUsuario IN " + KeysArray(Keys);
            List<Entidades.Base.User> Collection = null;
            Collection = SqlList<Entidades.Base.User>(strQuery);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        #endregion

        #region "Laod Objects Database - Mode"

        /// <summary>
        /// Reads by column position, so with SELECT * the table's columns must come in the order
        /// IdUsuario, IdSucursal, Nombre, Clave, Nivel, Estado. Column 0 has no null check and must
        /// hold a value; null columns 1 to 5 leave the entity's defaults.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            var objT = new Entidades.Base.User();
            objT.IdUsuario = DR.GetString(0);
            if (!DR.IsDBNull(1))
                objT.IdSucursal = DR.GetString(1);

            if (!DR.IsDBNull(2))
                objT.Nombre = DR.GetString(2);

            if (!DR.IsDBNull(3))
                objT.Clave = DR.GetString(3);

            if (!DR.IsDBNull(4))
                objT.Nivel = DR.GetString(4);

            if (!DR.IsDBNull(5))
                objT.Estado = DR.GetInt32(5);

            return (T)(object)objT;
        }
        #endregion

        #region "Load Relations"

        /// <summary>
        /// Both overloads have empty bodies, so Relations passed to the read methods load nothing
        /// extra.
        /// </summary>
        protected void LoadRelations(List<Entidades.Base.User> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Base.User BEObj, params Enum[] Relations)
        {

        }

        #endregion

        #region "Methods, Functions, and Procedures"

        #region "List"
        /// <summary>
        /// Conditions and Order are raw SQL fragments. For Conditions "Estado = 1" and Order
        /// "Nombre" the text is SELECT * FROM tblusuario  WHERE Estado = 1 ORDER BY Nombre. An
        /// empty Conditions drops the WHERE clause, and a null one throws on Length.
        /// </summary>
        public List<Entidades.Base.User> List(string Order, string Conditions, params Enum[] Relations)
        {

            string strQuery = "SELECT * FROM tblusuario ";
            strQuery += (Conditions.Length > 0 ? " WHERE " + Conditions : "");
            strQuery += " ORDER BY " + Order;

            List<Entidades.Base.User> Collection = this.SqlList<Entidades.Base.User>(strQuery);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        #endregion

        #region "Search"
        public Entidades.Base.User Search(long IdUsuario, params Enum[] Relations)
        {
            // The key is concatenated as a number: 15 gives ... WHERE IdUsuario = 15.
            string strQuery = "SELECT * FROM tblusuario WHERE IdUsuario = " + IdUsuario;
            Entidades.Base.User BEObj = this.SqlSearch<Entidades.Base.User>(strQuery);

            if (BEObj != null)
            {
                // Runs whenever a row is found, even with no Relations, whereas List checks the
                // count first.
                this.LoadRelations(BEObj, Relations);
            }

            return BEObj;

        }
        #endregion

        #endregion

    }
}
