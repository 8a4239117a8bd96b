/*
 * Reads and writes invoice detail lines in tbldetfacturaslocal as Entidades.Base.DetFacturaLocal
 * objects, using MySQL command helpers inherited from DALEntity. Save chooses INSERT, UPDATE or
 * DELETE from the entity's statusType. SyncDetFacturaLocal instead sends the line to the stored
 * procedure INSERTAR_DETFACTURAFORSYNC, together with its description, IdDetFacturaAnterior and
 * EstadoSync. GetDetFacturaLocalForSync selects lines whose EstadoSync is 0, the reading methods
 * map rows through LoadObjects by column position, and the LoadRelations overloads they may call
 * have empty bodies. Both write methods dispose the command in finally, and the connection too
 * unless the caller passes false.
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
    public class DetFacturaLocal : DALEntity
    {
        string strConnection;
        //---------------------------------------------

        public DetFacturaLocal() { }

        internal DetFacturaLocal(string ConnectionName, Object Factory)
            : base(ConnectionName, Factory)
        { }

        public DetFacturaLocal(Object Factory, Object Transaction)
            : base(Factory, Transaction)
        { }

        public DetFacturaLocal(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }


        //---------------------------------------------

        /// <summary>
        /// Guarda la entidad en la base de datos.
        /// Acepta valores nulos.
        /// </summary>
        public void Save(Entidades.Base.DetFacturaLocal BEObj, Boolean actionDisposeConection = true)
        {
            // Left empty for NonModified entities, which the guard below skips without touching
            // the database.
            string strSqlStm = "";

            if (BEObj.statusType == StatusType.New)
            {
                // Nine columns are written, with the key IdDetFactura supplied by the entity.
                // Descripcion, which LoadObjects reads at index 9, is not part of this INSERT or
                // of the UPDATE.
                strSqlStm = " INSERT INTO tbldetfacturaslocal (IdDetFactura,IdFactura,IdEmpresa,IdDosificacion,IdSucursal," +
                    "IdProducto,Precio,Cantidad,SubTotal) VALUES" +
                    "(@IdDetFactura,@IdFactura,@IdEmpresa,@IdDosificacion,@IdSucursal," +
                    "@IdProducto,@Precio,@Cantidad,@SubTotal)";
            }
            else if (BEObj.statusType == StatusType.Modified)
            {
                // Every non-key column is overwritten from the entity. The row is located by
                // IdDetFactura, so the key cannot be changed through Save.
                strSqlStm = "UPDATE tbldetfacturaslocal SET " +  
                    " IdFactura = @IdFactura," +
                    "IdEmpresa = @IdEmpresa," +
                    "IdDosificacion = @IdDosificacion," +
                    "IdSucursal = @IdSucursal," +
                    "IdProducto = @IdProducto," +
                    "Precio = @Precio," +
                    "Cantidad = @Cantidad," +
                    "SubTotal = @SubTotal " +
                    "WHERE IdDetFactura = @IdDetFactura ";
            }
            else if (BEObj.statusType == StatusType.Erased)
            {
                // Uses only @IdDetFactura. The other eight parameters are bound anyway, because
                // the binding block below is shared by all three statements.
                strSqlStm = "DELETE FROM tbldetfacturaslocal WHERE IdDetFactura = @IdDetFactura";
            }


            try
            {
                // Unchanged entities skip execution, but the finally block still disposes the
                // command, and also the connection when actionDisposeConection is true.
                if (BEObj.statusType != StatusType.NonModified)
                {
                    Command = GetQueryCommand(strSqlStm);
                    // IdFactura and IdDosificacion are Int64; IdEmpresa, IdSucursal and IdProducto
                    // are strings; Precio, Cantidad and SubTotal are Decimal. These types match
                    // the GetInt64, GetString and GetDecimal reads in LoadObjects.
                    AddInParameter(Command, "@IdDetFactura", DbType.Int64, BEObj.IdDetFactura);
                    AddInParameter(Command, "@IdFactura", DbType.Int64, BEObj.IdFactura);
                    AddInParameter(Command, "@IdEmpresa", DbType.String, BEObj.IdEmpresa);
                    AddInParameter(Command, "@IdDosificacion", DbType.Int64, BEObj.IdDosificacion);
                    AddInParameter(Command, "@IdSucursal", DbType.String, BEObj.IdSucursal);
                    AddInParameter(Command, "@IdProducto", DbType.String, BEObj.IdProducto);
                    AddInParameter(Command, "@Precio", DbType.Decimal, BEObj.Precio);
                    AddInParameter(Command, "@Cantidad", DbType.Decimal, BEObj.Cantidad);
                    AddInParameter(Command, "@SubTotal", DbType.Decimal, BEObj.SubTotal);

                    Command.ExecuteNonQuery();

                    // After a successful execute the entity is marked NonModified, so calling Save
                    // again does nothing. If ExecuteNonQuery throws, the flag is left as it was.
                    BEObj.statusType = StatusType.NonModified;
                }

            }
            catch (Exception e)
            {
                // Failures become DALException, carrying the caught message and the caught
                // exception's InnerException.
                throw new DALException(e.Message, e.InnerException);
            }
            finally
            {
                // The command is disposed first, then the connection. Passing false for
                // actionDisposeConection keeps the connection open for further calls by the
                // caller.
                DisposeCommand();
                if (actionDisposeConection) DisposeConnection();
            }
        }

        /// <summary>
        /// Sincroniza la detalle de factura para versiones posteriores
        /// </summary>
        public void SyncDetFacturaLocal(Entidades.Base.DetFacturaLocal BEObj, Boolean actionDisposeConection = true)
        {
            // This is a procedure name, not SQL text; it is passed to GetStoredProcCommand
            // together with CommandType.StoredProcedure.
            string strSqlStm = "INSERTAR_DETFACTURAFORSYNC";
                
            try
            {
                Command = GetStoredProcCommand(strSqlStm, CommandType.StoredProcedure);

                // The underscore-prefixed names must match the procedure's parameter names. Unlike
                // Save, this call also sends Descripcion, IdDetFacturaAnterior and EstadoSync.
                AddInParameter(Command, "_IDDETFACTURA", DbType.Int64, BEObj.IdDetFactura);
                AddInParameter(Command, "_IDFACTURA", DbType.Int64, BEObj.IdFactura);

                AddInParameter(Command, "_IDEMPRESA", DbType.String, BEObj.IdEmpresa);
                AddInParameter(Command, "_IDDOSIFICACION", DbType.Int64, BEObj.IdDosificacion);
                AddInParameter(Command, "_IDSUCURSAL", DbType.String, BEObj.IdSucursal);
                AddInParameter(Command, "_IDPRODUCTO", DbType.String, BEObj.IdProducto);
                AddInParameter(Command, "_PRECIO", DbType.Decimal, BEObj.Precio);
                AddInParameter(Command, "_CANTIDAD", DbType.Decimal, BEObj.Cantidad);
                AddInParameter(Command, "_SUBTOTAL", DbType.Decimal, BEObj.SubTotal);
                AddInParameter(Command, "_DESCRIPCION", DbType.String, BEObj.Descripcion);

                AddInParameter(Command, "_IDDETFACTURAANTERIOR", DbType.Int64, BEObj.IdDetFacturaAnterior);
                AddInParameter(Command, "_ESTADOSYNC", DbType.Int32, BEObj.EstadoSync);
               
                // This method does not touch statusType, so the entity keeps whatever flag it had
                // before the sync.
                Command.ExecuteNonQuery();

                // After execution, the value held by the _IDDOSIFICACION parameter is copied back
                // onto the entity. The cast requires a boxed long, and a failed cast is wrapped in
                // DALException like any other error.
                BEObj.IdDosificacion = (long)Command.Parameters["_IDDOSIFICACION"].Value;

            }
            catch (Exception e)
            {
                throw new DALException(e.Message, e.InnerException);
            }
            finally
            {
                DisposeCommand();
                if (actionDisposeConection) DisposeConnection();
            }

        }


        /// <summary>
        /// Returns the master entity with the given key.
        /// </summary>
        internal Entidades.Base.DetFacturaLocal ReturnMaster(long IdDetFactura, params Enum[] Relations)
        {
            // Returns Search's result for the key, null included.
            return Search(IdDetFactura, Relations);
        }

        /// <summary>
        /// Returns a collection of entities.
        /// </summary>
        internal List<Entidades.Base.DetFacturaLocal> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // KeysArray builds the IN list from Keys. Relations are loaded only if rows came back
            // and Relations is non-empty.
            string strSqlStm = "SELECT * FROM tbldetfacturaslocal WHERE IdDetFactura IN " + this.KeysArray(Keys);
            List<Entidades.Base.DetFacturaLocal> lstBEMasterObj = null;

            lstBEMasterObj = SqlList<Entidades.Base.DetFacturaLocal>(strSqlStm);

            if (lstBEMasterObj.Count > 0 && Relations.Count() > 0)
                LoadRelations(lstBEMasterObj, Relations);

            return lstBEMasterObj;
        }

        /// <summary>
        /// Load a instance of Entidades.Base.DetFacturaLocal from an instance 
        /// of MySqlDataReader and returns this instance.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            // Columns are mapped by index, so the table must keep IdDetFactura at 0 through
            // Descripcion at 9. EstadoSync, which GetDetFacturaLocalForSync filters on, is not
            // copied onto the entity here.
            Entidades.Base.DetFacturaLocal BEObj = new Entidades.Base.DetFacturaLocal();

               // The key at column 0 is read unconditionally; later columns that are NULL leave
               // the property at its default.
               BEObj.IdDetFactura = DR.GetInt64(0); 
                if (!DR.IsDBNull(1)) BEObj.IdFactura = DR.GetInt64(1); 
                if (!DR.IsDBNull(2)) BEObj.IdEmpresa = DR.GetString(2); 
                if (!DR.IsDBNull(3)) BEObj.IdDosificacion = DR.GetInt64(3); 
                if (!DR.IsDBNull(4)) BEObj.IdSucursal = DR.GetString(4); 
                if (!DR.IsDBNull(5)) BEObj.IdProducto = DR.GetString(5);
                if (!DR.IsDBNull(6)) BEObj.Precio = DR.GetDecimal(6); 
                if (!DR.IsDBNull(7)) BEObj.Cantidad = DR.GetDecimal(7);
                if (!DR.IsDBNull(8)) BEObj.SubTotal = DR.GetDecimal(8);
                if (!DR.IsDBNull(9)) BEObj.Descripcion = DR.GetString(9); 
            // Any T other than Entidades.Base.DetFacturaLocal makes this cast throw
            // InvalidCastException.
            return (T)(object)BEObj;
        }

        /// <summary>
        /// Loads the requested relations; none are defined for this entity.
        /// </summary>
        protected void LoadRelations(List<Entidades.Base.DetFacturaLocal> Collection, params Enum[] Relations)
        {

        }

        /// <summary>
        /// Loads the requested relations; none are defined for this entity.
        /// </summary>
        protected void LoadRelations(Entidades.Base.DetFacturaLocal BEObj, params Enum[] Relations)
        {

        }

        //<summary>
        /// Lista de entidades, recibe arreglos
        /// </summary> 

        public List<Entidades.Base.DetFacturaLocal> List(string Order, string Conditions, params Enum[] Relations)
        {
            // Conditions and Order are inserted verbatim. With Conditions "IdFactura = 7" and
            // Order "IdDetFactura" the text is SELECT * FROM tbldetfacturaslocal  WHERE IdFactura
            // = 7 ORDER BY IdDetFactura.
            string strSqlStm = "SELECT * FROM tbldetfacturaslocal ";
            // An empty Conditions drops WHERE and lists every row; a null Conditions throws on
            // Length.
            strSqlStm += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            strSqlStm += " ORDER BY " + Order;

            List<Entidades.Base.DetFacturaLocal> lstBEObj = SqlList<Entidades.Base.DetFacturaLocal>(strSqlStm);

            if (lstBEObj.Count > 0 && Relations.Count() > 0)
                LoadRelations(lstBEObj, Relations);

            return lstBEObj;
        }

        /// <summary>
        /// Consiguen los detalles de factura que seran sincronizados
        /// </summary>
        public List<Entidades.Base.DetFacturaLocal> GetDetFacturaLocalForSync(params Enum[] Relations)
        {
            // Filters on EstadoSync = 0 with no ORDER BY, so row order is whatever MySQL returns.
            // Relations is accepted but never passed on, so no LoadRelations call follows.
            string strSqlStm = "SELECT * FROM tbldetfacturaslocal WHERE EstadoSync = 0";
            return SqlList<Entidades.Base.DetFacturaLocal>(strSqlStm);

        }




        /// <summary>
        /// Busca el registro y lo retorna como entidad.
        /// </summary>
        public Entidades.Base.DetFacturaLocal Search(long IdDetFactura, params Enum[] Relations)
        {
            // The long key is appended as a number, so 15 gives WHERE IdDetFactura = 15.
            // LoadRelations runs only when a row is found; otherwise null is returned.
            string strSqlStm = "SELECT * FROM tbldetfacturaslocal WHERE IdDetFactura = " + IdDetFactura;
            Entidades.Base.DetFacturaLocal BEObj = SqlSearch<Entidades.Base.DetFacturaLocal>(strSqlStm);
            if (BEObj != null)
            {
                LoadRelations(BEObj, Relations);
            }

            return BEObj;
        }

    }
}
