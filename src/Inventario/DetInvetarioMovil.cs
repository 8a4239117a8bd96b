/*
 * Maps rows of the tbldetinventariomobil table to Entidades.Inventario.DetInvetarioMovil objects
 * and back, using the DALEntity connection and query helpers. Save picks an INSERT, UPDATE or
 * DELETE from the entity's statusType, runs it with parameters and then resets the status. List,
 * Search and ReturnChild build SELECT text and pass it to SqlList or SqlSearch, which call
 * LoadObjects once per row read. Those read helpers close the shared connection when they finish
 * unless a transaction is open, and they reopen it from the stored connection string on the next
 * call.
 */
namespace Data.Inventario
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    public class DetInvetarioMovil : DALEntity
    {
        /// <summary>
        /// Holds the connection string given to the string constructor; the base class keeps its
        /// own private copy, which it uses when it reopens the connection.
        /// </summary>
        private string strConnection;
        
        /// <summary>
        /// Goes through the base parameterless constructor, which reads the CadenaConexion app
        /// setting and opens a connection at once.
        /// </summary>
        public DetInvetarioMovil()
        {
        }
        
        internal DetInvetarioMovil(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        {
        }

        /// <summary>
        /// Joins an existing transaction: the base takes its connection from the transaction, so
        /// commands built here run inside it, and DisposeConnection leaves the connection open
        /// while the transaction lasts.
        /// </summary>
        public DetInvetarioMovil(object Factory, object Transaction)
            : base(Factory, Transaction)
        {
        }

        /// <summary>
        /// A null string makes the base fall back to the CadenaConexion app setting before it opens
        /// the connection.
        /// </summary>
        public DetInvetarioMovil(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        
        /// <summary>
        /// Guarda el registro.
        /// </summary>
        /// <param name="BEObj">Objeto del que queremos guardar.</param>
        /// <param name="actionDisposeConection">parameter for dispose or close</param>
        public void Save(Entidades.Inventario.DetInvetarioMovil BEObj, bool actionDisposeConection = true)
        {
            string strQuery = "";
            // The statusType decides the statement: New inserts the whole row including its key,
            // Update rewrites every column except IdDetRegistro, which only selects the row, and
            // Delete removes the row by that key.
            if (BEObj.statusType == Entidades.StatusType.New)
            {
                strQuery = " INSERT INTO tbldetinventariomobil (IdDetRegistro,IdRegistro,Pos1,Pos2,Pos3,Pos4,Pos5,IdProducto,Descripcion,Costo,Cantidad,Precio,SubTotal,Estado,Tipo) VALUES(@IdDetRegistro,@IdRegistro,@Pos1,@Pos2,@Pos3,@Pos4,@Pos5,@IdProducto,@Descripcion,@Costo,@Cantidad,@Precio,@SubTotal,@Estado,@Tipo) ";
            }
            else if (BEObj.statusType == Entidades.StatusType.Update)
            {
                strQuery = "UPDATE tbldetinventariomobil SET  IdRegistro = @IdRegistro,Pos1 = @Pos1,Pos2 = @Pos2,Pos3 = @Pos3,Pos4 = @Pos4,Pos5 = @Pos5,IdProducto = @IdProducto,Descripcion = @Descripcion,Costo = @Costo,Cantidad = @Cantidad,Precio = @Precio,SubTotal = @SubTotal,Estado = @Estado,Tipo = @Tipo WHERE IdDetRegistro = @IdDetRegistro ";
            }
            else if (BEObj.statusType == Entidades.StatusType.Delete)
            {
                strQuery = "DELETE FROM tbldetinventariomobil WHERE IdDetRegistro = @IdDetRegistro";
            }

            try
            {
                // A status of Nothing means no command is built, but the finally block still runs
                // and may close the connection.
                if (BEObj.statusType != Entidades.StatusType.Nothing)
                {
                    // GetQueryCommand binds the current connection and transaction but opens
                    // nothing, so the connection must already be open, as the constructors and
                    // OpenTransaction leave it.
                    Command = GetQueryCommand(strQuery);
                    // All fifteen parameters are added whatever the statement; DELETE refers only
                    // to @IdDetRegistro, while the INSERT and UPDATE text name every one of them.
                    AddInParameter(Command, "@IdDetRegistro", DbType.Int64, BEObj.IdDetRegistro);
                    AddInParameter(Command, "@IdRegistro", DbType.Int64, BEObj.IdRegistro);
                    AddInParameter(Command, "@Pos1", DbType.Int64, BEObj.Pos1);
                    AddInParameter(Command, "@Pos2", DbType.Int64, BEObj.Pos2);
                    AddInParameter(Command, "@Pos3", DbType.Int64, BEObj.Pos3);
                    AddInParameter(Command, "@Pos4", DbType.Int64, BEObj.Pos4);
                    AddInParameter(Command, "@Pos5", DbType.Int64, BEObj.Pos5);
                    AddInParameter(Command, "@IdProducto", DbType.String, BEObj.IdProducto);
                    AddInParameter(Command, "@Descripcion", DbType.String, BEObj.Descripcion);
                    AddInParameter(Command, "@Costo", DbType.Double, BEObj.Costo);
                    AddInParameter(Command, "@Cantidad", DbType.Double, BEObj.Cantidad);
                    AddInParameter(Command, "@Precio", DbType.Double, BEObj.Precio);
                    AddInParameter(Command, "@SubTotal", DbType.Double, BEObj.SubTotal);
                    AddInParameter(Command, "@Estado", DbType.Int64, BEObj.Estado);
                    AddInParameter(Command, "@Tipo", DbType.Int64, BEObj.Tipo);
                    Command.ExecuteNonQuery();
                    // Marking the object Nothing makes a second Save of the same object do no work
                    // until its status is changed again.
                    BEObj.statusType = Entidades.StatusType.Nothing;
                }
            }
            catch (Exception ex)
            {
                // The failure is rethrown as a DALException that carries the original message.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {

                // The command is disposed in every case. Passing actionDisposeConection as false
                // keeps the connection open for further Saves, and DisposeConnection does nothing
                // anyway while a transaction is open.
                DisposeCommand();
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }

        /// <summary>
        /// The int key widens to long for Search, so ReturnMaster(42) runs the same query as
        /// Search(42).
        /// </summary>
        internal Entidades.Inventario.DetInvetarioMovil ReturnMaster(int IdDetRegistro, params Enum[] Relations)
        {
            return Search(IdDetRegistro, Relations);
        }

        internal List<Entidades.Inventario.DetInvetarioMovil> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // KeysArray escapes and single-quotes each key, so the keys 3 and 8 give IN ('3','8').
            string strQuery = "SELECT * FROM tbldetinventariomobil WHERE IdDetRegistro IN " + KeysArray(Keys);
            List<Entidades.Inventario.DetInvetarioMovil> Collection = null;
            Collection = SqlList<Entidades.Inventario.DetInvetarioMovil>(strQuery);

            // Relations are applied only when rows came back and at least one relation was asked
            // for.
            if (Collection.Count > 0 && Relations.Count() > 0)
                LoadRelations(Collection, Relations);

            return Collection;
        }

        /// <summary>
        /// Reads columns by position, so it depends on SELECT * returning them in the order
        /// IdDetRegistro (0) through Tipo (14). Column 0 is read with no null check, and a NULL in
        /// any other column leaves that property at its default. The cast through object succeeds
        /// only when T is this entity type.
        /// </summary>
        protected override T LoadObjects<T>(MySql.Data.MySqlClient.MySqlDataReader DR)
        {
            Entidades.Inventario.DetInvetarioMovil obj = new Entidades.Inventario.DetInvetarioMovil();
            obj.IdDetRegistro = DR.GetInt64(0);
            if (!DR.IsDBNull(1))
                obj.IdRegistro = DR.GetInt64(1);
            if (!DR.IsDBNull(2))
                obj.Pos1 = DR.GetInt64(2);
            if (!DR.IsDBNull(3))
                obj.Pos2 = DR.GetInt64(3);
            if (!DR.IsDBNull(4))
                obj.Pos3 = DR.GetInt64(4);
            if (!DR.IsDBNull(5))
                obj.Pos4 = DR.GetInt64(5);
            if (!DR.IsDBNull(6))
                obj.Pos5 = DR.GetInt64(6);
            if (!DR.IsDBNull(7))
                obj.IdProducto = DR.GetString(7);
            if (!DR.IsDBNull(8))
                obj.Descripcion = DR.GetString(8);
            if (!DR.IsDBNull(9))
                obj.Costo = DR.GetDouble(9);
            if (!DR.IsDBNull(10))
                obj.Cantidad = DR.GetDouble(10);
            if (!DR.IsDBNull(11))
                obj.Precio = DR.GetDouble(11);
            if (!DR.IsDBNull(12))
                obj.SubTotal = DR.GetDouble(12);
            if (!DR.IsDBNull(13))
                obj.Estado = DR.GetInt64(13);
            if (!DR.IsDBNull(14))
                obj.Tipo = DR.GetInt64(14);
            return (T)(object)obj;
        }

        protected void LoadRelations(List<Entidades.Inventario.DetInvetarioMovil> Collection, params Enum[] Relations)
        {            
        }

        protected void LoadRelations(Entidades.Inventario.DetInvetarioMovil BEObj, params Enum[] Relations)
        {
        }

        /// <summary>
        /// Busca un registro especifico por condicion
        /// </summary>
        /// <param name="Order">Orden del registro</param>
        /// <param name="Conditions">Condicion de la busqueda</param>
        /// <param name="Relations">Relaciones desarrolladas en el objeto</param>
        /// <returns>Obj</returns>
        public List<Entidades.Inventario.DetInvetarioMovil> List(string Order, string Conditions, params Enum[] Relations)
        {
            string strQuery = "SELECT * FROM tbldetinventariomobil ";

            // Conditions is inserted as raw SQL and must not be null; an empty string leaves out
            // the WHERE clause.
            strQuery += ((Conditions.Length > 0) ? " WHERE " + Conditions : "");

            // Order is appended as given, so List("IdRegistro", "Estado = 1") produces SELECT *
            // FROM tbldetinventariomobil  WHERE Estado = 1 ORDER BY IdRegistro.
            strQuery += " ORDER BY " + Order;

            List<Entidades.Inventario.DetInvetarioMovil> Collection = SqlList<Entidades.Inventario.DetInvetarioMovil>(strQuery);
            if (Collection.Count > 0 && Relations.Count() > 0)
                LoadRelations(Collection, Relations);


            return Collection;
        }
        
        /// <summary>
        /// Busqueda por llave principal
        /// </summary>
        /// <param name="IdDetRegistro">ID Principal</param>
        /// <param name="Relations">Relaciones desarrolladas en el objeto</param>
        /// <returns>Objeto a retornar</returns>
        public Entidades.Inventario.DetInvetarioMovil Search(long IdDetRegistro, params Enum[] Relations)
        {
            // The key is a long, so it is concatenated without quotes; Search(15) asks for
            // IdDetRegistro = 15.
            string strQuery = "SELECT * FROM tbldetinventariomobil WHERE IdDetRegistro = " + IdDetRegistro;            

            // SqlSearch maps only the first row, returns null when no row matches, and then closes
            // the connection unless a transaction is open.
            Entidades.Inventario.DetInvetarioMovil obj = SqlSearch<Entidades.Inventario.DetInvetarioMovil>(strQuery);
            if (obj != null)
                LoadRelations(obj, Relations);

            return obj;
        }
    }
}
