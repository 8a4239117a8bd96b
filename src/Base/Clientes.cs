/*
 * Maps rows of tblclientes to Entidades.Base.Clientes objects and writes them back. Save picks an
 * INSERT, UPDATE or DELETE from the object's statusType, binds every field as a parameter, runs
 * it, marks the object Unchanged, and then disposes the command and, by default, the connection.
 * The query methods build SQL text with escaped values and run it through SqlSearch or SqlList.
 * Rows become objects in LoadObjects, which reads by column position, so every SELECT here lists
 * the same eighteen columns in one order. Found objects then go to LoadRelations when relations
 * are asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Entidades.Base;
using System.Data;
using Entidades;
using System.Data.Common;
using MySql.Data.MySqlClient;
using MySql.Data;


namespace Data.Base
{
    public class Clientes : DALEntity
    {
        /// <summary>
        /// Set only by the constructor that takes a connection string; the other constructors leave
        /// it null.
        /// </summary>
        string strConnection;

        // For Abm's and Transactions Methods




        #region Abm Methods

        /// <summary>
        /// Save Model
        /// </summary>
        /// <param name="BEObj"></param>
        /// <param name="actionDisposeConection"></param>
        public void Save(Entidades.Base.Clientes BEObj, bool actionDisposeConection = true)
        {

            string _query = "";
            if (BEObj.statusType == StatusType.New)
            {
                _query = " INSERT INTO tblclientes (IdCliente,IdSucursal,IdTipoCliente,Nombre,Direccion,Telefono,Contacto,Nit,Tipo,Estado) VALUES(@IdCliente,@IdSucursal,@IdTipoCliente,@Nombre,@Direccion,@Telefono,@Contacto,@Nit,@Tipo,@Estado) ";
            }
            else if (BEObj.statusType == StatusType.Modified)
            {

                
                // The UPDATE keys on IdCliente and rewrites every other listed column from the
                // object, so a field left null on the object becomes NULL in the row.
                _query = "UPDATE tblclientes SET  IdSucursal = @IdSucursal,IdTipoCliente = @IdTipoCliente,Nombre = @Nombre,Direccion = @Direccion,Telefono = @Telefono,Contacto = @Contacto,Nit = @Nit,Tipo = @Tipo,Estado=@Estado   WHERE IdCliente = @IdCliente ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                _query = "DELETE FROM tblclientes WHERE IdCliente = @IdCliente";
            }
          

            try
            {
                // Any status other than New, Modified or Delete (Unchanged, for example) leaves
                // the query empty, so nothing is sent. The finally block still disposes the
                // command and, when asked, the connection.
                if (_query != "")
                {


                    Command = GetQueryCommand(_query);

                    // All ten parameters are bound for every statement, including DELETE, which
                    // uses only @IdCliente. IdCliente is bound as it is, while each other string
                    // field that is null goes in as DBNull.
                    AddInParameter(Command, "@IdCliente", System.Data.DbType.String, BEObj.IdCliente);
                    AddInParameter(Command, "@IdSucursal", System.Data.DbType.String, BEObj.IdSucursal == null ? System.DBNull.Value : (object)BEObj.IdSucursal);
                    AddInParameter(Command, "@IdTipoCliente", System.Data.DbType.String, BEObj.IdTipoCliente == null ? System.DBNull.Value : (object)BEObj.IdTipoCliente);
                    AddInParameter(Command, "@Nombre", System.Data.DbType.String, BEObj.nombre == null ? System.DBNull.Value : (object)BEObj.nombre);
                    AddInParameter(Command, "@Direccion", System.Data.DbType.String, BEObj.direccion == null ? System.DBNull.Value : (object)BEObj.direccion);
                    AddInParameter(Command, "@Telefono", System.Data.DbType.String, BEObj.telefono == null ? System.DBNull.Value : (object)BEObj.telefono);
                    AddInParameter(Command, "@Contacto", System.Data.DbType.String, BEObj.contacto == null ? System.DBNull.Value : (object)BEObj.contacto);
                    AddInParameter(Command, "@Nit", System.Data.DbType.String, BEObj.nit == null ? System.DBNull.Value : (object)BEObj.nit);
                    // Tipo is filled from IdTablaPrecio, not from tipo. LoadObjects copies tipo
                    // into IdTablaPrecio, so a loaded object writes its value back. Zero or a
                    // negative value is stored as NULL, and estado on the next line works the same
                    // way: IdTablaPrecio 3 writes 3, and 0 writes NULL.
                    AddInParameter(Command, "@Tipo", System.Data.DbType.Int64, BEObj.IdTablaPrecio > 0 ? (object)BEObj.IdTablaPrecio : System.DBNull.Value);
                    AddInParameter(Command, "@Estado", System.Data.DbType.Int64, BEObj.estado > 0 ? (object)BEObj.estado : System.DBNull.Value);
            Command.ExecuteNonQuery();
                    // The status is reset only after ExecuteNonQuery returns. If the statement
                    // throws, the object keeps its status and can be saved again.
                    BEObj.statusType = StatusType.Unchanged;

                };


            }
            catch (System.Exception ex)
            {
                // The new exception carries the caught exception's message and its InnerException,
                // not the caught exception itself.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();

                // Passing false keeps the connection open for further calls on this instance; the
                // command is disposed either way.
                if (actionDisposeConection)
                { DisposeConnection(); };
            }
        }

        #endregion



        #region ObjectReturns
        /// <summary>
        /// Looks up one client by IdCliente through Search, passing the same relations on.
        /// </summary>
        internal Entidades.Base.Clientes ReturnMaster(string IdCliente, params Enum[] Relations)
        {
            return Search(IdCliente, Relations);
        }
        /// <summary>
        /// Fetches every row whose IdCliente is among Keys in one IN query built by KeysArray.
        /// LoadRelations is not called for these.
        /// </summary>
        internal List<Entidades.Base.Clientes> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            string _query = "SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion,nit,telefono,tipo,estado,latitud,longitud,idTipoCiudad,IdZona,IdRuta,IdNegocio,contacto,nombreNit FROM tblclientes WHERE IdCliente IN " + KeysArray(Keys);
            return this.SqlList<Entidades.Base.Clientes>(_query);
        }

        /// <summary>
        /// Reads by position, so the column order must match the eighteen-column SELECT lists in
        /// this class, from 0 IdCliente to 17 nombreNit. Column 0 is read with no null check. Every
        /// other column leaves the object's field at its default when it is NULL.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.Clientes BEObj = new Entidades.Base.Clientes();

                BEObj.IdCliente = DR.GetString(0);

                if (!DR.IsDBNull(1))
                {
                    BEObj.IdSucursal = DR.GetString(1);
                }


                if (!DR.IsDBNull(2))
                {
                    BEObj.IdTipoCliente = DR.GetString(2);
                }
                if (!DR.IsDBNull(3))
                {
                    BEObj.IdGrupoCliente = DR.GetString(3);
                }

                if (!DR.IsDBNull(4))
                {
                    BEObj.nombre = DR.GetString(4);
                }
                if (!DR.IsDBNull(5))
                {
                    BEObj.direccion = DR.GetString(5);
                }
                if (!DR.IsDBNull(6))
                {
                    BEObj.nit = DR.GetString(6);
                }
                if (!DR.IsDBNull(7))
                {

                    BEObj.telefono = DR.GetString(7); ;
                }
                if (!DR.IsDBNull(8))
                {
                    // tipo is read as a 32-bit integer and mirrored into IdTablaPrecio, the field
                    // Save writes to Tipo.
                    BEObj.tipo = DR.GetInt32(8);
                    BEObj.IdTablaPrecio = BEObj.tipo;
                }
            if (!DR.IsDBNull(9))
            {
                // estado is read as a 64-bit integer, matching the Int64 parameter that Save
                // binds.
                BEObj.estado = DR.GetInt64(9);
            }
            if (!DR.IsDBNull(10))
            {
                BEObj.latitud = DR.GetString(10);
            }
            if (!DR.IsDBNull(11))
            {
                BEObj.longitud = DR.GetString(11);
            }
         

            if (!DR.IsDBNull(12))
            {
                BEObj.idTipoCiudad = DR.GetString(12);
            }

            if (!DR.IsDBNull(13))
            {
                BEObj.idZona = DR.GetInt32(13);
            }

            if (!DR.IsDBNull(14))
            {
                BEObj.idRuta = DR.GetInt32(14);
            }

            if (!DR.IsDBNull(15))
            {
                BEObj.idNegocio = DR.GetInt32(15);
            }
            if (!DR.IsDBNull(16))
            {
                BEObj.contacto = DR.GetString(16);
            }

            if (!DR.IsDBNull(17))
            {
                BEObj.nombreNit = DR.GetString(17);
            }
            return (T)(object)BEObj;

        }
        protected void LoadRelations(List<Entidades.Base.Clientes> Collection, params Enum[] Relations)
        {

        }
        protected void LoadRelations(Entidades.Base.Clientes BECliente, params Enum[] Relations)
        {

        }
        #endregion

        #region Querys

        /// <summary>
        /// Returns the row with this IdCliente, or what SqlSearch yields when none matches. The id
        /// is escaped, and a null id becomes an empty string. LoadRelations runs for any row found,
        /// even when no relations are passed.
        /// </summary>
        public Entidades.Base.Clientes Search(string id, params Enum[] Relations)
        {

            Entidades.Base.Clientes BEObj = new Entidades.Base.Clientes();
            string _query = " SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion, nit,telefono,tipo, estado,latitud,longitud,IdTipoCiudad,IdZona,IdRuta,IdNegocio,contacto,nombreNit FROM tblclientes where idCliente = '" + MySqlHelper.EscapeString(id ?? "") + "'";
            BEObj = this.SqlSearch<Entidades.Base.Clientes>(_query);
            if (BEObj != null)
            { LoadRelations(BEObj, Relations); }

            return BEObj;
        }

        /// <summary>
        /// Active suppliers: rows with IdSucursal and nombre set, idTipoCliente 'PROVEEDOR' and
        /// ESTADO 1. Relations load only when the list is not empty and at least one relation is
        /// passed.
        /// </summary>
        public List<Entidades.Base.Clientes> listProveedores(params Enum[] Relations)
        {
            List<Entidades.Base.Clientes> clientes = new List<Entidades.Base.Clientes>();
            string _query = "SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion, nit,telefono,tipo, estado,latitud,longitud,IdTipoCiudad,IdZona,IdRuta,IdNegocio,contacto,nombreNit FROM tblclientes where  IdSucursal is not null and nombre is not null and idTipoCliente = 'PROVEEDOR' AND ESTADO = 1";

            clientes = this.SqlList<Entidades.Base.Clientes>(_query);

            if ((clientes.Count > 0) && (Relations.Count() > 0))
            {
                LoadRelations(clientes, Relations);
            }

            return clientes;
        }

        /// <summary>
        /// Same active-supplier filter and relation rule as listProveedores.
        /// </summary>
        public List<Entidades.Base.Clientes> GetProveedores(params Enum[] Relations)
        {
            List<Entidades.Base.Clientes> clientes = new List<Entidades.Base.Clientes>();
            string _query = "  SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion, nit,telefono,tipo, estado,latitud,longitud,IdTipoCiudad,IdZona,IdRuta,IdNegocio,contacto,nombreNit FROM tblclientes where  IdSucursal is not null and nombre is not null and idTipoCliente = 'PROVEEDOR' AND ESTADO = 1";
            
            clientes = this.SqlList<Entidades.Base.Clientes>(_query);

            if ((clientes.Count > 0) && (Relations.Count() > 0))
            {
                LoadRelations(clientes, Relations);
            }

            return clientes;
        }

        /// <summary>
        /// Active customers: the same conditions as the supplier lists, but with idTipoCliente
        /// 'CLIENTE'.
        /// </summary>
        public List<Entidades.Base.Clientes> listAll(params Enum[] Relations)
        {
            List<Entidades.Base.Clientes> clientes = new List<Entidades.Base.Clientes>();
            string _query = " SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion, nit,telefono,tipo, estado,latitud,longitud,IdTipoCiudad,IdZona,IdRuta,IdNegocio,contacto,nombreNit FROM tblclientes where  IdSucursal is not null and nombre is not null and idTipoCliente = 'CLIENTE' AND ESTADO = 1";

            clientes = this.SqlList<Entidades.Base.Clientes>(_query);

            if ((clientes.Count > 0) && (Relations.Count() > 0))
            {
                LoadRelations(clientes, Relations);
            }

            return clientes;
        }
        
        /// <summary>
        /// Matches IdSucursal against imei, and also requires nombre to be set and estado to be 1.
        /// idTipoCliente is not checked, so customers and suppliers both come back. A null imei
        /// matches IdSucursal ''.
        /// </summary>
        public List<Entidades.Base.Clientes> listAllFilter(string imei, params Enum[] Relations)
        {
            List<Entidades.Base.Clientes> clientes = new List<Entidades.Base.Clientes>();
           
            string _query = " SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion, nit,telefono,tipo, estado,latitud,longitud,IdTipoCiudad,IdZona,IdRuta,IdNegocio,contacto,nombreNit FROM tblclientes where  nombre is not null and estado =1 and IdSucursal = '" + MySqlHelper.EscapeString(imei ?? "") + "'";
            clientes = this.SqlList<Entidades.Base.Clientes>(_query);

            if ((clientes.Count > 0) && (Relations.Count() > 0))
            {
                LoadRelations(clientes, Relations);
            }

            return clientes;
        }

        /// <summary>
        /// Each filter argument is a comma-separated list that InList turns into an IN clause. A
        /// filter is skipped only when its argument is the literal text "null". A C# null is not
        /// skipped: InList turns it into '', so only rows with an empty value match. For example,
        /// strZona "2,5" adds AND IdZona in ('2','5').
        /// </summary>
        public  List<Entidades.Base.Clientes> listClientesMegaTracking(string strTipo, string strGrupo, string strZona, string strLocalidad, string strRuta, string strFechaIni, string strFechaFin , params Enum[] Relations)
        {
            List<Entidades.Base.Clientes> clientes = new List<Entidades.Base.Clientes>();

            string _query = " SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion, nit,telefono,tipo, estado,latitud,longitud,IdTipoCiudad,IdZona,IdRuta,IdNegocio,contacto,nombreNit FROM tblclientes where  nombre is not null and estado =1 ";

            if (strTipo != "null")
            {
                _query = _query + " AND IdNegocio in (" + InList(strTipo) + ")";
            }

            if (strGrupo != "null")
            {
                _query = _query + " AND idgrupocliente in (" + InList(strGrupo) + ")";
            }

            if (strZona != "null")
            {
                _query = _query + " AND IdZona in (" + InList(strZona) + ")";
            }

            if (strLocalidad != "null")
            {
                _query = _query + " AND IdTipoCiudad in (" + InList(strLocalidad) + ")";
            }

            if (strRuta != "null")
            {
                _query = _query + " AND IdRuta in (" + InList(strRuta) + ")";
            }

            // Only strFechaIni switches the date filter on. If strFechaFin is "null" or null, the
            // range has no end.
            if (strFechaIni != "null")
            {
                // The start gets 00:00 and the end gets 23:59 appended, so both end days are
                // included whole. A missing end becomes a far-future day.
                _query = _query + " AND IdFecha between '"+ MySqlHelper.EscapeString(strFechaIni ?? "") + " 00:00' and '"+ MySqlHelper.EscapeString(strFechaFin == null || strFechaFin == "null" ? "9999-12-31" : strFechaFin) + " 23:59' ";
            }

            clientes = this.SqlList<Entidades.Base.Clientes>(_query);

            if ((clientes.Count > 0) && (Relations.Count() > 0))
            {
                LoadRelations(clientes, Relations);
            }

            return clientes;
        }

        /// <summary>
        /// Splits on commas, trims spaces and then quote marks from each item, escapes it and wraps
        /// it in single quotes. For example, " '7' ,8" becomes '7','8', and an empty or null input
        /// gives ''.
        /// </summary>
        private static string InList(string values)
        {
            var items = (values ?? "").Split(',')
                .Select(v => v.Trim().Trim('\'', '"'))
                .Select(v => "'" + MySqlHelper.EscapeString(v) + "'");
            return string.Join(",", items);
        }

        #endregion

        #region Constructors
        public Clientes() : base() { }

        internal Clientes(string ConnectionName, Object Factory)
            : base(ConnectionName, Factory) { }

        public Clientes(Object Factory, Object Transaction)
            : base(Factory, Transaction) { }

        public Clientes(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion
    }
}
