/*
 * Holds a name, its own short id, the short id and name of a categoria, and three integer counts,
 * all in get/set properties over private fields with no checks. Nothing keeps IIdCategoria and
 * SCategoria in step, and no constructor sets SCategoria, so it stays null until assigned. Fields
 * a constructor skips keep null or 0.
 */
namespace Open.Models.Entities
{
   public  class empresa
    {
        private short _iIdEmpresa;

        public short IIdEmpresa
        {
            get { return _iIdEmpresa; }
            set { _iIdEmpresa = value; }
        }
        private short _iIdCategoria;

        public short IIdCategoria
        {
            get { return _iIdCategoria; }
            set { _iIdCategoria = value; }
        }

        
        private string _sNombre;

        public string SNombre
        {
            get { return _sNombre; }
            set { _sNombre = value; }
        }

        private string _sCategoria;

        public string SCategoria
        {
            get { return _sCategoria; }
            set { _sCategoria = value; }
        }

               

        private int _iResgristrosTotales;

        public int IResgristrosTotales
        {
            get { return _iResgristrosTotales; }
            set { _iResgristrosTotales = value; }
        }

        private int _iFiltrosTotales;

        public int IFiltrosTotales
        {
            get { return _iFiltrosTotales; }
            set { _iFiltrosTotales = value; }
        }

        private int _iPaginasTotales;

        public int IPaginasTotales
        {
            get { return _iPaginasTotales; }
            set { _iPaginasTotales = value; }
        }


        public empresa() { }

        public empresa(string sNombre)
        {
            SNombre = sNombre;
        }

        /// <summary>
        /// Takes the filter count first and the record count second, opposite to the field order;
        /// all three are int, so a swap compiles silently.
        /// </summary>
        public empresa(int iFiltrosTotales, int iResgistrosTotales, int iPaginasTotales)
        {
            IFiltrosTotales = iFiltrosTotales;
            IResgristrosTotales = iResgistrosTotales;
            IPaginasTotales = iPaginasTotales;
        }

        /// <summary>
        /// Takes the empresa id first and then the categoria id; both are short, so swapped
        /// arguments compile and store crossed ids.
        /// </summary>
        public empresa(string sNombre, short iIdEmpresa, short iIdCategoria)
        {
            SNombre = sNombre;
            IIdEmpresa = iIdEmpresa;
            IIdCategoria = iIdCategoria;
        }
    }
}
