/*
 * Persists and loads mobile order detail rows of tbldetpedidomovil as
 * Entidades.Base.DetOrderMobile objects, using MySQL helpers inherited from DALEntity. Save turns
 * the entity's statusType into an INSERT, UPDATE or DELETE, binds six parameters, runs the
 * statement and marks the entity NonModified. The reading methods build SELECT text, map rows by
 * position in LoadObjects, and may call LoadRelations overloads whose bodies are empty. Cantidad
 * and Precio travel as Decimal, while SubTotal is a Double on both the write and the read side.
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
    public class DetOrderMobile : DALEntity
    {
        string strConnection;
        //---------------------------------------------

        public DetOrderMobile() { }

        internal DetOrderMobile(string ConnectionName, Object Factory)
            : base(ConnectionName, Factory)
        { }

        public DetOrderMobile(Object Factory, Object Transaction)
            : base(Factory, Transaction)
        { }

        public DetOrderMobile(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }


        //---------------------------------------------

        /// <summary>
        /// Guarda la entidad en la base de datos.
        /// Acepta valores nulos.
        /// </summary>
        public void Save(Entidades.Base.DetOrderMobile BEObj, Boolean actionDisposeConection = true)
        {
            // Remains empty for NonModified entities; the guard below then skips execution.
            string strSqlStm = "";

            if (BEObj.statusType == StatusType.New)
            {
                // The key IdDetPedidoMobil is inserted from the entity along with IdPedido, so the
                // caller must set both.
                strSqlStm = " INSERT INTO tbldetpedidomovil (IdDetPedidoMobil,IdPedido,IdProducto,Cantidad,Precio,SubTotal) VALUES" +
                    "(@IdDetPedidoMobil,@IdPedido,@IdProducto,@Cantidad,@Precio,@SubTotal) ";
            }
            else if (BEObj.statusType == StatusType.Modified)
            {
                // All five non-key columns are overwritten. The row is found by IdDetPedidoMobil,
                // which Save cannot change.
                strSqlStm = "UPDATE tbldetpedidomovil SET " +
                    " IdPedido = @IdPedido," + "IdProducto = @IdProducto," + "Cantidad = @Cantidad," + "Precio = @Precio," +
                    "SubTotal = @SubTotal" +
                    " WHERE IdDetPedidoMobil = @IdDetPedidoMobil ";
            }
            else if (BEObj.statusType == StatusType.Erased)
            {
                // Only the key parameter is used here; the rest are still bound by the shared
                // block below.
                strSqlStm = "DELETE FROM tbldetpedidomovil WHERE IdDetPedidoMobil = @IdDetPedidoMobil";
            }


            try
            {
                // Skips the database for unchanged entities; the finally block runs regardless.
                if (BEObj.statusType != StatusType.NonModified)
                {
                    Command = GetQueryCommand(strSqlStm);
                    AddInParameter(Command, "@IdDetPedidoMobil", DbType.Int64, BEObj.IdDetPedidoMobil);
                    AddInParameter(Command, "@IdPedido", DbType.Int64, BEObj.IdPedido);
                    AddInParameter(Command, "@IdProducto", DbType.String, BEObj.IdProducto);
                    AddInParameter(Command, "@Cantidad", DbType.Decimal, BEObj.Cantidad);
                    AddInParameter(Command, "@Precio", DbType.Decimal, BEObj.Precio);
                    // SubTotal is bound as Double to match the GetDouble read in LoadObjects,
                    // while Cantidad and Precio are Decimal.
                    AddInParameter(Command, "@SubTotal", DbType.Double, BEObj.SubTotal);

                    Command.ExecuteNonQuery();

                    // The flag is cleared only after ExecuteNonQuery succeeds, so a failed save
                    // keeps its status and can be retried as is.
                    BEObj.statusType = StatusType.NonModified;
                }

            }
            catch (Exception e)
            {
                // The rethrown DALException carries the caught message and that exception's
                // InnerException.
                throw new DALException(e.Message, e.InnerException);
            }
            finally
            {
                // Passing false for actionDisposeConection keeps the connection open for the
                // caller's next call.
                DisposeCommand();
                if (actionDisposeConection) DisposeConnection();
            }
        }

        /// <summary>
        /// Returns the master entity with the given key.
        /// </summary>
        internal Entidades.Base.DetOrderMobile ReturnMaster(long IdDetPedidoMobil, params Enum[] Relations)
        {
            // Returns what Search returns, which is null when no row has the key.
            return Search(IdDetPedidoMobil, Relations);
        }

        /// <summary>
        /// Returns a collection of entities.
        /// </summary>
        internal List<Entidades.Base.DetOrderMobile> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // KeysArray supplies the IN list built from Keys.
            string strSqlStm = "SELECT * FROM tbldetpedidomovil WHERE IdDetPedidoMobil IN " + this.KeysArray(Keys);
            List<Entidades.Base.DetOrderMobile> lstBEMasterObj = null;

            lstBEMasterObj = SqlList<Entidades.Base.DetOrderMobile>(strSqlStm);

            if (lstBEMasterObj.Count > 0 && Relations.Count() > 0)
                LoadRelations(lstBEMasterObj, Relations);

            return lstBEMasterObj;
        }

        /// <summary>
        /// Load a instance of Entidades.Base.DetOrderMobile from an instance 
        /// of MySqlDataReader and returns this instance.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.DetOrderMobile BEObj = new Entidades.Base.DetOrderMobile();

               // Columns are read by index in the INSERT order, IdDetPedidoMobil at 0 through
               // SubTotal at 5. The key is read without a null check; other columns that are NULL
               // leave their defaults.
               BEObj.IdDetPedidoMobil = DR.GetInt64(0);
                if (!DR.IsDBNull(1)) BEObj.IdPedido = DR.GetInt64(1);
                if (!DR.IsDBNull(2)) BEObj.IdProducto = DR.GetString(2);
                if (!DR.IsDBNull(3)) BEObj.Cantidad = DR.GetDecimal(3);
                if (!DR.IsDBNull(4)) BEObj.Precio = DR.GetDecimal(4);
                if (!DR.IsDBNull(5)) BEObj.SubTotal = DR.GetDouble(5);
           
            // Throws InvalidCastException when T is not Entidades.Base.DetOrderMobile.
            return (T)(object)BEObj;
        }

        /// <summary>
        /// Loads the requested relations; none are defined for this entity.
        /// </summary>
        protected void LoadRelations(List<Entidades.Base.DetOrderMobile> Collection, params Enum[] Relations)
        {

        }

        /// <summary>
        /// Loads the requested relations; none are defined for this entity.
        /// </summary>
        protected void LoadRelations(Entidades.Base.DetOrderMobile BEObj, params Enum[] Relations)
        {

        }

        //<summary>
        /// Lista de entidades, recibe arreglos
        /// </summary> 

        public List<Entidades.Base.DetOrderMobile> List(string Order, string Conditions, params Enum[] Relations)
        {
            // Conditions and Order are appended verbatim: Conditions "IdPedido = 9" with Order
            // "IdDetPedidoMobil" gives SELECT * FROM tbldetpedidomovil  WHERE IdPedido = 9 ORDER
            // BY IdDetPedidoMobil. An empty Conditions returns every row, and a null one throws.
            string strSqlStm = "SELECT * FROM tbldetpedidomovil ";
            strSqlStm += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            strSqlStm += " ORDER BY " + Order;

            List<Entidades.Base.DetOrderMobile> lstBEObj = SqlList<Entidades.Base.DetOrderMobile>(strSqlStm);

            if (lstBEObj.Count > 0 && Relations.Count() > 0)
                LoadRelations(lstBEObj, Relations);

            return lstBEObj;
        }



        /// <summary>
        /// Busca el registro y lo retorna como entidad.
        /// </summary>
        public Entidades.Base.DetOrderMobile Search(long IdDetPedidoMobil, params Enum[] Relations)
        {
            // The long key is appended as a number. LoadRelations runs only when SqlSearch found a
            // row; otherwise null is returned.
            string strSqlStm = "SELECT * FROM tbldetpedidomovil WHERE IdDetPedidoMobil = " + IdDetPedidoMobil;
            Entidades.Base.DetOrderMobile BEObj = SqlSearch<Entidades.Base.DetOrderMobile>(strSqlStm);
            if (BEObj != null)
            {
                LoadRelations(BEObj, Relations);
            }

            return BEObj;
        }

    }
}
