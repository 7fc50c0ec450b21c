/*
 * Reads, inserts and updates branch rows through stored procedures on the configured database.
 * Each public method creates its own connection and command from the provider factory, binds
 * branch fields as named parameters, executes the procedure and parses its rows before the using
 * blocks close everything. A branch is tied to a company, so the company id travels as p_txt1 on
 * insert and update. No data is held between calls; connection string and provider name are reread
 * from configuration each time they are used.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

using Open.Models.Entities;

namespace Open.Data.LMYSQL
{
    public class DAOsucursales
    {
        /// <summary>
        /// Fetched from the configuration entry by key on each access; if the entry is missing,
        /// this throws NullReferenceException.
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
        /// Looked up again on each access from the configured provider name, so all ADO.NET objects
        /// a method creates come from one provider.
        /// </summary>
        public static DbProviderFactory dpf
        {
            get { return DbProviderFactories.GetFactory(Provider); }
        }
        /// <summary>
        /// Runs the named procedure without reading rows and returns how many rows it affected.
        /// Exceptions pass through unchanged once the connection has been disposed.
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
        /// Sends the branch name as a filter to the totals procedure and rebuilds the object from
        /// the filter, record and page totals. Several rows leave only the last one's values. No
        /// rows hand back the same object that was passed in.
        /// </summary>
        public sucursal obtSucursalesT(sucursal _objSucursal)
        {
            string sSPN = "wCAT_obtSucursalesT";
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
                    dbp.Value = _objSucursal.SNombre;//txt0
                    dbp.ParameterName = "p_txt0";
                    cmd.Parameters.Add(dbp);
                    cn.Open();
                    using (DbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            // Example: filtrostotales 1, registrostotales 8 and paginastotales 1
                            // give sucursal(1, 8, 1). An empty or non-numeric value makes
                            // int.Parse throw FormatException.
                            _objSucursal = new sucursal(int.Parse(rdr["filtrostotales"].ToString()), int.Parse(rdr["registrostotales"].ToString()), int.Parse(rdr["paginastotales"].ToString()));
                        }
                    }
                }
            }
            return _objSucursal;
        }
        /// <summary>
        /// Inserts a branch with its name and owning company id. It returns the "id" of the last
        /// row the procedure yields, as a short, or 0 if it yields none. Ids above 32767 raise
        /// OverflowException.
        /// </summary>
        public short insSucursales(sucursal _objSucursal)
        {
            string sSPN = "wCAT_insSucursales";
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
                    dbp.Value = _objSucursal.SNombre;//txt0
                    dbp.ParameterName = "p_txt0";
                    cmd.Parameters.Add(dbp);

                    // The owning company's id, bound under the name p_txt1 that the insert
                    // procedure expects.
                    dbp = dpf.CreateParameter();
                    dbp.Value = _objSucursal.IIdEmpresa;//txt1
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
        /// Updates the branch identified by IIdSucursal. The parameters are the name, the company
        /// id and the id, matched to the procedure by name rather than by position.
        /// </summary>
        public short modSucursales(sucursal _objSucursal)
        {
            string sSPN = "wCAT_modSucursales";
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
                    dbp.Value = _objSucursal.SNombre;//txt0
                    dbp.ParameterName = "p_txt0";
                    cmd.Parameters.Add(dbp);

                    dbp = dpf.CreateParameter();
                    dbp.Value = _objSucursal.IIdEmpresa;//txt1
                    dbp.ParameterName = "p_txt1";
                    cmd.Parameters.Add(dbp);

                    dbp = dpf.CreateParameter();
                    dbp.Value = _objSucursal.IIdSucursal;
                    dbp.ParameterName = "p_id";
                    cmd.Parameters.Add(dbp);

                    #endregion

                    // Opened last so the command is complete before execution. The reader loop
                    // keeps the last "id" value, and sSalida stays 0 when no row is read.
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
