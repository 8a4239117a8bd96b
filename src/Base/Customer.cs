/*
 * Maps customer rows of the tblcustomer table to Entidades.Base.Customer objects and back, using
 * MySQL command helpers inherited from DALEntity. Save picks an INSERT, UPDATE or DELETE from the
 * entity's statusType and binds the same sixteen parameters to whichever statement it chose. The
 * reading methods build SELECT text and hand it to SqlList or SqlSearch. LoadObjects maps one
 * reader row to an entity by column position. Results may then go to a LoadRelations overload, but
 * both overloads have empty bodies, so the Relations arguments change nothing.
 */
using System;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;
using Entidades.Base;
using Entidades;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace Data.Base
{
    public class Customer : DALEntity
    {
        string strConnection;
        //---------------------------------------------

        public Customer() { }

        internal Customer(string ConnectionName, Object Factory)
            : base(ConnectionName, Factory)
        { }

        public Customer(Object Factory, Object Transaction)
            : base(Factory, Transaction)
        { }

        public Customer(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }


        //---------------------------------------------

        /// <summary>
        /// Guarda la entidad en la base de datos.
        /// Acepta valores nulos.
        /// </summary>
        public void Save(Entidades.Base.Customer BEObj, Boolean actionDisposeConection = true)
        {
            // Stays empty when statusType is NonModified; in that case the try block below binds
            // and runs nothing.
            string strSqlStm = "";

            // The statement comes from the entity's own change flag, so a caller must mark an
            // entity New, Modified or Erased before calling Save. On INSERT the key IdCliente
            // comes from the entity, so the caller must set it.
            if (BEObj.statusType == StatusType.New)
            {
                strSqlStm = " INSERT INTO tblcustomer (IdCliente,Nombre,Correo,Telefono1,Telefono2,Telefono3," +
                    "Direccion,Entre,Referencia,Distancia,Tiempo,Dia,Mes,Observaciones,Latitud,Longitud) VALUES" +
                    "(@IdCliente,@Nombre,@Correo,@Telefono1,@Telefono2,@Telefono3,@Direccion,@Entre,@Referencia,@Distancia,@Tiempo," +
                    "@Dia,@Mes,@Observaciones,@Latitud,@Longitud) ";
            }
            else if (BEObj.statusType == StatusType.Modified)
            {
                // Every column except IdCliente is set from the entity, so fields the caller left
                // unset are written too rather than kept. Because the row is located by
                // @IdCliente, the key itself cannot be changed through Save.
                strSqlStm = "UPDATE tblcustomer SET  Nombre = @Nombre,Correo = @Correo,Telefono1 = @Telefono1,"+
                    "Telefono2 = @Telefono2,Telefono3 = @Telefono3,Direccion = @Direccion,Entre = @Entre,"+
                    "Referencia = @Referencia,Distancia = @Distancia,Tiempo = @Tiempo,Dia = @Dia,"+
                    "Mes = @Mes,Observaciones = @Observaciones,Latitud = @Latitud,Longitud = @Longitud " +
                    " WHERE IdCliente = @IdCliente ";
            }
            else if (BEObj.statusType == StatusType.Erased)
            {
                // Only @IdCliente is referenced here. The other fifteen parameters are still bound
                // by the shared block below, and this statement does not use them.
                strSqlStm = "DELETE FROM tblcustomer WHERE IdCliente = @IdCliente";
            }


            try
            {
                // Skips the database for unchanged entities. The finally block still runs and
                // disposes the connection when actionDisposeConection is true.
                if (BEObj.statusType != StatusType.NonModified)
                {
                    Command = GetQueryCommand(strSqlStm);
                    // One parameter set serves all three statements, each bound by name with the
                    // DbType shown.
                    AddInParameter(Command, "@IdCliente", DbType.Int64, BEObj.IdCliente);
                    AddInParameter(Command, "@Nombre", DbType.String, BEObj.Nombre);
                    AddInParameter(Command, "@Correo", DbType.String, BEObj.Correo);
                    AddInParameter(Command, "@Telefono1", DbType.String, BEObj.Telefono1);
                    AddInParameter(Command, "@Telefono2", DbType.String, BEObj.Telefono2);
                    AddInParameter(Command, "@Telefono3", DbType.String, BEObj.Telefono3);
                    AddInParameter(Command, "@Direccion", DbType.String, BEObj.Direccion);
                    AddInParameter(Command, "@Entre", DbType.String, BEObj.Entre);
                    AddInParameter(Command, "@Referencia", DbType.String, BEObj.Referencia); 
                    AddInParameter(Command, "@Distancia", DbType.String, BEObj.Distancia); 
                    AddInParameter(Command, "@Tiempo", DbType.String, BEObj.Tiempo);
                    AddInParameter(Command, "@Dia", DbType.Int32, BEObj.Dia); 
                    AddInParameter(Command, "@Mes", DbType.Int32, BEObj.Mes); 
                    AddInParameter(Command, "@Observaciones", DbType.String, BEObj.Observaciones); 
                    AddInParameter(Command, "@Latitud", DbType.String, BEObj.Latitud); 
                    AddInParameter(Command, "@Longitud", DbType.String, BEObj.Longitud); 
                  
                    Command.ExecuteNonQuery();

                    // The flag is reset only after a successful execute, so saving the same object
                    // again does nothing until the caller marks it again. If ExecuteNonQuery
                    // throws, this line is skipped and the flag keeps its value.
                    BEObj.statusType = StatusType.NonModified;
                }

            }
            catch (Exception e)
            {
                // Every failure reaches callers as DALException, carrying the caught exception's
                // message and that exception's InnerException.
                throw new DALException(e.Message, e.InnerException);
            }
            finally
            {
                // Runs on success, on failure and on the NonModified path alike. Passing false for
                // actionDisposeConection leaves the connection to the caller, so several Save
                // calls can share it.
                DisposeCommand();
                if (actionDisposeConection) DisposeConnection();
            }
        }

        /// <summary>
        /// Returns the master entity with the given key.
        /// </summary>
        internal Entidades.Base.Customer ReturnMaster(long IdCliente, params Enum[] Relations)
        {
            // Returns whatever Search returns, including null when no row has that key.
            return Search(IdCliente, Relations);
        }

        /// <summary>
        /// Returns a collection of entities.
        /// </summary>
        internal List<Entidades.Base.Customer> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // KeysArray turns Keys into the text that follows IN, and that text becomes part of
            // the query.
            string strSqlStm = "SELECT * FROM tblcustomer WHERE IdCliente IN " + this.KeysArray(Keys);
            List<Entidades.Base.Customer> lstBEMasterObj = null;

            lstBEMasterObj = SqlList<Entidades.Base.Customer>(strSqlStm);

            // An empty result or an empty Relations skips LoadRelations. With both overloads
            // empty, the returned list is the same either way.
            if (lstBEMasterObj.Count > 0 && Relations.Count() > 0) 
                LoadRelations(lstBEMasterObj, Relations);

            return lstBEMasterObj;
        }

        /// <summary>
        /// Load a instance of Entidades.Base.Customer from an instance 
        /// of MySqlDataReader and returns this instance.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            // Columns are read by position in the order of the INSERT list in Save, IdCliente at 0
            // through Longitud at 15. Adding or reordering table columns shifts every index below.
            Entidades.Base.Customer BEObj = new Entidades.Base.Customer();

            
               
                // Column 0 is the key and is read without a null check, so GetString throws if it
                // is NULL. Every other column keeps the property's default when it is NULL.
                BEObj.IdCliente = DR.GetString(0);              
                if (!DR.IsDBNull(1)) BEObj.Nombre = DR.GetString(1);
                if (!DR.IsDBNull(2)) BEObj.Correo = DR.GetString(2);
                if (!DR.IsDBNull(3)) BEObj.Telefono1 = DR.GetString(3);
                if (!DR.IsDBNull(4)) BEObj.Telefono2 = DR.GetString(4);
                if (!DR.IsDBNull(5)) BEObj.Telefono3 = DR.GetString(5);
                if (!DR.IsDBNull(6)) BEObj.Direccion = DR.GetString(6);
                if (!DR.IsDBNull(7)) BEObj.Entre = DR.GetString(7); 
                if (!DR.IsDBNull(8)) BEObj.Referencia = DR.GetString(8); 
                if (!DR.IsDBNull(9)) BEObj.Distancia = DR.GetString(9); 
                if (!DR.IsDBNull(10)) BEObj.Tiempo = DR.GetString(10);
                if (!DR.IsDBNull(11)) BEObj.Dia = DR.GetString(11); 
                if (!DR.IsDBNull(12)) BEObj.Mes = DR.GetString(12); 
                if (!DR.IsDBNull(13)) BEObj.Observaciones = DR.GetString(13); 
                if (!DR.IsDBNull(14)) BEObj.Latitud = DR.GetString(14); 
                if (!DR.IsDBNull(15)) BEObj.Longitud = DR.GetString(15); 
                
            // The double cast lets the generic method return the concrete entity. Any T other than
            // Entidades.Base.Customer makes it throw InvalidCastException.
            return (T)(object)BEObj;
        }

        /// <summary>
        /// Loads the requested relations; none are defined for this entity.
        /// </summary>
        protected void LoadRelations(List<Entidades.Base.Customer> Collection, params Enum[] Relations)
        {

        }

        /// <summary>
        /// Loads the requested relations; none are defined for this entity.
        /// </summary>
        protected void LoadRelations(Entidades.Base.Customer BECliente, params Enum[] Relations)
        {
 
        }

        //<summary>
        /// Lista de entidades, recibe arreglos
        /// </summary> 

        public List<Entidades.Base.Customer> List(string Order, string Conditions, params Enum[] Relations)
        {
            // Conditions and Order are appended to the SQL text exactly as given. For example,
            // Order "Nombre" with Conditions "Mes = 3" gives SELECT * FROM tblcustomer  WHERE Mes
            // = 3 ORDER BY Nombre.
            string strSqlStm = "SELECT * FROM tblcustomer ";
            // An empty Conditions omits WHERE and returns every row; a null Conditions throws on
            // Length.
            strSqlStm += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            strSqlStm += " ORDER BY " + Order;

            List<Entidades.Base.Customer> lstBEObj = SqlList<Entidades.Base.Customer>(strSqlStm);

            if (lstBEObj.Count > 0 && Relations.Count() > 0)
                LoadRelations(lstBEObj, Relations);

            return lstBEObj;
        }



        /// <summary>
        /// Busca el registro y lo retorna como entidad.
        /// </summary>
        public Entidades.Base.Customer Search(long IdCliente, params Enum[] Relations)
        {
            // The long key is appended as a number, so 42 gives WHERE IdCliente = 42.
            string strSqlStm = "SELECT * FROM tblcustomer WHERE IdCliente = " + IdCliente;
            Entidades.Base.Customer BEObj = SqlSearch<Entidades.Base.Customer>(strSqlStm);
            // The null check covers the no-match case: relations are skipped and null goes back to
            // the caller.
            if (BEObj != null)
            {
                LoadRelations(BEObj, Relations);
            }

            return BEObj;
        }

    }
}
