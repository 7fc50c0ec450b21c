/*
 * Reads, inserts and updates company rows through stored procedures, using the same
 * configuration-driven connection pattern as the category and branch data classes. Every public
 * method opens a fresh connection, binds the company's fields as named parameters, and reads the
 * procedure's rows inside nested using blocks so everything is disposed on return. A company
 * carries a category id, which is passed as a second parameter on insert and update. Nothing is
 * cached; each property access rereads configuration.
 */
using System;
using System.Collections.Generic;

using System.Configuration;
using System.Data;
using System.Data.Common;

using Open.Models.Entities;


namespace Open.Data.LMYSQL
{
    public class DAOempresas
    {
        /// <summary>
        /// Read from configuration under a fixed key on each access; a missing entry makes the
        /// indexer return null and this getter throw NullReferenceException.
        /// </summary>
        public static string sCadenaDeConexion
        {
            get { return ConfigurationManager.ConnectionStrings["open_hackConnectionString"].ConnectionString; }
        }
        public static string Provider
        {
            get { return ConfigurationManager.ConnectionStrings["open_hackConnectionString"].ProviderName; }
        }
        /// <summary>
        /// A new lookup by provider name happens on every access. Objects created through it in one
        /// method share that provider.
        /// </summary>
        public static DbProviderFactory dpf
        {
            get { return DbProviderFactories.GetFactory(Provider); }
        }
        /// <summary>
        /// Binds the supplied parameters, opens the connection and returns the affected-row count.
        /// The catch only rethrows, so callers see the original exception after disposal.
        /// </summary>
        private static int ejecutaSP(string StoredProcedure, List<DbParameter> Parametros)
        {
            try
            {
                using (DbConnection cn = dpf.CreateConnection())
                {
                    cn.ConnectionString = sCadenaDeConexion;
                    using (DbCommand cmd = dpf.CreateCommand())
                    {
                        cmd.Connection = cn;
                        cmd.CommandText = StoredProcedure;
                        cmd.CommandType = CommandType.StoredProcedure;
                        foreach (DbParameter dbp in Parametros)
                        {
                            cmd.Parameters.Add(dbp);
                        }
                        cn.Open();
                        return cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally { }
        }
        /// <summary>
        /// Asks the totals procedure for counts matching the company name. Each row read replaces
        /// the object with one built from the three integer columns, so only the last row survives.
        /// With zero rows the argument itself is returned.
        /// </summary>
        public empresa obtEmpresasT(empresa _objEmpresa)
        {
            string sSPN = "wCAT_obtEmpresasT";
            using (DbConnection cn = dpf.CreateConnection())
            {
                cn.ConnectionString = sCadenaDeConexion;
                using (DbCommand cmd = dpf.CreateCommand())
                {
                    cmd.Connection = cn;
                    cmd.CommandText = sSPN;
                    cmd.CommandType = CommandType.StoredProcedure;
                    DbParameter dbp;
                    dbp = dpf.CreateParameter();
                    dbp.Value = _objEmpresa.SNombre;//txt0
                    dbp.ParameterName = "p_txt0";
                    cmd.Parameters.Add(dbp);
                    cn.Open();
                    using (DbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            // Example: columns 2, 120 and 12 give empresa(2, 120, 12). A null
                            // column parses an empty string and throws FormatException.
                            _objEmpresa = new empresa(int.Parse(rdr["filtrostotales"].ToString()), int.Parse(rdr["registrostotales"].ToString()), int.Parse(rdr["paginastotales"].ToString()));
                        }
                    }
                }
            }
            return _objEmpresa;
        }
        /// <summary>
        /// Inserts a company with its name as p_txt0 and its category id as p_txt1. The procedure
        /// is read as a result set, and the last "id" value becomes the return value. The method
        /// returns 0 if there is no row and throws OverflowException past 32767.
        /// </summary>
        public short insEmpresas(empresa _objEmpresa)
        {
            string sSPN = "wCAT_insEmpresas";
            short sSalida = 0;
            using (DbConnection cn = dpf.CreateConnection())
            {
                cn.ConnectionString = sCadenaDeConexion;
                using (DbCommand cmd = dpf.CreateCommand())
                {
                    cmd.Connection = cn;
                    cmd.CommandText = sSPN;
                    cmd.CommandType = CommandType.StoredProcedure;

                    DbParameter dbp;

                    #region Parametros
                    dbp = dpf.CreateParameter();
                    dbp.Value = _objEmpresa.SNombre;//txt0
                    dbp.ParameterName = "p_txt0";
                    cmd.Parameters.Add(dbp);

                    // Although named p_txt1 like a text slot, this carries the numeric category
                    // id; the name must match the procedure's declared parameter.
                    dbp = dpf.CreateParameter();
                    dbp.Value = _objEmpresa.IIdCategoria;//txt1
                    dbp.ParameterName = "p_txt1";
                    cmd.Parameters.Add(dbp);

                    #endregion

                    cn.Open();
                    using (DbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            sSalida = short.Parse(rdr["id"].ToString());
                        }
                    }
                }
                return sSalida;
            }
        }
        /// <summary>
        /// Updates the company identified by IIdEmpresa, passed last as p_id, with the new name and
        /// category id. The returned short follows the same last-row-or-zero rule as insEmpresas.
        /// </summary>
        public short modEmpresas(empresa _objEmpresa)
        {
            string sSPN = "wCAT_modEmpresas";
            short sSalida = 0;
            using (DbConnection cn = dpf.CreateConnection())
            {
                cn.ConnectionString = sCadenaDeConexion;
                using (DbCommand cmd = dpf.CreateCommand())
                {
                    cmd.Connection = cn;
                    cmd.CommandText = sSPN;
                    cmd.CommandType = CommandType.StoredProcedure;

                    DbParameter dbp;

                    #region Parametros
                    dbp = dpf.CreateParameter();
                    dbp.Value = _objEmpresa.SNombre;//txt0
                    dbp.ParameterName = "p_txt0";
                    cmd.Parameters.Add(dbp);

                    dbp = dpf.CreateParameter();
                    dbp.Value = _objEmpresa.IIdCategoria;//txt1
                    dbp.ParameterName = "p_txt1";
                    cmd.Parameters.Add(dbp);

                    dbp = dpf.CreateParameter();
                    dbp.Value = _objEmpresa.IIdEmpresa;
                    dbp.ParameterName = "p_id";
                    cmd.Parameters.Add(dbp);

                    #endregion

                    cn.Open();
                    using (DbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            sSalida = short.Parse(rdr["id"].ToString());
                        }
                    }
                }
                return sSalida;
            }
        }
    }
}
