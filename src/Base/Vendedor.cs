/*
 * Reads sellers from tblvendedores into VendedorDistribucion objects and inserts new ones. Every
 * query names its columns explicitly, in the order LoadObjects reads them by index. Two lookups
 * join other tables: one to tblalmacenvendedor by seller id, and one to tblparametromobil by Imei.
 * Text arguments are escaped with MySqlHelper.EscapeString and quoted. Save writes only entities
 * whose status is Insert. Reads call relation hooks that have empty bodies.
 */
#region 

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Data.Base;
using Entidades;
using Entidades.Distribucion;
using MySql.Data.MySqlClient;


#endregion

namespace Data.Base
{
    public class Vendedor : DALEntity
    {
        #region "Constructors"
        /// <summary>
        /// Filled only by the string constructor.
        /// </summary>
        private string strConnection;

        public Vendedor() { }
        internal Vendedor(string ConnectionName, Object Factory) : base(ConnectionName, Factory) { }
        public Vendedor(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public Vendedor(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        #endregion

        #region "Actions - Methods"

        /// <summary>
        /// Inserts the seller when statusType is Insert; with any other status no SQL runs, but the
        /// command is still disposed, and the connection too when actionDisposeConection is true.
        /// </summary>
        public void Save(Entidades.Distribucion.VendedorDistribucion BEObj, bool actionDisposeConection = true)
        {
            try
            {
                if (BEObj.statusType == StatusType.Insert && BEObj.statusType != StatusType.None)
                {
                    this.Command = GetQueryCommand(" INSERT INTO tblvendedores (IdVendedor,IdSucursal,Nombre,Direccion,Telefono,Referencia,Email) VALUES(@IdVendedor,@IdSucursal,@Nombre,@Direccion,@Telefono,@Referencia,@Email) ");
                    // Field names here are lower camel case, unlike the other entities, and all
                    // seven values are bound as strings.
                    AddInParameter(this.Command, "@IdVendedor", DbType.String, BEObj.idVendedor);
                    AddInParameter(this.Command, "@IdSucursal", DbType.String, BEObj.idSucursal);
                    AddInParameter(this.Command, "@Nombre", DbType.String, BEObj.nombre);
                    AddInParameter(this.Command, "@Direccion", DbType.String, BEObj.direccion);
                    AddInParameter(this.Command, "@Telefono", DbType.String, BEObj.telefono);
                    AddInParameter(this.Command, "@Referencia", DbType.String, BEObj.referencia);
                    AddInParameter(this.Command, "@Email", DbType.String, BEObj.email);
                    this.Command.ExecuteNonQuery();

                    // Set to None only after the insert succeeds, so a second Save does not insert
                    // again.
                    BEObj.statusType = StatusType.None;
                }
            }
            catch (Exception ex)
            {
                // Failures surface as DALException with the caught message and the caught
                // exception's InnerException.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                this.DisposeCommand();
                if (actionDisposeConection)
                {
                    this.DisposeConnection();
                }
            }
        }
            

        #endregion

        #region "As Child Properties"

        /// <summary>
        /// Passes the int key to Search, so it inherits the join on tblalmacenvendedor: a seller
        /// without a row there comes back null.
        /// </summary>
        internal Entidades.Distribucion.VendedorDistribucion ReturnMaster(int IdVendedor, params Enum[] Relations)
        {
            return this.Search(IdVendedor, Relations);
        }

        internal List<Entidades.Distribucion.VendedorDistribucion> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // Explicit column order IdVendedor, IdSucursal, nombre, direccion, telefono,
            // referencia, email matches LoadObjects positions 0 to 6.
            string strQuery = "SELECT IdVendedor,IdSucursal,nombre,direccion,telefono,referencia,email FROM tblvendedores WHERE IdVendedor IN " + KeysArray(Keys);
            List<Entidades.Distribucion.VendedorDistribucion> Collection = null;
            Collection = SqlList<Entidades.Distribucion.VendedorDistribucion>(strQuery);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        #endregion

        #region "Laod Objects Database - Mode"

        /// <summary>
        /// Reads positions 0 to 6 only, so every query here must list the seven seller columns
        /// first and in that order. IdVendedor at 0 has no null check; null later columns leave
        /// defaults.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            var objT = new Entidades.Distribucion.VendedorDistribucion();
            objT.idVendedor = DR.GetString(0);
            if (!DR.IsDBNull(1))
                objT.idSucursal = DR.GetString(1);

            if (!DR.IsDBNull(2))
                objT.nombre = DR.GetString(2);

            if (!DR.IsDBNull(3))
                objT.direccion = DR.GetString(3);

            if (!DR.IsDBNull(4))
                objT.telefono = DR.GetString(4);

            if (!DR.IsDBNull(5))
                objT.referencia = DR.GetString(5);

            if (!DR.IsDBNull(6))
                objT.email = DR.GetString(6);

            return (T)(object)objT;
        }
        #endregion

        #region "Load Relations"

        /// <summary>
        /// Both overloads are empty, so Relations arguments load nothing.
        /// </summary>
        protected void LoadRelations(List<Entidades.Distribucion.VendedorDistribucion> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Distribucion.VendedorDistribucion BEObj, params Enum[] Relations)
        {

        }

        #endregion

        #region "Methods, Functions, and Procedures"

        #region "List"
        /// <summary>
        /// The branch is escaped and wrapped in quotes: "01" gives where idSucursal='01'. A null
        /// branch concatenates as nothing, giving idSucursal=''.
        /// </summary>
        public List<Entidades.Distribucion.VendedorDistribucion> List(string sucursal, params Enum[] Relations)
        {

            string strQuery = "SELECT IdVendedor,IdSucursal,nombre,direccion,telefono,referencia,email FROM tblvendedores where idSucursal='" + (sucursal == null ? null : MySqlHelper.EscapeString(sucursal)) + "'";

            List<Entidades.Distribucion.VendedorDistribucion> Collection = this.SqlList<Entidades.Distribucion.VendedorDistribucion>(strQuery);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        #endregion 

        #region "ListVendedores"
        public List<Entidades.Distribucion.VendedorDistribucion> ListVendedores(params Enum[] Relations)
        {

            // No parameters: returns every seller with a non-null IdVendedor and estado equal to
            // 1.
            string strQuery = "SELECT IdVendedor,IdSucursal,nombre,direccion,telefono,referencia,email FROM tblvendedores where IdVendedor is not null and estado=1";

            List<Entidades.Distribucion.VendedorDistribucion> Collection = this.SqlList<Entidades.Distribucion.VendedorDistribucion>(strQuery);

            if (Collection.Count > 0 && Relations.Count() > 0)
            {
                this.LoadRelations(Collection, Relations);
            }

            return Collection;
        }

        #endregion

        #region "Search"
        /// <summary>
        /// The int id is put inside quotes, e.g. 5 gives v.IdVendedor = '5'. Because of the inner
        /// join, a seller with no tblalmacenvendedor row is not found and the method returns null.
        /// </summary>
        public Entidades.Distribucion.VendedorDistribucion Search(int idVendedor, params Enum[] Relations)
        {
            string strQuery = "SELECT v.IdVendedor,v.idSucursal,v.nombre,v.direccion,v.telefono,v.referencia,v.email,a.idAlmacen " +
                "FROM tblvendedores v inner join tblalmacenvendedor a on a.IdVendedor = v.IdVendedor where v.IdVendedor = '" + idVendedor + "'";

            VendedorDistribucion BEObj = this.SqlSearch<VendedorDistribucion>(strQuery);

            if (BEObj != null)
            {
                this.LoadRelations(BEObj, Relations);
            }

            return BEObj;

        }
        #endregion

        #region "Search by Imei"
        /// <summary>
        /// Finds the seller whose tblparametromobil row has the escaped Imei; a null imei becomes a
        /// = '' comparison.
        /// </summary>
        public Entidades.Distribucion.VendedorDistribucion SearchByImei(string imei, params Enum[] Relations)
        {
            string strQuery = " SELECT v.IdVendedor,v.IdSucursal,v.nombre,v.direccion,v.telefono,v.referencia,v.email " +
                "FROM tblvendedores v inner join tblparametromobil a on a.IdVendedor = v.IdVendedor " +
                "where a.Imei='" + (imei == null ? null : MySqlHelper.EscapeString(imei)) + "'";

            VendedorDistribucion BEObj = this.SqlSearch<VendedorDistribucion>(strQuery);

            if (BEObj != null)
            {
                this.LoadRelations(BEObj, Relations);
            }
            // The connection is disposed here whether or not a seller was found, which Search does
            // not do.
            this.DisposeConnection();
            return BEObj;

        }
        #endregion

        #endregion

    }
}
