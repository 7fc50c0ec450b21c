/*
 * Forwards each categoria entity to the same-named method of a data-access object and returns its
 * result unchanged, with no checks of its own.
 */
using Open.Data.LMYSQL;
using Open.Models.Entities;


namespace Open.Models.LBusiness
{
    public class HandlerCategorias
    {
        /// <summary>
        /// Each handler builds its own instance when it is constructed.
        /// </summary>
        DAOcategorias Data_Categorias = new DAOcategorias();
        public categoria obtCategoriasT(categoria _objCategoria) { return Data_Categorias.obtCategoriasT(_objCategoria); }

        public short insCategorias(categoria _objCategoria) { return Data_Categorias.insCategorias(_objCategoria); }

        public short modCategorias(categoria _objCategoria) { return Data_Categorias.modCategorias(_objCategoria); }
    }
}
