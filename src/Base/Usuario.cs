/*
 * Stores path points in tblusuriopath and looks up users in tblusuario by id and password. Save
 * dispatches on statusType and resets it to None after writing. List and ReturnChild read path
 * rows through the inherited SqlList, and Login fetches a single user through SqlSearch.
 * LoadObjects serves both kinds of read, building a UserPath or a User depending on T.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Entidades;
using Entidades.Base;
using MySql.Data.MySqlClient;

namespace Data.Base
{
    public class Usuario : DALEntity
    {
        private string strConnection;

        public Usuario() : base() { }

        internal Usuario(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }

        public Usuario(object Factory, object Transaction) : base(Factory, Transaction) { }

        public Usuario(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        public void Save(Entidades.Base.UserPath BEObj, bool actionDisposeConection = true)
        {

            string strCommand = "";

            if (BEObj.statusType == StatusType.Add)
            {
                strCommand = " INSERT INTO tblusuriopath (IdUserPath,IdUsuarioImei,Latitud,Longitud,Fecha) VALUES(@IdUserPath,@IdUsuarioImei,@Latitud,@Longitud,@Fecha) ";

            }
            else if (BEObj.statusType == StatusType.Update)
            {


                strCommand = "UPDATE tblusuriopath SET  IdUsuarioImei = @IdUsuarioImei,Latitud = @Latitud,Longitud = @Longitud,Fecha = @Fecha WHERE IdUserPath = @IdUserPath ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                strCommand = "DELETE FROM tblusuriopath WHERE IdUserPath = @IdUserPath";
            }


            try
            {
                if (BEObj.statusType != StatusType.None)
                {
                    Command = GetQueryCommand(strCommand);


                    AddInParameter(Command, "@IdUserPath", DbType.Int64, BEObj.IdUserPath);
                    AddInParameter(Command, "@IdUsuarioImei", DbType.Int64, BEObj.IdUsuarioImei);
                    AddInParameter(Command, "@Latitud", DbType.String, BEObj.Latitud);
                    AddInParameter(Command, "@Longitud", DbType.String, BEObj.Longitud);
                    AddInParameter(Command, "@Fecha", DbType.DateTime, BEObj.Fecha);

                    Command.ExecuteNonQuery();


                    // Clearing the status stops a repeated Save from writing the same change
                    // twice.
                    BEObj.statusType = StatusType.None;

                }

            }
            catch (Exception ex)
            {
                // Failures come back as a DALException with the original message and the caught
                // exception's InnerException. The finally block still releases the command and,
                // when asked, the connection.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                if (actionDisposeConection)
                    this.DisposeConnection();
            }

        }

        #region Metodos Cliente

        internal List<Entidades.Base.UserPath> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // KeysArray builds the IN list from the string keys, which are compared against
            // IdUserPath; relation loading runs only when rows matched and relations were
            // requested.
            string sqlStr = "SELECT * " +
                                "FROM tblusuriopath WHERE IdUserPath IN " + KeysArray(Keys);

            List<Entidades.Base.UserPath> BECollection = null;



            BECollection = SqlList<Entidades.Base.UserPath>(sqlStr);
            if (BECollection.Count > 0 && Relations.Count() > 0) LoadRelations(BECollection, Relations);
            return BECollection;
        }
        #endregion
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            // UserPath rows come from SELECT * on tblusuriopath: five columns, with IdUserPath
            // read unchecked at ordinal 0. Every other T is built as a User from two columns,
            // which matches the IdUsuario, Nombre projection in Login.
            if (typeof(T) == typeof(Entidades.Base.UserPath))
            {
                Entidades.Base.UserPath BEPath = new Entidades.Base.UserPath();

                BEPath.IdUserPath = DR.GetInt64(0);
                if (!DR.IsDBNull(1)) BEPath.IdUsuarioImei = DR.GetInt64(1);
                if (!DR.IsDBNull(2)) BEPath.Latitud = DR.GetString(2);
                if (!DR.IsDBNull(3)) BEPath.Longitud = DR.GetString(3);
                if (!DR.IsDBNull(4)) BEPath.Fecha = DR.GetDateTime(4);

                return (T)(object)BEPath;
            }
            Entidades.Base.User BEObject = new Entidades.Base.User();

            BEObject.IdUsuario = DR.GetString(0);

            if (!DR.IsDBNull(1)) BEObject.Nombre = DR.GetString(1);


            return (T)Convert.ChangeType(BEObject, typeof(T));
        }

        #region Relaciones
        protected void LoadRelations(List<Entidades.Base.UserPath> Collection, params Enum[] Relations)
        { }
        protected void LoadRelations(Entidades.Base.UserPath BEObj, params Enum[] Relations)
        { }


        #endregion

        #region SP's
        public List<Entidades.Base.UserPath> List(string Order, string Conditions, params Enum[] Relations)
        {
            string strSql = @"SELECT * " + "FROM tblusuriopath ";
            // An empty Conditions string drops the WHERE clause. Order is required, because "
            // ORDER BY " is always appended; for example, Order "Fecha" gives "... ORDER BY
            // Fecha".
            strSql += (Conditions.Length > 0) ? " WHERE " + Conditions : "";
            strSql += " ORDER BY " + Order;

            List<Entidades.Base.UserPath> BECollection = SqlList<Entidades.Base.UserPath>(strSql);
            if (BECollection.Count > 0 && Relations.Count() > 0) LoadRelations(BECollection, Relations);

            return BECollection;

        }

        public Entidades.Base.User Login(string usuario, string password, params Enum[] Relations)
        {
            // Both inputs are escaped, and null becomes the empty string. The method returns
            // whatever SqlSearch yields for a row that matches both IdUsuario and clave, with only
            // IdUsuario and Nombre filled in.
            string strSql = @"SELECT IdUsuario,Nombre FROM tblusuario " +
                            "WHERE IdUsuario = '" + MySqlHelper.EscapeString(usuario ?? "") + "' and clave ='" + MySqlHelper.EscapeString(password ?? "") + "'";

            Entidades.Base.User BEUser = SqlSearch<Entidades.Base.User>(strSql);

            return BEUser;
        }

        #endregion
    }
}
