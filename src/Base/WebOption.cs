/*
 * Reads and writes rows of tblwebopcion, each holding an id, an IdWebModulo value, a name, a Url
 * and a numeric Estado. Save maps the entity's statusType to one INSERT, UPDATE or DELETE, binds
 * all five fields, executes it and marks the entity as unchanged. The read methods compose SELECT
 * * statements, hand them to the base class's SqlList or SqlSearch, and LoadObjects converts each
 * row by column position. ReturnMaster simply delegates to Search.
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
    public class WebOption : DALEntity
    {
        private string strConnection;

        public WebOption()
        {
        }

        internal WebOption(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        {
        }

        public WebOption(object Factory, object Transaction)
            : base(Factory, Transaction)
        {
        }

        public WebOption(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        public void Save(Entidades.Base.WebOption BEObj, bool actionDisposeConection = true)
        {
            var sSQL = "";
            // A status other than Add, Modify or Delete leaves sSQL empty, which the guard below
            // treats as nothing to do.
            if (BEObj.statusType == Entidades.StatusType.Add)
            {
                sSQL = " INSERT INTO tblwebopcion (IdWebOpcion,IdWebModulo,Nombre,Url,Estado) VALUES(@IdWebOpcion,@IdWebModulo,@Nombre,@Url,@Estado) ";
            }
            else if (BEObj.statusType == Entidades.StatusType.Modify)
            {
                sSQL = "UPDATE tblwebopcion SET  IdWebModulo = @IdWebModulo,Nombre = @Nombre,Url = @Url,Estado = @Estado WHERE IdWebOpcion = @IdWebOpcion ";
            }
            else if (BEObj.statusType == Entidades.StatusType.Delete)
            {
                sSQL = "DELETE FROM tblwebopcion WHERE IdWebOpcion = @IdWebOpcion";
            }

            try
            {
                if (BEObj.statusType != Entidades.StatusType.None && sSQL.Length > 0)
                {
                    Command = GetQueryCommand(sSQL);
                    // All five values are bound regardless of statement; DELETE only references
                    // @IdWebOpcion, and INSERT and UPDATE use every one.
                    AddInParameter(Command, "@IdWebOpcion", System.Data.DbType.Int64, BEObj.IdWebOpcion);
                    AddInParameter(Command, "@IdWebModulo", System.Data.DbType.Int64, BEObj.IdWebModulo);
                    AddInParameter(Command, "@Nombre", System.Data.DbType.String, BEObj.Nombre);
                    AddInParameter(Command, "@Url", System.Data.DbType.String, BEObj.Url);
                    // Estado is sent as a 64-bit integer, matching the GetInt64 read in
                    // LoadObjects.
                    AddInParameter(Command, "@Estado", System.Data.DbType.Int64, BEObj.Estado);
                    Command.ExecuteNonQuery();
                    // After a successful statement the status becomes None, so a second Save call
                    // on the same object is a no-op.
                    BEObj.statusType = Entidades.StatusType.None;
                }
            }
            catch (Exception e)
            {
                // Any failure, including one from GetQueryCommand, is rethrown as DALException
                // with the original message and inner exception; the finally block still runs.
                throw new DALException(e.Message, e.InnerException);
            }
            finally
            {
                DisposeCommand();
                if (actionDisposeConection) DisposeConnection();
            }
        }

        internal Entidades.Base.WebOption ReturnMaster(int IdWebOpcion, params Enum[] Relations)
        {
            // The int id widens to Int64 for Search, so any int value is accepted unchanged.
            return Search(IdWebOpcion, Relations);
        }

        internal List<Entidades.Base.WebOption> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            var sSQL = "SELECT * FROM tblwebopcion WHERE IdWebOpcion IN " + KeysArray(Keys);

            List<Entidades.Base.WebOption> lstWebOpcion = null;
            lstWebOpcion = SqlList<Entidades.Base.WebOption>(sSQL);

            if (lstWebOpcion.Count > 0 && Relations.Count() > 0) LoadRelations(lstWebOpcion, Relations);

            return lstWebOpcion;
        }


        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
                var oWebOpcion = new Entidades.Base.WebOption();
                // Ordinals assume SELECT * returns IdWebOpcion, IdWebModulo, Nombre, Url, Estado
                // in that order; only column 0 is read without a null check, so NULL Url or Estado
                // just leaves the property at its default.
                oWebOpcion.IdWebOpcion = DR.GetInt64(0);
                if (!DR.IsDBNull(1)) oWebOpcion.IdWebModulo = DR.GetInt64(1);
                if (!DR.IsDBNull(2)) oWebOpcion.Nombre = DR.GetString(2);
                if (!DR.IsDBNull(3)) oWebOpcion.Url = DR.GetString(3);
                if (!DR.IsDBNull(4)) oWebOpcion.Estado = DR.GetInt64(4);            
            return (T) (object) oWebOpcion;
        }


        protected void LoadRelations(List<Entidades.Base.WebOption> Collection, params Enum[] Relations)
        {
            
        }


        protected void LoadRelations(Entidades.Base.WebOption BEObj, params Enum[] Relations)
        {

        }

        public List<Entidades.Base.WebOption> List(string Order, string Conditions, params Enum[] Relations)
        {
            var sSQL = "SELECT * FROM tblwebopcion ";
            // With Conditions "Estado = 1" and Order "Nombre" the text is "SELECT * FROM
            // tblwebopcion  WHERE Estado = 1 ORDER BY Nombre"; both strings go into the SQL as
            // given.
            sSQL += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            sSQL += " ORDER BY " + Order;
            var WebOpcionCollection = SqlList<Entidades.Base.WebOption>(sSQL);

            if (WebOpcionCollection.Count > 0 && Relations.Count() > 0) LoadRelations(WebOpcionCollection, Relations);

            return WebOpcionCollection;
        }

        public Entidades.Base.WebOption Search(Int64 IdWebOpcion, params Enum[] Relations)
        {
            // The id is concatenated as decimal text, e.g. 5 gives "... WHERE IdWebOpcion = 5".
            var sSQL = "SELECT * FROM tblwebopcion WHERE IdWebOpcion = " + IdWebOpcion;
            var BEWebOpcion = SqlSearch<Entidades.Base.WebOption>(sSQL);
   

            if (BEWebOpcion != null) LoadRelations(BEWebOpcion, Relations);

            return BEWebOpcion;
        }
    }
}
