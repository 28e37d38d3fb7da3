/*
 * Stores and reads the addresses of a record in the company database, and keeps the street-type
 * catalogue in the common database. Writes go through parametrosDireccion, which gives one
 * parameter for each column in COLUMNAS. Both crearDireccion and actualizarDireccion finish with
 * quitarPrincipal, so saving an address as principal unsets any other principal address with the
 * same icod and tipo. Reads map rows back through parsearDireccion, which turns a null tipo into 0
 * and a null principal into false. The connection string is resolved on every call from instancia
 * and numEmpresa, so no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.DireccionesDao
{
    /// <summary>
    /// Addresses of a record (table direcciones): each row belongs to the record icod of the kind
    /// given by tipo, and at most one of them is the principal one. Street types (tipoVia) live in
    /// the common database.
    /// </summary>
    public class DireccionesDaoSqlServer
    {
        /// <summary>
        /// The column list and the placeholder list are paired by position. A column added to one
        /// must go into the other at the same place and also get a parameter in
        /// parametrosDireccion. id is left out because the table generates it.
        /// </summary>
        const string COLUMNAS = "icod, tipo, principal, tipovia, nombrevia, numero, bloque, escalera, piso, letra, codigopostal, poblacion, provincia, pais";
        const string VALORES = "@icod, @tipo, @principal, @tipovia, @nombrevia, @numero, @bloque, @escalera, @piso, @letra, @codigopostal, @poblacion, @provincia, @pais";

        /// <summary>
        /// Builds one parameter for each placeholder in VALORES, with matching names, and sends
        /// tipo as the integer value of the enum. actualizarDireccion reuses this list and adds id
        /// for its WHERE clause.
        /// </summary>
        static List<Parametro> parametrosDireccion(direccion direccion)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icod", direccion.icod));
            parametros.Add(new Parametro(DbType.Int32, "tipo", (int)direccion.tipo));
            parametros.Add(new Parametro(DbType.Boolean, "principal", direccion.principal));
            parametros.Add(new Parametro(DbType.String, "tipovia", direccion.tipoVia));
            parametros.Add(new Parametro(DbType.String, "nombrevia", direccion.nombreVia));
            parametros.Add(new Parametro(DbType.String, "numero", direccion.numero));
            parametros.Add(new Parametro(DbType.String, "bloque", direccion.bloque));
            parametros.Add(new Parametro(DbType.String, "escalera", direccion.escalera));
            parametros.Add(new Parametro(DbType.String, "piso", direccion.piso));
            parametros.Add(new Parametro(DbType.String, "letra", direccion.letra));
            parametros.Add(new Parametro(DbType.String, "codigopostal", direccion.codigoPostal));
            parametros.Add(new Parametro(DbType.String, "poblacion", direccion.poblacion));
            parametros.Add(new Parametro(DbType.String, "provincia", direccion.provincia));
            parametros.Add(new Parametro(DbType.String, "pais", direccion.pais));
            return parametros;
        }

        /// <summary>
        /// A new principal address takes the place of the record's previous principal one.
        /// </summary>
        static void quitarPrincipal(string conexion, direccion direccion)
        {
            // There is nothing to clear when the saved address is not principal. Other addresses
            // keep their flag, so a record can end up with no principal address.
            if (!direccion.principal) return;
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icod", direccion.icod));
            parametros.Add(new Parametro(DbType.Int32, "tipo", (int)direccion.tipo));
            parametros.Add(new Parametro(DbType.Int32, "id", direccion.id));
            // Clears the flag on the record's other principal addresses of the same kind, and id
            // <> @id spares the row just saved. For example, saving address 12 as principal for
            // icod 5 and tipo 1 unsets address 7 if it was principal for icod 5 and tipo 1.
            // Principal rows of other records or other kinds are not touched.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion,
                " UPDATE direcciones SET principal = 0 WHERE icod = @icod AND tipo = @tipo AND id <> @id AND principal = 1 ", parametros);
        }

        public int crearDireccion(string instancia, int numEmpresa, direccion direccion)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            // The INSERT and SCOPE_IDENTITY() run in one batch, so the output parameter receives
            // the identity created by this insert and not one from another scope.
            string consulta = " INSERT INTO direcciones (" + COLUMNAS + ") VALUES (" + VALORES + ") SET @idRetorno = SCOPE_IDENTITY()";

            // This output parameter is read after the write to learn the new row's id; its Value
            // starts at 0.
            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, consulta, parametrosDireccion(direccion), idRetorno);
            // The id must be set before quitarPrincipal runs, because its filter id <> @id needs
            // it to spare the new row instead of unsetting it too.
            direccion.id = Convert.ToInt32(idRetorno.Value);
            quitarPrincipal(conexion, direccion);
            return direccion.id;
        }

        public void actualizarDireccion(string instancia, int numEmpresa, direccion direccion)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            // Every column is overwritten, including icod and tipo, so an address can be moved to
            // another record. quitarPrincipal then works on the record and kind the address has
            // after the move.
            string consulta = " UPDATE direcciones SET icod = @icod, tipo = @tipo, principal = @principal, tipovia = @tipovia, nombrevia = @nombrevia, " +
                              " numero = @numero, bloque = @bloque, escalera = @escalera, piso = @piso, letra = @letra, codigopostal = @codigopostal, " +
                              " poblacion = @poblacion, provincia = @provincia, pais = @pais WHERE id = @id ";
            List<Parametro> parametros = parametrosDireccion(direccion);
            parametros.Add(new Parametro(DbType.Int32, "id", direccion.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, consulta, parametros);
            quitarPrincipal(conexion, direccion);
        }

        /// <summary>
        /// Deletes by id only. If the row was the principal one, no other address is promoted, and
        /// buscarDireccionPrincipal returns null for that record until another address is marked.
        /// </summary>
        public void eliminarDireccion(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " DELETE FROM direcciones WHERE id = @id ", parametros);
        }

        /// <summary>
        /// Removes every address of the record icod of the given kind.
        /// </summary>
        public void eliminarDirecciones(string instancia, int numEmpresa, int icod, tipoDireccion tipo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icod", icod));
            parametros.Add(new Parametro(DbType.Int32, "tipo", (int)tipo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " DELETE FROM direcciones WHERE icod = @icod AND tipo = @tipo ", parametros);
        }

        public direccion buscarDireccion(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT * FROM direcciones WHERE id = @id ", parametros);
            // Returns null when the id does not exist; otherwise it returns the single matching
            // row.
            return tabla.Rows.Count == 0 ? null : parsearDireccion(tabla.Rows[0]);
        }

        /// <summary>
        /// The principal address of the record, or null when it has none.
        /// </summary>
        public direccion buscarDireccionPrincipal(string instancia, int numEmpresa, int icod, tipoDireccion tipo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icod", icod));
            parametros.Add(new Parametro(DbType.Int32, "tipo", (int)tipo));
            // TOP 1 with ORDER BY id means that if several rows are flagged principal, the one
            // with the lowest id is returned.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT TOP 1 * FROM direcciones WHERE icod = @icod AND tipo = @tipo AND principal = 1 ORDER BY id ", parametros);
            return tabla.Rows.Count == 0 ? null : parsearDireccion(tabla.Rows[0]);
        }

        /// <summary>
        /// id and icod are converted directly, so they must not be null. The other columns go
        /// through the nullable readers: tipo falls back to enum value 0 and principal to false
        /// when null.
        /// </summary>
        static direccion parsearDireccion(DataRow fila)
        {
            direccion direccion = new direccion();
            direccion.id = Convert.ToInt32(fila["id"]);
            direccion.icod = Convert.ToInt32(fila["icod"]);
            direccion.tipo = (tipoDireccion)(FactoriaConexionSqlServer.getNullableInt(fila["tipo"]) ?? 0);
            direccion.principal = FactoriaConexionSqlServer.getNullableBool(fila["principal"]) ?? false;
            direccion.tipoVia = FactoriaConexionSqlServer.getNullableString(fila["tipovia"]);
            direccion.nombreVia = FactoriaConexionSqlServer.getNullableString(fila["nombrevia"]);
            direccion.numero = FactoriaConexionSqlServer.getNullableString(fila["numero"]);
            direccion.bloque = FactoriaConexionSqlServer.getNullableString(fila["bloque"]);
            direccion.escalera = FactoriaConexionSqlServer.getNullableString(fila["escalera"]);
            direccion.piso = FactoriaConexionSqlServer.getNullableString(fila["piso"]);
            direccion.letra = FactoriaConexionSqlServer.getNullableString(fila["letra"]);
            direccion.codigoPostal = FactoriaConexionSqlServer.getNullableString(fila["codigopostal"]);
            direccion.poblacion = FactoriaConexionSqlServer.getNullableString(fila["poblacion"]);
            direccion.provincia = FactoriaConexionSqlServer.getNullableString(fila["provincia"]);
            direccion.pais = FactoriaConexionSqlServer.getNullableString(fila["pais"]);
            return direccion;
        }

        // Street types: a catalogue shared by every company, in the common database.

        public void crearTipovia(string instancia, tipoVia tipoVia)
        {
            // Street types use the instance's common-table connection, with no company number, so
            // a change is seen by every company of the instance.
            GenericDao.Crear(ObtenerConfiguracion.getConexionTablaComun(instancia), tipoVia);
        }

        public void actualizarTipovia(string instancia, tipoVia tipoVia)
        {
            GenericDao.Actualizar(ObtenerConfiguracion.getConexionTablaComun(instancia), tipoVia);
        }

        public void eliminarTipovia(string instancia, int id)
        {
            GenericDao.Eliminar<tipoVia>(ObtenerConfiguracion.getConexionTablaComun(instancia), id);
        }

        public tipoVia buscarTipovia(string instancia, int id)
        {
            return GenericDao.Buscar<tipoVia>(ObtenerConfiguracion.getConexionTablaComun(instancia), id);
        }

        public List<tipoVia> buscarTiposvia(string instancia)
        {
            // The null is cast to SqlFilter, which selects the GetList overload that takes a
            // filter; no condition is passed, so the whole catalogue is requested.
            return GenericDao.GetList<tipoVia>(ObtenerConfiguracion.getConexionTablaComun(instancia), (SqlFilter)null);
        }
    }
}
