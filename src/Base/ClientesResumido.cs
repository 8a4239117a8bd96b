/*
 * Reads and writes rows of tblclientes for a trimmed-down client entity on top of the DALEntity
 * base. Save picks an INSERT, UPDATE or DELETE from the entity's statusType, and the two App
 * methods pass fields to stored procedures. All three bind parameters on the inherited Command and
 * release it in finally. Every read builds a SELECT with the same eleven columns in the same order
 * and passes it to SqlSearch or SqlList, which map rows back through LoadObjects, so the column
 * lists and the ordinals in LoadObjects must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using System.Data;
using Entidades.Base;

namespace Data.Base
{
    public class ClientesResumido : Data.DALEntity
    {
        /// <summary>
        /// Copy of the connection string given to the string constructor; the base class receives
        /// the same value.
        /// </summary>
        private string strConnection;

        /// <summary>
        /// INSERTA ACTUALIZA DATOS DE CLIENTE
        /// </summary>
        /// <param name="BEObj"></param>
        /// <param name="actionDisposeConection"></param>
        public void Save(Entidades.Base.ClientesResumido BEObj, bool actionDisposeConection = true)
        {
            string strSQL = "";
            // Only Add, Edit and Delete produce SQL. Any other status leaves strSQL empty, so the
            // try block runs nothing, but the finally still disposes the command and, when
            // requested, the connection.
            switch (BEObj.statusType)
            {
                case Entidades.StatusType.Add:
                    strSQL = " INSERT INTO tblclientes (IdCliente, IdSucursal, IdTipoCliente, Nombre, Direccion, Telefono, Contacto, Nit,Estado) "
                        + "VALUES(@IdCliente,@IdSucursal,@IdTipoCliente,@Nombre,@Direccion,@Telefono,@Contacto,@Nit,@Estado) ";
                    break;
                case Entidades.StatusType.Edit:
                    strSQL = "UPDATE tblclientes SET " +
                    " IdSucursal = @IdSucursal,IdTipoCliente = @IdTipoCliente,Nombre = @Nombre,Direccion = @Direccion,Telefono = @Telefono,Contacto = @Contacto,Nit = @Nit,Estado=@Estado  " +
                    " WHERE IdCliente = @IdCliente ";
                    break;
                case Entidades.StatusType.Delete:
                    strSQL = "DELETE FROM tblclientes WHERE IdCliente = @IdCliente";
                    break;
            }

            try
            {
                if (strSQL != "")
                {
                    Command = GetQueryCommand(strSQL);
                // All nine parameters are bound for every statement kind, though DELETE uses only
                // @IdCliente. Null text fields are sent as DBNull, so those columns become NULL.
                AddInParameter(Command, "@IdCliente", DbType.String, BEObj.IdCliente);
                AddInParameter(Command, "@IdSucursal", DbType.String, BEObj.IdSucursal == null ? (object)DBNull.Value : BEObj.IdSucursal);
                AddInParameter(Command, "@IdTipoCliente", DbType.String, BEObj.IdTipoCliente == null ? (object)DBNull.Value : BEObj.IdTipoCliente);
                AddInParameter(Command, "@Nombre", DbType.String, BEObj.nombre == null ? (object)DBNull.Value : BEObj.nombre);
                AddInParameter(Command, "@Direccion", DbType.String, BEObj.direccion == null ? (object)DBNull.Value : BEObj.direccion);
                AddInParameter(Command, "@Telefono", DbType.String, BEObj.telefono == null ? (object)DBNull.Value : BEObj.telefono);
                AddInParameter(Command, "@Contacto", DbType.String, BEObj.contacto == null ? (object)DBNull.Value : BEObj.contacto);
                AddInParameter(Command, "@Nit", DbType.String, BEObj.nit == null ? (object)DBNull.Value : BEObj.nit);
                // Estado is written as a number only when positive: estado 1 stores 1, while 0 or
                // a negative value stores NULL.
                AddInParameter(Command, "@Estado", DbType.Int64, BEObj.estado>0 ? BEObj.estado:(object)DBNull.Value);
                Command.ExecuteNonQuery();
                // This line is reached only after the statement succeeds. A repeat Save with the
                // same object then runs no SQL until the caller sets a new status, and on an
                // exception the status stays as it was.
                BEObj.statusType = Entidades.StatusType.Unchanged;
                }
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                // The command is always released here, but the connection only when
                // actionDisposeConection is true. Passing false leaves it open for further calls
                // on this instance.
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }
        /// <summary>
        /// Updates a client through ACTUALIZAR_CLIENTES_APP, binding address, phone, contact, tax
        /// id, tax name and coordinates by the procedure's parameter names. Values go to
        /// AddInParameter as they are, and statusType is not changed.
        /// </summary>
        public void Actualizar_Cliente_App(Entidades.Base.ClientesResumido BEObj, bool actionDisposeConection = true)
        {
            string _sp = "ACTUALIZAR_CLIENTES_APP";
            try
            {
                Command = GetStoredProcCommand(_sp, CommandType.StoredProcedure);
                   AddInParameter(Command, "_IDCLIENTE", DbType.String, BEObj.IdCliente );
                   AddInParameter(Command, "_DIRECCION", DbType.String, BEObj.direccion);
                   AddInParameter(Command, "_TELEFONO", DbType.String, BEObj.telefono);                   
                   AddInParameter(Command, "_CONTACTO", DbType.String,  BEObj.contacto);
                   AddInParameter(Command, "_NIT", DbType.String, BEObj.nit);
                   AddInParameter(Command, "_NOMBRENIT", DbType.String, BEObj.nombreNit);
                   AddInParameter(Command, "_LATITUD", DbType.String, BEObj.latitud);
                   AddInParameter(Command, "_LONGITUD", DbType.String, BEObj.longitud);

                Command.ExecuteNonQuery();


            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }
        /// <summary>
        /// Creates a client through INSERTAR_CLIENTES_APP with only id, phone, name, email and
        /// notes. Values go to AddInParameter as they are, and statusType is not changed.
        /// </summary>
        public void Insertar_Cliente_App(Entidades.Base.ClientesResumido BEObj, bool actionDisposeConection = true)
        {
            string _sp = "INSERTAR_CLIENTES_APP";
            try
            {
                Command = GetStoredProcCommand(_sp, CommandType.StoredProcedure);
                AddInParameter(Command, "_IDCLIENTE", DbType.String, BEObj.IdCliente);
                AddInParameter(Command, "_TELEFONO", DbType.String, BEObj.telefono);
                AddInParameter(Command, "_NOMBRE", DbType.String, BEObj.nombre);
                AddInParameter(Command, "_EMAIL", DbType.String, BEObj.email);
                AddInParameter(Command, "_NOTAS", DbType.String, BEObj.notas);


                Command.ExecuteNonQuery();


            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }

        /// <summary>
        /// Single-client lookup that delegates to Search, so it shares Search's query and escaping.
        /// </summary>
        internal Entidades.Base.ClientesResumido ReturnMaster(String IdCliente, params Enum[] Relations)
        {
            return Search(IdCliente, Relations);
        }

        internal List<Entidades.Base.ClientesResumido> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // KeysArray supplies the IN list. The rows are returned without calling LoadRelations,
            // so Relations has no effect here.
            String strSQL = "SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion,nit,telefono,latitud,longitud,contacto FROM tblclientes WHERE IdCliente IN " + KeysArray(Keys);

            List<Entidades.Base.ClientesResumido> List = null;
            List = SqlList<Entidades.Base.ClientesResumido>(strSQL);
            return List;
        }

        /// <summary>
        /// Maps the current row by ordinal: 0 IdCliente, 1 IdSucursal, 2 idTipoCliente, 3
        /// idgrupocliente, 4 nombre, 5 direccion, 6 nit, 7 telefono, 8 latitud, 9 longitud, 10
        /// contacto. Only column 0 is read without a null check, so a NULL IdCliente throws, while
        /// other NULLs keep the entity's default. The final cast succeeds only when T is
        /// Entidades.Base.ClientesResumido.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.ClientesResumido lo = new Entidades.Base.ClientesResumido();
            lo.IdCliente = DR.GetString(0);
            if (!DR.IsDBNull(1))
                lo.IdSucursal = DR.GetString(1);
            if (!DR.IsDBNull(2))
                lo.IdTipoCliente = DR.GetString(2);
            if (!DR.IsDBNull(3))
                lo.IdGrupoCliente = DR.GetString(3);
            if (!DR.IsDBNull(4))
                lo.nombre = DR.GetString(4);
            if (!DR.IsDBNull(5))
                lo.direccion = DR.GetString(5);
            if (!DR.IsDBNull(6))
                lo.nit = DR.GetString(6);
            if (!DR.IsDBNull(7))
                lo.telefono = DR.GetString(7);
            if (!DR.IsDBNull(8))
                lo.latitud = DR.GetString(8);
            if (!DR.IsDBNull(9))
                lo.longitud = DR.GetString(9);
            if (!DR.IsDBNull(10))
                lo.contacto = DR.GetString(10);
            return (T)(object)lo;

        }

        protected void LoadRelations(List<Entidades.Base.ClientesResumido> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Base.ClientesResumido BECliente, params Enum[] Relations)
        {
        }

        public Entidades.Base.ClientesResumido Search(string id, params Enum[] Relations)
        {

            // The id is escaped with MySqlHelper.EscapeString and wrapped in quotes, and a null id
            // is replaced before escaping instead of failing.
            string strSQL = " SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion,nit,telefono,latitud,longitud,contacto FROM tblclientes where idCliente = '"+MySqlHelper.EscapeString(id ?? "")+"'";

            return SqlSearch<Entidades.Base.ClientesResumido>(strSQL);

        }

        public List<Entidades.Base.ClientesResumido> listProveedores(params Enum[] Relations)
        {
            List<Entidades.Base.ClientesResumido> List = new List<Entidades.Base.ClientesResumido>();
            // Returns active suppliers: rows with idTipoCliente PROVEEDOR, ESTADO 1, and both
            // IdSucursal and nombre set. LoadRelations runs only when rows came back and at least
            // one relation was requested.
            string strSQL = "SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion,nit,telefono,latitud,longitud,contacto FROM tblclientes where  IdSucursal is not null and nombre is not null and idTipoCliente = 'PROVEEDOR' AND ESTADO = 1";
            List = SqlList<Entidades.Base.ClientesResumido>(strSQL);
            if (List.Count > 0 && Relations.Count() > 0)
                LoadRelations(List, Relations);
            return List;

        }

        /// <summary> FUNCION DE LISTAR PROVEEDORES
        /// </summary>
        /// <param name="Relations"></param>
        /// <returns></returns>
        public List<Entidades.Base.ClientesResumido> GetProveedores(params Enum[] Relations)
        {
            List<Entidades.Base.ClientesResumido> List = new List<Entidades.Base.ClientesResumido>();
            // Same filter and relation handling as listProveedores.
            string strSQL =  " SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion,nit,telefono,latitud,longitud,contacto FROM tblclientes where  IdSucursal is not null and nombre is not null and idTipoCliente = 'PROVEEDOR' AND ESTADO = 1";
            List = SqlList<Entidades.Base.ClientesResumido>(strSQL);
            if (List.Count > 0 && Relations.Count() > 0)
                LoadRelations(List, Relations);
            return List;

        }
        public List<Entidades.Base.ClientesResumido> listAll(params Enum[] Relations)
        {
            List<Entidades.Base.ClientesResumido> List = new List<Entidades.Base.ClientesResumido>();
            // Same filter shape as the supplier lists, but for idTipoCliente 'CLIENTE', so
            // suppliers and inactive rows are left out.
            string strSQL = "SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion,nit,telefono,latitud,longitud,contacto FROM tblclientes where  IdSucursal is not null and nombre is not null and idTipoCliente = 'CLIENTE' AND ESTADO = 1";
            List = SqlList<Entidades.Base.ClientesResumido>(strSQL);
            if (List.Count > 0 && Relations.Count() > 0)
                LoadRelations(List, Relations);
            return List;

        }

        public List<Entidades.Base.ClientesResumido> listAllFilter(string imei, params Enum[] Relations)
        {
            List<Entidades.Base.ClientesResumido> List = new List<Entidades.Base.ClientesResumido>();
            // Matches IdSucursal against the escaped imei argument and keeps only named rows with
            // estado 1. There is no idTipoCliente condition, so rows of any type for that
            // IdSucursal are returned.
            string strSQL = "SELECT IdCliente,IdSucursal,idTipoCliente,idgrupocliente,nombre,direccion,nit,telefono,latitud,longitud,contacto FROM tblclientes where  nombre is not null and estado =1 and IdSucursal = '"+MySqlHelper.EscapeString(imei ?? "")+"'";
            List = SqlList<Entidades.Base.ClientesResumido>(strSQL);
            if (List.Count > 0 && Relations.Count() > 0)
                LoadRelations(List, Relations);
            return List;

        }

        public ClientesResumido()
        {

        }

        /// <summary>
        /// The non-default constructors forward their arguments to DALEntity.
        /// </summary>
        internal ClientesResumido(string ConnectionName, Object Factory)
            : base(ConnectionName, Factory)
        { }

        public ClientesResumido(Object Factory, Object Transaction)
            : base(Factory, Transaction)
        { }

        public ClientesResumido(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
    }
}
