/*
 * Passes each sucursal entity to the same-named method of a data-access object and returns its
 * result as is, without checks.
 */
using Open.Data.LMYSQL;
using Open.Models.Entities;

namespace Open.Models.LBusiness
{
    public class HandlerSucursales
    {
        /// <summary>
        /// Each handler builds its own instance when it is constructed.
        /// </summary>
        DAOsucursales Data_Sucursales = new DAOsucursales();
        public sucursal obtSucursalesT(sucursal _objSucursal) { return Data_Sucursales.obtSucursalesT(_objSucursal); }

        public short insSucursales(sucursal _objSucursal) { return Data_Sucursales.insSucursales(_objSucursal); }

        public short modSucursales(sucursal _objSucursal) { return Data_Sucursales.modSucursales(_objSucursal); }
    }
}
