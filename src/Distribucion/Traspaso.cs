/*
 * Manages transfer headers in tbltraspasoeditorial. Save inserts a New header through a stored
 * procedure and copies the generated IdTraspaso back to the object, which DetTraspaso.Save then
 * needs for each detail line. ConsolidarTraspaso runs a consolidation procedure for a transfer id.
 * The read methods build SQL for the inherited SqlList and SqlSearch, and the list form of
 * LoadRelations attaches each header's detail lines, fetched with one DetTraspaso.ReturnChild
 * query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using System.Text;
using Entidades.Base;
using Entidades.Distribucion;

namespace Data.Distribucion
{

    public class Traspaso : DALEntity
    {
        #region Internal Variables

        /// <summary>
        /// Set only by the string constructor; LoadRelations passes it to the DetTraspaso it
        /// creates, so with any other constructor that object receives null.
        /// </summary>
        string strConnection;

        #endregion

        #region Public Methods

        public Traspaso() { }
        internal Traspaso(string ConnectionName, object Factory) : base(ConnectionName, Factory) { }
        public Traspaso(object Factory, object Transaction) : base(Factory, Transaction) { }
        public Traspaso(string strConnection) : base(strConnection) { this.strConnection = strConnection; }

        public void Save(Entidades.Distribucion.Traspaso BEObj, Entidades.Base.Company objCompany, bool actionDisposeConection = true)
        {

            string strCmd = "";
            // Only New maps to the insert procedure INSERTAR_TRASPASOEDITORIAL.
            if (BEObj.statusType == Entidades.StatusType.New)
            {
                strCmd = "INSERTAR_TRASPASOEDITORIAL";
            }
            else if (BEObj.statusType == Entidades.StatusType.Update)
            {
                strCmd = "NO USADO ";
            }
            else if (BEObj.statusType == Entidades.StatusType.Delete)
            {
                strCmd = "NO USADO";
            }
            try
            {
                // A header already marked Nothing makes no database call; cleanup in finally still
                // runs.
                if (BEObj.statusType != Entidades.StatusType.Nothing)
                {
                    Command = GetStoredProcCommand(strCmd, CommandType.StoredProcedure);
                    // InputOutput sends the current id and receives the key the procedure
                    // generates.
                    AddInParameter(Command, "_IDTRASPASO", DbType.Int64, BEObj.IdTraspaso, ParameterDirection.InputOutput);
                    AddInParameter(Command, "_IDALMACENO", DbType.String, BEObj.IdAlmacenOri);
                    AddInParameter(Command, "_IDALMACEND", DbType.String, BEObj.IdAlmacenDes);
                    AddInParameter(Command, "_DESCRIPCION", DbType.String, BEObj.Descripcion);
                    AddInParameter(Command, "_IDUSUARIO", DbType.String, BEObj.IdUsuario);
                    AddInParameter(Command, "_IDEMPRESA", DbType.String, objCompany.IdEmpresa);
                    Command.ExecuteNonQuery();
                    // The status is reset before the id is copied back; the cast needs a non-null
                    // Int64 in the output parameter. Details saved afterwards send this id as
                    // their parent.
                    BEObj.statusType = Entidades.StatusType.Nothing;
                    BEObj.IdTraspaso = (Int64)Command.Parameters["_IDTRASPASO"].Value;
                }
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                // Passing false leaves the connection open so the header and its details can be
                // saved on it one after another.
                if (actionDisposeConection)
                {
                    DisposeConnection();
                }
            }
        }


        /// <summary>
        /// Runs only while the transfer's status is not Nothing, so right after a successful Save
        /// on the same object, which resets the status, nothing runs unless the status is set
        /// again. Only the command is disposed; the connection is left as it was.
        /// </summary>
        public void ConsolidarTraspaso(Entidades.Distribucion.Traspaso BEObj)
        {

            string strCmd = "CONSOLIDARTRASPASOEDITORIAL";
            try
            {
                if (BEObj.statusType != Entidades.StatusType.Nothing)
                {
                    Command = GetStoredProcCommand(strCmd, CommandType.StoredProcedure);
                    AddInParameter(Command, "_IDTRASPASO", DbType.Int64, BEObj.IdTraspaso);
                    AddInParameter(Command, "_IDUSUARIO", DbType.String, BEObj.IdUsuario);
                    Command.ExecuteNonQuery();
                    BEObj.statusType = Entidades.StatusType.Nothing;
                }
            }
            catch (Exception ex)
            {
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Delegates to Search; a missing id yields null.
        /// </summary>
        internal Entidades.Distribucion.Traspaso ReturnMaster(Int64 IdTraspaso, params Enum[] Relations)
        {
            return Search(IdTraspaso, Relations);
        }

        internal List<Entidades.Distribucion.Traspaso> ReturnChild(IEnumerable<Int64> Keys, params Enum[] Relations)
        {
            // KeysArray(Keys) renders the IN list; SELECT * relies on column order matching
            // LoadObjects.
            string strCmd = "SELECT * FROM tbltraspasoeditorial WHERE IdTraspaso IN " + KeysArray(Keys);

            List<Entidades.Distribucion.Traspaso> Collection = null;

            Collection = SqlList<Entidades.Distribucion.Traspaso>(strCmd);

            if (Collection.Count > 0 && Relations.Count() > 0)
                LoadRelations(Collection, Relations);

            return Collection;
        }

        #endregion

        #region Object Data


        /// <summary>
        /// Ordinals 0 to 3 are id, origin warehouse, destination warehouse and date; ListByAlmacen
        /// selects exactly these in this order, and under SELECT * the table's column order must
        /// agree. Column 0 must hold a value.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Distribucion.Traspaso BEObject = new Entidades.Distribucion.Traspaso();
            BEObject.IdTraspaso = DR.GetInt64(0);
            if (!DR.IsDBNull(1))
            {
                BEObject.IdAlmacenOri = DR.GetString(1);
            }
            if (!DR.IsDBNull(2))
            {
                BEObject.IdAlmacenDes = DR.GetString(2);
            }
            if (!DR.IsDBNull(3))
            {
                BEObject.fecha = DR.GetDateTime(3);
            }
            return (T)(object)BEObject;
        }

        protected void LoadRelations(List<Entidades.Distribucion.Traspaso> Collection, params Enum[] Relations)
        {
            DetTraspaso objDetTraspaso;
            // Only relTraspaso values are handled; relations of any other enum type are skipped.
            foreach (Enum relation in Relations.Where(y => y.GetType() == typeof(relTraspaso)))
            {
                if (relation.Equals(relTraspaso.DetailTraspaso))
                {
                    List<Entidades.Distribucion.DetailTraspaso> collectionDetalleTraspaso = null;
                    objDetTraspaso = new DetTraspaso(strConnection);
                    // Distinct ids make one query cover all headers; for example, headers 5, 5 and
                    // 8 give keys 5 and 8.
                    IEnumerable<Int64> TraspasoKeys = Collection.Select(x => x.IdTraspaso).Distinct();
                    if (TraspasoKeys.Count() > 0)
                    {
                        // The full Relations array is passed on to the detail query.
                        collectionDetalleTraspaso = objDetTraspaso.ReturnChild(TraspasoKeys, Relations);
                    }
                    foreach (Entidades.Distribucion.Traspaso BETraspaso in Collection)
                    {
                        if (collectionDetalleTraspaso != null)
                        {
                            // Each header gets its own new list of the details whose IdTraspaso
                            // matches; with details for 5 and 8, header 8 gets only the 8 rows,
                            // and a header with no rows gets an empty list.
                            BETraspaso.collectionDetTraspaso = collectionDetalleTraspaso.Where(BEObject => (BEObject.IdTraspaso == BETraspaso.IdTraspaso)).ToList();
                        }
                    }
                    collectionDetalleTraspaso = null;
                }
            }
        }

        protected void LoadRelations(Entidades.Distribucion.Traspaso BEObj, params Enum[] Relations)
        {

        }

        /// <summary>
        /// Conditions and Order are inserted verbatim; an empty Conditions omits WHERE, Order must
        /// be non-empty, and a null Conditions throws on .Length.
        /// </summary>
        public List<Entidades.Distribucion.Traspaso> List(string Order, string Conditions, params Enum[] Relations)
        {
            string strCmd = "SELECT * FROM tbltraspasoeditorial ";
            strCmd += (Conditions.Length > 0 ? " WHERE " + Conditions : "");
            strCmd += " ORDER BY " + Order;

            List<Entidades.Distribucion.Traspaso> Collection = SqlList<Entidades.Distribucion.Traspaso>(strCmd);

            if (Collection.Count > 0 && Relations.Count() > 0)
                LoadRelations(Collection, Relations);

            return Collection;
        }

        /// <summary>
        /// A null result is returned as null and skips relation loading.
        /// </summary>
        public Entidades.Distribucion.Traspaso Search(Int64 IdTraspaso, params Enum[] Relations)
        {
            string strCmd = "SELECT * FROM tbltraspasoeditorial WHERE IdTraspaso = " + IdTraspaso;

            Entidades.Distribucion.Traspaso BETraspaso = SqlSearch<Entidades.Distribucion.Traspaso>(strCmd);

            if (BETraspaso != null)
                LoadRelations(BETraspaso, Relations);

            return BETraspaso;
        }



        /// <summary>
        /// Returns only transfers with Estado = 1 whose destination is the given warehouse;
        /// EscapeString lets the id sit in the quoted literal, and a null id becomes ''.
        /// </summary>
        public List<Entidades.Distribucion.Traspaso> ListByAlmacen(string IdAlmacen, params Enum[] Relations)
        {
            string safeIdAlmacen = IdAlmacen == null ? null : MySqlHelper.EscapeString(IdAlmacen);
            string strCmd = "SELECT t.IdTraspaso,t.IdAlmacenOri,t.IdAlmacenDes,t.fecha " +
                            "from tbltraspasoeditorial t where t.Estado = 1 and t.IdAlmacenDes = '" + safeIdAlmacen + "'";


            List<Entidades.Distribucion.Traspaso> Collection = SqlList<Entidades.Distribucion.Traspaso>(strCmd);

            // Unlike List, relations are loaded even when no rows or no relations were requested;
            // with no relTraspaso value the loop does nothing, and an empty list yields no keys
            // and no detail query.
            if (Collection != null)
                LoadRelations(Collection, Relations);

            return Collection;

        }

        #endregion


    }
}
