/*
 * Writes and queries tblgrupo rows as Entidades.Base.GrupoLocal and lists tblMsGrupos rows as
 * Entidades.Base.MsGrupos. Save picks an INSERT, UPDATE or DELETE from the entity's statusType and
 * clears that status after a successful write. The read methods build SQL text and pass it to the
 * inherited SqlList or SqlSearch. Both entity types share LoadObjects, which picks the row shape
 * from T, so each query's column order must match the branch that reads it.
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
    public class MsGrupos : DALEntity
    {
        /// <summary>
        /// Only the string constructor sets this field; the other constructors leave it null.
        /// </summary>
        private string strConnection;

        public MsGrupos() : base() { }

        internal MsGrupos(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }

        public MsGrupos(object Factory, object Transaction) : base(Factory, Transaction) { }

        public MsGrupos(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        /// <summary>
        /// All three parameters are bound for every statement, so DELETE also carries Descripcion
        /// and Estado values it does not use. A status of None skips the database entirely. Pass
        /// actionDisposeConection as false to keep the connection open across several calls.
        /// </summary>
        public void Save(Entidades.Base.GrupoLocal BEObj, bool actionDisposeConection = true)
        {

            string strCommand = "";

            if (BEObj.statusType == StatusType.Add)
            {
                strCommand = " INSERT INTO tblgrupo (IdGrupo,Descripcion,Estado) VALUES(@IdGrupo,@Descripcion,@Estado) ";

            }
            else if (BEObj.statusType == StatusType.Update)
            {


                strCommand = "UPDATE tblgrupo SET  Descripcion = @Descripcion,Estado =  @Estado  WHERE IdGrupo = @IdGrupo ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                strCommand = "DELETE FROM tblgrupo WHERE IdGrupo = @IdGrupo";
            }


            try
            {
                if (BEObj.statusType != StatusType.None)
                {
                    Command = GetQueryCommand(strCommand);


                    AddInParameter(Command, "@IdGrupo", DbType.String, BEObj.IdGrupo);
                    AddInParameter(Command, "@Descripcion", DbType.String, BEObj.descripcion);
                    AddInParameter(Command, "@Estado", DbType.Int32, BEObj.estado);

                    Command.ExecuteNonQuery();


                    // Resetting the status to None turns a second Save of the same object into a
                    // no-op until its status is changed again.
                    BEObj.statusType = StatusType.None;

                }

            }
            catch (Exception ex)
            {
                // Every failure comes back as a DALException that carries the original message and
                // the caught exception's InnerException.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                // The command is disposed on every path, but the connection is disposed only when
                // the caller asked for it.
                DisposeCommand();
                if (actionDisposeConection)
                    this.DisposeConnection();
            }

        }

        #region Metodos Cliente

        internal Entidades.Base.GrupoLocal ReturnMaster(string IdGrupo, params Enum[] Relations)
        {
            return (Search(IdGrupo, Relations)
            );
        }

        /// <summary>
        /// KeysArray turns the keys into the IN list. Relation loading is skipped when nothing
        /// matched or no relations were requested.
        /// </summary>
        internal List<Entidades.Base.GrupoLocal> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            string sqlStr = "SELECT * FROM tblgrupo WHERE IdGrupo IN " + KeysArray(Keys);

            List<Entidades.Base.GrupoLocal> BECollection = null;


            BECollection = SqlList<Entidades.Base.GrupoLocal>(sqlStr);
            if (BECollection.Count > 0 && Relations.Count() > 0) LoadRelations(BECollection, Relations);
            return BECollection;
        }
        #endregion
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            // GrupoLocal rows come from SELECT * on tblgrupo, with IdGrupo, descripcion and estado
            // at ordinals 0 to 2. Any other T is read as a tblMsGrupos row whose ordinal 0 is an
            // unsigned IdRegistro.
            if (typeof(T) == typeof(Entidades.Base.GrupoLocal))
            {
                Entidades.Base.GrupoLocal BEGrupo = new Entidades.Base.GrupoLocal();

                BEGrupo.IdGrupo = DR.GetString(0);
                if (!DR.IsDBNull(1)) BEGrupo.descripcion = DR.GetString(1);
                if (!DR.IsDBNull(2)) BEGrupo.estado = DR.GetInt32(2);

                return (T)(object)BEGrupo;
            }
            Entidades.Base.MsGrupos BEObj = new Entidades.Base.MsGrupos();

            BEObj.IdRegistro = DR.GetUInt32(0);
            if (!DR.IsDBNull(1)) BEObj.IdGrupo = DR.GetString(1);
            if (!DR.IsDBNull(2)) BEObj.Descripcion = DR.GetString(2);
            if (!DR.IsDBNull(3)) BEObj.Estado = DR.GetInt32(3);//Int

            return (T)Convert.ChangeType(BEObj, typeof(T));
        }

        #region Relaciones
        protected void LoadRelations(List<Entidades.Base.GrupoLocal> Collection, params Enum[] Relations)
        { }
        protected void LoadRelations(Entidades.Base.GrupoLocal BEObj, params Enum[] Relations)
        { }


        #endregion

        #region SP's

        public List<Entidades.Base.GrupoLocal> List(string Order, string Conditions, params Enum[] Relations)
        {
            string strSql = @"SELECT * " + "FROM tblgrupo ";
            // An empty Conditions string leaves out the WHERE clause. Order is appended as it is,
            // so it must name at least one column; for example, Order "IdGrupo" gives "... ORDER
            // BY IdGrupo".
            strSql += (Conditions.Length > 0) ? " WHERE " + Conditions : "";
            strSql += " ORDER BY " + Order;

            List<Entidades.Base.GrupoLocal> BECollection = SqlList<Entidades.Base.GrupoLocal>(strSql);
            if (BECollection.Count > 0 && Relations.Count() > 0) LoadRelations(BECollection, Relations);
            return BECollection;

        }

        public Entidades.Base.GrupoLocal Search(string IdGrupo, params Enum[] Relations)
        {
            string strSql = @"SELECT * " + "FROM tblgrupo " +
                            "WHERE IdGrupo = '" + MySqlHelper.EscapeString(IdGrupo ?? "") + "'";

            Entidades.Base.GrupoLocal BEGrupo = SqlSearch<Entidades.Base.GrupoLocal>(strSql);
            if (BEGrupo != null) LoadRelations(BEGrupo, Relations);

            return BEGrupo;
        }
        public List<Entidades.Base.MsGrupos> lstGrupoLocal(string Conditions, params Enum[] Relations)
        {
            string strSql = @"select * from tblMsGrupos " + " " +
                              "WHERE estado = '" + MySqlHelper.EscapeString(Conditions ?? "") + "'";
            return SqlList<Entidades.Base.MsGrupos>(strSql);
        }

        public List<Entidades.Base.MsGrupos> lstMesasDisponibles(string Conditions, params Enum[] Relations)
        {
            // Returns estado 2 entries whose descripcion does not equal the trimmed descripcion of
            // any tblpedidofood row in estado 1, ordered by IdRegistro.
            string strSql = @"select * from tblMsGrupos " + " " +
                              "WHERE estado = 2 and descripcion not in (select TRIM(descripcion) from tblpedidofood where estado = 1) order by IdRegistro";
            return SqlList<Entidades.Base.MsGrupos>(strSql);
        }
        #endregion
    }
}
