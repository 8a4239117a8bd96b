/*
 * Reads and writes tblmotivo rows as Entidades.Base.Motivo objects using the DALEntity helpers.
 * Save turns the entity's statusType into an INSERT, UPDATE or DELETE, binds the two parameters,
 * executes once and marks the entity Standby. The query methods build SELECT text for SqlList or
 * SqlSearch, and LoadObjects maps a row by ordinal into IdMotivo and Descripcion.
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
    public class Motivo : DALEntity
    {
        /// <summary>
        /// Set only by the single-string constructor; the other constructors leave it null.
        /// </summary>
        string strConnection;

        public Motivo() { }

        internal Motivo(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }

        public Motivo(object Factory, object Transaction) : base(Factory, Transaction) { }           

        public Motivo(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        
        /// <summary>
        /// Passing actionDisposeConection as false keeps the connection open after the write; the
        /// default closes it in the finally block.
        /// </summary>
        public void Save(Entidades.Base.Motivo BEObj, bool actionDisposeConection = true)
        {            
            string SqlSentence = string.Empty;           
            // Insert
            if (BEObj.statusType == StatusType.Create)
            {
                // Both columns are supplied, so the caller chooses IdMotivo on insert.
                SqlSentence = " INSERT INTO tblmotivo (IdMotivo,Descripcion) VALUES(@IdMotivo,@Descripcion) ";
            }           
            else if (BEObj.statusType == StatusType.Update)
            {
                SqlSentence = "UPDATE tblmotivo SET  Descripcion = @Descripcion WHERE IdMotivo = @IdMotivo ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                SqlSentence = "DELETE FROM tblmotivo WHERE IdMotivo = @IdMotivo";
            }
            try
            {
                // Standby means nothing is pending, so no command is built and only the finally
                // block runs.
                if (BEObj.statusType != StatusType.Standby)
                {
                    Command = this.GetQueryCommand(SqlSentence);
                    // IdMotivo is bound as Int64 to match GetInt64 in LoadObjects; both parameters
                    // are bound whatever the statement.
                    AddInParameter(Command, "@IdMotivo", DbType.Int64, BEObj.IdMotivo);
                    AddInParameter(Command, "@Descripcion", DbType.String, BEObj.Descripcion);
                    
                    Command.ExecuteNonQuery();
                    // The status is reset only after a successful execute, so a failed write can
                    // be retried with the same status.
                    BEObj.statusType = StatusType.Standby;
                }
            }
            catch (Exception Ex)
            {

                // Only the caught exception's message and its InnerException are carried over, not
                // the caught exception itself.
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
        /// This class takes the key as long, so it passes straight to Search with no widening.
        /// </summary>
        internal Entidades.Base.Motivo ReturnMaster(long IdMotivo, params Enum[] Relations)
        {
            return this.Search(IdMotivo, Relations);
        }

        internal List<Entidades.Base.Motivo> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // KeysArray's text is appended directly after IN, so it must form a parenthesized
            // list.
            string SqlSentence = "SELECT * FROM tblmotivo WHERE IdMotivo IN " + KeysArray(Keys);
            List<Entidades.Base.Motivo> List = null;
            List = this.SqlList<Entidades.Base.Motivo>(SqlSentence);

            //****************************************************
            //*** Se carga tantas veces se haya definido enums ***
            //****************************************************
            if (List.Count > 0 && Relations.Count() > 0) LoadRelations(List, Relations);
            return List;
        }

        /// <summary>
        /// Reads by ordinal, so tblmotivo must keep IdMotivo as its first column and Descripcion as
        /// its second.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.Motivo Entidad = new Entidades.Base.Motivo();

            // The key is read without a null check; a NULL Descripcion leaves the entity's default
            // value.
            Entidad.IdMotivo = DR.GetInt64(0);

            if (!DR.IsDBNull(1)) Entidad.Descripcion = DR.GetString(1);

            // The cast through object returns the concrete entity as T and throws
            // InvalidCastException for an unrelated T.
            return (T)(object)Entidad;
        }

        protected void LoadRelations(List<Entidades.Base.Motivo> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Base.Motivo BEObj, params Enum[] Relations)
        {
        }
        //***********************
        //*** Métodos Públicos***
        //***********************

        public List<Entidades.Base.Motivo> List(string Order, string Conditions, params Enum[] Relations)
        {
            string SqlSentence = "SELECT * FROM tblmotivo ";
            // Conditions must not be null because .Length is read; an empty string omits WHERE.
            // For example, Conditions "IdMotivo > 3" and Order "Descripcion" give SELECT * FROM
            // tblmotivo  WHERE IdMotivo > 3 ORDER BY Descripcion.
            SqlSentence += Conditions.Length > 0 ?  " WHERE " + Conditions : "";
            // ORDER BY is always appended, so Order has to name at least one column.
            SqlSentence = SqlSentence + " ORDER BY " + Order;
            List<Entidades.Base.Motivo> List = this.SqlList<Entidades.Base.Motivo>(SqlSentence);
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
        public Entidades.Base.Motivo Search(long IdMotivo, params Enum[] Relations)
        {
            // The long id is appended as decimal text; an id of 4 gives WHERE IdMotivo = 4.
            string SqlSentence = "SELECT * FROM tblmotivo WHERE IdMotivo = " + IdMotivo;
            Entidades.Base.Motivo BE = this.SqlSearch<Entidades.Base.Motivo>(SqlSentence);

            // A null result skips relation loading and is returned unchanged.
            if (BE != null) this.LoadRelations(BE, Relations);

            return BE;
        }
    }
}
