/*
 * Exercises the insert, rename and count calls of the three handlers against a live database. The
 * tests check returned ids, the zero returned for an id no row has, the provider exception when a
 * parent is missing, and the filtered, total and page counts. Names come from fresh GUIDs so that
 * tests sharing the database do not match each other's rows. NuevaCategoria and NuevaEmpresa build
 * the parent rows that companies and branches need. The static constructor registers the provider
 * before any instance creates its handlers.
 */
using System;
using System.Data.Common;

using MySqlConnector;

using Open.Models.Entities;
using Open.Models.LBusiness;

using Xunit;

namespace Open.Tests
{
    /// <summary>
    /// The nine Handler calls against the MariaDB that db.sh starts. The database is shared, so
    /// each test makes its own unique names and asserts on them, not on fixed table totals.
    /// </summary>
    public class HandlerTests
    {
        /// <summary>
        /// Runs once, before the first instance is built and its field initializers create the
        /// handlers, so every test finds the provider registered.
        /// </summary>
        static HandlerTests()
        {
            DbProviderFactories.RegisterFactory("MySqlConnector", MySqlConnectorFactory.Instance);
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own handlers.
        /// </summary>
        HandlerCategorias hCategorias = new HandlerCategorias();
        HandlerEmpresas hEmpresas = new HandlerEmpresas();
        HandlerSucursales hSucursales = new HandlerSucursales();

        private static string Nombre()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each name is unique and
            // carries no separators.
            return Guid.NewGuid().ToString("N");
        }

        private short NuevaCategoria()
        {
            return hCategorias.insCategorias(new categoria(Nombre()));
        }

        private short NuevaEmpresa()
        {
            // Inserts a fresh category first so the company has an existing parent.
            return hEmpresas.insEmpresas(new empresa(Nombre(), 0, NuevaCategoria()));
        }

        [Fact]
        public void obtCategoriasT_CountsTheNameFilter()
        {
            string sClave = Nombre();
            // One name has the key at the start and one at the end, and both must be counted, so
            // the filter matches the key anywhere in the name.
            hCategorias.insCategorias(new categoria(sClave + "a"));
            hCategorias.insCategorias(new categoria("b" + sClave));
            // This random name lacks the key, so it counts toward the total but not toward the
            // filtered count.
            hCategorias.insCategorias(new categoria(Nombre()));

            categoria oTotales = hCategorias.obtCategoriasT(new categoria(sClave));

            Assert.Equal(2, oTotales.IFiltrosTotales);
            // Other tests add rows to the same table, so only a lower bound on the total is
            // stable.
            Assert.True(oTotales.IResgristrosTotales >= 3);
            // Two matches fit on a single page.
            Assert.Equal(1, oTotales.IPaginasTotales);
        }

        [Fact]
        public void insCategorias_ReturnsNewIds()
        {
            short iPrimero = NuevaCategoria();
            short iSegundo = NuevaCategoria();

            Assert.True(iPrimero > 0);
            // Holds only while the database hands out ids in increasing order.
            Assert.True(iSegundo > iPrimero);
        }

        [Fact]
        public void modCategorias_RenamesTheRow()
        {
            string sAntes = Nombre(), sDespues = Nombre();
            short iId = hCategorias.insCategorias(new categoria(sAntes));

            // The rename returns the id of the row it changed, then the old name matches nothing
            // and the new name matches exactly one row.
            Assert.Equal(iId, hCategorias.modCategorias(new categoria(sDespues, iId)));
            Assert.Equal(0, hCategorias.obtCategoriasT(new categoria(sAntes)).IFiltrosTotales);
            Assert.Equal(1, hCategorias.obtCategoriasT(new categoria(sDespues)).IFiltrosTotales);
        }

        [Fact]
        public void obtEmpresasT_CountsTheNameFilter()
        {
            string sClave = Nombre();
            short iIdCategoria = NuevaCategoria();
            hEmpresas.insEmpresas(new empresa(sClave + "a", 0, iIdCategoria));
            hEmpresas.insEmpresas(new empresa("b" + sClave, 0, iIdCategoria));
            hEmpresas.insEmpresas(new empresa(Nombre(), 0, iIdCategoria));

            empresa oTotales = hEmpresas.obtEmpresasT(new empresa(sClave));

            Assert.Equal(2, oTotales.IFiltrosTotales);
            Assert.True(oTotales.IResgristrosTotales >= 3);
            Assert.Equal(1, oTotales.IPaginasTotales);
        }

        [Fact]
        public void insEmpresas_ReturnsNewIds()
        {
            short iPrimero = NuevaEmpresa();
            short iSegundo = NuevaEmpresa();

            Assert.True(iPrimero > 0);
            Assert.True(iSegundo > iPrimero);
        }

