/*
 * Reads, inserts and updates category rows through stored procedures on a database whose
 * connection string and provider name come from application configuration. Each public method
 * builds its own connection and command from the provider factory, binds the category name (and,
 * for updates, the id) as named parameters, opens the connection and reads the procedure's result
 * set. No state is kept between calls: the static properties reread configuration on every access,
 * and the using blocks dispose the reader, command and connection before each method returns.
 */
using System;
using System.Collections.Generic;

using System.Configuration;
using System.Data;
using System.Data.Common;

using Open.Models.Entities;

namespace Open.Data.LMYSQL
{
    public class DAOcategorias
    {
        /// <summary>
        /// Looked up by the fixed key on every read; if that key is absent, the indexer yields null
        /// and this getter throws NullReferenceException.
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
        /// Resolved again on each access from the configured provider name. Connections, commands
        /// and parameters are all created through it, so they belong to the same provider.
        /// </summary>
        public static DbProviderFactory dpf
        {
            get { return DbProviderFactories.GetFactory(Provider); }
        }
        /// <summary>
        /// Runs a procedure that returns no rows and gives back the affected-row count from
        /// ExecuteNonQuery. Any exception is rethrown unchanged after the using blocks have closed
        /// the command and connection.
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
                        // Opened only after the command is fully built, because ExecuteNonQuery
                        // needs an open connection.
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
        /// Sends the name filter to the totals procedure and builds a new category from three
        /// integer columns. If several rows come back, each replaces the previous object, so the
        /// last row wins. If none come back, the caller's own object is returned unchanged.
        /// </summary>
        public categoria obtCategoriasT(categoria _objCategoria)
        {
            string sSPN = "wCAT_obtCategoriasT";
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
                    dbp.Value = _objCategoria.SNombre;//txt0
                    dbp.ParameterName = "p_txt0";
                    cmd.Parameters.Add(dbp);
                    cn.Open();
                    using (DbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            // Example: a row with filtrostotales 3, registrostotales 42 and
                            // paginastotales 5 becomes categoria(3, 42, 5). A DBNull column turns
                            // into an empty string, and int.Parse then throws FormatException.
                            _objCategoria = new categoria(int.Parse(rdr["filtrostotales"].ToString()), int.Parse(rdr["registrostotales"].ToString()), int.Parse(rdr["paginastotales"].ToString()));
                        }
                    }
                }
            }
            return _objCategoria;
        }
        /// <summary>
        /// Inserts a category given only its name. It returns the "id" column of the last row read,
        /// parsed as a short, and stays 0 when no row is returned. An id above 32767 makes
        /// short.Parse throw OverflowException.
        /// </summary>
        public short insCategorias(categoria _objCategoria)
        {
            string sSPN = "wCAT_insCategorias";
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
                    dbp.Value = _objCategoria.SNombre;//txt0
                    dbp.ParameterName = "p_txt0";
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
        /// Updates the category identified by IIdCategoria, sending the new name as p_txt0 and the
        /// id as p_id. The result follows the insCategorias rule: the last "id" read, or 0.
        /// </summary>
        public short modCategorias(categoria _objCategoria)
        {
            string sSPN = "wCAT_modCategorias";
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
                    dbp.Value = _objCategoria.SNombre;//txt0
                    dbp.ParameterName = "p_txt0";
                    cmd.Parameters.Add(dbp);

                    dbp = dpf.CreateParameter();
                    dbp.Value = _objCategoria.IIdCategoria;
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
