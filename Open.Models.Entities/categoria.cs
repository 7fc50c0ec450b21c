/*
 * Holds a name, a short id and three integer counts in get/set properties backed by private
 * fields, and stores any value as given without checks. Each constructor fills a different subset
 * of these, and anything it leaves out keeps its default: null for the name and 0 for the numbers.
 */
namespace Open.Models.Entities
{
   public  class categoria
   {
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

        public categoria() { }

        public categoria(string sNombre)
        {
            SNombre = sNombre;
        }

        /// <summary>
        /// Takes the filter count first and the record count second, the reverse of the field order
        /// above; all three are int, so swapped arguments still compile.
        /// </summary>
        public categoria(int iFiltrosTotales, int iResgistrosTotales, int iPaginasTotales)
        {
            IFiltrosTotales = iFiltrosTotales;
            IResgristrosTotales = iResgistrosTotales;
            IPaginasTotales = iPaginasTotales;
        }

        public categoria(string sNombre, short iIdCategoria)
        {
            SNombre = sNombre;
            IIdCategoria = iIdCategoria;
        }
    }
}
