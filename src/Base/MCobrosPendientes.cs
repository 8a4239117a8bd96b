/*
 * Persists and queries tblcobrospendientes rows as Entidades.Base.MCobrosPendientes objects
 * through the DALEntity helpers. Save maps the entity's statusType to INSERT, UPDATE or DELETE,
 * binds twelve typed parameters, executes once and returns the entity to Standby. The read methods
 * build SELECT text for SqlList or SqlSearch, and LoadObjects fills an entity from each row by
 * ordinal, in the same column order the INSERT lists. Save disposes its command every time, and it
 * closes the connection only when actionDisposeConection is true.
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
    public class MCobrosPendientes : DALEntity
    {
        /// <summary>
        /// Set only by the single-string constructor; the other constructors leave it null.
        /// </summary>
        string strConnection;

        public MCobrosPendientes() { }

        internal MCobrosPendientes(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }

        public MCobrosPendientes(object Factory, object Transaction) : base(Factory, Transaction) { }           

        public MCobrosPendientes(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        
        /// <summary>
        /// Pass actionDisposeConection as false to keep the connection open after this write, so
        /// the caller can run further statements on it.
        /// </summary>
        public void Save(Entidades.Base.MCobrosPendientes BEObj, bool actionDisposeConection = true)
        {            
            string SqlSentence = string.Empty;           
            // Insert
            if (BEObj.statusType == StatusType.Create)
            {
                // The column order in this INSERT is the same as the ordinals LoadObjects reads, 0
                // for IdRegistro through 11 for Estado.
                SqlSentence = " INSERT INTO tblcobrospendientes (IdRegistro,IdCobrador,Imei,Fecha,Apertura,Cierre,Descripcion,SaldoInicial,SaldoFinal,Cobrado,Recibido,Estado) VALUES(@IdRegistro,@IdCobrador,@Imei,@Fecha,@Apertura,@Cierre,@Descripcion,@SaldoInicial,@SaldoFinal,@Cobrado,@Recibido,@Estado) ";
            }           
            else if (BEObj.statusType == StatusType.Update)
            {
                // Every column except IdRegistro is overwritten for the matching row, so the key
                // itself cannot be changed here.
                SqlSentence = "UPDATE tblcobrospendientes SET IdCobrador = @IdCobrador,Imei = @Imei,Fecha = @Fecha,Apertura = @Apertura,Cierre = @Cierre,Descripcion = @Descripcion,SaldoInicial = @SaldoInicial,SaldoFinal = @SaldoFinal,Cobrado = @Cobrado,Recibido = @Recibido,Estado = @Estado WHERE IdRegistro = @IdRegistro ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                SqlSentence = "DELETE FROM tblcobrospendientes WHERE IdRegistro = @IdRegistro";
            }
            try
            {
                // Standby means nothing is pending, so no command is built and only the finally
                // block runs.
                if (BEObj.statusType != StatusType.Standby)
                {
                    Command = this.GetQueryCommand(SqlSentence);
                    // IdRegistro is bound as Int64, matching GetInt64 in LoadObjects; all twelve
                    // parameters are bound even when the statement is a DELETE.
                    AddInParameter(Command, "@IdRegistro", DbType.Int64, BEObj.IdRegistro);
                    AddInParameter(Command, "@IdCobrador", DbType.String, BEObj.IdCobrador);
                    AddInParameter(Command, "@Imei", DbType.String, BEObj.Imei);
                    // The three dates are bound as DateTime and the four amounts as Double,
                    // mirroring the GetDateTime and GetDouble reads below.
                    AddInParameter(Command, "@Fecha", DbType.DateTime, BEObj.Fecha);
                    AddInParameter(Command, "@Apertura", DbType.DateTime, BEObj.Apertura);
                    AddInParameter(Command, "@Cierre", DbType.DateTime, BEObj.Cierre);
                    AddInParameter(Command, "@Descripcion", DbType.String, BEObj.Descripcion);
                    AddInParameter(Command, "@SaldoInicial", DbType.Double, BEObj.SaldoInicial);
                    AddInParameter(Command, "@SaldoFinal", DbType.Double, BEObj.SaldoFinal);
                    AddInParameter(Command, "@Cobrado", DbType.Double, BEObj.Cobrado);
                    AddInParameter(Command, "@Recibido", DbType.Double, BEObj.Recibido);
                    AddInParameter(Command, "@Estado", DbType.Int32, BEObj.Estado);
                    
                    Command.ExecuteNonQuery();
                    // The status is reset only after ExecuteNonQuery succeeds; if it throws, the
                    // entity keeps its status and a later Save retries the same statement.
                    BEObj.statusType = StatusType.Standby;
                }
            }
            catch (Exception Ex)
            {

                // The DALException receives the caught exception's message and its InnerException,
                // not the caught exception itself.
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
        /// The int key widens to long for Search; ids beyond the int range can only be reached by
        /// calling Search directly.
        /// </summary>
        internal Entidades.Base.MCobrosPendientes ReturnMaster(int IdRegistro, params Enum[] Relations)
        {
            return this.Search(IdRegistro, Relations);
        }

        internal List<Entidades.Base.MCobrosPendientes> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // KeysArray's text goes straight after IN, so it has to form a parenthesized list.
            string SqlSentence = "SELECT * FROM tblcobrospendientes WHERE IdRegistro IN " + KeysArray(Keys);
            List<Entidades.Base.MCobrosPendientes> List = null;
            List = this.SqlList<Entidades.Base.MCobrosPendientes>(SqlSentence);

            //****************************************************
            //*** Se carga tantas veces se haya definido enums ***
            //****************************************************
            if (List.Count > 0 && Relations.Count() > 0) LoadRelations(List, Relations);
            return List;
        }

        /// <summary>
        /// Ordinals follow the table's column order, so SELECT * fills the right fields only while
        /// that order matches the INSERT's column list.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.MCobrosPendientes Entidad = new Entidades.Base.MCobrosPendientes();

            // The key is read with no null check; each other column is read only when it is not
            // NULL.
            Entidad.IdRegistro = DR.GetInt64(0);

            if (!DR.IsDBNull(1)) Entidad.IdCobrador = DR.GetString(1);

            if (!DR.IsDBNull(2)) Entidad.Imei = DR.GetString(2);

            // A NULL Fecha, Apertura or Cierre leaves the entity's default value rather than
            // raising an error.
            if (!DR.IsDBNull(3)) Entidad.Fecha = DR.GetDateTime(3);

            if (!DR.IsDBNull(4)) Entidad.Apertura = DR.GetDateTime(4);

            if (!DR.IsDBNull(5)) Entidad.Cierre = DR.GetDateTime(5);

            if (!DR.IsDBNull(6)) Entidad.Descripcion = DR.GetString(6);

            if (!DR.IsDBNull(7)) Entidad.SaldoInicial = DR.GetDouble(7);

            if (!DR.IsDBNull(8)) Entidad.SaldoFinal = DR.GetDouble(8);

            if (!DR.IsDBNull(9)) Entidad.Cobrado = DR.GetDouble(9);

            if (!DR.IsDBNull(10)) Entidad.Recibido = DR.GetDouble(10);

            if (!DR.IsDBNull(11)) Entidad.Estado = DR.GetInt32(11);

            // The cast through object returns the concrete entity as T and throws
            // InvalidCastException for an unrelated T.
            return (T)(object)Entidad;
        }

        protected void LoadRelations(List<Entidades.Base.MCobrosPendientes> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Base.MCobrosPendientes BEObj, params Enum[] Relations)
        {
        }
        //***********************
        //*** Métodos Públicos***
        //***********************

        public List<Entidades.Base.MCobrosPendientes> List(string Order, string Conditions, params Enum[] Relations)
        {
            string SqlSentence = "SELECT * FROM tblcobrospendientes ";
            // Conditions must not be null because .Length is read; an empty string drops the WHERE
            // clause. For example, Conditions "Estado = 1" and Order "Fecha" give SELECT * FROM
            // tblcobrospendientes  WHERE Estado = 1 ORDER BY Fecha.
            SqlSentence += Conditions.Length > 0 ?  " WHERE " + Conditions : "";
            // ORDER BY is always appended, so Order must name at least one column.
            SqlSentence = SqlSentence + " ORDER BY " + Order;
            List<Entidades.Base.MCobrosPendientes> List = this.SqlList<Entidades.Base.MCobrosPendientes>(SqlSentence);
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
        public Entidades.Base.MCobrosPendientes Search(long IdRegistro, params Enum[] Relations)
        {
            // The long id is appended as decimal text; an id of 105 gives WHERE IdRegistro = 105.
            string SqlSentence = "SELECT * FROM tblcobrospendientes WHERE IdRegistro = " + IdRegistro;
            Entidades.Base.MCobrosPendientes BE = this.SqlSearch<Entidades.Base.MCobrosPendientes>(SqlSentence);

            // A null result is returned as is, without loading relations.
            if (BE != null) this.LoadRelations(BE, Relations);

            return BE;
        }
    }
}
