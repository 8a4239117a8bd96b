/*
 * Stores and reads the detail lines (product and quantity) of a warehouse transfer in
 * tbldettraspasoeditorial. Save inserts one detail through a stored procedure, taking the transfer
 * id, warehouses and user from the parent header object passed with it. The read methods build SQL
 * text and hand it to the inherited SqlList or SqlSearch, which turn each row into a
 * DetailTraspaso through LoadObjects. ReturnChild fetches the details of several headers in one
 * query, and the Traspaso class uses it to attach details to their headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using System.Text;
using Entidades.Distribucion;

namespace Data.Distribucion
{

    public class DetTraspaso : DALEntity
    {
        #region Internal Variables

        string strConnection;

        #endregion

        #region Public Methods

        public DetTraspaso() { }
        internal DetTraspaso(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public DetTraspaso(object Factory, object Transaction) : base(Factory, Transaction) { }
        public DetTraspaso(string strConnection) : base(strConnection) { this.strConnection = strConnection; }

        public void Save(Entidades.Distribucion.Traspaso BEObjTraspaso,
            Entidades.Distribucion.DetailTraspaso BEObj,
            Entidades.Base.Company objCompany,
            bool actionDisposeConection = true)
        {

            // The procedure name depends on the detail's status, and only New maps to the insert
            // procedure.
            string strCmd = "";
            if (BEObj.statusType == Entidades.StatusType.New)
            {
                strCmd = " INSERTAR_DETTRASPASOEDITORIAL";
            }
            else if (BEObj.statusType == Entidades.StatusType.Update)
            {
                strCmd = "NO USADO";
            }
            else if (BEObj.statusType == Entidades.StatusType.Delete)
            {
                strCmd = "NO USADO";
            }
            try
            {
                // A detail whose status is Nothing makes no database call, so saving an already
                // saved detail does nothing; the finally block still runs.
                if (BEObj.statusType != Entidades.StatusType.Nothing)
                {
                    Command = GetStoredProcCommand(strCmd, CommandType.StoredProcedure);
                    // Transfer id, origin and destination warehouses and user all come from the
                    // header, so the header needs its IdTraspaso before its details are saved;
                    // Traspaso.Save fills it from its output parameter.
                    AddInParameter(Command, "_IDTRASPASO", DbType.Int64, BEObjTraspaso.IdTraspaso);
                    AddInParameter(Command, "_IDALMACENO", DbType.String, BEObjTraspaso.IdAlmacenOri);
                    AddInParameter(Command, "_IDPRODUCTO", DbType.String, BEObj.IdProducto);
                    AddInParameter(Command, "_CANTIDAD", DbType.Decimal, BEObj.Cantidad);
                    AddInParameter(Command, "_IDALMACEND", DbType.String, BEObjTraspaso.IdAlmacenDes);
                    AddInParameter(Command, "_IDEMPRESA", DbType.String, objCompany.IdEmpresa);
                    // Cost is always sent as zero from here.
                    AddInParameter(Command, "_COSTO", DbType.Decimal, 0d);
                    AddInParameter(Command, "_IDUSUARIO", DbType.String, BEObjTraspaso.IdUsuario);
                    Command.ExecuteNonQuery();
                    // Marking the detail as Nothing after a successful insert keeps a later Save
                    // from inserting it again.
                    BEObj.statusType = Entidades.StatusType.Nothing;
                }
            }
            catch (Exception ex)
            {
                // The new DALException carries the original message and the original exception's
                // own inner exception.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                // Passing false keeps the connection open so several saves, such as one per
                // detail, can share it; the command is disposed in every case.
                if (actionDisposeConection)
                {
                    DisposeConnection();
                }
            }
        }


        #endregion

        #region Internal Methods

        internal Entidades.Distribucion.DetailTraspaso ReturnMaster(Int64 IdDetTraspaso, params Enum[] Relations)
        {
            // Delegates to Search, so a missing id yields null.
            return Search(IdDetTraspaso, Relations);
        }

        internal List<Entidades.Distribucion.DetailTraspaso> ReturnChild(IEnumerable<Int64> Keys, params Enum[] Relations)
        {
            // Columns are listed in the order LoadObjects reads them (ordinals 0 to 4), and
            // KeysArray(Keys) supplies the IN list of parent transfer ids.
            string strCmd = " SELECT t.IdDetTraspaso,t.IdTraspaso,t.IdProducto,t.Cantidad,t.Recibido from tbldettraspasoeditorial t where  t.IdTraspaso IN " + KeysArray(Keys);

            List<Entidades.Distribucion.DetailTraspaso> Collection = null;

            Collection = SqlList<Entidades.Distribucion.DetailTraspaso>(strCmd);

            // Relations are only loaded when rows came back and at least one relation was
            // requested.
            if (Collection.Count > 0 && Relations.Count() > 0)
                LoadRelations(Collection, Relations);

            return Collection;
        }

        #endregion

        #region Object Data




        /// <summary>
        /// Fields are read by position, so the query's column order must match; column 0 has no
        /// null check and must hold a value, while null columns leave the entity's defaults.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Distribucion.DetailTraspaso BEObject = new Entidades.Distribucion.DetailTraspaso();
            BEObject.IdDetTraspaso = DR.GetInt64(0);
            if (!DR.IsDBNull(1))
            {
                BEObject.IdTraspaso = DR.GetInt64(1);
            }
            if (!DR.IsDBNull(2))
            {
                BEObject.IdProducto = DR.GetString(2);
            }
            if (!DR.IsDBNull(3))
            {
                BEObject.Cantidad = DR.GetDouble(3);
            }
            if (!DR.IsDBNull(4))
            {
                BEObject.Recibido = DR.GetDouble(4);
            }
            return (T)(object)BEObject;
        }

        protected void LoadRelations(List<Entidades.Distribucion.DetailTraspaso> Collection, params Enum[] Relations)
        {

        }

        protected void LoadRelations(Entidades.Distribucion.DetailTraspaso BEObj, params Enum[] Relations)
        {

        }

        /// <summary>
        /// Conditions and Order are pasted into the SQL as given; an empty Conditions drops the
        /// WHERE clause, and Order must not be empty because ORDER BY is always added. For
        /// Conditions "" and Order "IdDetTraspaso" the text becomes a plain select ordered by
        /// IdDetTraspaso. A null Conditions throws on .Length.
        /// </summary>
        public List<Entidades.Distribucion.DetailTraspaso> List(string Order, string Conditions, params Enum[] Relations)
        {
            string strCmd = "SELECT * FROM tbldettraspasoeditorial ";
            strCmd += (Conditions.Length > 0 ? " WHERE " + Conditions : "");
            strCmd += " ORDER BY " + Order;

            List<Entidades.Distribucion.DetailTraspaso> Collection = SqlList<Entidades.Distribucion.DetailTraspaso>(strCmd);

            if (Collection.Count > 0 && Relations.Count() > 0)
                LoadRelations(Collection, Relations);

            return Collection;
        }

        /// <summary>
        /// SELECT * depends on the table's column order matching the ordinals in LoadObjects; a
        /// null result skips relation loading and is returned as is.
        /// </summary>
        public Entidades.Distribucion.DetailTraspaso Search(Int64 IdDetTraspaso, params Enum[] Relations)
        {
            string strCmd = "SELECT * FROM tbldettraspasoeditorial WHERE IdDetTraspaso = " + IdDetTraspaso;

            Entidades.Distribucion.DetailTraspaso BEObject = SqlSearch<Entidades.Distribucion.DetailTraspaso>(strCmd);

            if (BEObject != null)
                LoadRelations(BEObject, Relations);

            return BEObject;
        }

        #endregion
    }
}
