/*
 * Reads and writes contacts in SQL Server. It covers the contacto table, the ContactLin rows that
 * attach a contact to clientes, juzgado, organism, bancos and other tables, the expconta lines
 * that attach a contact to an expediente, and two history tables of contacts per actuación. Nearly
 * every method resolves instancia and numEmpresa to that company's connection string, builds one
 * SQL statement with named Parametro values, and passes it to FactoriaConexionSqlServer, which
 * returns a DataTable, a scalar or a row count. Codes for contacto, ContactLin and expconta lines
 * are computed as MAX + 1 by a read just before the insert, while the two history tables return an
 * identity generated by the database. Entities go in through crearParametros* and come back
 * through the matching row parsers, so the two must stay aligned field by field.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.DAOs.ExpedientesDao;
using Modelo.DAOs.DireccionesDao;
using Modelo.Conversores;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.Auxiliar;
using Modelo.Factorias;

namespace Modelo.DAOs.ContactosDao
{
    /// <summary>
    /// The class has no fields, so every call is independent: each statement gets its connection
    /// string afresh from ObtenerConfiguracion.getConexionEmpresa, and nothing in this class ties
    /// two statements, such as a MAX read and the insert that uses it, into one unit.
    /// </summary>
    public class ContactosDaoSqlServer
    {
        /// <summary>
        /// Builds one Parametro per contacto property, named after the @-placeholder it feeds and
        /// typed with the DbType used for that column. Create, CreateServicio and Update all bind
        /// from this one list, so a new column needs an entry here as well as in their SQL text.
        /// The list covers more names than any single statement uses: campo1 to campo19, for
        /// instance, are referenced only by Update's SET clause, and Create's INSERT leaves them
        /// out.
        /// </summary>
        private List<Parametro> crearParametros(contacto contacto)
        {
            List<Parametro> lista = new List<Parametro>();
            // codcontacto comes first. Create and CreateServicio assign it just before calling
            // this method, so on insert the parameter carries the newly computed code, not
            // whatever the caller had set.
            lista.Add(new Parametro(DbType.Int32, "codcontacto", contacto.codcontacto));
            lista.Add(new Parametro(DbType.String, "nombre", contacto.nombre));
            lista.Add(new Parametro(DbType.String, "domicilio", contacto.domicilio));
            lista.Add(new Parametro(DbType.String, "poblacion", contacto.poblacion));
            lista.Add(new Parametro(DbType.String, "provincia", contacto.provincia));
            lista.Add(new Parametro(DbType.String, "codpostal", contacto.codpostal));
            lista.Add(new Parametro(DbType.String, "telefono1", contacto.telefono1));
            lista.Add(new Parametro(DbType.String, "telefono2", contacto.telefono2));
            lista.Add(new Parametro(DbType.String, "telefono3", contacto.telefono3));
            lista.Add(new Parametro(DbType.String, "fax", contacto.fax));
            lista.Add(new Parametro(DbType.String, "movil", contacto.movil));
            lista.Add(new Parametro(DbType.String, "nif", contacto.nif));
            lista.Add(new Parametro(DbType.String, "email1", contacto.email1));
            lista.Add(new Parametro(DbType.String, "email2", contacto.email2));
            lista.Add(new Parametro(DbType.String, "email3", contacto.email3));
            lista.Add(new Parametro(DbType.String, "email4", contacto.email4));
            lista.Add(new Parametro(DbType.String, "email5", contacto.email5));
            lista.Add(new Parametro(DbType.String, "pagweb", contacto.pagweb));
            lista.Add(new Parametro(DbType.String, "notas", contacto.notas));
            lista.Add(new Parametro(DbType.String, "Nacionalidad", contacto.Nacionalidad));
            lista.Add(new Parametro(DbType.String, "perso1", contacto.perso1));
            lista.Add(new Parametro(DbType.String, "perso2", contacto.perso2));
            lista.Add(new Parametro(DbType.String, "perso3", contacto.perso3));
            lista.Add(new Parametro(DbType.String, "perso4", contacto.perso4));
            lista.Add(new Parametro(DbType.String, "perso5", contacto.perso5));
            lista.Add(new Parametro(DbType.String, "perso6", contacto.perso6));
            lista.Add(new Parametro(DbType.String, "perso7", contacto.perso7));
            lista.Add(new Parametro(DbType.String, "perso8", contacto.perso8));
            lista.Add(new Parametro(DbType.String, "perso9", contacto.perso9));
            lista.Add(new Parametro(DbType.String, "perso10", contacto.perso10));
            // The persofecha fields are sent as DateTime, and parsearFilaContacto reads them back
            // with getNullableDateTime, so the two sides agree on the type.
            lista.Add(new Parametro(DbType.DateTime, "persofecha1", contacto.persofecha1));
            lista.Add(new Parametro(DbType.DateTime, "persofecha2", contacto.persofecha2));
            lista.Add(new Parametro(DbType.DateTime, "persofecha3", contacto.persofecha3));
            // The personum fields are sent as Double and read back with getNullableDouble. A
            // change of column type has to be made on both sides.
            lista.Add(new Parametro(DbType.Double, "personum1", contacto.personum1));
            lista.Add(new Parametro(DbType.Double, "personum2", contacto.personum2));
            lista.Add(new Parametro(DbType.Double, "personum3", contacto.personum3));
            lista.Add(new Parametro(DbType.Double, "personum4", contacto.personum4));
            lista.Add(new Parametro(DbType.Double, "personum5", contacto.personum5));
            // The persologic fields and sincronizar go out as Int16 and come back through
            // getNullableShort. obtenerListaContactosServicio filters on sincronizar = 1, so that
            // flag is compared as a number.
            lista.Add(new Parametro(DbType.Int16, "persologic1", contacto.persologic1));
            lista.Add(new Parametro(DbType.Int16, "persologic2", contacto.persologic2));
            lista.Add(new Parametro(DbType.Int16, "persologic3", contacto.persologic3));
            lista.Add(new Parametro(DbType.Int16, "persologic4", contacto.persologic4));
            lista.Add(new Parametro(DbType.Int16, "persologic5", contacto.persologic5));
            lista.Add(new Parametro(DbType.Int16, "persologic6", contacto.persologic6));
            // codsubusu, idcentros and ident_app are Int32 here and are read back with
            // getNullableInt in parsearFilaContacto.
            lista.Add(new Parametro(DbType.Int32, "codsubusu", contacto.codsubusu));
            lista.Add(new Parametro(DbType.Int16, "sincronizar", contacto.sincronizar));
            lista.Add(new Parametro(DbType.String, "tipo", contacto.tipo));
            lista.Add(new Parametro(DbType.String, "sNombrePais", contacto.sNombrePais));
            lista.Add(new Parametro(DbType.Int32, "idcentros", contacto.idcentros));
            lista.Add(new Parametro(DbType.Int32, "ident_app", contacto.ident_app));
            lista.Add(new Parametro(DbType.String, "idDispositivo", contacto.idDispositivo));
            lista.Add(new Parametro(DbType.String, "empresa", contacto.empresa));
            lista.Add(new Parametro(DbType.String, "cargo", contacto.cargo));
            lista.Add(new Parametro(DbType.String, "campo1", contacto.campo1));
            lista.Add(new Parametro(DbType.String, "campo2", contacto.campo2));
            lista.Add(new Parametro(DbType.String, "campo3", contacto.campo3));
            lista.Add(new Parametro(DbType.String, "campo4", contacto.campo4));
            lista.Add(new Parametro(DbType.String, "campo5", contacto.campo5));
            lista.Add(new Parametro(DbType.String, "campo8", contacto.campo8));
            lista.Add(new Parametro(DbType.String, "campo9", contacto.campo9));
            lista.Add(new Parametro(DbType.String, "campo10", contacto.campo10));
            lista.Add(new Parametro(DbType.String, "campo11", contacto.campo11));
            lista.Add(new Parametro(DbType.String, "campo12", contacto.campo12));
            lista.Add(new Parametro(DbType.String, "campo15", contacto.campo15));
            lista.Add(new Parametro(DbType.DateTime, "campo16", contacto.campo16));
            lista.Add(new Parametro(DbType.DateTime, "campo17", contacto.campo17));
            lista.Add(new Parametro(DbType.DateTime, "campo18", contacto.campo18));
            lista.Add(new Parametro(DbType.DateTime, "campo19", contacto.campo19));
            lista.Add(new Parametro(DbType.String, "estado", contacto.estado));
     
            return lista;
        }

        /// <summary>
        /// Inserts a new contacto and returns its code. The code is computed here, not by the
        /// database. The method reads MAX(codcontacto) and adds one, so with stored codes 7, 12 and
        /// 40 the new contact gets 41. On an empty table MAX yields one NULL value, which arrives
        /// as DBNull, and the contact gets 1. The computed code is also written into the entity
        /// that was passed in, so the caller's object carries it after the call.
        /// </summary>
        public int Create(string instancia, int numEmpresa, contacto contacto)
        {
            string SqlQuery;
            SqlQuery = "SELECT MAX(codcontacto) as 'maxcodigo' FROM contacto ";
            DataTable dtContactos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, null, null);
            // The DBNull test must come before the (int) cast, because unboxing DBNull throws
            // InvalidCastException. The cast also expects MAX to come back as a boxed Int32.
            contacto.codcontacto = (dtContactos.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dtContactos.Rows[0]["maxcodigo"]) + 1;
            // The column list covers the base fields; the perso, persofecha, personum and
            // persologic groups; and codsubusu, sincronizar, tipo, sNombrePais, idcentros,
            // empresa, cargo and estado. campo1 to campo19, ident_app and idDispositivo are not
            // listed, so they get whatever the table supplies for omitted columns and can be
            // filled later through Update (the campo fields) or by CreateServicio.
            SqlQuery = " INSERT INTO [contacto]  (      codcontacto,      nombre,      domicilio,      poblacion,      provincia,      codpostal,      telefono1,      telefono2,      telefono3,      fax,      movil,      nif,      email1,      email2,      email3,      email4,      email5,      pagweb,      notas,      Nacionalidad,      perso1,      perso2,      perso3,      perso4,      perso5,      perso6,      perso7,      perso8,      perso9,      perso10,      persofecha1,      persofecha2,      persofecha3,      personum1,      personum2,      personum3,      personum4,      personum5,      persologic1,      persologic2,      persologic3,      persologic4,      persologic5,      persologic6,      codsubusu,      sincronizar,      tipo,      sNombrePais,      idcentros,      empresa,      cargo, \testado  )  VALUES  (      @codcontacto,      @nombre,      @domicilio,      @poblacion,      @provincia,      @codpostal,      @telefono1,      @telefono2,      @telefono3,      @fax,      @movil,      @nif,      @email1,      @email2,      @email3,      @email4,      @email5,      @pagweb,      @notas,      @Nacionalidad,      @perso1,      @perso2,      @perso3,      @perso4,      @perso5,      @perso6,      @perso7,      @perso8,      @perso9,      @perso10,      @persofecha1,      @persofecha2,      @persofecha3,      @personum1,      @personum2,      @personum3,      @personum4,      @personum5,      @persologic1,      @persologic2,      @persologic3,      @persologic4,      @persologic5,      @persologic6,      @codsubusu,      @sincronizar,      @tipo,      @sNombrePais,      @idcentros,      @empresa,      @cargo, \t@estado  ) ";

            // The parameters are built after the code assignment above, so @codcontacto is the new
            // code.
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, crearParametros(contacto));
            // Returns the code computed above, not a value read back from the database.
            return contacto.codcontacto;
        }

        /// <summary>
        /// Variant of Create used with the ident and idDispo identifiers. It computes the code the
        /// same way, MAX + 1 with an empty table giving 1. It then inserts only the basic address,
        /// phone, fax, e-mail, notes, nationality, sincronizar, tipo and idcentros columns, plus
        /// ident_app and idDispositivo taken from the ident and idDispo arguments.
        /// comprobarNoCreadoContacto looks rows up by exactly these two values.
        /// </summary>
        public int CreateServicio(string instancia, int numEmpresa, contacto contacto, int ident, string idDispo)
        {
            string SqlQuery;

            SqlQuery = "SELECT MAX(codcontacto) as 'maxcodigo' FROM contacto ";
            DataTable dtContactos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, null, null);
            contacto.codcontacto = (dtContactos.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dtContactos.Rows[0]["maxcodigo"]) + 1;
            // The placeholders are named, so the column order (movil before fax here) need not
            // follow the order in which crearParametros adds its entries.
            SqlQuery = "INSERT INTO contacto (codcontacto, nombre, domicilio, poblacion, provincia, codpostal, telefono1, telefono2, telefono3, movil, fax, nif, email1, email2, email3, email4, email5, pagweb, notas, Nacionalidad, sincronizar, tipo, ident_app, idDispositivo, idcentros) VALUES (@codcontacto, @nombre, @domicilio, @poblacion, @provincia, @codpostal, @telefono1, @telefono2, @telefono3, @movil, @fax, @nif, @email1, @email2, @email3, @email4, @email5, @pagweb, @notas, @Nacionalidad, @sincronizar, @tipo, @ident, @idDispo, @idcentros) ";
            List<Parametro> listaParametros = crearParametros(contacto);
            // @ident and @idDispo are appended to the shared list because the INSERT fills
            // ident_app and idDispositivo from them. The entity's own ident_app and idDispositivo
            // values are also in the list under those names, but this statement does not store
            // them.
            listaParametros.Add(new Parametro(DbType.Int32, "ident", ident));
            listaParametros.Add(new Parametro(DbType.String, "idDispo", idDispo));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
            return contacto.codcontacto;
        }

        /// <summary>
        /// Looks up the highest contact code already stored for the pair (ident, idDispo). A caller
        /// can use it to tell whether a contact with those identifiers was already inserted by
        /// CreateServicio. Returns that code, or -1 when the lookup does not produce an int.
        /// </summary>
        public int comprobarNoCreadoContacto(string instancia, int numEmpresa, int ident, string idDispo)
        {
            // An equality test against a parameter never matches a NULL column, so rows without
            // either identifier never count. When no row matches, MAX still returns one row
            // holding NULL.
            string SqlQuery = "SELECT MAX(codcontacto) as 'maxcodigo' FROM contacto WHERE ident_app IS NOT NULL AND idDispositivo IS NOT NULL AND ident_app = @ident AND idDispositivo = @idDispo ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ident", ident));
            listaParametros.Add(new Parametro(DbType.String, "idDispo", idDispo));
            // -1 is the "not found" result. It survives only if the call or the (int) cast throws.
            // That happens when the single value comes back NULL, whether it arrives as DBNull or
            // as null, since neither unboxes to int.
            int codigoContacto = -1;
            try {
                // Every exception ends in the empty catch, including a failed connection, and each
                // of them leaves -1 as the result.
                codigoContacto = (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
            }
            catch (Exception ex) { 
                //No existe
            }
            return codigoContacto;
        }

        /// <summary>
        /// Turns one contacto row into an entity. codcontacto is read with Convert.ToInt32, so it
        /// must be present and not NULL. Every other field goes through a getNullable* helper, and
        /// the helper's kind (string, DateTime, double, short, int) mirrors the DbType that
        /// crearParametros uses for the same field. Find and obtenerUltimoContactoExpediente call
        /// it on rows that select all contacto columns.
        /// </summary>
        private contacto parsearFilaContacto(DataRow fila)
        {
            contacto funcionContacto = new contacto();
            // Convert.ToInt32 throws InvalidCastException on DBNull. So a row from an outer join
            // that found no contacto cannot be parsed here.
            funcionContacto.codcontacto = Convert.ToInt32(fila["codcontacto"]);
            funcionContacto.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            funcionContacto.domicilio = FactoriaConexionSqlServer.getNullableString(fila["domicilio"]);
            funcionContacto.poblacion = FactoriaConexionSqlServer.getNullableString(fila["poblacion"]);
            funcionContacto.provincia = FactoriaConexionSqlServer.getNullableString(fila["provincia"]);
            funcionContacto.codpostal = FactoriaConexionSqlServer.getNullableString(fila["codpostal"]);
            funcionContacto.telefono1 = FactoriaConexionSqlServer.getNullableString(fila["telefono1"]);
            funcionContacto.telefono2 = FactoriaConexionSqlServer.getNullableString(fila["telefono2"]);
            funcionContacto.telefono3 = FactoriaConexionSqlServer.getNullableString(fila["telefono3"]);
            funcionContacto.fax = FactoriaConexionSqlServer.getNullableString(fila["fax"]);
            funcionContacto.movil = FactoriaConexionSqlServer.getNullableString(fila["movil"]);
            funcionContacto.nif = FactoriaConexionSqlServer.getNullableString(fila["nif"]);
            funcionContacto.email1 = FactoriaConexionSqlServer.getNullableString(fila["email1"]);
            funcionContacto.email2 = FactoriaConexionSqlServer.getNullableString(fila["email2"]);
            funcionContacto.email3 = FactoriaConexionSqlServer.getNullableString(fila["email3"]);
            funcionContacto.email4 = FactoriaConexionSqlServer.getNullableString(fila["email4"]);
            funcionContacto.email5 = FactoriaConexionSqlServer.getNullableString(fila["email5"]);
            funcionContacto.pagweb = FactoriaConexionSqlServer.getNullableString(fila["pagweb"]);
            funcionContacto.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            funcionContacto.Nacionalidad = FactoriaConexionSqlServer.getNullableString(fila["Nacionalidad"]);
            funcionContacto.perso1 = FactoriaConexionSqlServer.getNullableString(fila["perso1"]);
            funcionContacto.perso2 = FactoriaConexionSqlServer.getNullableString(fila["perso2"]);
            funcionContacto.perso3 = FactoriaConexionSqlServer.getNullableString(fila["perso3"]);
            funcionContacto.perso4 = FactoriaConexionSqlServer.getNullableString(fila["perso4"]);
            funcionContacto.perso5 = FactoriaConexionSqlServer.getNullableString(fila["perso5"]);
            funcionContacto.perso6 = FactoriaConexionSqlServer.getNullableString(fila["perso6"]);
            funcionContacto.perso7 = FactoriaConexionSqlServer.getNullableString(fila["perso7"]);
            funcionContacto.perso8 = FactoriaConexionSqlServer.getNullableString(fila["perso8"]);
            funcionContacto.perso9 = FactoriaConexionSqlServer.getNullableString(fila["perso9"]);
            funcionContacto.perso10 = FactoriaConexionSqlServer.getNullableString(fila["perso10"]);
            // The three persofecha columns are read as dates, matching the DbType.DateTime entries
            // in crearParametros.
            funcionContacto.persofecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha1"]);
            funcionContacto.persofecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha2"]);
            funcionContacto.persofecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha3"]);
            funcionContacto.personum1 = FactoriaConexionSqlServer.getNullableDouble(fila["personum1"]);
            funcionContacto.personum2 = FactoriaConexionSqlServer.getNullableDouble(fila["personum2"]);
            funcionContacto.personum3 = FactoriaConexionSqlServer.getNullableDouble(fila["personum3"]);
            funcionContacto.personum4 = FactoriaConexionSqlServer.getNullableDouble(fila["personum4"]);
            funcionContacto.personum5 = FactoriaConexionSqlServer.getNullableDouble(fila["personum5"]);
            funcionContacto.persologic1 = FactoriaConexionSqlServer.getNullableShort(fila["persologic1"]);
            funcionContacto.persologic2 = FactoriaConexionSqlServer.getNullableShort(fila["persologic2"]);
            funcionContacto.persologic3 = FactoriaConexionSqlServer.getNullableShort(fila["persologic3"]);
            funcionContacto.persologic4 = FactoriaConexionSqlServer.getNullableShort(fila["persologic4"]);
            funcionContacto.persologic5 = FactoriaConexionSqlServer.getNullableShort(fila["persologic5"]);
            funcionContacto.persologic6 = FactoriaConexionSqlServer.getNullableShort(fila["persologic6"]);
            // codsubusu is read as a nullable int. It is the same Int32 that crearParametros
            // sends.
            funcionContacto.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
            funcionContacto.sincronizar = FactoriaConexionSqlServer.getNullableShort(fila["sincronizar"]);
            funcionContacto.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            funcionContacto.sNombrePais = FactoriaConexionSqlServer.getNullableString(fila["sNombrePais"]);
            funcionContacto.idcentros = FactoriaConexionSqlServer.getNullableInt(fila["idcentros"]);

            // ident_app and idDispositivo are read only when the result table has those columns,
            // so a table without them still parses and those two properties keep their defaults.
            // Every other column is looked up without a check, and DataRow's indexer throws
            // ArgumentException when a named column is missing.
            if (fila.Table.Columns.Contains("ident_app"))
                funcionContacto.ident_app = FactoriaConexionSqlServer.getNullableInt(fila["ident_app"]);
            if (fila.Table.Columns.Contains("idDispositivo"))
                funcionContacto.idDispositivo = FactoriaConexionSqlServer.getNullableString(fila["idDispositivo"]);
            // From here on, empresa, cargo and the campo fields come from columns that Create
            // leaves out of its INSERT; only Update writes them.
            funcionContacto.empresa = FactoriaConexionSqlServer.getNullableString(fila["empresa"]);
            funcionContacto.cargo = FactoriaConexionSqlServer.getNullableString(fila["cargo"]);
            funcionContacto.campo1 = FactoriaConexionSqlServer.getNullableString(fila["campo1"]);
            funcionContacto.campo2 = FactoriaConexionSqlServer.getNullableString(fila["campo2"]);
            funcionContacto.campo3 = FactoriaConexionSqlServer.getNullableString(fila["campo3"]);
            funcionContacto.campo4 = FactoriaConexionSqlServer.getNullableString(fila["campo4"]);
            funcionContacto.campo5 = FactoriaConexionSqlServer.getNullableString(fila["campo5"]);
            funcionContacto.campo8 = FactoriaConexionSqlServer.getNullableString(fila["campo8"]);
            funcionContacto.campo9 = FactoriaConexionSqlServer.getNullableString(fila["campo9"]);
            funcionContacto.campo10 = FactoriaConexionSqlServer.getNullableString(fila["campo10"]);
            funcionContacto.campo11 = FactoriaConexionSqlServer.getNullableString(fila["campo11"]);
            funcionContacto.campo12 = FactoriaConexionSqlServer.getNullableString(fila["campo12"]);
            funcionContacto.campo15 = FactoriaConexionSqlServer.getNullableDateTime(fila["campo15"]);
            funcionContacto.campo16 = FactoriaConexionSqlServer.getNullableDateTime(fila["campo16"]);
            funcionContacto.campo17 = FactoriaConexionSqlServer.getNullableDateTime(fila["campo17"]);
            funcionContacto.campo18 = FactoriaConexionSqlServer.getNullableDateTime(fila["campo18"]);
            funcionContacto.campo19 = FactoriaConexionSqlServer.getNullableDateTime(fila["campo19"]);
            funcionContacto.estado = FactoriaConexionSqlServer.getNullableString(fila["estado"]);

            return funcionContacto;
        }
        /// <summary>
        /// Loads one contact by code. Unlike buscarContactoshistorialcli or
        /// obtenerUltimoContactoExpediente, it never returns null: when no row matches it throws
        /// InstanceNotFoundException, with a message such as "42 contacto" for code 42.
        /// </summary>
        public contacto Find(string instancia, int numEmpresa, int codcontacto)
        {
            string SqlQuery = " SELECT * FROM [contacto]  WHERE      codcontacto = @codcontacto ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codcontacto", codcontacto));
            DataTable dtContactos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);

            // codcontacto is treated as unique. If more rows came back, only the first one would
            // be parsed.
            if (dtContactos.Rows.Count > 0)
            {
                contacto funcionContacto = parsearFilaContacto(dtContactos.Rows[0]);
                return funcionContacto;
            }
            else
            {
                throw new InstanceNotFoundException(codcontacto.ToString() + " contacto");
            }
        }
        public DataTable buscarPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor)
        {
            string SqlQuery = string.Format("SELECT * FROM contacto WHERE {0} = @valor", campo);
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(tipo, "valor", valor));
            DataTable miTabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return miTabla;
        }
        /// <summary>
        /// Deletes the contact row by code and throws InstanceNotFoundException when nothing was
        /// deleted. Only the contacto row is touched here; ContactLin, expconta and the two history
        /// tables keep any rows that hold the code.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int codcontacto)
        {
            string SqlQuery = "DELETE contacto WHERE codcontacto = @codcontacto ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codcontacto", codcontacto));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
            if (filasAfectadas == 0)
            {
                throw new InstanceNotFoundException(codcontacto.ToString() + " contacto");
            }
        }
        /// <summary>
        /// Rewrites every column in the SET list from the entity, for the row whose code is
        /// contacto.codcontacto. To change one field, the caller should start from a fully loaded
        /// entity, for example from Find. Throws InstanceNotFoundException when no row has that
        /// code. ident_app and idDispositivo are not in the SET list, so they keep the values
        /// stored by CreateServicio.
        /// </summary>
        public void Update(string instancia, int numEmpresa, contacto contacto)
        {
            // The SET list is the only statement in this class that writes campo1 to campo19. The
            // WHERE uses @codcontacto from the same parameter list, so the entity's code selects
            // the row and cannot itself be changed here.
            string SqlQuery = " UPDATE [contacto] SET      nombre = @nombre,      domicilio = @domicilio,      poblacion = @poblacion,      provincia = @provincia,      codpostal = @codpostal,      telefono1 = @telefono1,      telefono2 = @telefono2,      telefono3 = @telefono3,      fax = @fax,      movil = @movil,      nif = @nif,      email1 = @email1,      email2 = @email2,      email3 = @email3,      email4 = @email4,      email5 = @email5,      pagweb = @pagweb,      notas = @notas,      Nacionalidad = @Nacionalidad,      perso1 = @perso1,      perso2 = @perso2,      perso3 = @perso3,      perso4 = @perso4,      perso5 = @perso5,      perso6 = @perso6,      perso7 = @perso7,      perso8 = @perso8,      perso9 = @perso9,      perso10 = @perso10,      persofecha1 = @persofecha1,      persofecha2 = @persofecha2,      persofecha3 = @persofecha3,      personum1 = @personum1,      personum2 = @personum2,      personum3 = @personum3,      personum4 = @personum4,      personum5 = @personum5,      persologic1 = @persologic1,      persologic2 = @persologic2,      persologic3 = @persologic3,      persologic4 = @persologic4,      persologic5 = @persologic5,      persologic6 = @persologic6,      codsubusu = @codsubusu,      sincronizar = @sincronizar,      tipo = @tipo,      sNombrePais = @sNombrePais,      idcentros = @idcentros,      empresa = @empresa,      cargo = @cargo,      campo1 = @campo1,      campo2 = @campo2,      campo3 = @campo3,      campo4 = @campo4,      campo5 = @campo5,      campo8 = @campo8,      campo9 = @campo9,      campo10 = @campo10,      campo11 = @campo11,      campo12 = @campo12,      campo15 = @campo15,      campo16 = @campo16,      campo17 = @campo17,      campo18 = @campo18,      campo19 = @campo19, \testado = @estado  WHERE      codcontacto = @codcontacto ";
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, crearParametros(contacto));
            if (filasAfectadas == 0)
            {
                throw new InstanceNotFoundException(contacto.codcontacto.ToString() + " contacto");
            }
        }

        /// <summary>
        /// Computes the next IcodCont for a new ContactLin row as MAX(IcodCont) + 1 over the whole
        /// table, not per entity. With links 1 to 30 in use, adding a contact to a client and then
        /// to a juzgado gives 31 and then 32. An empty table gives 1. Every insert into ContactLin
        /// in this class calls this just before running its statement.
        /// </summary>
        private int maxCodigoContactLin(string instancia, int numEmpresa) {
            string SqlQuery = "SELECT MAX(IcodCont) as 'maxcodigo' FROM ContactLin ";

            DataTable dtContactLin = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, null, null);
            return (dtContactLin.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dtContactLin.Rows[0]["maxcodigo"]) + 1;
        }

        /// <summary>
        /// Links a contact to a client by inserting a ContactLin row with a fresh IcodCont, Linea
        /// fixed at 0, and ICodCli filled. Every anhadir/Añadir method for ContactLin in this class
        /// follows this shape and differs only in which ICod column receives the entity code. No
        /// existence check is made, so calling it twice creates two links; ExisteContactoDeCliente
        /// is the matching check.
        /// </summary>
        public void anhadirContactoACliente(string instancia, int numEmpresa, int icodcli, int iCodContacto)
        {
            // Because Linea is always 0, IcodCont alone tells these rows apart, and
            // borrarContactLin(id, 0) addresses exactly one of them.
            string SqlQuery = "INSERT INTO ContactLin (IcodCont, Linea, ICodContacto, IcodCli) VALUES (@IcodCont, 0, @ICodContacto, @IcodCli)";

            List<Parametro> listaParametros = new List<Parametro>();
            // maxCodigoContactLin runs while the parameter list is being built, that is,
            // immediately before the INSERT below.
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCont", maxCodigoContactLin(instancia, numEmpresa)));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", iCodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCli", icodcli));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }


        /// <summary>
        /// Same as anhadirContactoACliente, but fills ICodJuzga. obtenerContactosJuzgado,
        /// ExisteContactoDeJuzgado and eliminarContactoJuzgado read and remove what it writes.
        /// </summary>
        public void anhadirContactoAJuzgado(string instancia, int numEmpresa, int codjuzga, int iCodContacto)
        {
            string SqlQuery = "INSERT INTO ContactLin (IcodCont, Linea, ICodContacto, ICodJuzga) VALUES (@IcodCont, 0, @ICodContacto, @ICodJuzga)";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCont", maxCodigoContactLin(instancia, numEmpresa)));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", iCodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodJuzga", codjuzga));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        public void anhadirContactoAFicheroPersonal(string instancia, int numEmpresa, int Codigo, int iCodContacto, int numFichero)
        {
            // The check runs before maxCodigoContactLin is called, so a rejected call never
            // reaches the database.
            if (numFichero < 1 || numFichero > 10)
                throw new Exception("Fichero incorrecto");

            string SqlQuery = "INSERT INTO ContactLin (IcodCont, Linea, ICodContacto, ICodPerso"+numFichero+") VALUES (@IcodCont, 0, @ICodContacto, @ICodPerso)";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCont", maxCodigoContactLin(instancia, numEmpresa)));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", iCodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodPerso", Codigo));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// Removes one link by its ContactLin key (IcodCont, Linea), whatever entity it belongs to.
        /// When no row matches, it throws InstanceNotFoundException with a message such as "31 0
        /// ContactLin". The link listings below return this key pair as icodcont and Linea.
        /// </summary>
        public void borrarContactLin(string instancia, int numEmpresa, int id, int linea)
        {
            string SqlQuery = "DELETE ContactLin WHERE IcodCont = @id AND Linea = @linea";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
            if (filasAfectadas == 0)
            {
                throw new InstanceNotFoundException(id.ToString() + " " + linea.ToString() + " ContactLin");
            }
        }

        /// <summary>
        /// Removes every link between the contact and the juzgado, duplicates included, because the
        /// condition is on the pair and not on IcodCont. Throws InstanceNotFoundException when
        /// there was none. The removals for abogado, procurador, perito, colaborador, contrario,
        /// PersoX and banco below use the same condition shape but do not check the row count.
        /// Among the entity removals, only this one and EliminarContactoDeOrganismo throw.
        /// </summary>
        public void eliminarContactoJuzgado(string instancia, int numEmpresa, int idContacto, int icodjuzga)
        {
            string SqlQuery = "DELETE ContactLin WHERE IcodContacto = @idContacto AND ICodJuzga = @icodjuzga";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idContacto", idContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "icodjuzga", icodjuzga));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
            if (filasAfectadas == 0)
            {
                throw new InstanceNotFoundException(idContacto.ToString() + " " + icodjuzga.ToString() + " ContactLin");
            }
        }

        /// <summary>
        /// Returns true when at least one ContactLin row joins the contact to the juzgado. SELECT 1
        /// returns one row per matching link, so a pair linked twice gives two rows; only whether
        /// the table is empty matters.
        /// </summary>
        public bool ExisteContactoDeJuzgado(string instancia, int numEmpresa, int icodjuzga, int ICodContacto)
        {
            string SqlQuery = @"SELECT 1
			FROM ContactLin 
			WHERE ICodContacto = @IcodContacto AND icodjuzga = @icodjuzga";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "icodjuzga", icodjuzga));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Removes all links between the client and the contact. The row count is read, but the
        /// empty block means a missing link is not reported, unlike in eliminarContactoJuzgado.
        /// </summary>
        public void eliminarContactoCliente(string instancia, int numEmpresa, int idContacto, int icodcli)
        {
            string SqlQuery = " DELETE [contactLin]  WHERE  (      icodcli = @icodcli      AND IcodContacto = @IcodContacto  ) ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            listaParametros.Add(new Parametro(DbType.Int32, "IcodContacto", idContacto));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// Client counterpart of ExisteContactoDeJuzgado. It is true for any number of matching
        /// ContactLin rows above zero.
        /// </summary>
        public bool ExisteContactoDeCliente(string instancia, int numEmpresa, int icodcli, int ICodContacto)
        {
            string SqlQuery = @"SELECT 1
			FROM ContactLin 
			WHERE ICodContacto = @IcodContacto AND icodcli = @icodcli";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return dt.Rows.Count > 0;
        }
        
        /// <summary>
        /// Lists the contacts linked to a client, with their summary fields and the ContactLin key
        /// (icodcont, linea) of each link, so the caller can remove one specific link with
        /// borrarContactLin. A contact linked twice appears twice. A non-empty filtroAdicional is
        /// appended as it stands after AND, so it must be a SQL condition over contacto or
        /// contactlin columns, such as "contacto.tipo IS NOT NULL".
        /// </summary>
        public DataTable obtenerContactosCliente(string instancia, int numEmpresa, int icodcli, string filtroAdicional = null) {
            string SqlQuery = "SELECT contacto.codcontacto, contacto.nombre, contacto.telefono1,  contacto.telefono2, contacto.telefono3, contacto.movil, contacto.email1, contacto.idcentros,  contactlin.icodcont, contactlin.linea, contacto.tipo, contacto.nif, contacto.fax, contacto.snombrepais,  contacto.cargo, contacto.empresa, contacto.poblacion, contacto.codpostal, contacto.provincia, contacto.estado  FROM contacto JOIN contactlin  ON contacto.codcontacto = contactlin.icodcontacto  WHERE contactlin.icodcli = @icodcli";
            if (!string.IsNullOrEmpty(filtroAdicional))
                SqlQuery += " AND " + filtroAdicional;
            // icodcont and linea are passed as the identifying columns of each row. They are the
            // same pair that borrarContactLin takes.
            List<string> listaIds = new List<string>();
            listaIds.Add("icodcont");
            listaIds.Add("linea");
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.AddRange(new List<Parametro>() { new Parametro(DbType.Int32, "icodcli", icodcli) });
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, listaIds);
        }

        /// <summary>
        /// Lists a juzgado's contacts by joining juzgado to ContactLin and then to contacto. The
        /// inner joins drop links whose juzgado or contacto row no longer exists. The icodcont and
        /// Linea columns let a single link be removed with borrarContactLin.
        /// </summary>
        public DataTable obtenerContactosJuzgado(string instancia, int numEmpresa, int codjuzga)
        {
            string SqlQuery = "SELECT ContactLin.icodcont, ContactLin.Linea, ContactLin.icodjuzga, contacto.codcontacto, "+
            "contacto.nombre, contacto.telefono1, contacto.telefono2, contacto.email1, contacto.movil FROM juzgado "+
            "INNER JOIN ContactLin ON juzgado.codjuzga= ContactLin.icodjuzga "+
            "INNER JOIN contacto ON ContactLin.ICodContacto = contacto.codcontacto " +
            "where juzgado.codjuzga=@codjuzga";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codjuzga", codjuzga));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
        }

        /// <summary>
        /// Reading counterpart of anhadirContactoAFicheroPersonal. With numFichero 7, the query
        /// reads from perso7 (aliased PER) and joins on ContactLin.icodperso7. The same 1-to-10
        /// check guards the table and column names built from numFichero. The result holds the link
        /// key, icodorgan and the contact summary.
        /// </summary>
        public DataTable obtenerContactosFicheroPersonal(string instancia, int numEmpresa, int Codigo, int numFichero)
        {
            if (numFichero < 1 || numFichero > 10)
                throw new Exception("Fichero incorrecto");
            
            string SqlQuery = "SELECT ContactLin.icodcont, ContactLin.Linea, ContactLin.icodorgan, contacto.codcontacto, " +
            "contacto.nombre, contacto.telefono1, contacto.telefono2, contacto.email1, contacto.movil FROM perso" + numFichero + " PER "+
            "INNER JOIN ContactLin ON PER.codigo= ContactLin.icodperso" + numFichero +
            " INNER JOIN contacto ON ContactLin.ICodContacto = contacto.codcontacto " +
            "where PER.codigo=@Codigo";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "Codigo", Codigo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
        }
   
        /// <summary>
        /// Builds the main contact listing, joined to centrospredef for the centre description,
        /// with three optional filters. For codcontacto, null means no code filter, an empty array
        /// forces an empty result, and { 5, 9 } becomes AND contacto.codcontacto IN (5,9).
        /// listaCentros is turned into a condition on contacto.idcentros by
        /// CentrosDao.getWhereCentros. filtroAdicional is appended as it stands after AND. Results
        /// come highest code first.
        /// </summary>
        public DataTable obtenerListaContactos(string instancia, int numEmpresa, int[] codcontacto, List<int> listaCentros, string filtroAdicional = null)
        {
            // WHERE 1 = 1 lets each optional fragment start with AND without tracking whether it
            // is the first condition. The empty-array case writes AND 1 = 0 instead of an IN ()
            // list, which SQL Server would reject. The LEFT JOIN keeps contacts whose idcentros
            // has no centrospredef row, leaving their sdescripcion NULL.
            string SqlQuery = "SELECT codcontacto, nombre, telefono1, telefono2, movil, email1, nif, fax, tipo, idcentros, centrospredef.sdescripcion, " +
                "empresa, cargo, campo1, campo2, campo3, campo4, campo5, campo8, campo9, campo10, campo11, campo12, campo15, campo16, campo17, campo18, campo19, " +
                "domicilio, poblacion, codpostal, estado " +
                "FROM contacto "+
                "LEFT JOIN centrospredef " +
                "ON contacto.idcentros = centrospredef.id " +
                "WHERE 1 = 1 " +
                (codcontacto == null ? "" : (codcontacto.Length == 0 ? " AND 1 = 0 " : " AND contacto.codcontacto IN (" + string.Join(",", codcontacto.Select(x => x.ToString()).ToArray()) + ") ")) +
                FactoriaDAOs.CentrosDao.getWhereCentros("AND", "contacto.idcentros", listaCentros) +
                (string.IsNullOrEmpty(filtroAdicional) ? "" : " AND " + filtroAdicional) +
                " ORDER BY codcontacto DESC";
            // codcontacto is passed as the identifying column, matching the key used by Find,
            // Update and Remove.
            List<string> listaIds = new List<string>();
            listaIds.Add("codcontacto");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, null, listaIds);
        }

        /// <summary>
        /// Builds a list of contacts with columns id, nombre, email and tipoOrigen, optionally
        /// limited to one expediente or to the contacts of a client. With soloConCorreo, the
        /// addresses come from diremail: there is one output row per stored address, with principal
        /// and lineadiremail, and rows without an address are dropped. Without it, email is
        /// contacto.email1 and may be NULL. incluirDatosExtra adds phone, movil, NIF, address,
        /// country, nationality and estado columns.
        /// </summary>
        public DataTable obtenerListaContactosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, bool incluirDatosExtra, string filtroAdicional = null)
        {
            
            // The leading comma is inside the string, so when soloConCorreo is false a single
            // space keeps the SELECT list valid.
            string CorreoPrincipalCampos = soloConCorreo ? ",DC.principal as principal,DC.id as lineadiremail  " : " ";
            // The e-mail source has to follow soloConCorreo, because DC exists only when the
            // diremail join below is added.
            string correoCampoEmail = soloConCorreo ? "DC.email" : "C.email1";
            // String.Format with {1} = 1 writes "1 as tipoOrigen", so every row carries the same
            // constant 1 in that column.
            string SqlQuery = string.Format("SELECT codcontacto as id, nombre, {0} as email , {1} as tipoOrigen ", correoCampoEmail, 1) + CorreoPrincipalCampos + 
                (incluirDatosExtra ? ", c.telefono1 as telefono, c.movil, c.nif as nifcif, c.domicilio, c.poblacion, " +
                    "c.provincia, c.sNombrePais as pais, c.nacionalidad, c.estado " : " ") +
                "FROM contacto c";
                 // The join matches diremail.codigo to the contact code and fixes origen at 3, so
                 // only addresses stored with that origen are returned.
                 if(soloConCorreo)
                    SqlQuery += String.Format(" inner join diremail DC on DC.codigo = C.codcontacto and DC.origen = {0} ", 3);
            // WHERE 1=1 lets every later condition start with AND, whichever of the optional parts
            // are present.
            SqlQuery +=   " WHERE 1=1 ";
            if (soloConCorreo)
            {
                // email here resolves to DC.email. NOT LIKE '' also drops rows holding an empty
                // string, which IS NOT NULL alone would keep.
                SqlQuery += "AND email is not null AND email not like '' ";
            }
                 
            // filtroAdicional is appended as it stands and can refer to c, or to DC when
            // soloConCorreo is set.
            if (!string.IsNullOrEmpty(filtroAdicional))
                SqlQuery += " AND " + filtroAdicional;
            // With both inumexp and iyear, the result is the contacts of that expediente in
            // expconta. With only inumexp, the value is used as a client code against
            // contactlin.icodcli. With inumexp null, any iyear is ignored. The int? values are
            // written into the text as their decimal form, so inumexp 15 and iyear 8 give "where
            // inumexp=15 and iyear=8".
            if (inumexp != null && iyear != null)
                SqlQuery += " AND codcontacto in (select codcontacto " +
                    " from expconta where inumexp=" + inumexp + " and iyear=" + iyear + ")";
            else if (inumexp != null)
                SqlQuery += " AND codcontacto in (select icodcontacto from contactlin where icodcli=" + inumexp + ")";
            // ORDER BY is added last, after all optional conditions, and must stay the final step
            // of the text.
            SqlQuery += " ORDER BY nombre ASC";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery,
               null, null);
        }

        /// <summary>
        /// Returns every contact, ordered by name, with columns renamed: codcontacto becomes clave,
        /// telefono1 becomes telefono, email1 becomes email and estado becomes estadocli. No filter
        /// is applied, so the size of the result grows with the whole table.
        /// </summary>
        public DataTable obtenerListaContactosMovil(string instancia, int numEmpresa)
        {
            string SqlQuery = "select codcontacto as clave, nombre,telefono1 as telefono, movil as movil, email1 as email, telefono2, telefono3, " +
			"estado as estadocli from contacto order by nombre asc";
            List<string> listaIds = new List<string>();
            listaIds.Add("codcontacto");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, null, listaIds);
        }

        /// <summary>
        /// Returns the phone numbers for a client. The first row is the client's own from clientes
        /// (tipo 0, with telefono2 and telefono3 NULL); then there is one row per contact linked
        /// through ContactLin (tipo 1). The column names come from the first SELECT, so contact
        /// rows also appear under codigo, tipo, nombre, telefono1, telefono2, telefono3 and movil.
        /// UNION ALL keeps every row: a contact linked twice appears twice, and a missing client
        /// still yields its contacts.
        /// </summary>
        public DataTable obtenerListaContactosWhatsapp(string instancia, int numEmpresa, int icodcli)
        {
            string SqlQuery = "SELECT icodcli AS codigo, 0 AS tipo, snombrecli AS nombre, stelefonocli AS telefono1, NULL AS telefono2, NULL AS telefono3, smovilcli AS movil " +
                "FROM clientes WHERE icodcli = @icodcli " +
                "UNION ALL " +
                "SELECT C.codcontacto, 1, C.nombre, C.telefono1, C.telefono2, C.telefono3, C.movil " +
                "FROM contacto C INNER JOIN ContactLin CL ON CL.ICodContacto = C.codcontacto " +
                "WHERE CL.ICodCli = @icodcli";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
        }

        /// <summary>
        /// Returns contacts whose modified_on is strictly later than fecha, ordered by name, with
        /// the columns CreateServicio writes plus modified_on. A caller that passes the largest
        /// modified_on it last received gets only later changes; a row with exactly that timestamp
        /// is not returned again. Rows with NULL modified_on never match. soloContSincronizacion
        /// adds sincronizar = 1.
        /// </summary>
        public DataTable obtenerListaContactosServicio(string instancia, int numEmpresa, DateTime fecha, bool soloContSincronizacion)
        {
            string SqlQuery = "select codcontacto, nombre, domicilio, poblacion, provincia, codpostal, telefono1, telefono2, telefono3, movil, fax, nif, email1, email2, email3, email4, email5, pagweb, notas, Nacionalidad, sincronizar, tipo, modified_on from contacto where modified_on > @fecha  order by nombre asc";
            // The whole statement is replaced, not extended, so a change to the column list or the
            // order has to be made in both strings.
            if (soloContSincronizacion) {
                SqlQuery = "select codcontacto, nombre, domicilio, poblacion, provincia, codpostal, telefono1, telefono2, telefono3, movil, fax, nif, email1, email2, email3, email4, email5, pagweb, notas, Nacionalidad, sincronizar, tipo, modified_on from contacto where sincronizar = 1 AND modified_on > @fecha  order by nombre asc";
            }

            List<string> listaIds = new List<string>();
            listaIds.Add("codcontacto");
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, listaIds);
        }

        /// <summary>
        /// Counts the rows that obtenerListaContactosServicio returns for the same fecha and flag,
        /// using the same two WHERE variants. In SQL Server COUNT yields an int, which is what the
        /// (int) cast expects, and it is 0 when nothing matches.
        /// </summary>
        public int obtenerNumeroContactosServicio(string instancia, int numEmpresa, DateTime fecha, bool soloContSincronizacion)
        {
            string SqlQuery = "select COUNT(codcontacto) from contacto where modified_on > @fecha ";
            if (soloContSincronizacion)
            {
                SqlQuery = "select COUNT(codcontacto) from contacto where sincronizar = 1 AND modified_on > @fecha ";
            }

            List<string> listaIds = new List<string>();
            listaIds.Add("codcontacto");
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            return (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// Turns a list of codes into a WHERE clause and delegates to the string overload: { 3, 8 }
        /// becomes " WHERE codcontacto IN (3, 8)". When Cadenas.strVacio reports the joined text as
        /// empty, as for an empty list, wheres is null. Appending null to a string adds nothing, so
        /// every contact is returned. A null list throws from the LINQ query before any SQL runs.
        /// </summary>
        public DataTable obtenerListaContactosEmailer(string instancia, int numEmpresa, List<int> codcontactolist)
        {
            var ids = (from i in codcontactolist
                       select i.ToString()).ToArray();
            var idstring = string.Join(", ", ids);
            var wheres = !Cadenas.strVacio(idstring) ? String.Format(" WHERE codcontacto IN ({0})", idstring) : null;
            return obtenerListaContactosEmailer(instancia, numEmpresa, wheres);
        }
        /// <summary>
        /// Returns contacts with columns renamed to the clientes naming (icodcli, snombrecli,
        /// stelefonocli, snifcli, smovilcli, email) plus NULL min and max columns. where is
        /// appended as it stands right after "FROM contacto ", so it must be empty or start with
        /// WHERE, as the list overload produces. icodcli, which is the contact code, is passed as
        /// the identifying column.
        /// </summary>
        public DataTable obtenerListaContactosEmailer(string instancia, int numEmpresa, string where = "")
        {
            string SqlQuery = "select  codcontacto as icodcli,nombre as snombrecli,telefono1 as stelefonocli,nif as snifcli,movil as smovilcli,email1 as email,null as min,null as max FROM contacto ";
            SqlQuery += where;
            List<string> listaIds = new List<string>();
            listaIds.Add("icodcli");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, null, listaIds);
        }
        /**
         * Devuelve todos los contactos relacionados con el cliente. 
         * 
         * Devuelve los siguientes valores
         * tipoCli. Campo generado como mote distribuidor. Puede ser (Tercero, Trabajador, Cliente Potencial o Cliente)
         * icodcli. Id de la clave
         * fechaalta. Fecha alta cliente
         * snombrecli. nombre comercio
         * snifcli. nif comercio
         * stelefonocli. telefono
         * smovilcli. telecono movil
         * sfaxcli. fax comercio
         * email. email del comercio
         * codigo. código del cliente en formato custom
         */
        [Obsolete("Esto solo devuelve los CLIENTES relacionados con un contacto, utilizar en su lugar ObtenerRelacionesDelContacto() que devuelve un union con el resto de entidades")]
        public DataTable obtenerContactosRelacionCon(string instancia, int numEmpresa, int codcontacto) {
            // The CASE tests cliotro, then clitrabajador, then clipoten, and stops at the first
            // that is neither zero nor NULL. A client with both cliotro and clipoten set is
            // reported as 'Tercero'; one with all three zero or NULL is 'Cliente'. The contact
            // code is part of the inner join's ON condition, so only clients linked to that
            // contact survive.
            string SqlQuery = "select tipoCli=CASE  WHEN (cliotro<>0 and cliotro is not null) THEN 'Tercero' WHEN (clitrabajador<>0 and clitrabajador is not null) THEN 'Trabajador' WHEN (clipoten<>0 and clipoten is not null) THEN 'Cliente Potencial' ELSE 'Cliente' END," +
                " C.icodcli, " +
                " fechaalta, snombrecli, snifcli, stelefonocli, smovilcli, sfaxcli, email, codigo from clientes C inner join contactlin CO " +
                " on CO.icodcli=C.icodcli and CO.ICodContacto=@codcontacto ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codcontacto", codcontacto));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
        }

        /// <summary>
        /// Obtiene todos los cliente, cliecont, abogados, colabora, procurad, juzgados, organism, peritos, perso2 y bancos relacionados con el contacto
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="codcontacto"></param>
        /// <returns></returns>
        public DataTable ObtenerRelacionesDelContacto(string instancia, int numEmpresa, int codcontacto)
        {
            // Builds one result from ten SELECTs joined by UNION. Each reads the contact's
            // ContactLin rows and the table named by one ICod column. The first SELECT fixes the
            // column names (id_entidad, nombre, nif, telefono, movil, fax, email, tipo), and later
            // branches fill them by position, with '' where a table has no such field. For
            // clientes, tipobd 1, 2 and 3 map to Trabajador, Potencial and Tercero, and anything
            // else to Cliente. The other branches carry a fixed label. UNION removes identical
            // rows, so a record linked twice appears once.
            string SqlQuery = @"

				SELECT cli.icodcli AS id_entidad, cli.snombrecli AS nombre, snifcli AS nif, stelefonocli as telefono, smovilcli AS movil, sfaxcli AS fax, email, tipo = CASE 
					WHEN (tipobd = 1) THEN 'Trabajador'
					WHEN (tipobd = 2) THEN 'Potencial'
					WHEN (tipobd = 3) THEN 'Tercero'
					ELSE 'Cliente' END
				FROM ContactLin CL 
				JOIN clientes cli ON cli.icodcli = CL.ICodCli AND CL.ICodCli IS NOT null AND CL.IcodCli <> 0 
				WHERE CL.ICodContacto = @ICodContacto 

				UNION 

				SELECT clie.icodclicon, snombreclicon, nifclicon, telefono, movil, fax, email, 'Contrario' 
				FROM ContactLin CL 
				JOIN cliecont clie ON CL.IcodCliCon IS NOT NULL AND clie.icodclicon = CL.IcodCliCon 
				WHERE CL.ICodContacto = @ICodContacto 

				UNION 

				SELECT abo.icodabo, snombreabo, snifabo, stelefonoabo, smovilabo, sfaxabo, email, 'Abogado' 
				FROM ContactLin CL 
				JOIN abogados abo ON CL.ICodAbo IS NOT NULL AND CL.ICodAbo = abo.icodabo 
				WHERE CL.ICodContacto = @ICodContacto 

				UNION 

				SELECT col.codcolab, snombrecol, snifcol, stelefonocol, smovilcol, sfaxcol, email, 'Colaborador' 
				FROM ContactLin CL 
				JOIN colabora col ON CL.ICodColab IS NOT NULL AND CL.iCodColab = col.codcolab 
				WHERE CL.ICodContacto = @ICodContacto 
				
				UNION 
				
				SELECT pro.icodpro, snombrepro, snifpro, stelefonopro, smovilpro, sfaxpro, email, 'Procurador' 
				FROM ContactLin CL 
				JOIN procurad pro ON CL.ICodPro IS NOT NULL AND CL.ICodPro = pro.icodpro 
				WHERE CL.ICodContacto = @ICodContacto 
				
				UNION 
				
				SELECT juz.codjuzga, juzgado, '', telefono, '', fax, email, 'Juzgado' 
				FROM ContactLin CL 
				JOIN juzgado juz ON CL.ICodJuzga IS NOT NULL AND CL.ICodJuzga = juz.codjuzga 
				WHERE CL.ICodContacto = @ICodContacto 
				
				UNION 
				
				SELECT org.codorgan, nombre, cif, telefono, '', fax, email, 'Organismo' 
				FROM ContactLin CL 
				JOIN organism org ON CL.ICodOrgan IS NOT NULL AND CL.ICodOrgan = org.codorgan 
				WHERE CL.ICodContacto = @ICodContacto 
				
				UNION 

				SELECT p.codigo, nombre, nif, telefono1, movil, fax, email, 'Perito' 
				FROM ContactLin CL 
				JOIN peritos p ON CL.ICodPerito IS NOT NULL AND CL.ICodPerito = p.codigo 
				WHERE CL.ICodContacto = @ICodContacto 

				UNION 
				
				SELECT p.Codigo, p.Perso1 AS nombre, Perso2 AS nif, Perso3 AS telefono, Perso13 AS movil, Perso3 AS fax, Perso14 AS email, 'perso2' 
				FROM ContactLin CL 
				JOIN perso2 p ON CL.ICodPerso2 IS NOT NULL AND CL.ICodPerso2 = p.Codigo 
				WHERE CL.ICodContacto = @ICodContacto 
				
				UNION 

				SELECT b.id, b.banco, b.nifcif, b.telefono1, '', b.fax, b.email, 'Banco' 
				FROM ContactLin CL 
				JOIN bancos b ON CL.iCodBanco IS NOT NULL AND CL.iCodBanco = b.id
				WHERE CL.ICodContacto = @ICodContacto";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", codcontacto));
            // Codes from different tables can coincide, so in this result id_entidad identifies a
            // record only together with tipo.
            DataTable dtTablaDatos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return dtTablaDatos;
        }

        /// <summary>
        /// Returns the contact on the expconta line with the highest linea for the expediente, or
        /// null when the expediente has no lines. Because anhadirContactoAExpediente numbers lines
        /// as MAX + 1, that is the contact added most recently. Because of the LEFT JOIN, a line
        /// whose contact row is gone yields NULL contact columns, and parsearFilaContacto then
        /// throws on codcontacto.
        /// </summary>
        public contacto obtenerUltimoContactoExpediente(string instancia, int numEmpresa, int inumexp, int iyear) {
            string SqlQuery = "select top 1 c.* from expconta e left join contacto c on e.codcontacto=c.codcontacto where e.inumexp=@inumexp and e.iyear=@iyear order by linea desc";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            DataTable dtContactos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);

            if (dtContactos.Rows.Count > 0)
            {
                contacto c = parsearFilaContacto(dtContactos.Rows[0]);
                return c;
            }
            else return null;
        }

        /// <summary>
        /// Finds the contact code stored in ContactLin for a codigoContactoSage value. It returns
        /// the first row's icodcontacto, or 0 when nothing matches. There is no ORDER BY, so if
        /// several rows carry the value, the server decides which comes first. The method is
        /// static, like actualizarContactoSage, so it is called without an instance.
        /// </summary>
        public static int obtenerContactoSage(string instancia, int numEmpresa, int codigoContactoSage) {
            string SqlQuery = "select icodcontacto from contactlin where codigoContactoSage = @codigoContactoSage";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codigoContactoSage", codigoContactoSage));

            DataTable dtifodo = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);

            if (dtifodo.Rows.Count > 0)
            {
                return Convert.ToInt32(dtifodo.Rows[0]["icodcontacto"]);
            }
            else return 0;
        }

        /// <summary>
        /// Writes codigoContactoSage on every ContactLin row of the contact, so all its links carry
        /// the value that obtenerContactoSage looks up. A contact with no links stores nothing, and
        /// obtenerContactoSage then returns 0 for that value. The (SqlParameter)null cast selects
        /// the overload of ejecutarConsultaEscritura that takes an output parameter, here passing
        /// none.
        /// </summary>
        public static void actualizarContactoSage(string instancia, int numEmpresa, int icodcontacto, int codigoContactoSage) {
            string SqlQuery = "update contactlin set codigoContactoSage = @codigoContactoSage where icodcontacto = @icodcontacto";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codigoContactoSage", codigoContactoSage));
            listaParametros.Add(new Parametro(DbType.Int32, "icodcontacto", icodcontacto));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, (SqlParameter)null);
        }

        /// <summary>
        /// Comprueba si hay un contacto duplicado según el filtro indicado
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="filtroDup">Filtro con los campos que se están utilizando para comprobar (ej: campo1 = @campo1 COLLATE Latin1_General_CI_AI) y sus parámetros</param>
        /// <returns>True si hay duplicado</returns>
        public bool hayDuplicado(string instancia, int numEmpresa, FiltroDuplicados filtroDup)
        {
            // filtroDup.filtro is placed right after WHERE, and filtroDup.parametros binds its
            // placeholders, so the two must be built together. With a filter like the one in the
            // summary, a stored campo1 that differs only in case or accents still counts as a
            // duplicate. Any matching row gives true. The query excludes no code of its own, so
            // when an existing contact is being checked, the filter must leave out its own code or
            // the contact matches itself.
            string SqlQuery = "SELECT codcontacto FROM contacto WHERE " + filtroDup.filtro;
            DataTable dtTarifas = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, filtroDup.parametros, null);
            return dtTarifas.Rows.Count != 0;
        }

        /// <summary>
        /// Parameters for the ContactosHistorialCli statements. id is included for the UPDATE's
        /// WHERE. The INSERT does not reference it, because there the table generates the id.
        /// </summary>
        private List<Parametro> crearParametrosContactoshistorialcli(ContactosHistorialCli ContactosHistorialCli)
        {
            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "id", ContactosHistorialCli.id));
            lista.Add(new Parametro(DbType.Int32, "icodcli", ContactosHistorialCli.icodcli));
            lista.Add(new Parametro(DbType.DateTime, "dfechaact", ContactosHistorialCli.dfechaact));
            lista.Add(new Parametro(DbType.Int32, "linea", ContactosHistorialCli.linea));
            lista.Add(new Parametro(DbType.Int32, "icodcon", ContactosHistorialCli.icodcon));
            return lista;
        }

        public int crearContactoshistorialcli(string instancia, int numEmpresa, ContactosHistorialCli ContactosHistorialCli)
        {
            string SqlQuery = " INSERT INTO [ContactosHistorialCli]  (      icodcli,      dfechaact,      linea,      icodcon  )  VALUES  (      @icodcli,      @dfechaact,      @linea,      @icodcon  )  SET @idRetorno = SCOPE_IDENTITY() ";

            // p is an output parameter. Its initial 0 is what the method returns only if the
            // statement does not set it. After the call, its Value is read back and passed through
            // Convert.ToInt32, which accepts whichever numeric type it arrives as.
            SqlParameter p = new SqlParameter();
            p.DbType = DbType.Int32;
            p.ParameterName = "@idRetorno";
            p.Value = 0;
            p.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, crearParametrosContactoshistorialcli(ContactosHistorialCli), p);
            return Convert.ToInt32(p.Value);
        }

        /// <summary>
        /// Rewrites icodcli, dfechaact, linea and icodcon of the history row with the given id. The
        /// row count is read, but zero is not reported, so updating a missing id changes nothing
        /// and raises nothing.
        /// </summary>
        public void actualizarContactoshistorialcli(string instancia, int numEmpresa, ContactosHistorialCli ContactosHistorialCli)
        {
            string SqlQuery = " UPDATE [ContactosHistorialCli] SET      icodcli = @icodcli,      dfechaact = @dfechaact,      linea = @linea,      icodcon = @icodcon  WHERE      id = @id ";

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, crearParametrosContactoshistorialcli(ContactosHistorialCli));
            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// Deletes one history row by its generated id. A missing id leaves the table unchanged and
        /// is not reported.
        /// </summary>
        public void eliminarContactoshistorialcli(string instancia, int numEmpresa, int id)
        {
            string SqlQuery = " DELETE [ContactosHistorialCli]  WHERE      id = @id ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// id is required, because Convert.ToInt32 throws on DBNull. The other four fields are read
        /// through the getNullable* helpers, so a row with NULL client, date, line or contact still
        /// parses.
        /// </summary>
        private ContactosHistorialCli getContactoshistorialcliFromDataRow(DataRow fila)
        {
            ContactosHistorialCli ContactosHistorialCliResultado = new ContactosHistorialCli();
            ContactosHistorialCliResultado.id = Convert.ToInt32(fila["id"]);
            ContactosHistorialCliResultado.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            ContactosHistorialCliResultado.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaact"]);
            ContactosHistorialCliResultado.linea = FactoriaConexionSqlServer.getNullableInt(fila["linea"]);
            ContactosHistorialCliResultado.icodcon = FactoriaConexionSqlServer.getNullableInt(fila["icodcon"]);
            return ContactosHistorialCliResultado;
        }

        /// <summary>
        /// Returns the history row with that id, or null when there is none. This differs from
        /// Find, which throws for a missing contacto.
        /// </summary>
        public ContactosHistorialCli buscarContactoshistorialcli(string instancia, int numEmpresa, int id)
        {
            string SqlQuery = " SELECT * FROM [ContactosHistorialCli]  WHERE      id = @id ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable DataResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);

            if (DataResultado.Rows.Count > 0)
            {
                DataRow fila = DataResultado.Rows[0];
                ContactosHistorialCli miContactosHistorialCli = getContactoshistorialcliFromDataRow(fila);
                return miContactosHistorialCli;
            }
            else return null;
        }

        /// <summary>
        /// Lists the contacts attached to one client actuación, identified by icodcli, dfechaact
        /// and linea. dfechaact must equal the stored value exactly, time part included. The LEFT
        /// JOIN keeps history rows whose contact no longer exists, with NULL contact columns. In
        /// SQL Server NULL sorts lowest, so those rows come last under DESC. id is passed as the
        /// identifying column; it is the value that eliminarContactoshistorialcli takes.
        /// </summary>
        public DataTable obtenerContactosDeActuacionCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            string SqlQuery = @"  SELECT C1.id,C2.codcontacto,C2.nombre,C2.telefono1,C2.telefono2,C2.email1,C2.movil,C2.tipo 
				FROM ContactosHistorialCli C1
				LEFT JOIN contacto C2
				ON C1.icodcon = C2.codcontacto
				WHERE C1.dfechaact = @dfechaact AND C1.icodcli = @icodcli AND C1.linea = @linea 
                ORDER BY C2.codcontacto DESC";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            List<string> listaIds = new List<string>() { "id" };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, listaIds);
        }

        /// <summary>
        /// Deletes by the four values instead of by id, so every duplicate attachment of the same
        /// contact to the same actuación goes at once. A count of zero is tolerated and raises
        /// nothing.
        /// </summary>
        public void eliminarContactoDeActuacionCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, int idContacto)
        {
            string SqlQuery = " DELETE [ContactosHistorialCli]  WHERE  (      icodcli = @icodcli      AND dfechaact = @dfechaact      AND linea = @linea      AND icodcon = @icodcon  ) ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            listaParametros.Add(new Parametro(DbType.Int32, "icodcon", idContacto));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// Same as crearParametrosContactoshistorialcli, with inumexp and iyear in place of
        /// icodcli. id again serves only the UPDATE's WHERE.
        /// </summary>
        private List<Parametro> crearParametrosContactoshistorialexp(ContactosHistorialExp ContactosHistorialExp)
        {
            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "id", ContactosHistorialExp.id));
            lista.Add(new Parametro(DbType.Int32, "inumexp", ContactosHistorialExp.inumexp));
            lista.Add(new Parametro(DbType.Int32, "iyear", ContactosHistorialExp.iyear));
            lista.Add(new Parametro(DbType.DateTime, "dfechaact", ContactosHistorialExp.dfechaact));
            lista.Add(new Parametro(DbType.Int32, "linea", ContactosHistorialExp.linea));
            lista.Add(new Parametro(DbType.Int32, "icodcon", ContactosHistorialExp.icodcon));
            return lista;
        }

        /// <summary>
        /// Same insert-and-return-identity pattern as crearContactoshistorialcli, for the
        /// expediente history table, whose rows are addressed by inumexp, iyear, dfechaact and
        /// linea. The returned id is the one that buscarContactoshistorialexp and
        /// eliminarContactoshistorialexp take.
        /// </summary>
        public int crearContactoshistorialexp(string instancia, int numEmpresa, ContactosHistorialExp ContactosHistorialExp)
        {
            string SqlQuery = " INSERT INTO [ContactosHistorialExp]  (      inumexp,      iyear,      dfechaact,      linea,      icodcon  )  VALUES  (      @inumexp,      @iyear,      @dfechaact,      @linea,      @icodcon  )  SET @idRetorno = SCOPE_IDENTITY() ";

            // Output parameter for SCOPE_IDENTITY(). The value read back from it after the call
            // becomes the method's result.
            SqlParameter p = new SqlParameter();
            p.DbType = DbType.Int32;
            p.ParameterName = "@idRetorno";
            p.Value = 0;
            p.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, crearParametrosContactoshistorialexp(ContactosHistorialExp), p);
            return Convert.ToInt32(p.Value);
        }

        /// <summary>
        /// Rewrites all fields of the expediente history row with the given id. A missing id is not
        /// reported.
        /// </summary>
        public void actualizarContactoshistorialexp(string instancia, int numEmpresa, ContactosHistorialExp ContactosHistorialExp)
        {
            string SqlQuery = " UPDATE [ContactosHistorialExp] SET      inumexp = @inumexp,      iyear = @iyear,      dfechaact = @dfechaact,      linea = @linea,      icodcon = @icodcon  WHERE      id = @id ";

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, crearParametrosContactoshistorialexp(ContactosHistorialExp));
            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// Deletes one expediente history row by id. Zero affected rows is tolerated.
        /// </summary>
        public void eliminarContactoshistorialexp(string instancia, int numEmpresa, int id)
        {
            string SqlQuery = " DELETE [ContactosHistorialExp]  WHERE      id = @id ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// id is required; inumexp, iyear, dfechaact, linea and icodcon may all be NULL in the row.
        /// </summary>
        private ContactosHistorialExp getContactoshistorialexpFromDataRow(DataRow fila)
        {
            ContactosHistorialExp ContactosHistorialExpResultado = new ContactosHistorialExp();
            ContactosHistorialExpResultado.id = Convert.ToInt32(fila["id"]);
            ContactosHistorialExpResultado.inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
            ContactosHistorialExpResultado.iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
            ContactosHistorialExpResultado.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaact"]);
            ContactosHistorialExpResultado.linea = FactoriaConexionSqlServer.getNullableInt(fila["linea"]);
            ContactosHistorialExpResultado.icodcon = FactoriaConexionSqlServer.getNullableInt(fila["icodcon"]);
            return ContactosHistorialExpResultado;
        }

        /// <summary>
        /// Returns the expediente history row with that id, or null when there is none.
        /// </summary>
        public ContactosHistorialExp buscarContactoshistorialexp(string instancia, int numEmpresa, int id)
        {
            string SqlQuery = " SELECT * FROM [ContactosHistorialExp]  WHERE      id = @id ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable DataResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);

            if (DataResultado.Rows.Count > 0)
            {
                DataRow fila = DataResultado.Rows[0];
                ContactosHistorialExp miContactosHistorialExp = getContactoshistorialexpFromDataRow(fila);
                return miContactosHistorialExp;
            }
            else return null;
        }

        /// <summary>
        /// Expediente counterpart of obtenerContactosDeActuacionCliente. The actuación is
        /// identified by inumexp, iyear, dfechaact and linea, and dfechaact must match exactly. The
        /// LEFT JOIN keeps rows whose contact is gone, and these sort last.
        /// </summary>
        public DataTable obtenerContactosDeActuacionExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            string SqlQuery = @"  SELECT C1.id,C2.codcontacto,C2.nombre,C2.telefono1,C2.telefono2,C2.email1,C2.movil,C2.tipo 
				FROM ContactosHistorialExp C1
				LEFT JOIN contacto C2
				ON C1.icodcon = C2.codcontacto
				WHERE C1.dfechaact = @dfechaact AND C1.inumexp = @inumexp AND C1.iyear = @iyear AND C1.linea = @linea 
                ORDER BY C2.codcontacto DESC";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            List<string> listaIds = new List<string>() { "id" };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, listaIds);
        }
        /// <summary>
        /// Removes every attachment of the contact to that expediente actuación, matching all five
        /// values instead of the id. A count of zero raises nothing.
        /// </summary>
        public void eliminarContactoDeActuacionExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, int idContacto)
        {
            string SqlQuery = " DELETE [ContactosHistorialExp]  WHERE  (      inumexp = @inumexp      AND iyear = @iyear      AND dfechaact = @dfechaact      AND linea = @linea      AND icodcon = @icodcon  ) ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            listaParametros.Add(new Parametro(DbType.Int32, "icodcon", idContacto));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// codcontacto is bound as DbType.String, and getExpcontaFromDataRow reads it back as a
        /// nullable string. inumexp, iyear and linea together address one line, as the WHERE of
        /// actualizarExpconta shows.
        /// </summary>
        private List<Parametro> crearParametrosExpconta(expconta expconta)
        {
            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "inumexp", expconta.inumexp));
            lista.Add(new Parametro(DbType.Int32, "iyear", expconta.iyear));
            lista.Add(new Parametro(DbType.Int32, "linea", expconta.linea));
            lista.Add(new Parametro(DbType.String, "codcontacto", expconta.codcontacto));
            return lista;
        }

        /// <summary>
        /// Inserts one expconta line with the values as given. linea has to be chosen beforehand,
        /// which anhadirContactoAExpediente does through maxLineaExpconta. The row count is not
        /// checked.
        /// </summary>
        public void crearExpconta(string instancia, int numEmpresa, expconta expconta)
        {
            string SqlQuery = " INSERT INTO [expconta]  (      inumexp,      iyear,      linea,      codcontacto  )  VALUES  (      @inumexp,      @iyear,      @linea,      @codcontacto  ) ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, crearParametrosExpconta(expconta));
        }

        /// <summary>
        /// Identifies the line by inumexp, iyear and linea and rewrites its contact. iyear and
        /// linea in the SET list get the same values as in the WHERE, so in effect only codcontacto
        /// changes. A missing line is not reported.
        /// </summary>
        public void actualizarExpconta(string instancia, int numEmpresa, expconta expconta)
        {
            string SqlQuery = " UPDATE [expconta] SET      iyear = @iyear,      linea = @linea,      codcontacto = @codcontacto  WHERE      inumexp = @inumexp      AND iyear = @iyear      AND linea = @linea ";

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, crearParametrosExpconta(expconta));
            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// Removes every expconta line whose inumexp matches, across all iyear values, because
        /// iyear is not part of the condition. Nothing is reported when there is none.
        /// </summary>
        public void eliminarExpconta(string instancia, int numEmpresa, int inumexp)
        {
            string SqlQuery = " DELETE [expconta]  WHERE      inumexp = @inumexp ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// inumexp, iyear and linea are read with Convert.ToInt32 and must not be NULL; only
        /// codcontacto may be NULL.
        /// </summary>
        private expconta getExpcontaFromDataRow(DataRow fila)
        {
            expconta expcontaResultado = new expconta();
            expcontaResultado.inumexp = Convert.ToInt32(fila["inumexp"]);
            expcontaResultado.iyear = Convert.ToInt32(fila["iyear"]);
            expcontaResultado.linea = Convert.ToInt32(fila["linea"]);
            expcontaResultado.codcontacto = FactoriaConexionSqlServer.getNullableString(fila["codcontacto"]);
            return expcontaResultado;
        }

        /// <summary>
        /// Filters on inumexp only, so when there are several lines or several years it returns
        /// whichever row comes first; with none, it returns null.
        /// </summary>
        public expconta buscarExpconta(string instancia, int numEmpresa, int inumexp)
        {
            string SqlQuery = " SELECT * FROM [expconta]  WHERE      inumexp = @inumexp ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            DataTable DataResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);

            if (DataResultado.Rows.Count > 0)
            {
                DataRow fila = DataResultado.Rows[0];
                expconta miExpconta = getExpcontaFromDataRow(fila);
                return miExpconta;
            }
            else return null;
        }

        /// <summary>
        /// Lists the contacts of one expediente with phone, address and company fields. The key
        /// columns inumexp, iyear and linea are the ones actualizarExpconta works with.
        /// filtroAdicional is placed as it stands after AND and before ORDER BY, and may refer to
        /// C1 or C2. The LEFT JOIN keeps lines whose contact is missing, with NULL contact columns.
        /// </summary>
        public DataTable obtenerContactosDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, string filtroAdicional = null)
        {
            string SqlQuery = @"  SELECT C1.inumexp, C1.iyear, C1.linea, C2.codcontacto,C2.nombre,C2.telefono1,C2.telefono2,C2.telefono3,C2.fax,C2.nif,C2.email1,C2.movil,C2.tipo,C2.cargo,C2.empresa, 
				C2.poblacion,C2.codpostal,C2.provincia,C2.snombrepais
				FROM expconta C1
				LEFT JOIN contacto C2
				ON C1.codcontacto = C2.codcontacto
				WHERE C1.inumexp = @inumexp AND C1.iyear = @iyear " +
                (string.IsNullOrEmpty(filtroAdicional) ? "" : " AND " + filtroAdicional) +
                " ORDER BY C2.codcontacto DESC";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            List<string> listaIds = new List<string>() { "inumexp", "iyear", "linea" };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, listaIds);
        }

        public DataTable obtenerExpedientesDeContacto(string instancia, int numEmpresa, int codcontacto) {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codcontacto", codcontacto));

            string addFrom = " join expconta on expconta.inumexp = e.inumexp and expconta.iyear = e.iyear " +
                " where expconta.codcontacto = @codcontacto ";
            return FactoriaDAOs.ExpedientesDAO.obtenerListaExpedientes(instancia, numEmpresa, addFrom, parametros, false);
        }

        /// <summary>
        /// DataTable counterpart of obtenerUltimoContactoExpediente. It returns at most one row,
        /// the line with the highest linea, with a smaller column set. An empty table means the
        /// expediente has no lines.
        /// </summary>
        public DataTable obtenerTop1ContactoDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string SqlQuery = @"  SELECT TOP 1 C1.inumexp, C1.iyear, C1.linea, C2.codcontacto,C2.nombre,C2.telefono1,C2.telefono2,C2.email1,C2.movil,C2.tipo 
				FROM expconta C1
				LEFT JOIN contacto C2
				ON C1.codcontacto = C2.codcontacto
				WHERE C1.inumexp = @inumexp AND C1.iyear = @iyear 
            ORDER BY linea DESC";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            List<string> listaIds = new List<string>() { "inumexp", "iyear", "linea" };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, listaIds);
        }

        /// <summary>
        /// Removes every line of the expediente that holds the contact, whatever its linea. An
        /// expconta is built only so that crearParametrosExpconta can be reused, so the list also
        /// carries a linea parameter that this DELETE does not reference. A count of zero raises
        /// nothing.
        /// </summary>
        public void eliminarContactoDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int idContacto)
        {
            string SqlQuery = " DELETE [expconta]  WHERE  (      inumexp = @inumexp      AND iyear = @iyear      AND codcontacto = @codcontacto  ) ";
            expconta exp = new expconta();
            exp.inumexp = inumexp;
            exp.iyear = iyear;
            exp.icodcontacto = idContacto;
            List<Parametro> listaParametros = crearParametrosExpconta(exp);
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
            if (filasAfectadas == 0)
            {
            }
        }

        public void anhadirContactoAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int iCodContacto)
        {
            expconta e = new expconta();
            // linea is numbered per (inumexp, iyear), unlike IcodCont in ContactLin, which
            // maxCodigoContactLin numbers across the whole table.
            e.linea = maxLineaExpconta(instancia, numEmpresa, inumexp, iyear);
            e.inumexp = inumexp;
            e.iyear = iyear;
            e.icodcontacto = iCodContacto;
            crearExpconta(instancia, numEmpresa, e);
        }
        /// <summary>
        /// Same MAX + 1 rule as maxCodigoContactLin, but limited to one expediente. MAX over no
        /// lines returns NULL, which arrives as DBNull, and the result is 1.
        /// </summary>
        private int maxLineaExpconta(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string SqlQuery = "SELECT MAX(linea) as 'maxcodigo' FROM expconta WHERE inumexp = @inumexp AND iyear = @iyear ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            DataTable dtExpconta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return (dtExpconta.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dtExpconta.Rows[0]["maxcodigo"]) + 1;
        }

        /// <summary>
        /// Returns true when any line of the expediente holds the contact. The linea values
        /// selected are used only to count rows.
        /// </summary>
        public bool contieneContacto(string instancia, int numEmpresa, int inumexp, int iyear, int icodcontacto)
        {
            string SqlQuery = "SELECT linea FROM expconta WHERE iyear = @iyear AND inumexp = @inumexp AND codcontacto = @icodcontacto";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            listaParametros.Add(new Parametro(DbType.Int32, "icodcontacto", icodcontacto));

            DataTable dtExpconta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return dtExpconta.Rows.Count > 0;
        }

        /// <summary>
        /// Same listing shape as obtenerContactosJuzgado for abogados. It joins abogados to
        /// ContactLin through ICodAbo and then to contacto, and returns the link key, ICodAbo and
        /// the contact summary. Inner joins drop links to missing records.
        /// </summary>
        public DataTable ObtenerContactosDeAbogado(string instancia, int numEmpresa, int icodabo)
        {
            string SqlQuery = @"SELECT ContactLin.icodcont, ContactLin.Linea, ContactLin.ICodAbo, contacto.codcontacto, 
				contacto.nombre, contacto.telefono1, contacto.telefono2, contacto.email1, contacto.movil 
			FROM abogados 
			INNER JOIN ContactLin ON abogados.icodabo = ContactLin.ICodAbo 
			INNER JOIN contacto ON ContactLin.ICodContacto = contacto.codcontacto 
			WHERE abogados.icodabo = @icodabo";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodabo", icodabo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
        }

        /// <summary>
        /// Same insert pattern as anhadirContactoACliente, with ICodAbo filled and a fresh IcodCont
        /// from maxCodigoContactLin. No existence check is made, so ExisteContactoDeAbogado has to
        /// be called first to avoid a second link.
        /// </summary>
        public void AñadirContactoAAbogado(string instancia, int numEmpresa, int icodabo, int ICodContacto)
        {
            string SqlQuery = @"INSERT INTO ContactLin (IcodCont, Linea, ICodContacto, ICodAbo) 
			VALUES (@IcodCont, 0, @ICodContacto, @IcodAbo)";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCont", maxCodigoContactLin(instancia, numEmpresa)));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodAbo", icodabo));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// Removes all links of the pair. The row count is not checked, so removing a link that
        /// does not exist passes without error.
        /// </summary>
        public void EliminarContactoDeAbogado(string instancia, int numEmpresa, int icodabo, int ICodContacto)
        {
            string SqlQuery = "DELETE ContactLin WHERE ICodContacto = @IcodContacto AND ICodAbo = @ICodAbo";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodAbo", icodabo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// True when at least one ContactLin row joins the contact to the abogados record.
        /// </summary>
        public bool ExisteContactoDeAbogado(string instancia, int numEmpresa, int icodabo, int ICodContacto)
        {
            string SqlQuery = @"SELECT 1
			FROM ContactLin 
			WHERE ICodContacto = @IcodContacto AND ICodAbo = @ICodAbo";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodAbo", icodabo));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Lists the contacts of a cliecont record through ContactLin.IcodCliCon. It returns the
        /// link key, icodorgan and the contact summary; inner joins drop links to missing rows.
        /// </summary>
        public DataTable ObtenerContactosDeContrario(string instancia, int numEmpresa, int icodclicon)
        {
            string SqlQuery = "SELECT ContactLin.icodcont, ContactLin.Linea, ContactLin.icodorgan, contacto.codcontacto, "+
            "contacto.nombre, contacto.telefono1, contacto.telefono2, contacto.email1, contacto.movil FROM cliecont "+
            "INNER JOIN ContactLin ON cliecont.icodclicon = ContactLin.IcodCliCon " +
            "INNER JOIN contacto ON ContactLin.ICodContacto = contacto.codcontacto " +
            "where cliecont.icodclicon=@icodclicon";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodclicon", icodclicon));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
        }

        /// <summary>
        /// Same insert pattern as anhadirContactoACliente, filling IcodCliCon. Calling it twice
        /// creates two links.
        /// </summary>
        public void AñadirContactoAContrario(string instancia, int numEmpresa, int IcodCliCon, int iCodContacto)
        {
            string SqlQuery = "INSERT INTO ContactLin (IcodCont, Linea, ICodContacto, IcodCliCon) VALUES (@IcodCont, 0, @ICodContacto, @IcodCliCon)";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCont", maxCodigoContactLin(instancia, numEmpresa)));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", iCodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCliCon", IcodCliCon));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }
        
        /// <summary>
        /// Removes every link between the contact and the cliecont record. An absent link passes
        /// without error.
        /// </summary>
        public void EliminarContactoDeContrario(string instancia, int numEmpresa, int IcodCliCon, int ICodContacto)
        {
            string SqlQuery = "DELETE ContactLin WHERE ICodContacto = @IcodContacto AND IcodCliCon = @IcodCliCon";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodCliCon", IcodCliCon));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// True when any ContactLin row joins the contact to the cliecont record.
        /// </summary>
        public bool ExisteContactoDeContrario(string instancia, int numEmpresa, int IcodCliCon, int ICodContacto)
        {
            string SqlQuery = @"SELECT 1
			FROM ContactLin 
			WHERE ICodContacto = @IcodContacto AND IcodCliCon = @IcodCliCon";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCliCon", IcodCliCon));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Generic listing for the numbered Perso tables. numPerso is formatted into the table name
        /// and into the ICodPerso column, so numPerso 3 reads Perso3 joined on
        /// ContactLin.ICodPerso3. There is no 1-to-10 check here, unlike in
        /// obtenerContactosFicheroPersonal, so numPerso has to name an existing PersoN table and
        /// ICodPersoN column or the statement fails.
        /// </summary>
        public DataTable ObtenerContactosDePersoX(string instancia, int numEmpresa, int numPerso, int codPerso) {
            string SqlQuery = String.Format(@"SELECT ContactLin.icodcont, ContactLin.Linea, ContactLin.ICodAbo, contacto.codcontacto, 
				contacto.nombre, contacto.telefono1, contacto.telefono2, contacto.email1, contacto.movil 
			FROM Perso{0} 
			INNER JOIN ContactLin ON Perso{1}.codigo = ContactLin.ICodPerso{2} 
			INNER JOIN contacto ON ContactLin.ICodContacto = contacto.codcontacto 
			WHERE Perso{3}.codigo = @codigo", numPerso, numPerso, numPerso, numPerso);
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codigo", codPerso));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
        }

        public void AñadirContactoAPersoX(string instancia, int numEmpresa, int numPerso, int codPerso, int ICodContacto) {
            string SqlQuery = String.Format(@"INSERT INTO ContactLin (IcodCont, Linea, ICodContacto, ICodPerso{0}) 
			VALUES (@IcodCont, 0, @ICodContacto, @ICodPerso)", numPerso);
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCont", maxCodigoContactLin(instancia, numEmpresa)));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodPerso", codPerso));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// Removes every link of the contact to the given record of PersoN. The row count is not
        /// checked.
        /// </summary>
        public void EliminarContactoDePersoX(string instancia, int numEmpresa, int numPerso, int codPerso, int ICodContacto) {
            string SqlQuery = String.Format("DELETE ContactLin WHERE ICodContacto = @IcodContacto AND ICodPerso{0} = @codPerso", numPerso);
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "codPerso", codPerso));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// True when any ContactLin row joins the contact to that PersoN record; numPerso selects
        /// the ICodPerso column as in the methods above.
        /// </summary>
        public bool ExisteContactoDePersoX(string instancia, int numEmpresa, int numPerso, int codPerso, int ICodContacto) {
            string SqlQuery = String.Format(@"SELECT 1
			FROM ContactLin 
			WHERE ICodContacto = @IcodContacto AND ICodPerso{0} = @codPerso", numPerso);
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "codPerso", codPerso));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Lists a colabora record's contacts through ContactLin.Icodcolab, with the link key and
        /// the contact summary.
        /// </summary>
        public DataTable ObtenerContactosDeColaborador(string instancia, int numEmpresa, int codcolab)
        {
            string SqlQuery = "SELECT ContactLin.icodcont, ContactLin.Linea, ContactLin.Icodcolab, contacto.codcontacto, "+
            "contacto.nombre, contacto.telefono1, contacto.telefono2, contacto.email1, contacto.movil FROM colabora "+
            "INNER JOIN ContactLin ON colabora.codcolab = ContactLin.Icodcolab " +
            "INNER JOIN contacto ON ContactLin.ICodContacto = contacto.codcontacto " +
            "where colabora.codcolab=@codcolab";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codcolab", codcolab));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
        }

        /// <summary>
        /// Same insert pattern as anhadirContactoACliente, filling ICodColab.
        /// </summary>
        public void AñadirContactoAColaborador(string instancia, int numEmpresa, int codcolab, int iCodContacto)
        {
            string SqlQuery = "INSERT INTO ContactLin (IcodCont, Linea, ICodContacto, ICodColab) VALUES (@IcodCont, 0, @ICodContacto, @ICodColab)";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCont", maxCodigoContactLin(instancia, numEmpresa)));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", iCodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodColab", codcolab));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }
        
        /// <summary>
        /// Removes every link between the contact and the colabora record without checking the
        /// count.
        /// </summary>
        public void EliminarContactoDeColaborador(string instancia, int numEmpresa, int icodcolab, int iCodContacto)
        {
            string SqlQuery = "DELETE ContactLin WHERE ICodContacto = @IcodContacto AND ICodColab = @ICodColab";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", iCodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodColab", icodcolab));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// True when any ContactLin row joins the contact to the colabora record.
        /// </summary>
        public bool ExisteContactoDeColaborador(string instancia, int numEmpresa, int icodcolab, int ICodContacto)
        {
            string SqlQuery = @"SELECT 1
			FROM ContactLin 
			WHERE ICodContacto = @IcodContacto AND icodcolab = @icodcolab";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "icodcolab", icodcolab));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Lists an organism record's contacts through ContactLin.Icodorgan, with the link key and
        /// the contact summary.
        /// </summary>
        public DataTable ObtenerContactosDeOrganismo(string instancia, int numEmpresa, int codorgan)
        {
            string SqlQuery = "SELECT ContactLin.icodcont, ContactLin.Linea, ContactLin.icodorgan, contacto.codcontacto, "+
            "contacto.nombre, contacto.telefono1, contacto.telefono2, contacto.email1, contacto.movil FROM organism "+
            "INNER JOIN ContactLin ON organism.codorgan= ContactLin.Icodorgan " +
            "INNER JOIN contacto ON ContactLin.ICodContacto = contacto.codcontacto " +
            "where organism.codorgan=@codorgan";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codorgan", codorgan));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
        }

        /// <summary>
        /// Same insert pattern as anhadirContactoACliente, filling ICodOrgan.
        /// </summary>
        public void AñadirContactoAOrganismo(string instancia, int numEmpresa, int codorgan, int iCodContacto)
        {
            string SqlQuery = "INSERT INTO ContactLin (IcodCont, Linea, ICodContacto, ICodOrgan) VALUES (@IcodCont, 0, @ICodContacto, @ICodOrgan)";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCont", maxCodigoContactLin(instancia, numEmpresa)));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", iCodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodOrgan", codorgan));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }
        
        /// <summary>
        /// Removes every link between the contact and the organism record. Like
        /// eliminarContactoJuzgado, it throws InstanceNotFoundException, with a message such as "12
        /// 4 ContactLin", when there was none.
        /// </summary>
        public void EliminarContactoDeOrganismo(string instancia, int numEmpresa, int icodorgan, int idContacto)
        {
            string SqlQuery = "DELETE ContactLin WHERE IcodContacto = @idContacto AND ICodOrgan = @icodorgan";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idContacto", idContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "icodorgan", icodorgan));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
            if (filasAfectadas == 0)
            {
                throw new InstanceNotFoundException(idContacto.ToString() + " " + icodorgan.ToString() + " ContactLin");
            }
        }

        /// <summary>
        /// True when any ContactLin row joins the contact to the organism record.
        /// </summary>
        public bool ExisteContactoDeOrganismo(string instancia, int numEmpresa, int icodorgan, int ICodContacto)
        {
            string SqlQuery = @"SELECT 1
			FROM ContactLin 
			WHERE ICodContacto = @IcodContacto AND icodorgan = @icodorgan";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "icodorgan", icodorgan));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Lists a procurad record's contacts through ContactLin.ICodPro, with the link key,
        /// ICodPro and the contact summary.
        /// </summary>
        public DataTable ObtenerContactosDeProcurador(string instancia, int numEmpresa, int icodpro)
        {
            string SqlQuery = @"SELECT ContactLin.icodcont, ContactLin.Linea, ContactLin.ICodPro, contacto.codcontacto, 
				contacto.nombre, contacto.telefono1, contacto.telefono2, contacto.email1, contacto.movil 
			FROM procurad 
			INNER JOIN ContactLin ON procurad.icodpro = ContactLin.ICodPro 
			INNER JOIN contacto ON ContactLin.ICodContacto = contacto.codcontacto 
			WHERE procurad.icodpro = @icodpro";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
        }

        /// <summary>
        /// Same insert pattern as anhadirContactoACliente, filling ICodPro.
        /// </summary>
        public void AñadirContactoAProcurador(string instancia, int numEmpresa, int icodpro, int ICodContacto)
        {
            string SqlQuery = @"INSERT INTO ContactLin (IcodCont, Linea, ICodContacto, ICodPro) 
			VALUES (@IcodCont, 0, @ICodContacto, @IcodPro)";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCont", maxCodigoContactLin(instancia, numEmpresa)));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodPro", icodpro));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// Removes every link between the contact and the procurad record. An absent link passes
        /// without error.
        /// </summary>
        public void EliminarContactoDeProcurador(string instancia, int numEmpresa, int icodpro, int ICodContacto)
        {
            string SqlQuery = "DELETE ContactLin WHERE ICodContacto = @IcodContacto AND ICodPro = @ICodPro";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodPro", icodpro));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// True when any ContactLin row joins the contact to the procurad record.
        /// </summary>
        public bool ExisteContactoDeProcurador(string instancia, int numEmpresa, int icodpro, int ICodContacto)
        {
            string SqlQuery = @"SELECT 1
			FROM ContactLin 
			WHERE ICodContacto = @IcodContacto AND ICodPro = @ICodPro";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodPro", icodpro));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Lists a peritos record's contacts. peritos.codigo is joined to ContactLin.ICodPerito.
        /// </summary>
        public DataTable ObtenerContactosDePerito(string instancia, int numEmpresa, int codigoPerito)
        {
            string SqlQuery = @"SELECT ContactLin.icodcont, ContactLin.Linea, ContactLin.ICodPerito, contacto.codcontacto, 
				contacto.nombre, contacto.telefono1, contacto.telefono2, contacto.email1, contacto.movil 
			FROM peritos 
			INNER JOIN ContactLin ON peritos.codigo = ContactLin.ICodPerito 
			INNER JOIN contacto ON ContactLin.ICodContacto = contacto.codcontacto 
			WHERE peritos.codigo = @codigoPerito";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codigoPerito", codigoPerito));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
        }

        /// <summary>
        /// Same insert pattern as anhadirContactoACliente, filling ICodPerito.
        /// </summary>
        public void AñadirContactoAPerito(string instancia, int numEmpresa, int codigoPerito, int ICodContacto)
        {
            string SqlQuery = @"INSERT INTO ContactLin (IcodCont, Linea, ICodContacto, ICodPerito) 
			VALUES (@IcodCont, 0, @ICodContacto, @IcodPerito)";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCont", maxCodigoContactLin(instancia, numEmpresa)));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "IcodPerito", codigoPerito));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// Removes every link between the contact and the peritos record without checking the
        /// count.
        /// </summary>
        public void EliminarContactoDePerito(string instancia, int numEmpresa, int codigoPerito, int ICodContacto)
        {
            string SqlQuery = "DELETE ContactLin WHERE ICodContacto = @IcodContacto AND ICodPerito = @ICodPerito";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodPerito", codigoPerito));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// True when any ContactLin row joins the contact to the peritos record.
        /// </summary>
        public bool ExisteContactoDePerito(string instancia, int numEmpresa, int codigoPerito, int ICodContacto)
        {
            string SqlQuery = @"SELECT 1
			FROM ContactLin 
			WHERE ICodContacto = @IcodContacto AND ICodPerito = @ICodPerito";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodPerito", codigoPerito));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return dt.Rows.Count > 0;
        }
        /// <summary>
        /// Lists a bank's contacts. bancos.id is joined to ContactLin.ICodBanco, and the result
        /// holds the link key, Icodcolab and the contact summary.
        /// </summary>
        public DataTable ObtenerContactosDeBanco(string instancia, int numEmpresa, int codbanco)
        {
            string SqlQuery = "SELECT ContactLin.icodcont, ContactLin.Linea, ContactLin.Icodcolab, contacto.codcontacto, "+
            "contacto.nombre, contacto.telefono1, contacto.telefono2, contacto.email1, contacto.movil FROM bancos "+
            "INNER JOIN ContactLin ON bancos.id = ContactLin.ICodBanco " +
            "INNER JOIN contacto ON ContactLin.ICodContacto = contacto.codcontacto " +
            "where bancos.id=@codbanco";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codbanco", codbanco));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
        }

        /// <summary>
        /// Same insert pattern as anhadirContactoACliente, filling ICodBanco.
        /// </summary>
        public void AñadirContactoABanco(string instancia, int numEmpresa, int codbanco, int iCodContacto)
        {
            string SqlQuery = "INSERT INTO ContactLin (IcodCont, Linea, ICodContacto, ICodBanco) VALUES (@IcodCont, 0, @ICodContacto, @ICodBanco)";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "IcodCont", maxCodigoContactLin(instancia, numEmpresa)));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", iCodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodBanco", codbanco));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// Removes every link between one contact and the bank. An absent link passes without
        /// error.
        /// </summary>
        public void EliminarContactoDeBanco(string instancia, int numEmpresa, int icodbanco, int iCodContacto)
        {
            string SqlQuery = "DELETE ContactLin WHERE ICodContacto = @IcodContacto AND ICodBanco = @ICodBanco";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", iCodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "ICodBanco", icodbanco));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

		/// <summary>
		/// Removes every ContactLin row that points at the bank, whichever contact it belongs to,
		/// and leaves the contacto rows untouched. With no links it does nothing.
		/// </summary>
		public void EliminarContactosDeBanco(string instancia, int numEmpresa, int icodbanco)
        {
            string SqlQuery = "DELETE ContactLin WHERE ICodBanco = @ICodBanco";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodBanco", icodbanco));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros);
        }

        /// <summary>
        /// True when any ContactLin row joins the contact to the bank.
        /// </summary>
        public bool ExisteContactoDeBanco(string instancia, int numEmpresa, int icodbanco, int ICodContacto)
        {
            string SqlQuery = @"SELECT 1
			FROM ContactLin 
			WHERE ICodContacto = @IcodContacto AND icodbanco = @icodbanco";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "ICodContacto", ICodContacto));
            listaParametros.Add(new Parametro(DbType.Int32, "icodbanco", icodbanco));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SqlQuery, listaParametros, null);
            return dt.Rows.Count > 0;
        }
    }
}
