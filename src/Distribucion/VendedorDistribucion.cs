/*
 * Inserts and reads seller rows of tblvendedores for Entidades.Distribucion.VendedorDistribucion.
 * Save inserts when the status is Add. The read methods select IdVendedor, IdSucursal and Nombre,
 * pass the SQL to SqlSearch or SqlList, map each row through LoadObjects, and then call
 * LoadRelations on a non-empty result. SearchByImei reaches the same columns through
 * tblparametromobil, which links an Imei to an IdVendedor.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
namespace Data.Distribucion
{
    public class VendedorDistribucion : Data.DALEntity
    {
        private string strConnection;

        public VendedorDistribucion()
        {

        }

        internal VendedorDistribucion(string ConnectionName, Object Factory)
            : base(ConnectionName, Factory)
        { }

        public VendedorDistribucion(Object Factory, Object Transaction)
            : base(Factory, Transaction)
        { }

        public VendedorDistribucion(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        public void Save(Entidades.Distribucion.VendedorDistribucion BEObj, bool actionDisposeConection = true)
        {
            try
            {
                // Only an Add status inserts. Edit, Delete and Unchanged run no SQL, though the
                // finally still releases the command and, when actionDisposeConection is true, the
                // connection.
                if (BEObj.statusType == Entidades.StatusType.Add && BEObj.statusType != Entidades.StatusType.Unchanged)
                {
                    Command = GetQueryCommand(" INSERT INTO tblvendedores (IdVendedor,IdSucursal,Nombre) VALUES(@IdVendedor,@IdSucursal,@Nombre) ");
                    AddInParameter(Command, "@IdVendedor", DbType.String, BEObj.idVendedor);
                    AddInParameter(Command, "@IdSucursal", DbType.String, BEObj.idSucursal);
                    AddInParameter(Command, "@Nombre", DbType.String, BEObj.nombre);
                    Command.ExecuteNonQuery();
                    // After a successful insert the entity is marked Unchanged, so a repeat Save
                    // on it inserts nothing.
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
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }

        internal Entidades.Distribucion.VendedorDistribucion ReturnMaster(String IdVendedor, params Enum[] Relations)
        {
            return Search(IdVendedor, Relations);
        }

        internal List<Entidades.Distribucion.VendedorDistribucion> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            // KeysArray builds the IN list. Relations load only when rows came back and at least
            // one relation was requested.
            String strSQL = "SELECT IdVendedor,IdSucursal,Nombre FROM tblvendedores WHERE IdVendedor IN " + KeysArray(Keys);

            List<Entidades.Distribucion.VendedorDistribucion> List = null;
            List = SqlList<Entidades.Distribucion.VendedorDistribucion>(strSQL);
            if (List.Count > 0 && Relations.Count() > 0)
                LoadRelations(List, Relations);
            return List;
        }

        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Distribucion.VendedorDistribucion lo = new Entidades.Distribucion.VendedorDistribucion();
            // Ordinals match every SELECT in this class: 0 IdVendedor, read with no null check, 1
            // IdSucursal and 2 Nombre, where NULL keeps the default. The cast requires T to be the
            // VendedorDistribucion entity.
            lo.idVendedor = DR.GetString(0);
            if (!DR.IsDBNull(1))
                lo.idSucursal = DR.GetString(1);
            if (!DR.IsDBNull(2))
                lo.nombre = DR.GetString(2);
            return (T)(object)lo;

        }

        protected void LoadRelations(List<Entidades.Distribucion.VendedorDistribucion> Collection, params Enum[] Relations)
        {
        }

        protected void LoadRelations(Entidades.Distribucion.VendedorDistribucion BEObj, params Enum[] Relations)
        {
        }

        public List<Entidades.Distribucion.VendedorDistribucion> List(string Order, string Conditions, params Enum[] Relations)
        {

            string strSQL = "SELECT IdVendedor,IdSucursal,Nombre FROM tblvendedores ";

            // Conditions and Order are appended as SQL text exactly as given. An empty Conditions
            // adds no WHERE, and a null one throws on Length. Order must be a valid column list
            // because ORDER BY is always added: List("Nombre", "IdSucursal = '01'") ends in WHERE
            // IdSucursal = '01' ORDER BY Nombre.
            strSQL += Conditions.Length > 0 ? " WHERE " + Conditions : "";

            strSQL += " ORDER BY " + Order;

            List<Entidades.Distribucion.VendedorDistribucion> List = SqlList<Entidades.Distribucion.VendedorDistribucion>(strSQL);
            if (List.Count > 0 && Relations.Count() > 0)
                LoadRelations(List, Relations);
            return List;

        }

        public Entidades.Distribucion.VendedorDistribucion Search(string IdVendedor, params Enum[] Relations)
        {
            string strSQL = "SELECT IdVendedor,IdSucursal,Nombre FROM tblvendedores WHERE IdVendedor = '" + MySqlHelper.EscapeString(IdVendedor ?? "") + "'";
            Entidades.Distribucion.VendedorDistribucion BEVendedor = SqlSearch<Entidades.Distribucion.VendedorDistribucion>(strSQL);

            if (BEVendedor != null)
                LoadRelations(BEVendedor, Relations);

            return BEVendedor;
        }
        public Entidades.Distribucion.VendedorDistribucion SearchByImei(string imei, params Enum[] Relations)
        {
            // The inner join returns a seller only when a tblparametromobil row with the escaped
            // Imei points to it. The v. columns keep the order LoadObjects expects.
            string strSQL = "SELECT v.IdVendedor,v.IdSucursal,v.nombre FROM tblvendedores v inner join tblparametromobil a on a.IdVendedor = v.IdVendedor where a.Imei='" + MySqlHelper.EscapeString(imei ?? "") + "'";
            Entidades.Distribucion.VendedorDistribucion BEVendedor = SqlSearch<Entidades.Distribucion.VendedorDistribucion>(strSQL);

            if (BEVendedor != null)
                LoadRelations(BEVendedor, Relations);

            return BEVendedor;
        }
    }
}
