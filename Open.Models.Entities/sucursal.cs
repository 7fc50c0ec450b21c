/*
 * Holds a name, its own short id, the short id and name of an empresa, and three integer counts,
 * all in get/set properties over private fields without checks. No constructor sets SEmpresa, and
 * nothing keeps it in step with IIdEmpresa. Fields a constructor skips keep null or 0.
 */
namespace Open.Models.Entities
{
   public  class sucursal
   {
        private short _iIdSucursal;

        public short IIdSucursal
        {
            get { return _iIdSucursal; }
            set { _iIdSucursal = value; }
        }
        private short _iIdEmpresa;

        public short IIdEmpresa
        {
            get { return _iIdEmpresa; }
            set { _iIdEmpresa = value; }
        }

        private string _sNombre;

        public string SNombre
        {
            get { return _sNombre; }
            set { _sNombre = value; }
        }

        private string _sEmpresa;

        public string SEmpresa
        {
            get { return _sEmpresa; }
            set { _sEmpresa = value; }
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

        public sucursal() { }

        public sucursal(string sNombre)
        {
            SNombre = sNombre;
        }

        /// <summary>
        /// Takes the counts in the order filtros, registros, paginas, which differs from the field
        /// order; all three are int, so a swapped pair compiles silently.
        /// </summary>
        public sucursal(int iFiltrosTotales, int iResgistrosTotales, int iPaginasTotales)
        {
            IFiltrosTotales = iFiltrosTotales;
            IResgristrosTotales = iResgistrosTotales;
            IPaginasTotales = iPaginasTotales;
        }

        /// <summary>
        /// Takes the empresa id before the sucursal id, the reverse of the field order; both are
        /// short, so a swap compiles and stores crossed ids.
        /// </summary>
        public sucursal(string sNombre, short iIdEmpresa, short iIdSucursal)
        {
            SNombre = sNombre;
            IIdEmpresa = iIdEmpresa;
            IIdSucursal = iIdSucursal;
        }
    }
}
