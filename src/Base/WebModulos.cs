/*
 * Reads and writes rows of tblwebmodulos, each holding an id and a name. Save chooses an INSERT,
 * UPDATE or DELETE from the entity's statusType, binds its parameters, runs it and then resets the
 * status. List, Search and ReturnChild build SELECT * text and pass it to the base class's SqlList
 * or SqlSearch. LoadObjects turns one reader row into an entity by column position.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using Entidades.Base;

#endregion

namespace Data.Base
{
    public class WebModulos : DALEntity
    {
        private string strConnection;

        public WebModulos()
        {
        }

        internal WebModulos(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        {
        }

        public WebModulos(object Factory, object Transaction)
            : base(Factory, Transaction)
        {
        }

        public WebModulos(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        public void Save(Entidades.Base.WebModulos BEObj, bool actionDisposeConection = true)
        {
            var sSQL = "";
            // Only Add, Modify and Delete produce SQL; any other status leaves sSQL empty, so
            // nothing runs, but the finally block still disposes.
            if (BEObj.statusType == Entidades.StatusType.Add)
            {
                sSQL = " INSERT INTO tblwebmodulos (IdWebModulos,Nombre) VALUES(@IdWebModulos,@Nombre) ";
            }
            else if (BEObj.statusType == Entidades.StatusType.Modify)
            {
                sSQL = "UPDATE tblwebmodulos SET  Nombre = @Nombre WHERE IdWebModulos = @IdWebModulos ";
            }
            else if (BEObj.statusType == Entidades.StatusType.Delete)
            {
                sSQL = "DELETE FROM tblwebmodulos WHERE IdWebModulos = @IdWebModulos";
            }

            try
            {
                if (BEObj.statusType != Entidades.StatusType.None && sSQL.Length > 0)
                {
                    Command = GetQueryCommand(sSQL);
                    // Both parameters are bound for every statement kind, including DELETE, whose
                    // text only uses @IdWebModulos.
                    AddInParameter(Command, "@IdWebModulos", System.Data.DbType.Int64, BEObj.IdWebModulos);
                    AddInParameter(Command, "@Nombre", System.Data.DbType.String, BEObj.Nombre);
                    Command.ExecuteNonQuery();
                    // Resetting to None means saving the same entity again without a new status
                    // change executes nothing.
                    BEObj.statusType = Entidades.StatusType.None;
                }
            }
            catch (Exception e)
            {
                // The new exception carries the caught exception's message and its InnerException,
                // not the caught exception itself.
                throw new DALException(e.Message, e.InnerException);
            }
            finally
            {
                DisposeCommand();
                // Passing false keeps the connection open for the caller's next commands; the
                // command is disposed either way.
                if (actionDisposeConection) DisposeConnection();
            }
        }

        internal Entidades.Base.WebModulos ReturnMaster(int IdWebModulos, params Enum[] Relations)
        {
            return Search(IdWebModulos, Relations);
        }

        internal List<Entidades.Base.WebModulos> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            var sSQL = "SELECT * FROM tblwebmodulos WHERE IdWebModulos IN " + KeysArray(Keys);

            List<Entidades.Base.WebModulos> lstWebModulo = null;
            lstWebModulo = SqlList<Entidades.Base.WebModulos>(sSQL);

            if (lstWebModulo.Count > 0 && Relations.Count() > 0) LoadRelations(lstWebModulo, Relations);

            return lstWebModulo;
        }


        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
                var oWebModulo = new Entidades.Base.WebModulos();
                // Column 0 is read with no null check and column 1 only when present, so a row (7,
                // NULL) gives id 7 with Nombre left at its default.
                oWebModulo.IdWebModulos = DR.GetInt64(0);
                if (!DR.IsDBNull(1)) oWebModulo.Nombre = DR.GetString(1);                
            return (T) (object) oWebModulo;
        }


        protected void LoadRelations(List<Entidades.Base.WebModulos> Collection, params Enum[] Relations)
        {
            
        }


        protected void LoadRelations(Entidades.Base.WebModulos BEObj, params Enum[] Relations)
        {

        }

        public List<Entidades.Base.WebModulos> List(string Order, string Conditions, params Enum[] Relations)
        {
            var sSQL = "SELECT * FROM tblwebmodulos ";
            // An empty Conditions drops the WHERE; Order "Nombre" with Conditions "" yields
            // "SELECT * FROM tblwebmodulos  ORDER BY Nombre". Order is always appended, so it must
            // name a column.
            sSQL += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            sSQL += " ORDER BY " + Order;
            var WebModuloCollection = SqlList<Entidades.Base.WebModulos>(sSQL);

            if (WebModuloCollection.Count > 0 && Relations.Count() > 0) LoadRelations(WebModuloCollection, Relations);

            return WebModuloCollection;
        }

        public Entidades.Base.WebModulos Search(Int64 IdWebModulos, params Enum[] Relations)
        {
            var sSQL = "SELECT * FROM tblwebmodulos WHERE IdWebModulos = " + IdWebModulos;
            var BEWebModulo = SqlSearch<Entidades.Base.WebModulos>(sSQL);
   

            // Unlike List, relations are passed on whenever a row is found, even when Relations is
            // empty.
            if (BEWebModulo != null) LoadRelations(BEWebModulo, Relations);

            return BEWebModulo;
        }
    }
}
