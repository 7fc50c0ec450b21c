/*
 * Runs the three handlers in a chain from the command line: the id returned when the category is
 * inserted becomes the company's parent, the company's id becomes the branch's parent, and the
 * same ids then pick the rows to rename. The provider factory has to be registered before the
 * first handler call. Returns 1 when fewer than three arguments are given and 0 after the last
 * count is printed.
 */
using System;
using System.Data.Common;

using MySqlConnector;

using Open.Models.Entities;
using Open.Models.LBusiness;

namespace Open.Example
{
    /// <summary>
    /// Adds a category, a company under it and a branch of that company, renames each to its name
    /// in upper case, then prints the counts for each name.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            // Exits before any database work, so nothing is inserted on bad input.
            if (args.Length < 3)
            {
                Console.WriteLine("usage: Example <category> <company> <branch>");
                return 1;
            }
            // On .NET no machine.config registers providers, so the program registers the one
            // that App.config names.
            DbProviderFactories.RegisterFactory("MySqlConnector", MySqlConnectorFactory.Instance);
            HandlerCategorias hCategorias = new HandlerCategorias();
            HandlerEmpresas hEmpresas = new HandlerEmpresas();
            HandlerSucursales hSucursales = new HandlerSucursales();

            // The returned id is the only link to the new row; the steps below pass it on as a
            // parent and as the row to rename.
            short iIdCategoria = hCategorias.insCategorias(new categoria(args[0]));
            Console.WriteLine("insCategorias: " + iIdCategoria);
            // The 0 fills the company-id slot, which the insert does not use as a key; the third
            // argument ties the company to the category just made.
            short iIdEmpresa = hEmpresas.insEmpresas(new empresa(args[1], 0, iIdCategoria));
            Console.WriteLine("insEmpresas: " + iIdEmpresa);
            // Here the company id is the parent and the trailing 0 fills the branch-id slot.
            short iIdSucursal = hSucursales.insSucursales(new sucursal(args[2], iIdEmpresa, 0));
            Console.WriteLine("insSucursales: " + iIdSucursal);

            // Renames by the ids returned above and prints what the handler returns.
            Console.WriteLine("modCategorias: " + hCategorias.modCategorias(new categoria(args[0].ToUpper(), iIdCategoria)));
            Console.WriteLine("modEmpresas: " + hEmpresas.modEmpresas(new empresa(args[1].ToUpper(), iIdEmpresa, iIdCategoria)));
            Console.WriteLine("modSucursales: " + hSucursales.modSucursales(new sucursal(args[2].ToUpper(), iIdEmpresa, iIdSucursal)));

            // Counts against the upper-case name, which is the name the row now has.
            categoria oCategorias = hCategorias.obtCategoriasT(new categoria(args[0].ToUpper()));
            Console.WriteLine("obtCategoriasT: " + oCategorias.IFiltrosTotales + " filtered, " + oCategorias.IResgristrosTotales + " total, " + oCategorias.IPaginasTotales + " pages");
            empresa oEmpresas = hEmpresas.obtEmpresasT(new empresa(args[1].ToUpper()));
            Console.WriteLine("obtEmpresasT: " + oEmpresas.IFiltrosTotales + " filtered, " + oEmpresas.IResgristrosTotales + " total, " + oEmpresas.IPaginasTotales + " pages");
            sucursal oSucursales = hSucursales.obtSucursalesT(new sucursal(args[2].ToUpper()));
            Console.WriteLine("obtSucursalesT: " + oSucursales.IFiltrosTotales + " filtered, " + oSucursales.IResgristrosTotales + " total, " + oSucursales.IPaginasTotales + " pages");
            return 0;
        }
    }
}
