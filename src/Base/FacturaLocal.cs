/*
 * Maps the invoice rows of tblfacturaslocal to and from Entidades.Base.FacturaLocal objects over
 * MySQL, using the command and connection helpers of DALEntity. Writes go three ways: Save picks
 * an INSERT, UPDATE or DELETE from the object's statusType, SyncFacturaLocal sends every field to
 * a stored procedure, and ACtualizarFacturaLocalSync runs a second procedure with no input. Reads
 * in List, Search, ReturnChild and GetFacturasLocalForSync build SQL text and pass it to SqlList
 * or SqlSearch, and LoadObjects turns a reader row into an object by column position. The three
 * write methods keep their command in the shared Command member and dispose it in finally. They
 * dispose the connection only when actionDisposeConection is true.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Data.Base
{
    //Extendiendo la clase proveniente del Servicio Hacia el DAL


    public class FacturaLocal : DALEntity
    {

        /// <summary>
        /// Holds the string given to the single-string constructor; the other constructors leave it
        /// null.
        /// </summary>
        private string strConnection;
        //constructor
        public FacturaLocal()
        {

        }


        /// <summary>
        /// Passes a connection name and factory object to the base class; being internal, only code
        /// in the same assembly can build the entity this way.
        /// </summary>
        internal FacturaLocal(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        {

        }

        //Constructor para retornar la clase que convierte
        public FacturaLocal(object Factory, object Transaction)
            : base(Factory, Transaction)
        {

        }
        /// <summary>
        /// Hands the connection string to the base class and also stores it in strConnection.
        /// </summary>
        public FacturaLocal(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        /*************************************************************************
                                     Save
         *************************************************************************/
        public void Save(Entidades.Base.FacturaLocal BEObj, bool actionDisposeConection = true)
        {
            //==================================================
            //Establece el query para cada tipo de accion save
            //==================================================
            var query = "";
            // A NEW object is inserted with the 34 columns listed here, each bound to the
            // same-named parameter below; IdFacturaAnterior and EstadoSync are not listed, so the
            // database fills those two itself.
            if (BEObj.statusType == Entidades.StatusType.NEW) { query = " INSERT INTO tblfacturaslocal (IdFactura,IdEmpresa,IdDosificacion,IdSucursal,IdTurno,IdGestion,IdMes,Nit,Nombre,NroAutorizacion,FechaEmision,FechaLimite,Descripcion,CodigoControl,TotalFactura, Vuelto,Pagado,TotalICE,ImporteExento,ImporteNeto,DebitoFiscal,Costo,Estado,IdUsuario,IdFecha,migra,NroDoc,Bono,Descuento,Ticket,Numero,Servicio,IdAlmacen,Tarjeta) VALUES(@IdFactura,@IdEmpresa,@IdDosificacion,@IdSucursal,@IdTurno,@IdGestion,@IdMes,@Nit,@Nombre,@NroAutorizacion,@FechaEmision,@FechaLimite,@Descripcion,@CodigoControl,@TotalFactura ,@Vuelto,@Pagado,@TotalICE,@ImporteExento,@ImporteNeto,@DebitoFiscal,@Costo ,@Estado,@IdUsuario,@IdFecha,@migra,@NroDoc,@Bono,@Descuento,@Ticket,@Numero,@Servicio,@IdAlmacen,@Tarjeta) "; }
            // An EDIT object is updated by its IdFactura key; the WHERE clause is what limits the
            // change to a single invoice.
            if (BEObj.statusType == Entidades.StatusType.EDIT) { query = "UPDATE tblfacturaslocal SET  IdEmpresa = @IdEmpresa,IdDosificacion = @IdDosificacion,IdSucursal = @IdSucursal,IdTurno = @IdTurno,IdGestion = @IdGestion,IdMes = @IdMes,Nit = @Nit,Nombre = @Nombre,NroAutorizacion = @NroAutorizacion,FechaEmision = FechaEmision,FechaLimite = FechaLimite,Descripcion = Descripcion,CodigoControl = CodigoControl,TotalFactura = TotalFactura,Vuelto = @Vuelto ,Pagado = @Pagado ,TotalICE = @TotalICE ,ImporteExento = @ImporteExento,ImporteNeto = @ImporteNeto,DebitoFiscal = @DebitoFiscal,Costo = @Costo ,Estado = @Estado ,IdUsuario = @IdUsuario,IdFecha = @IdFecha,migra = @migra,NroDoc = @NroDoc,Bono = @Bono,Descuento = @Descuento  WHERE IdFactura = @IdFactura "; }
            // A DELETE object removes the row keyed by IdFactura, the only parameter this
            // statement refers to.
            if (BEObj.statusType == Entidades.StatusType.DELETE) { query = "DELETE FROM tblfacturaslocal WHERE IdFactura = @IdFactura"; }
            //==================================================
            try
            {

                //==================================================
                //  Ejecutando command
                //==================================================
                if (BEObj.statusType != Entidades.StatusType.SAVED)
                {
                    // GetQueryCommand's result goes into the shared Command member, which the
                    // finally block disposes, so the command lives only for this call.
                    Command = GetQueryCommand(query);
                    
                    // Each DbType follows the property's type and matches the reader call in
                    // LoadObjects: Int64 where it uses GetInt64, String for GetString, Decimal for
                    // GetDecimal and DateTime for GetDateTime.
                    AddInParameter(Command, "@IdFactura", System.Data.DbType.Int64, BEObj.IdFactura);
                    AddInParameter(Command, "@IdEmpresa", System.Data.DbType.String, BEObj.IdEmpresa);
                    AddInParameter(Command, "@IdDosificacion", System.Data.DbType.Int64, BEObj.IdDosificacion);
                    AddInParameter(Command, "@IdSucursal", System.Data.DbType.String, BEObj.IdSucursal);
                    AddInParameter(Command, "@IdTurno", System.Data.DbType.Int64, BEObj.IdTurno);
                    AddInParameter(Command, "@IdGestion", System.Data.DbType.Int64, BEObj.IdGestion);
                    AddInParameter(Command, "@IdMes", System.Data.DbType.Int64, BEObj.IdMes);
                    AddInParameter(Command, "@Nit", System.Data.DbType.String, BEObj.Nit);
                    AddInParameter(Command, "@Nombre", System.Data.DbType.String, BEObj.Nombre);
                    AddInParameter(Command, "@NroAutorizacion", System.Data.DbType.Int64, BEObj.NroAutorizacion);
                    AddInParameter(Command, "@FechaEmision", System.Data.DbType.DateTime, BEObj.FechaEmision);
                    AddInParameter(Command, "@FechaLimite", System.Data.DbType.DateTime, BEObj.FechaLimite);
                    AddInParameter(Command, "@Descripcion", System.Data.DbType.String, BEObj.Descripcion);
                    AddInParameter(Command, "@CodigoControl", System.Data.DbType.String, BEObj.CodigoControl);
                    AddInParameter(Command, "@TotalFactura", System.Data.DbType.Decimal, BEObj.TotalFactura);
                    AddInParameter(Command, "@Vuelto", System.Data.DbType.Decimal, BEObj.Vuelto);
                    AddInParameter(Command, "@Pagado", System.Data.DbType.Decimal, BEObj.Pagado);
                    AddInParameter(Command, "@TotalICE", System.Data.DbType.Decimal, BEObj.TotalICE);
                    AddInParameter(Command, "@ImporteExento", System.Data.DbType.Decimal, BEObj.ImporteExento);
                    AddInParameter(Command, "@ImporteNeto", System.Data.DbType.Decimal, BEObj.ImporteNeto);
                    AddInParameter(Command, "@DebitoFiscal", System.Data.DbType.Decimal, BEObj.DebitoFiscal);
                    AddInParameter(Command, "@Costo", System.Data.DbType.Decimal, BEObj.Costo);
                    AddInParameter(Command, "@Estado", System.Data.DbType.Int64, BEObj.Estado);
                    AddInParameter(Command, "@IdUsuario", System.Data.DbType.String, BEObj.IdUsuario);
                    AddInParameter(Command, "@IdFecha", System.Data.DbType.DateTime, BEObj.IdFecha);
                    AddInParameter(Command, "@migra", System.Data.DbType.Int64, BEObj.migra);
                    AddInParameter(Command, "@NroDoc", System.Data.DbType.Int64, BEObj.NroDoc);
                    AddInParameter(Command, "@Bono", System.Data.DbType.Decimal, BEObj.Bono);
                    AddInParameter(Command, "@Descuento", System.Data.DbType.Decimal, BEObj.Descuento);
                    // Ticket and Numero are bound as Int32, unlike the Int64 identifiers above,
                    // matching the GetInt32 reads at positions 29 and 30 in LoadObjects.
                    AddInParameter(Command, "@Ticket", System.Data.DbType.Int32, BEObj.Ticket);
                    AddInParameter(Command, "@Numero", System.Data.DbType.Int32, BEObj.Numero);
                    AddInParameter(Command, "@Servicio", System.Data.DbType.Decimal, BEObj.Servicio);
                    AddInParameter(Command, "@IdAlmacen", System.Data.DbType.String, BEObj.IdAlmacen);
                    AddInParameter(Command, "@Tarjeta", System.Data.DbType.Decimal, BEObj.Tarjeta);

                    // If this throws, the status line below is skipped and statusType keeps its
                    // value, so the same object can be passed to Save again.
                    Command.ExecuteNonQuery();
                    // Marking the object SAVED makes any later Save call on it run no statement
                    // until the caller sets a new status.
                    BEObj.statusType = Entidades.StatusType.SAVED;


                    #region Setear interfaz
                    //=========================================================================================
                    //  Debe setear normalmente si es que tiene campos relacionados a las formas y metodos save.
                    //=========================================================================================
                    #endregion
                }
            }
            catch (Exception Ex)
            {
                // Any failure, from building the command, binding a parameter or executing, leaves
                // as a DALException built from Ex.Message and Ex.InnerException, so when the
                // caught exception has no inner one only its message travels on.
                throw new DALException(Ex.Message, Ex.InnerException);
            }
            finally
            {
                // Runs on success and failure alike, and also when the status was SAVED and no
                // command was built in this call.
                DisposeCommand();
                // Passing false leaves the connection for a later call to dispose, so several
                // calls can share it; the default true disposes it here.
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }

        /// <summary>
        /// Sends every field to INSERTAR_FACTURALOCALSYNC, including IdFacturaAnterior and
        /// EstadoSync, which Save never writes; unlike Save it neither reads nor changes
        /// statusType, so the same object can be sent again.
        /// </summary>
        public void SyncFacturaLocal(Entidades.Base.FacturaLocal BEObj, bool actionDisposeConection = true)
        {

            //==================================================
            //Establece el query para cada tipo de accion save
            //==================================================
            string proc = "INSERTAR_FACTURALOCALSYNC";
            //==================================================
            try
            {

                //==================================================
                //  Ejecutando command
                //==================================================
                Command = GetStoredProcCommand(proc, System.Data.CommandType.StoredProcedure);

                // Parameter names are the procedure's own underscore-prefixed upper-case names,
                // not the @ placeholders of Save, and must match the names the procedure declares.
                AddInParameter(Command, "_IDFACTURA", System.Data.DbType.Int64, BEObj.IdFactura);
                AddInParameter(Command, "_IDEMPRESA", System.Data.DbType.String, BEObj.IdEmpresa);
                AddInParameter(Command, "_IDDOSIFICACION", System.Data.DbType.Int64, BEObj.IdDosificacion);
                AddInParameter(Command, "_IDSUCURSAL", System.Data.DbType.String, BEObj.IdSucursal);
                AddInParameter(Command, "_IDTURNO", System.Data.DbType.Int64, BEObj.IdTurno);
                AddInParameter(Command, "_IDGESTION", System.Data.DbType.Int64, BEObj.IdGestion);
                AddInParameter(Command, "_IDMES", System.Data.DbType.Int64, BEObj.IdMes);
                AddInParameter(Command, "_NIT", System.Data.DbType.String, BEObj.Nit);
                AddInParameter(Command, "_NOMBRE", System.Data.DbType.String, BEObj.Nombre);
                AddInParameter(Command, "_NROAUTORIZACION", System.Data.DbType.Int64, BEObj.NroAutorizacion);
                AddInParameter(Command, "_FECHAEMISION", System.Data.DbType.DateTime, BEObj.FechaEmision);
                AddInParameter(Command, "_FECHALIMITE", System.Data.DbType.DateTime, BEObj.FechaLimite);
                AddInParameter(Command, "_DESCRIPCION", System.Data.DbType.String, BEObj.Descripcion);
                AddInParameter(Command, "_CODIGOCONTROL", System.Data.DbType.String, BEObj.CodigoControl);
                AddInParameter(Command, "_TOTALFACTURA", System.Data.DbType.Decimal, BEObj.TotalFactura);
                AddInParameter(Command, "_VUELTO", System.Data.DbType.Decimal, BEObj.Vuelto);
                AddInParameter(Command, "_PAGADO", System.Data.DbType.Decimal, BEObj.Pagado);
                AddInParameter(Command, "_TOTALICE", System.Data.DbType.Decimal, BEObj.TotalICE);
                AddInParameter(Command, "_IMPORTEEXENTO", System.Data.DbType.Decimal, BEObj.ImporteExento);
                AddInParameter(Command, "_IMPORTENETO", System.Data.DbType.Decimal, BEObj.ImporteNeto);
                AddInParameter(Command, "_DEBITOFISCAL", System.Data.DbType.Decimal, BEObj.DebitoFiscal);
                AddInParameter(Command, "_COSTO", System.Data.DbType.Decimal, BEObj.Costo);
                AddInParameter(Command, "_ESTADO", System.Data.DbType.Int64, BEObj.Estado);
                AddInParameter(Command, "_IDUSUARIO", System.Data.DbType.String, BEObj.IdUsuario);
                AddInParameter(Command, "_IDFECHA", System.Data.DbType.DateTime, BEObj.IdFecha);
                AddInParameter(Command, "_MIGRA", System.Data.DbType.Int64, BEObj.migra);
                AddInParameter(Command, "_NRODOC", System.Data.DbType.Int64, BEObj.NroDoc);
                AddInParameter(Command, "_BONO", System.Data.DbType.Decimal, BEObj.Bono);
                AddInParameter(Command, "_DESCUENTO", System.Data.DbType.Decimal, BEObj.Descuento);
                AddInParameter(Command, "_TICKET", System.Data.DbType.Int32, BEObj.Ticket);
                AddInParameter(Command, "_NUMERO", System.Data.DbType.Int32, BEObj.Numero);
                AddInParameter(Command, "_SERVICIO", System.Data.DbType.Decimal, BEObj.Servicio);
                AddInParameter(Command, "_IDALMACEN", System.Data.DbType.String, BEObj.IdAlmacen);
                AddInParameter(Command, "_TARJETA", System.Data.DbType.Decimal, BEObj.Tarjeta);
                // The two sync fields end the list, giving 36 parameters, one for each column
                // position LoadObjects reads.
                AddInParameter(Command, "_IDFACTURAANTERIOR", System.Data.DbType.Int64, BEObj.IdFacturaAnterior);
                AddInParameter(Command, "_ESTADOSYNC", System.Data.DbType.Int32, BEObj.EstadoSync);


                Command.ExecuteNonQuery();

                #region Setear interfaz
                //=========================================================================================
                //  Debe setear normalmente si es que tiene campos relacionados a las formas y metodos save.
                //=========================================================================================
                #endregion
            }
            catch (Exception Ex)
            {
                // Errors leave as DALException, wrapped the same way as in Save.
                throw new DALException(Ex.Message, Ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                // Same connection rule as Save: false leaves the connection for a later call.
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }

        /// <summary>
        /// Runs ACTUALIZAR_FACTURASLOCALYNC with no parameters, so what it changes is decided
        /// entirely on the database side; it takes no invoice and returns nothing.
        /// </summary>
        public void ACtualizarFacturaLocalSync(bool actionDisposeConection = true)
        {
     
            //==================================================
            //Establece el query para cada tipo de accion save
            //==================================================
            string proc = "ACTUALIZAR_FACTURASLOCALYNC";
            //==================================================
            try
            {

                //==================================================
                //  Ejecutando command
                //==================================================
                Command = GetStoredProcCommand(proc, System.Data.CommandType.StoredProcedure);
                

                Command.ExecuteNonQuery();

                #region Setear interfaz
                //=========================================================================================
                //  Debe setear normalmente si es que tiene campos relacionados a las formas y metodos save.
                //=========================================================================================
                #endregion
            }
            catch (Exception Ex)
            {
                throw new DALException(Ex.Message, Ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }

        /*************************************************************************
                                         ReturnMaster 
         *************************************************************************/
        internal Entidades.Base.FacturaLocal ReturnMaster(long IdFactura, params Enum[] Relations)
        {
            // Delegates to Search, so the lookup by IdFactura and the null result when nothing is
            // found are exactly those of Search.
            return Search(IdFactura, Relations);
        }



        /*************************************************************************
                                             ReturnChild
         *************************************************************************/
        internal List<Entidades.Base.FacturaLocal> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            //Creando cadena con keys
            string strIn = "SELECT * FROM tblfacturaslocal WHERE IdFactura IN " + KeysArray(Keys);
            //Objeto a retornar
            List<Entidades.Base.FacturaLocal> LEList = null;

            //Retornando elementos
            LEList = SqlList<Entidades.Base.FacturaLocal>(strIn);
            // Relations are passed on only when rows came back and at least one relation was asked
            // for; the list overload of LoadRelations has an empty body.
            if (LEList.Count > 0)
                if (Relations.Count() > 0)
                    LoadRelations(LEList, Relations);

            //Retornando elementos
            return LEList;
        }



        /*************************************************************************
                                Carga los objetos retornados del SqlDataReader
         *************************************************************************/
        protected override T LoadObjects<T>(MySql.Data.MySqlClient.MySqlDataReader DR)
        {

            // Columns are read by position in the order SELECT * returns them, IdFactura at 0
            // through EstadoSync at 35, so reordering the table's columns shifts every field;
            // IdFactura has no null check.
            Entidades.Base.FacturaLocal BEobj = new Entidades.Base.FacturaLocal();
            //  Cargando  objeto
            BEobj.IdFactura = DR.GetInt64(0);

            // Each later column is read only when not NULL; a NULL leaves the property at whatever
            // value the new object already had.
            if (!(DR.IsDBNull(1)))
                BEobj.IdEmpresa = DR.GetString(1);

            if (!(DR.IsDBNull(2)))
                BEobj.IdDosificacion = DR.GetInt64(2);

            if (!(DR.IsDBNull(3)))
                BEobj.IdSucursal = DR.GetString(3);

            if (!(DR.IsDBNull(4)))
                BEobj.IdTurno = DR.GetInt64(4);

            if (!(DR.IsDBNull(5)))
                BEobj.IdGestion = DR.GetInt64(5);

            if (!(DR.IsDBNull(6)))
                BEobj.IdMes = DR.GetInt64(6);

            if (!(DR.IsDBNull(7)))
                BEobj.Nit = DR.GetString(7);

            if (!(DR.IsDBNull(8)))
                BEobj.Nombre = DR.GetString(8);

            if (!(DR.IsDBNull(9)))
                BEobj.NroAutorizacion = DR.GetInt64(9);

            if (!(DR.IsDBNull(10)))
                BEobj.FechaEmision = DR.GetDateTime(10);

            if (!(DR.IsDBNull(11)))
                BEobj.FechaLimite = DR.GetDateTime(11);

            if (!(DR.IsDBNull(12)))
                BEobj.Descripcion = DR.GetString(12);

            if (!(DR.IsDBNull(13)))
                BEobj.CodigoControl = DR.GetString(13);

            if (!(DR.IsDBNull(14)))
                BEobj.TotalFactura = DR.GetDecimal(14);

            if (!(DR.IsDBNull(15)))
                BEobj.Vuelto = DR.GetDecimal(15);

            if (!(DR.IsDBNull(16)))
                BEobj.Pagado = DR.GetDecimal(16);

            if (!(DR.IsDBNull(17)))
                BEobj.TotalICE = DR.GetDecimal(17);

            if (!(DR.IsDBNull(18)))
                BEobj.ImporteExento = DR.GetDecimal(18);

            if (!(DR.IsDBNull(19)))
                BEobj.ImporteNeto = DR.GetDecimal(19);

            if (!(DR.IsDBNull(20)))
                BEobj.DebitoFiscal = DR.GetDecimal(20);

            if (!(DR.IsDBNull(21)))
                BEobj.Costo = DR.GetDecimal(21);

            if (!(DR.IsDBNull(22)))
                BEobj.Estado = DR.GetInt64(22);

            if (!(DR.IsDBNull(23)))
                BEobj.IdUsuario = DR.GetString(23);

            if (!(DR.IsDBNull(24)))
                BEobj.IdFecha = DR.GetDateTime(24);

            if (!(DR.IsDBNull(25)))
                BEobj.migra = DR.GetInt64(25);

            if (!(DR.IsDBNull(26)))
                BEobj.NroDoc = DR.GetInt64(26);

            if (!(DR.IsDBNull(27)))
                BEobj.Bono = DR.GetDecimal(27);

            if (!(DR.IsDBNull(28)))
                BEobj.Descuento = DR.GetDecimal(28);
            if (!(DR.IsDBNull(29)))
                BEobj.Ticket = DR.GetInt32(29);
            if (!(DR.IsDBNull(30)))
                BEobj.Numero = DR.GetInt32(30);
            if (!(DR.IsDBNull(31)))
                BEobj.Servicio = DR.GetDecimal(31);
            if (!(DR.IsDBNull(32)))
                BEobj.IdAlmacen = DR.GetString(32);
            if (!(DR.IsDBNull(33)))
                BEobj.Tarjeta = DR.GetDecimal(33);
            // Positions 34 and 35 are the sync fields; for rows inserted by Save they hold
            // whatever the database filled in.
            if (!(DR.IsDBNull(34)))
                BEobj.IdFacturaAnterior = DR.GetInt64(34);
            if (!(DR.IsDBNull(35)))
                BEobj.EstadoSync = DR.GetInt32(35);
            
            // The cast through object compiles for any T but succeeds at run time only when T is
            // FacturaLocal, a base type of it or an interface it implements; any other T throws
            // InvalidCastException.
            return (T)(object)BEobj;
        }



        /*************************************************************************
                                         Load Relations 
         *************************************************************************/

        protected void LoadRelations(List<Entidades.Base.FacturaLocal> Collection, params Enum[] Relations)
        {
            //Omit in Lists
        }

        /// <summary>
        /// Both LoadRelations overloads have empty bodies, so the Relations arguments accepted
        /// across this class do not change any result.
        /// </summary>
        protected void LoadRelations(Entidades.Base.FacturaLocal BEObj, params Enum[] Relations)
        {
            #region Setear interfaz
            //==========================================
            //Interface para relaciones o listas en combos
            //==========================================
            #endregion
        }



        /*************************************************************************
                                             Metodo List
         *************************************************************************/
        public List<Entidades.Base.FacturaLocal> List(string Order, string Conditions, params Enum[] Relations)
        {
            string strConsulta = "SELECT * FROM tblfacturaslocal ";
            // An empty Conditions adds no WHERE; a null one throws NullReferenceException on
            // Length before any query runs.
            strConsulta += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            // With Order "IdFactura" and Conditions "Estado = 1" the text becomes SELECT * FROM
            // tblfacturaslocal  WHERE Estado = 1 ORDER BY IdFactura.
            strConsulta += " ORDER BY " + Order;
            List<Entidades.Base.FacturaLocal> LEList = null;

            //Retornando elementos
            LEList = SqlList<Entidades.Base.FacturaLocal>(strConsulta);
            // Same relation rule as ReturnChild: only a non-empty list with at least one relation
            // reaches LoadRelations.
            if (LEList.Count > 0)
                if (Relations.Count() > 0)
                    LoadRelations(LEList, Relations);

            //Retornando elementos
            return LEList;
        }

        /// <summary>
        /// Returns the rows whose EstadoSync is 0, each built by LoadObjects; nothing here changes
        /// EstadoSync, so the same rows come back until the database sets it.
        /// </summary>
        public List<Entidades.Base.FacturaLocal> GetFacturasLocalForSync(params Enum[] Relations)
        {
          
            string strConsulta = " SELECT * from tblfacturaslocal WHERE EstadoSync = 0";
           
            return SqlList<Entidades.Base.FacturaLocal>(strConsulta);
        }
        /*************************************************************************
                                             Metodo Search
         *************************************************************************/
        public Entidades.Base.FacturaLocal Search(long IdFactura, params Enum[] Relations)
        {
            // The key is a long, so the joined text is only digits and an optional minus sign:
            // IdFactura 42 gives SELECT * FROM tblfacturaslocal WHERE IdFactura = 42.
            string strConsulta = "SELECT * FROM tblfacturaslocal WHERE IdFactura = " + IdFactura;
            Entidades.Base.FacturaLocal BEobj = SqlSearch<Entidades.Base.FacturaLocal>(strConsulta);


            // When SqlSearch gives null, relation loading is skipped and null is returned to the
            // caller.
            if (BEobj != null)
                LoadRelations(BEobj, Relations);
            return BEobj;

        }
    }
}
