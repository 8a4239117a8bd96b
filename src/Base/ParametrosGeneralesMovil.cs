/*
 * Provides data access for two tables. Save writes Entidades.Base.ParametroMobil rows to
 * tblparametromobil, while the read methods return Entidades.Base.ParametrosGeneralesMobil rows
 * from tblparametrosgeneralesmovil. Save picks its SQL and its parameter set from the entity's
 * statusType and resets it to None after a successful execute. The readers build SELECT text and
 * pass it to SqlList or SqlSearch from DALEntity, which map each row through LoadObjects. List,
 * Search and ReturnChild then call LoadRelations when relations are requested.
 */
using System;
using System.Collections.Generic;
using System.Data;

using MySql.Data.Types;
using System.Text;
using MySql.Data.MySqlClient;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;

namespace Data.Base
{
  public  class ParametrosGeneralesMovil : DALEntity
    {

        String strConnection;

        #region  Constructors 
        public ParametrosGeneralesMovil() : base() { }
        internal ParametrosGeneralesMovil(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }
        public ParametrosGeneralesMovil(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public ParametrosGeneralesMovil(String strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion

        #region Methods

        /// <summary>
        /// New runs an INSERT, Edit runs an UPDATE of IdNotificacion keyed by IdCodigo, and Delete
        /// runs a DELETE by IdCodigo. Any other status leaves sqlCommand empty and skips both
        /// branches below, so nothing executes and only the finally cleanup runs.
        /// </summary>
        public void Save(Entidades.Base.ParametroMobil BEObj, bool actionDisposeConection = true)
        {
            string sqlCommand = "";
            if (BEObj.statusType == Entidades.StatusType.New)
                sqlCommand = "INSERT INTO tblparametromobil (IdCodigo,Imei,IdAlmacenP,IdAlmacenV,IdVendedor,IdUsuario,IdDosificacion,IdFactura,Estado,Par1,Par2,Par3,Par4,Par5)"
                        + "VALUES(@IdCodigo,@Imei,@IdAlmacenP,@IdAlmacenV,@IdVendedor,@IdUsuario,@IdDosificacion,@IdFactura,@Estado,@Par1,@Par2,@Par3,@Par4,@Par5) ";
            else if (BEObj.statusType == Entidades.StatusType.Edit)
                sqlCommand = "UPDATE tblparametromobil SET IdNotificacion = @IdNotificacion "
                           + "  WHERE IdCodigo = @IdCodigo ";
            else if (BEObj.statusType == Entidades.StatusType.Delete)
                sqlCommand = "DELETE FROM tblparametromobil WHERE IdCodigo = @IdCodigo";

            try
            {
                // Binds every insert column by name. Setting statusType to None afterwards marks
                // the entity as persisted, so a second Save on the same object executes nothing.
                if (BEObj.statusType == Entidades.StatusType.New && BEObj.statusType != Entidades.StatusType.None)
                {
                    Command = GetQueryCommand(sqlCommand);
                    AddInParameter(Command, "@IdCodigo", DbType.Int64, BEObj.IdCodigo);
                    AddInParameter(Command, "@Imei", DbType.String, BEObj.Imei);
                    AddInParameter(Command, "@IdAlmacenP", DbType.String, BEObj.IdAlmacenP);
                    AddInParameter(Command, "@IdAlmacenV", DbType.String, BEObj.IdAlmacenV);
                    AddInParameter(Command, "@IdVendedor", DbType.String, BEObj.IdVendedor);
                    AddInParameter(Command, "@IdUsuario", DbType.String, BEObj.IdUsuario);
                    AddInParameter(Command, "@IdDosificacion", DbType.Int64, BEObj.IdDosificacion);
                    AddInParameter(Command, "@IdFactura", DbType.Int64, BEObj.IdFactura);
                    AddInParameter(Command, "@Estado", DbType.Int64, BEObj.Estado);
                    AddInParameter(Command, "@Par1", DbType.String, BEObj.Par1);
                    AddInParameter(Command, "@Par2", DbType.String, BEObj.Par2);
                    AddInParameter(Command, "@Par3", DbType.String, BEObj.Par3);
                    AddInParameter(Command, "@Par4", DbType.String, BEObj.Par4);
                    AddInParameter(Command, "@Par5", DbType.String, BEObj.Par5);
                    AddInParameter(Command, "@IdNotificacion", DbType.String, BEObj.IdNotificacion);

                    Command.ExecuteNonQuery();
                    BEObj.statusType = Entidades.StatusType.None;
                }

                // Edit and Delete share one parameter set: IdCodigo as the key and IdNotificacion
                // for the UPDATE's SET clause.
                if ((BEObj.statusType == Entidades.StatusType.Edit || BEObj.statusType == Entidades.StatusType.Delete) && BEObj.statusType != Entidades.StatusType.None)
                {
                    Command = GetQueryCommand(sqlCommand);
                    AddInParameter(Command, "@IdCodigo", DbType.Int64, BEObj.IdCodigo);
                    AddInParameter(Command, "@IdNotificacion", DbType.String, BEObj.IdNotificacion);
                    Command.ExecuteNonQuery();
                    BEObj.statusType = Entidades.StatusType.None;
                }
            }
            catch (Exception ex)
            {
                // Wraps the failure in a DALException with the message and the caught exception's
                // inner exception. statusType is reset only after a successful execute, so it
                // keeps its value and the entity can be saved again.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                // Releases the command on every path and the connection only when
                // actionDisposeConection is true, so a caller can run several saves over one
                // connection.
                DisposeCommand();
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }


        /// <summary>
        /// Looks up one row by key through Search, which also loads its relations.
        /// </summary>
        internal Entidades.Base.ParametrosGeneralesMobil ReturnMaster(long IdParametroGeneral, params Enum[] Relations)
        {
            return Search(IdParametroGeneral, Relations);
        }

        /// <summary>
        /// KeysArray builds the text of the IN list from the keys. SELECT * relies on the table's
        /// column order matching LoadObjects. LoadRelations is skipped when no rows come back or no
        /// relations are requested.
        /// </summary>
        internal List<Entidades.Base.ParametrosGeneralesMobil> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            string sqlCommand = "SELECT * FROM tblparametrosgeneralesmovil WHERE IdParametroGeneral IN " + KeysArray(Keys);

            List<Entidades.Base.ParametrosGeneralesMobil> Collection = null;

            Collection = SqlList<Entidades.Base.ParametrosGeneralesMobil>(sqlCommand);

            if (Collection.Count > 0 && Relations.Count() > 0) LoadRelations(Collection, Relations);

            return Collection;
        }

        /// <summary>
        /// Reads the eleven columns by ordinal, in the order List and searchAllofDefault select
        /// them. The SELECT * queries in Search and ReturnChild need the table to have the same
        /// physical column order. IdParametroGeneral at 0 is read without a null check.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.ParametrosGeneralesMobil BEObj = new Entidades.Base.ParametrosGeneralesMobil();

            BEObj.IdParametroGeneral = DR.GetInt64(0);
            if (!DR.IsDBNull(1)) BEObj.Tipo = DR.GetString(1);
            if (!DR.IsDBNull(2)) BEObj.Descripcion = DR.GetString(2);
            if (!DR.IsDBNull(3)) BEObj.Par1 = DR.GetString(3);
            if (!DR.IsDBNull(4)) BEObj.Par2 = DR.GetString(4);
            if (!DR.IsDBNull(5)) BEObj.Par3 = DR.GetString(5);
            if (!DR.IsDBNull(6)) BEObj.Par4 = DR.GetString(6);
            if (!DR.IsDBNull(7)) BEObj.Par5 = DR.GetString(7);
            if (!DR.IsDBNull(8)) BEObj.Estado = DR.GetInt64(8);
            if (!DR.IsDBNull(9)) BEObj.IdFecha = DR.GetDateTime(9);
            if (!DR.IsDBNull(10)) BEObj.IdUsuario = DR.GetString(10);

            return (T)((object)BEObj);
        }

        protected void LoadRelations(List<Entidades.Base.ParametrosGeneralesMobil> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Base.ParametrosGeneralesMobil BEObj, params Enum[] Relations)
        {

        }

        /// <summary>
        /// Conditions and Order are appended as raw SQL text. An empty Conditions adds no WHERE, a
        /// null one throws on Length, and an empty Order leaves the statement ending in a bare
        /// ORDER BY.
        /// </summary>
        public List<Entidades.Base.ParametrosGeneralesMobil> List(string Order, string Conditions, params Enum[] Relations)
        {
            string sqlCommand = "SELECT IdParametroGeneral,Tipo,Descripcion,par1, par2, par3, par4, par5, Estado,IdFecha,IdUsuario FROM tblparametrosgeneralesmovil ";

            sqlCommand += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            sqlCommand += " ORDER BY " + Order;

            List<Entidades.Base.ParametrosGeneralesMobil> Collection = SqlList<Entidades.Base.ParametrosGeneralesMobil>(sqlCommand);

            if (Collection.Count > 0 && Relations.Count() > 0) LoadRelations(Collection, Relations);

            return Collection;
        }

        /// <summary>
        /// The numeric key is concatenated into the SQL. LoadRelations runs only when a row was
        /// found; otherwise SqlSearch's null result is returned as is.
        /// </summary>
        public Entidades.Base.ParametrosGeneralesMobil Search(long IdParametroGeneral, params Enum[] Relations)
        {
            string sqlCommand = "SELECT * FROM tblparametrosgeneralesmovil WHERE IdParametroGeneral = " + IdParametroGeneral;

            Entidades.Base.ParametrosGeneralesMobil BEObj = SqlSearch<Entidades.Base.ParametrosGeneralesMobil>(sqlCommand);
            if (BEObj != null) LoadRelations(BEObj, Relations);

            return BEObj;
        }

        /// <summary>
        /// Selects from the whole table with no WHERE or ORDER BY and returns the single object
        /// that SqlSearch produces from that result, so the query itself does not fix which row
        /// comes back.
        /// </summary>
        public Entidades.Base.ParametrosGeneralesMobil searchAllofDefault( params Enum[] Relations)
        {

            string sqlCommand = "SELECT "+
            " IdParametroGeneral,Tipo,Descripcion,par1, par2, par3, par4, par5, Estado,IdFecha,IdUsuario "+
            "FROM tblparametrosgeneralesmovil ";
         
            Entidades.Base.ParametrosGeneralesMobil oItem = SqlSearch<Entidades.Base.ParametrosGeneralesMobil>(sqlCommand);
       
            return oItem;
        }
        #endregion
    }
}