        [Fact]
        public void modEmpresas_RenamesTheRow()
        {
            string sAntes = Nombre(), sDespues = Nombre();
            short iIdCategoria = NuevaCategoria();
            short iId = hEmpresas.insEmpresas(new empresa(sAntes, 0, iIdCategoria));

            // Also passes a different category; the test checks only the name.
            Assert.Equal(iId, hEmpresas.modEmpresas(new empresa(sDespues, iId, NuevaCategoria())));
            Assert.Equal(0, hEmpresas.obtEmpresasT(new empresa(sAntes)).IFiltrosTotales);
            Assert.Equal(1, hEmpresas.obtEmpresasT(new empresa(sDespues)).IFiltrosTotales);
        }

        [Fact]
        public void obtSucursalesT_CountsTheNameFilter()
        {
            string sClave = Nombre();
            short iIdEmpresa = NuevaEmpresa();
            hSucursales.insSucursales(new sucursal(sClave + "a", iIdEmpresa, 0));
            hSucursales.insSucursales(new sucursal("b" + sClave, iIdEmpresa, 0));
            hSucursales.insSucursales(new sucursal(Nombre(), iIdEmpresa, 0));

            sucursal oTotales = hSucursales.obtSucursalesT(new sucursal(sClave));

            Assert.Equal(2, oTotales.IFiltrosTotales);
            Assert.True(oTotales.IResgristrosTotales >= 3);
            Assert.Equal(1, oTotales.IPaginasTotales);
        }

        [Fact]
        public void insSucursales_ReturnsNewIds()
        {
            short iIdEmpresa = NuevaEmpresa();
            short iPrimero = hSucursales.insSucursales(new sucursal(Nombre(), iIdEmpresa, 0));
            short iSegundo = hSucursales.insSucursales(new sucursal(Nombre(), iIdEmpresa, 0));

            Assert.True(iPrimero > 0);
            Assert.True(iSegundo > iPrimero);
        }

        [Fact]
        public void modSucursales_RenamesTheRow()
        {
            string sAntes = Nombre(), sDespues = Nombre();
            short iId = hSucursales.insSucursales(new sucursal(sAntes, NuevaEmpresa(), 0));

            // The rename also passes a different company id; only the name is checked.
            Assert.Equal(iId, hSucursales.modSucursales(new sucursal(sDespues, NuevaEmpresa(), iId)));
            Assert.Equal(0, hSucursales.obtSucursalesT(new sucursal(sAntes)).IFiltrosTotales);
            Assert.Equal(1, hSucursales.obtSucursalesT(new sucursal(sDespues)).IFiltrosTotales);
        }

        [Fact]
        public void mod_OfAnIdThatNoRowHas_ReturnsZero()
        {
            short iIdEmpresa = NuevaEmpresa();

            // An id of -1 matches no row, and the handlers report this by returning 0 rather than
            // throwing.
            Assert.Equal(0, hCategorias.modCategorias(new categoria(Nombre(), -1)));
            Assert.Equal(0, hEmpresas.modEmpresas(new empresa(Nombre(), -1, NuevaCategoria())));
            Assert.Equal(0, hSucursales.modSucursales(new sucursal(Nombre(), iIdEmpresa, -1)));
        }

        [Fact]
        public void ins_UnderAParentThatDoesNotExist_ThrowsTheProvidersException()
        {
            // A parent id of -1 fails in the database, and the provider's MySqlException reaches
            // the caller unwrapped.
            Assert.Throws<MySqlException>(() => hEmpresas.insEmpresas(new empresa(Nombre(), 0, -1)));
            Assert.Throws<MySqlException>(() => hSucursales.insSucursales(new sucursal(Nombre(), -1, 0)));
        }

        [Fact]
        public void obtT_RoundsPagesUp_AndAFilterThatMatchesNothingStillCountsEveryRow()
        {
            string sClave = Nombre();
            // Eleven names share the key as a prefix followed by 0 to 10.
            for (int i = 0; i < 11; i++)
            {
                hCategorias.insCategorias(new categoria(sClave + i));
            }

            categoria oTotales = hCategorias.obtCategoriasT(new categoria(sClave));
            Assert.Equal(11, oTotales.IFiltrosTotales);
            // Eleven matches give two pages, so a partly filled last page still counts.
            Assert.Equal(2, oTotales.IPaginasTotales);

            categoria oNinguno = hCategorias.obtCategoriasT(new categoria(Nombre()));
            Assert.Equal(0, oNinguno.IFiltrosTotales);
            // No matches give zero pages, not one empty page.
            Assert.Equal(0, oNinguno.IPaginasTotales);
            // The total ignores the filter and still counts every row, at least the eleven added
            // above.
            Assert.True(oNinguno.IResgristrosTotales >= 11);
        }
    }
}
