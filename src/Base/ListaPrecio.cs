/*
 * Reads and writes rows of tbltabla as Entidades.Base.ListaPrecio objects through the data-access
 * helpers inherited from DALEntity. Save picks an INSERT, UPDATE or DELETE from the entity's
 * statusType, binds the same three parameters, runs the statement and marks the entity Standby, so
 * a repeated Save does nothing. The query methods build SELECT text and hand it to SqlList or
 * SqlSearch, and LoadObjects turns a reader row into an entity by column position. Connection
 * lifetime is shared with the base class: Save always releases its command but closes the
 * connection only when asked to.
 */
using Entidades;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Data.Base
{
    public class ListaPrecio : DALEntity
    {
        /// <summary>
        /// Set only by the single-string constructor; the other constructors leave it null.
        /// </summary>
        string strConnection;

        public ListaPrecio() { }

        internal ListaPrecio(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }

        public ListaPrecio(object Factory, object Transaction) : base(Factory, Transaction) { }           

        public ListaPrecio(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        
        /// <summary>
        /// Passing actionDisposeConection as false keeps the connection open after the write so
        /// later calls can reuse it; the default closes it in the finally block.
        /// </summary>
        public void Save(Entidades.Base.ListaPrecio BEObj, bool actionDisposeConection = true)
        {            
            string SqlSentence = string.Empty;           
            // Insert
            if (BEObj.statusType == StatusType.Create)
            {
                SqlSentence = " INSERT INTO tbltabla (IdTabla,Descripcion,Estado) VALUES(@IdTabla,@Descripcion,@Estado) ";
            }           
            else if (BEObj.statusType == StatusType.Update)
            {
                SqlSentence = "UPDATE tbltabla SET  Descripcion = @Descripcion,Estado = @Estado WHERE IdTabla = @IdTabla ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                SqlSentence = "DELETE FROM tbltabla WHERE IdTabla = @IdTabla";
            }
            try
            {
                // Standby means nothing is pending, so no command is built and only the finally
                // block runs.
                if (BEObj.statusType != StatusType.Standby)
                {
                    Command = this.GetQueryCommand(SqlSentence);
                    // All three parameters are bound whatever the statement, so a DELETE also
                    // carries @Descripcion and @Estado although its text uses only @IdTabla.
                    AddInParameter(Command, "@IdTabla", DbType.Int32, BEObj.IdTabla);
                    AddInParameter(Command, "@Descripcion", DbType.String, BEObj.Descripcion);
                    AddInParameter(Command, "@Estado", DbType.Int32, BEObj.Estado);
                    
                    Command.ExecuteNonQuery();
                    // The status is reset only after ExecuteNonQuery returns; if the statement
                    // throws, the entity keeps its status and can be saved again.
                    BEObj.statusType = StatusType.Standby;
                }
            }
            catch (Exception Ex)
            {

                // The new DALException carries the caught exception's message and its
                // InnerException, not the caught exception itself, so that exception's own stack
                // trace is not kept.
                throw new DALException(Ex.Message, Ex.InnerException);
            }
            finally
            {
                //************************************************
                //*** Termina siempre la instancia del comando ***
                //************************************************
                DisposeCommand();
                //************************************************
                //*** Cierra la conexión si actionDispose=true  ***
                //*** Aplica para este tipo de persistencia     ***
                //************************************************
                if (actionDisposeConection) DisposeConnection();
            }                
        }       
        
        /// <summary>
        /// IdTabla widens from int to long for Search, which does both the lookup and the relation
        /// loading.
        /// </summary>
        internal Entidades.Base.ListaPrecio ReturnMaster(int IdTabla, params Enum[] Relations)
        {
            return this.Search(IdTabla, Relations);
        }

        internal List<Entidades.Base.ListaPrecio> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // The text from KeysArray goes straight after IN, so it has to be a parenthesized list
            // for the statement to parse.
            string SqlSentence = "SELECT * FROM tbltabla WHERE idTabla IN " + KeysArray(Keys);
            List<Entidades.Base.ListaPrecio> List = null;
            List = this.SqlList<Entidades.Base.ListaPrecio>(SqlSentence);

            //****************************************************
            //*** Se carga tantas veces se haya definido enums ***
            //****************************************************
            if (List.Count > 0 && Relations.Count() > 0) LoadRelations(List, Relations);
            return List;
        }

        /// <summary>
        /// Maps the reader's current row by ordinal, so SELECT * only fills the right fields while
        /// tbltabla's columns come in the order IdTabla, Descripcion, Estado.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.ListaPrecio Entidad = new Entidades.Base.ListaPrecio();

            // Only the key is read without a null check; a NULL Descripcion or Estado leaves the
            // entity's default value in place.
            Entidad.IdTabla = DR.GetInt32(0);

            if (!DR.IsDBNull(1)) Entidad.Descripcion = DR.GetString(1);

            if (!DR.IsDBNull(2)) Entidad.Estado = DR.GetInt32(2);

            // The cast through object lets the concrete entity be returned as T; it throws
            // InvalidCastException if T is not a type the ListaPrecio converts to by reference.
            return (T)(object)Entidad;
        }

        protected void LoadRelations(List<Entidades.Base.ListaPrecio> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Base.ListaPrecio BEObj, params Enum[] Relations)
        {
        }
        //***********************
        //*** Métodos Públicos***
        //***********************

        public List<Entidades.Base.ListaPrecio> List(string Order, string Conditions, params Enum[] Relations)
        {
            string SqlSentence = "SELECT * FROM tbltabla ";
            // Conditions must not be null because .Length is read; an empty string drops the WHERE
            // clause. For example, Conditions "Estado = 1" with Order "Descripcion" gives SELECT *
            // FROM tbltabla  WHERE Estado = 1 ORDER BY Descripcion.
            SqlSentence += Conditions.Length > 0 ?  " WHERE " + Conditions : "";
            // ORDER BY is always appended, so Order has to name at least one column.
            SqlSentence = SqlSentence + " ORDER BY " + Order;
            List<Entidades.Base.ListaPrecio> List = this.SqlList<Entidades.Base.ListaPrecio>(SqlSentence);
            //*******************************************************************************************
            //*** Se carga tantas veces se haya definido enums y si la lista no quedo en 0, lo cual no ***
            //*** haria el llamado correcto    ***
            //*******************************************************************************************
            if (List.Count > 0 && Relations.Count() > 0) LoadRelations(List, Relations);
            return List;
        }

        //***************************
        //*** Métodos sobrecargados *
        //***************************
        public Entidades.Base.ListaPrecio Search(long IdTabla, params Enum[] Relations)
        {
            // The long id is concatenated as its decimal text; an id of 7 gives SELECT * FROM
            // tbltabla WHERE IdTabla = 7.
            string SqlSentence = "SELECT * FROM tbltabla WHERE IdTabla = " + IdTabla;
            Entidades.Base.ListaPrecio BE = this.SqlSearch<Entidades.Base.ListaPrecio>(SqlSentence);

            // A null from SqlSearch is returned as is, without loading relations.
            if (BE != null) this.LoadRelations(BE, Relations);

            return BE;
        }
    }
}
