/*
 * Maps rows of tblgrupo to and from Entidades.Base.GrupoLocal objects over MySQL, using the
 * helpers of DALEntity. Save chooses an INSERT, UPDATE or DELETE from the object's statusType and
 * marks the object SAVED. List, ReturnChild and lstGrupoLocal pass SQL text to SqlList, while
 * Search runs its own parameterized reader. LoadObjects builds an object from a row by column
 * position, and both LoadRelations overloads are empty, so Relations arguments have no effect.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Data.Base
{
    //Extendiendo la clase proveniente del Servicio Hacia el DAL
    public class GrupoLocal : DALEntity
    {

        /// <summary>
        /// Holds the string given to the single-string constructor; the other constructors leave it
        /// null.
        /// </summary>
        private string strConnection;
        //constructor
        public GrupoLocal()
        {
            
        }


        internal GrupoLocal(string ConnectionName, object Factory)
            : base(ConnectionName, Factory)
        {

        }

        //Constructor para retornar la clase que convierte
        public GrupoLocal(object Factory, object Transaction)
            : base(Factory, Transaction)
        {

        }
        public GrupoLocal(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

        /*************************************************************************
                                     Save
         *************************************************************************/
        public void Save(Entidades.Base.GrupoLocal BEObj, bool actionDisposeConection = true)
        {
            //==================================================
            //Establece el query para cada tipo de accion save
            //==================================================
            var query = "";
            // IdGrupo is a string key, bound as String below and read with GetString in
            // LoadObjects.
            if (BEObj.statusType == Entidades.StatusType.NEW) { query = " INSERT INTO tblgrupo (IdGrupo,Descripcion,Estado) VALUES(@IdGrupo,@Descripcion,@Estado) "; }
            if (BEObj.statusType == Entidades.StatusType.EDIT) { query = "UPDATE tblgrupo SET  Descripcion = @Descripcion,Estado =  @Estado  WHERE IdGrupo = @IdGrupo "; }
            if (BEObj.statusType == Entidades.StatusType.DELETE) { query = "DELETE FROM tblgrupo WHERE IdGrupo = @IdGrupo"; }
            //==================================================
            try
            {

                //==================================================
                //  Ejecutando command
                //==================================================
                if (BEObj.statusType != Entidades.StatusType.SAVED)
                {
                    Command = GetQueryCommand(query);

                    AddInParameter(Command, "@IdGrupo", System.Data.DbType.String, BEObj.IdGrupo);
                    AddInParameter(Command, "@Descripcion", System.Data.DbType.String, BEObj.descripcion);
                    // Estado is bound as Int32, matching the GetInt32 read at position 2 in
                    // LoadObjects.
                    AddInParameter(Command, "@Estado", System.Data.DbType.Int32, BEObj.estado);
                    

                    Command.ExecuteNonQuery();
                    // Marking the object SAVED makes any later Save call on it run no statement
                    // until its status is changed.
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
                throw new DALException(Ex.Message, Ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                // Passing false leaves the connection for a later call to dispose; the default
                // true disposes it here.
                if (actionDisposeConection)
                    DisposeConnection();
            }
        }



        /*************************************************************************
                                         ReturnMaster 
         *************************************************************************/
        internal Entidades.Base.GrupoLocal ReturnMaster(string IdGrupo, params Enum[] Relations)
        {
            // Delegates to Search, which always disposes the connection, so this path cannot keep
            // it open.
            return Search(IdGrupo, Relations);
        }



        /*************************************************************************
                                             ReturnChild
         *************************************************************************/
        internal List<Entidades.Base.GrupoLocal> ReturnChild(IEnumerable<string> Keys, params Enum[] Relations)
        {
            //Creando cadena con keys
            string strIn = "SELECT * FROM tblgrupo WHERE IdGrupo IN " + KeysArray(Keys);
            //Objeto a retornar
            List<Entidades.Base.GrupoLocal> LEList = null;

            //Retornando elementos
            LEList = SqlList<Entidades.Base.GrupoLocal>(strIn);
            // Only a non-empty list with at least one relation reaches the empty list overload of
            // LoadRelations.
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

            // Columns 0 to 2 are read as IdGrupo, descripcion and estado in table order; IdGrupo
            // has no null check.
            Entidades.Base.GrupoLocal BEobj = new Entidades.Base.GrupoLocal();
            //  Cargando  objeto
            BEobj.IdGrupo = DR.GetString(0);
            if (!(DR.IsDBNull(1)))
                BEobj.descripcion = DR.GetString(1);
            
            if (!(DR.IsDBNull(2)))
                BEobj.estado = DR.GetInt32(2);
            

            // The cast through object succeeds only when T is GrupoLocal, a base type of it or an
            // interface it implements; any other T throws InvalidCastException.
            return (T)(object)BEobj;
        }



        /*************************************************************************
                                         Load Relations 
         *************************************************************************/

        protected void LoadRelations(List<Entidades.Base.GrupoLocal> Collection, params Enum[] Relations)
        {
            //Omit in Lists
        }

        /// <summary>
        /// Empty, like the list overload, so Search returns the object exactly as LoadObjects built
        /// it.
        /// </summary>
        protected void LoadRelations(Entidades.Base.GrupoLocal BEObj, params Enum[] Relations)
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
        public List<Entidades.Base.GrupoLocal> List(string Order, string Conditions, params Enum[] Relations)
        {
            string strConsulta = "SELECT * FROM tblgrupo ";
            // An empty Conditions adds no WHERE; a null one throws NullReferenceException before
            // any query runs.
            strConsulta += Conditions.Length > 0 ? " WHERE " + Conditions : "";
            // With Order "Descripcion" and no conditions the text becomes SELECT * FROM tblgrupo
            // ORDER BY Descripcion.
            strConsulta += " ORDER BY " + Order;
            List<Entidades.Base.GrupoLocal> LEList = null;

            //Retornando elementos
            LEList = SqlList<Entidades.Base.GrupoLocal>(strConsulta);
            if (LEList.Count > 0)
                if (Relations.Count() > 0)
                    LoadRelations(LEList, Relations);

            //Retornando elementos
            return LEList;
        }




        /*************************************************************************
                                             Metodo Search
         *************************************************************************/
        public Entidades.Base.GrupoLocal Search(string IdGrupo, params Enum[] Relations)
        {
            // The key travels as the @IdGrupo parameter, not inside the SQL text, so quotes in a
            // string key need no escaping.
            string strConsulta = "SELECT * FROM tblgrupo WHERE IdGrupo = @IdGrupo";
            Entidades.Base.GrupoLocal BEobj = null;
            try
            {
                Command = GetQueryCommand(strConsulta);
                AddInParameter(Command, "@IdGrupo", System.Data.DbType.String, IdGrupo);
                // Only the first row is read; the using block closes the reader before finally
                // disposes the command and connection.
                using (MySql.Data.MySqlClient.MySqlDataReader DR = Command.ExecuteReader())
                {
                    if (DR.Read())
                        BEobj = LoadObjects<Entidades.Base.GrupoLocal>(DR);
                }
            }
            catch (Exception Ex)
            {
                // Any failure leaves as a DALException built from the message and the caught
                // exception's InnerException.
                throw new DALException(Ex.Message, Ex.InnerException);
            }
            finally
            {
                DisposeCommand();
                // The connection is disposed on every call, with no actionDisposeConection option
                // as in Save.
                DisposeConnection();
            }


            // No matching row leaves BEobj null, which skips relation loading and is returned as
            // is.
            if (BEobj != null)
                LoadRelations(BEobj, Relations);
            return BEobj;

        }

//----------------------   CLASS SPECIFIC METHODS     -------------------------------------

        public List<Entidades.Base.GrupoLocal> lstGrupoLocal(string Conditions, params Enum[] Relations){
             // Conditions is placed right after estado =, so it must be the compared value: "1"
             // gives select * from tblgrupolocal  WHERE estado = 1. Rows go through LoadObjects,
             // so this table's first three columns must line up with its reads.
             string query = "select * from tblgrupolocal  WHERE estado = "+Conditions?? "";
             return SqlList<Entidades.Base.GrupoLocal>(query);
        
        }
       
    }
}
