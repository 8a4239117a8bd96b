/*
 * Reads and writes tblclientes rows as Entidades.Base.Clientes, but reads only ten columns, adding
 * IdCuenta and leaving out phone, type, state, contact and the zone, route and business codes.
 * Save chooses INSERT, UPDATE or DELETE from statusType, binds all ten parameters, runs the
 * statement and marks the object Unchanged. It then disposes the command and, by default, the
 * connection. The queries escape their values, and LoadObjects maps each row by column position.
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
    public class Proveedores : DALEntity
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
                // object, so null or non-positive fields become NULL.
                _query = "UPDATE tblclientes SET  IdSucursal = @IdSucursal,IdTipoCliente = @IdTipoCliente,Nombre = @Nombre,Direccion = @Direccion,Telefono = @Telefono,Contacto = @Contacto,Nit = @Nit,Tipo = @Tipo,Estado=@Estado   WHERE IdCliente = @IdCliente ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                _query = "DELETE FROM tblclientes WHERE IdCliente = @IdCliente";
            }
          

            try
            {
                // With any status other than New, Modified or Delete the query stays empty and
                // nothing runs, but the finally block still disposes.
                if (_query != "")
                {


                    Command = GetQueryCommand(_query);

                    // All ten parameters are bound for every statement; DELETE uses only
                    // @IdCliente.
                    AddInParameter(Command, "@IdCliente", System.Data.DbType.String, BEObj.IdCliente);
                    AddInParameter(Command, "@IdSucursal", System.Data.DbType.String, BEObj.IdSucursal == null ? System.DBNull.Value : (object)BEObj.IdSucursal);
                    AddInParameter(Command, "@IdTipoCliente", System.Data.DbType.String, BEObj.IdTipoCliente == null ? System.DBNull.Value : (object)BEObj.IdTipoCliente);
                    AddInParameter(Command, "@Nombre", System.Data.DbType.String, BEObj.nombre == null ? System.DBNull.Value : (object)BEObj.nombre);
                    AddInParameter(Command, "@Direccion", System.Data.DbType.String, BEObj.direccion == null ? System.DBNull.Value : (object)BEObj.direccion);
                    AddInParameter(Command, "@Telefono", System.Data.DbType.String, BEObj.telefono == null ? System.DBNull.Value : (object)BEObj.telefono);
                    AddInParameter(Command, "@Contacto", System.Data.DbType.String, BEObj.contacto == null ? System.DBNull.Value : (object)BEObj.contacto);
                    AddInParameter(Command, "@Nit", System.Data.DbType.String, BEObj.nit == null ? System.DBNull.Value : (object)BEObj.nit);
                    // Tipo comes from IdTablaPrecio. This class's LoadObjects sets neither
                    // IdTablaPrecio nor estado, so their values come only from what the caller
                    // puts on the object. A value of 0 or less is written as NULL.
                    AddInParameter(Command, "@Tipo", System.Data.DbType.Int64, BEObj.IdTablaPrecio > 0 ? (object)BEObj.IdTablaPrecio : System.DBNull.Value);
                    AddInParameter(Command, "@Estado", System.Data.DbType.Int64, BEObj.estado > 0 ? (object)BEObj.estado : System.DBNull.Value);
            Command.ExecuteNonQuery();
                    // The status is reset only after the statement succeeds; on an exception the
                    // object keeps it.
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

                // Passing false keeps the connection open for further calls on this instance.
                if (actionDisposeConection)
                { DisposeConnection(); };
            }
        }

        #endregion



        #region ObjectReturns
        /// <summary>
        /// Looks up one row by IdCliente through Search.
        /// </summary>
        internal Entidades.Base.Clientes ReturnMaster(string IdCliente, params Enum[] Relations)
        {
            return Search(IdCliente, Relations);
        }
        internal List<Entidades.Base.Clientes> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // Unlike the other queries here, this selects all columns, so what LoadObjects reads
            // at positions 0 to 9 depends on the table's own column order.
            string _query = "SELECT * FROM tblclientes WHERE IdCliente IN " + KeysArray(Keys);
            return this.SqlList<Entidades.Base.Clientes>(_query);
        }

        /// <summary>
        /// Positions follow the ten-column SELECT lists: 0 IdCliente, 1 IdSucursal, 2
        /// idTipoCliente, 3 idgrupocliente, 4 nombre, 5 direccion, 6 latitud, 7 longitud, 8 nit, 9
        /// IdCuenta. Column 0 has no null check. Other NULL columns leave the field at its default.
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
                    BEObj.latitud = DR.GetString(6);
                }
                if (!DR.IsDBNull(7))
                {
                    BEObj.longitud = DR.GetString(7);
                }
                if (!DR.IsDBNull(8))
                {

                    BEObj.nit = DR.GetString(8); ;
                }
                if (!DR.IsDBNull(9))
                {
                    BEObj.IdCuenta = DR.GetString(9);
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
        /// Returns the row with this IdCliente, or what SqlSearch yields when none matches; a null
        /// id is searched as an empty string. LoadRelations runs for any row found.
        /// </summary>
        public Entidades.Base.Clientes Search(string id, params Enum[] Relations)
        {

            Entidades.Base.Clientes BEObj = new Entidades.Base.Clientes();
            string _query = " SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion,latitud,longitud,nit,IdCuenta FROM tblclientes where idCliente = '" + MySqlHelper.EscapeString(id ?? "") + "'";
            BEObj = this.SqlSearch<Entidades.Base.Clientes>(_query);
            if (BEObj != null)
            { LoadRelations(BEObj, Relations); }

            return BEObj;
        }

        /// <summary>
        /// Active suppliers: IdSucursal and nombre set, idTipoCliente 'PROVEEDOR', ESTADO 1.
        /// Relations load only for a non-empty list when relations are passed.
        /// </summary>
        public List<Entidades.Base.Clientes> listProveedores(params Enum[] Relations)
        {
            List<Entidades.Base.Clientes> clientes = new List<Entidades.Base.Clientes>();
            string _query = "SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion,latitud,longitud,nit,IdCuenta FROM tblclientes where  IdSucursal is not null and nombre is not null and idTipoCliente = 'PROVEEDOR' AND ESTADO = 1";

            clientes = this.SqlList<Entidades.Base.Clientes>(_query);

            if ((clientes.Count > 0) && (Relations.Count() > 0))
            {
                LoadRelations(clientes, Relations);
            }

            return clientes;
        }

        public List<Entidades.Base.Clientes> GetProveedores(params Enum[] Relations)
        {
            List<Entidades.Base.Clientes> clientes = new List<Entidades.Base.Clientes>();
            string _query = " SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion,latitud,longitud,nit,IdCuenta FROM tblclientes where  IdSucursal is not null and nombre is not null and idTipoCliente = 'PROVEEDOR' AND ESTADO = 1";
            
            clientes = this.SqlList<Entidades.Base.Clientes>(_query);

            if ((clientes.Count > 0) && (Relations.Count() > 0))
            {
                LoadRelations(clientes, Relations);
            }

            return clientes;
        }

        /// <summary>
        /// Active customers under the same conditions, with idTipoCliente 'CLIENTE'.
        /// </summary>
        public List<Entidades.Base.Clientes> listAll(params Enum[] Relations)
        {
            List<Entidades.Base.Clientes> clientes = new List<Entidades.Base.Clientes>();
            string _query = "SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion,latitud,longitud,nit,IdCuenta FROM tblclientes where  IdSucursal is not null and nombre is not null and idTipoCliente = 'CLIENTE' AND ESTADO = 1";
                      
            clientes = this.SqlList<Entidades.Base.Clientes>(_query);

            if ((clientes.Count > 0) && (Relations.Count() > 0))
            {
                LoadRelations(clientes, Relations);
            }

            return clientes;
        }
        
        /// <summary>
        /// Matches IdSucursal against imei, with nombre set and estado 1. The type is not checked,
        /// so both customers and suppliers are returned.
        /// </summary>
        public List<Entidades.Base.Clientes> listAllFilter(string imei, params Enum[] Relations)
        {
            List<Entidades.Base.Clientes> clientes = new List<Entidades.Base.Clientes>();
           
            string _query = "SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion,latitud,longitud,nit,IdCuenta FROM tblclientes where  nombre is not null and estado =1 and IdSucursal = '" + MySqlHelper.EscapeString(imei ?? "") + "'";
            clientes = this.SqlList<Entidades.Base.Clientes>(_query);

            if ((clientes.Count > 0) && (Relations.Count() > 0))
            {
                LoadRelations(clientes, Relations);
            }

            return clientes;
        }
        #endregion

        #region Constructors
        public Proveedores() : base() { }

        internal Proveedores(string ConnectionName, Object Factory)
            : base(ConnectionName, Factory) { }

        public Proveedores(Object Factory, Object Transaction)
            : base(Factory, Transaction) { }

        public Proveedores(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion
    }
}
