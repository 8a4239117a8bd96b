/*
 * Reads the photo rows of tblfotoproducto whose product in tblproductos has estado 1 or 10,
 * building an Entidades.Base.FotoProducto from each row.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Data.Base
{
    //Extendiendo la clase proveniente del Servicio Hacia el DAL

    public class FotoProducto : DALEntity
    {
        /// <summary>
        /// Stores the string constructor's argument; the parameterless constructor leaves it null.
        /// </summary>
        private string strConnection;
        //constructor
        public FotoProducto()
        {

        }


        
        public FotoProducto(string strConnection) : base(strConnection)
        {
            this.strConnection = strConnection;
        }

//---------------------- - METODOS IMPLEMENTADOS PARA CUALQUIERA TABLA------------------------------------
        public List<Entidades.Base.FotoProducto> listAll(params Enum[] Relations)
        {
            // Columns are listed explicitly, so this order, not the table's, fixes positions 0 to
            // 4 read by LoadObjects.
            string consultastr = "SELECT fp.id,fp.IdProducto,fp.Foto,fp.Descripcion,fp.Estado  ";
            consultastr += "FROM tblfotoproducto fp inner join tblproductos p on p.IdProducto = fp.IdProducto where p.estado in (1,10)";
          
            return SqlList<Entidades.Base.FotoProducto>(consultastr);
        }

    
        protected override T LoadObjects<T>(MySql.Data.MySqlClient.MySqlDataReader DR)
        {
            // id at position 0 has no null check; the other four keep their defaults when NULL.
            Entidades.Base.FotoProducto BEobj = new Entidades.Base.FotoProducto();
            //  Cargando  objeto
            BEobj.id = DR.GetString(0);
            if (!(DR.IsDBNull(1)))
                BEobj.idProducto = DR.GetString(1);
            if (!(DR.IsDBNull(2)))
                BEobj.foto = DR.GetString(2);
            if (!(DR.IsDBNull(3)))
                BEobj.descripcion = DR.GetString(3);
            if (!(DR.IsDBNull(4)))
                BEobj.estado = DR.GetInt64(4);
 
            return (T)(object)BEobj;
        }

       
    }
}
