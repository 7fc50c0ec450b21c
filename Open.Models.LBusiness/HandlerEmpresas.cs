/*
 * Passes each empresa entity to the same-named method of a data-access object and returns that
 * result unchanged, adding no checks.
 */
using Open.Data.LMYSQL;
using Open.Models.Entities;

namespace Open.Models.LBusiness
{
    public class HandlerEmpresas
    {
        DAOempresas Data_Empresas = new DAOempresas();
        public empresa obtEmpresasT(empresa _objEmpresa) { return Data_Empresas.obtEmpresasT(_objEmpresa); }

        public short insEmpresas(empresa _objEmpresa) { return Data_Empresas.insEmpresas(_objEmpresa); }

        public short modEmpresas(empresa _objEmpresa) { return Data_Empresas.modEmpresas(_objEmpresa); }
    }
}
