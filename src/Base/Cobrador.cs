/*
 * Reads rows of the tblcobrador table into Entidades.Base.Cobrador objects and writes them back,
 * building on the DALEntity base class. Save uses the entity's statusType to pick an INSERT,
 * UPDATE or DELETE, binds the fields as named parameters, runs the statement and then resets the
 * status. The read methods build SELECT text and pass it to SqlList or SqlSearch, and rows are
 * mapped by the LoadObjects override. Save always disposes the command, but it disposes the
 * connection only when asked to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Entidades;
using Entidades.Base;
using MySql.Data.MySqlClient;

namespace Data.Base
{
    public class Cobrador : DALEntity
    {

        String strConnection;

        /// <summary>
        /// If statusType is None, no statement is built and only the finally block runs. All eight
        /// parameters are bound for every statement kind, so a DELETE receives seven values it
        /// never references. After a successful run statusType becomes None, so a second Save on
        /// the same object does nothing.
        /// </summary>
        public void Save(Entidades.Base.Cobrador BEObj, Boolean actionDisposeConection = true)
        {
            String strQuery = "";
            if (BEObj.statusType == StatusType.Insert)
            {
                strQuery = " INSERT INTO tblcobrador (IdCobrador,IdSucursal,IdGestion,Nombre,Imei,InitDate,CloseDate,Estado) VALUES(@IdCobrador,@IdSucursal,@IdGestion,@Nombre,@Imei,@InitDate,@CloseDate,@Estado) ";
            }
            else if (BEObj.statusType == StatusType.Update)
            {
                strQuery = "UPDATE tblcobrador SET " + 




                    " IdSucursal = @IdSucursal," +
                    "IdGestion = @IdGestion," +
                    "Nombre = @Nombre," +
                    "Imei = @Imei," +
                    "InitDate = @InitDate," +
                    "CloseDate = @CloseDate," +
                    "Estado = @Estado " +
                    " " +

                    "" +
                    " WHERE IdCobrador = @IdCobrador ";
            }
            else if (BEObj.statusType == StatusType.Delete)
            {
                strQuery = "DELETE FROM tblcobrador WHERE IdCobrador = @IdCobrador";
            }
            try
            {
                if (BEObj.statusType != StatusType.None)
                {
                    Command = GetQueryCommand(strQuery);
                	
AddInParameter(Command, "@IdCobrador", DbType.String, BEObj.idCobrador);
                	
AddInParameter(Command, "@IdSucursal", DbType.String, BEObj.idSucursal);
                	
AddInParameter(Command, "@IdGestion", DbType.String, BEObj.idGestion);
                	
AddInParameter(Command, "@Nombre", DbType.String, BEObj.nombre);
                	
AddInParameter(Command, "@Imei", DbType.String, BEObj.imei);
                	
AddInParameter(Command, "@InitDate", DbType.String, BEObj.initDate);
                	
AddInParameter(Command, "@CloseDate", DbType.String, BEObj.closeDate);
                	
// Only a positive Estado is stored, so estado 0 writes NULL and estado 2 writes 2. The cast to
// object gives both branches of the conditional a common type.
AddInParameter(Command, "@Estado", DbType.Int64, BEObj.estado > 0 ? BEObj.estado: (object)DBNull.Value);
                	  							
                    Command.ExecuteNonQuery();
                    // The status is reset only after ExecuteNonQuery succeeds, so a failed
                    // statement keeps its status and can be saved again.
                    BEObj.statusType = StatusType.None;
                }
            }
            catch (Exception ex)
            {
                // Any failure here, including building the command, is rethrown as DALException
                // with the caught message and the caught exception's InnerException.
                throw new DALException(ex.Message, ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                // Pass false to keep the connection open for further calls in the same unit of
                // work.
                if (actionDisposeConection)
                {
                    DisposeConnection();
                }
            }
        }

        internal Entidades.Base.Cobrador ReturnMaster(String IdCobrador, params Enum[] Relations)
        {
            return Search(IdCobrador, Relations);
        }

        internal List<Entidades.Base.Cobrador> ReturnChild(IEnumerable<String> Keys, params Enum[] Relations)
        {
            // KeysArray turns Keys into the text that follows IN. Relations are loaded only when
            // rows came back and at least one relation was requested.
            String strQuery = "SELECT * FROM tblcobrador WHERE idcobrador IN " + KeysArray(Keys);
            //ejecutar la consulta
            List<Entidades.Base.Cobrador> Entity = null;
            Entity = SqlList<Entidades.Base.Cobrador>(strQuery);
            if (Entity.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(Entity, Relations);
            }
            return Entity;
        }

        /// <summary>
        /// Maps the current row by ordinal. Ordinal 0 is read with no null check, so it must be a
        /// non-null string. Ordinal 1 sets nombre only when it is not NULL. The cast through Object
        /// is needed because Cobrador cannot be converted to T directly.
        /// </summary>
        protected override T LoadObjects<T>(MySqlDataReader DR)
        {
                Entidades.Base.Cobrador _Cobrador = new Entidades.Base.Cobrador();
                _Cobrador.idCobrador = DR.GetString(0);
            
            if(!DR.IsDBNull(1)) _Cobrador.nombre= DR.GetString(1);
            
            return (T) (Object) _Cobrador;
        }

        protected void LoadRelations(List<Entidades.Base.Cobrador> Collection, params Enum[] Relations)
        {

        }

        protected void LoadRelations(Entidades.Base.Cobrador BEObj, params Enum[] Relations)
        {

        }

        /// <summary>
        /// Conditions and Order are SQL fragments inserted as given. An empty Conditions drops the
        /// WHERE clause, and a null one throws on Length. ORDER BY is always appended, so Order
        /// must not be empty.
        /// </summary>
        public List<Entidades.Base.Cobrador> List(String Order, String Conditions, params Enum[] Relations)
        {
            String strQuery = "SELECT * FROM tblcobrador ";
            strQuery += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            strQuery += " ORDER BY " + Order;
            List<Entidades.Base.Cobrador> _list = SqlList<Entidades.Base.Cobrador>(strQuery);
            if (_list.Count > 0 && Relations.Count() > 0)
            {
                LoadRelations(_list, Relations);
            }
            return _list;
        }

        public Entidades.Base.Cobrador Search(String idcobrador, params Enum[] Relations)
        {
            // The key is escaped and quoted, so a null key becomes '' and matches only an empty
            // id.
            String strQuery = "SELECT * FROM tblcobrador WHERE idcobrador = '" + MySqlHelper.EscapeString(idcobrador ?? "") + "'";
            Entidades.Base.Cobrador BEObj = SqlSearch<Entidades.Base.Cobrador>(strQuery);
            if (BEObj != null)
            {
                LoadRelations(BEObj, Relations);
            }
            return BEObj;
        }


        //Constructors

		public Cobrador() { }

        internal Cobrador(String ConnectionName, object Factory) : base (ConnectionName, Factory) { }

		public Cobrador (object Factory, object Transaction): base(Factory, Transaction) {}

		public Cobrador(string strConnection) : base(strConnection)
		{
			this.strConnection = strConnection;
		}

    }
}
