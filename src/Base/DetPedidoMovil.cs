/*
 * Reads and writes mobile order detail rows in tbldetpedidosmobil through the DALEntity base,
 * following the same pattern as the food detail DAL. Save sends a new line to a stored procedure
 * from an Entidades.Distribucion entity, while List, Search and ReturnChild return Entidades.Base
 * entities built by the LoadObjects override. Both LoadRelations overloads have empty bodies, so
 * requested relations leave the returned entities unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Linq;
using Entidades;
using MySql.Data.MySqlClient;

namespace Data.Base
{
    public class DetPedidoMovil : DALEntity
    {
        /// <summary>
        /// Connection string kept only when the string constructor is used.
        /// </summary>
        String strConnection;
                /// <summary>
        /// Constructor de la clase
        /// </summary>
        public DetPedidoMovil()
        {

        }
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="ConnectionName"></param>
        /// <param name="Factory"></param>
        internal DetPedidoMovil(String ConnectionName, Object Factory): base(ConnectionName, Factory)
        {
        }
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="Factory"></param>
        /// <param name="Transaction"></param>
        public DetPedidoMovil(Object Factory, Object Transaction) : base(Factory, Transaction) { }

        public DetPedidoMovil(String strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }
        /// <summary>
        /// Inserts the line when the entity is not Consulted, marks it Consulted on success, and
        /// disposes the command and, unless false is passed, the connection.
        /// </summary>
        public void Save(Entidades.Distribucion.DetPedidoMovil BEObj, Boolean actionDisposeConection = true)
        {
            String sp = "";
            // Consulted matches no case and leaves sp empty; that status never reaches the command
            // because of the check below.
            switch (BEObj.statusType)
            {
                case StatusType.New:
                    sp = "INSERTAR_DETPEDIDOMOBIL_ESTANDAR";
                    break;
                case StatusType.Update:
                    sp = "NO USADO";
                    break;
                case StatusType.Delete:
                    sp = "NO USADO";
                    break;
            }

            try
            {
                if (BEObj.statusType != StatusType.Consulted)
                {
                    Command = GetStoredProcCommand(sp, CommandType.StoredProcedure);

                    //******** ESTO ES PARA SP
                    AddInParameter(Command, "_IDPEDIDO", DbType.Int64, BEObj.IdPedido);
                    AddInParameter(Command, "_IDPRODUCTO", DbType.String, BEObj.IdProducto);
                    AddInParameter(Command, "_CANTIDAD", DbType.Decimal, BEObj.Cantidad);
                    AddInParameter(Command, "_IDTIPO", DbType.Int32, BEObj.IdTipo);
                    AddInParameter(Command, "_ESTADO", DbType.Int32, BEObj.Estado);
                    AddInParameter(Command, "_TIPO", DbType.Int32, BEObj.Tipo);
                    AddInParameter(Command, "_DESCUENTO", DbType.Decimal, BEObj.Descuento);
                    // The procedure's _FACTOR parameter receives the entity's Bulto value.
                    AddInParameter(Command, "_FACTOR", DbType.Decimal, BEObj.Bulto);
                    AddInParameter(Command, "_ENTREGADO", DbType.Decimal, BEObj.Entregado);                   
                    

                    // The entity status changes only after this call succeeds; a failure is
                    // rethrown as DALException and the status stays as it was.
                    Command.ExecuteNonQuery();
                    
                    //Status del Entity a consulta
                    BEObj.statusType = StatusType.Consulted;
                }
                return;
            
            }
            catch (Exception E)
            {
                throw new DALException(E.Message, E.InnerException);
            }
            finally
            {
                DisposeCommand();
                if (actionDisposeConection) DisposeConnection();
            }       
        }

        internal Entidades.Base.DetPedidoMovil ReturnMaster(long IdDetPedido, params Enum[] Relations)
        {
            return Search(IdDetPedido, Relations);
        }
        /// <summary>
        /// Keys here are IdDetPedido values given as strings, and no estado filter is applied,
        /// unlike the food detail DAL.
        /// </summary>
        internal List<Entidades.Base.DetPedidoMovil> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            String Query = "SELECT * FROM tbldetpedidosmobil WHERE IdDetPedido IN " + KeysArray(Keys);
            List<Entidades.Base.DetPedidoMovil> retLst = null;
            retLst = SqlList<Entidades.Base.DetPedidoMovil>(Query);
            if (retLst.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(retLst, Relations);
            }
            return retLst;
        }

        /// <summary>
        /// Maps a SELECT * row by position, so the table's column order must match: IdDetPedido,
        /// IdPedido, IdProducto, IdTipo, Unidad, Descuento, Cantidad, Precio, SubTotal, Tipo,
        /// Estado.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
            Entidades.Base.DetPedidoMovil BEItem = new Entidades.Base.DetPedidoMovil();

            BEItem.IdDetPedido = DR.GetInt64(0);
            if (!DR.IsDBNull(1))
                BEItem.IdPedido = DR.GetInt64(1);
            if (!DR.IsDBNull(2))
                BEItem.IdProducto = DR.GetString(2);
            if (!DR.IsDBNull(3))
                BEItem.IdTipo = DR.GetInt64(3);
            // Column 4 fills Unidad; NULL columns leave the entity's default value in place.
            if (!DR.IsDBNull(4))
                BEItem.Unidad = DR.GetDouble(4);            
            if (!DR.IsDBNull(5))
                BEItem.Descuento = DR.GetDouble(5);
            if (!DR.IsDBNull(6))
                BEItem.Cantidad = DR.GetDouble(6);
            if (!DR.IsDBNull(7))
                BEItem.Precio = DR.GetDouble(7);
            if (!DR.IsDBNull(8))
                BEItem.SubTotal = DR.GetDouble(8);
            if (!DR.IsDBNull(9))
                BEItem.Tipo = DR.GetInt64(9);
            if (!DR.IsDBNull(10))
                BEItem.Estado = DR.GetInt64(10);
            
            // The cast through Object only succeeds when T is DetPedidoMovil.
            return (T)(Object)BEItem;
        }

        protected void LoadRelations(List<Entidades.Base.DetPedidoMovil> Collection, params Enum[] Relations)
        {
        }

        /// <summary>
        /// Carga las relaciones del objeto DetPedidoMovil
        /// </summary>
        /// <param name="BEObj"></param>
        protected void LoadRelations(Entidades.Base.DetPedidoMovil BEObj, params Enum[] Relations)
        {
        }

        /// <summary>
        /// Conditions must not be null and is put after WHERE only when non-empty; Order is always
        /// appended after ORDER BY, so it must name at least one column.
        /// </summary>
        public List<Entidades.Base.DetPedidoMovil> List(String Order, String Conditions, params Enum[] Relations)
        {
            //los select por lo pronto seran con *, solo cuando se traigan magnitudes grandes se
            //indicaran los campos
            String Query = "SELECT * FROM tbldetpedidosmobil ";
            Query += Conditions.Length > 0 ? " WHERE " + Conditions :  "";
            Query += " ORDER BY " + Order;
            List<Entidades.Base.DetPedidoMovil> retLst = SqlList<Entidades.Base.DetPedidoMovil>(Query);

            if (retLst.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(retLst, Relations);
            }
            return retLst;
        }

        /// <summary>
        /// Returns null when no row has this IdDetPedido.
        /// </summary>
        public Entidades.Base.DetPedidoMovil Search(long IdDetPedido, params Enum[] Relations)
        {
            String strQuery = "SELECT * FROM tbldetpedidosmobil WHERE IdDetPedido = " + IdDetPedido;
            Entidades.Base.DetPedidoMovil BE = SqlSearch<Entidades.Base.DetPedidoMovil>(strQuery);
            if (BE != null)
            {
                LoadRelations(BE, Relations);
            }
            return BE;
        }
    }
}
