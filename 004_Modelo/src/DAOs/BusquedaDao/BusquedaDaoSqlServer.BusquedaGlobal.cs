/*
 * Builds the SQL text for a global search over one contact-like table at a time, chosen by
 * tablaBD, with the searched column chosen by searchField. Every branch returns a SELECT with the
 * same five columns, codigo, nombre, telefono, movil and fichero, and a WHERE that compares one or
 * more columns with @searchValue using LIKE. The method only returns text: the caller must bind
 * @searchValue, and no % is added here, so any wildcards must already be in the bound value. Names
 * of tables not listed are treated as custom perso tables.
 */
using Modelo.Configuracion;
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;

namespace Modelo.DAOs.BusquedaDao
{
    public partial class BusquedaDaoSqlServer
    {
        private string GetSQLBusqGlobal(string tablaBD, string searchField, string persoX = "")
        {
            // Reassigned by every case before it is used.
            string SQL = "";

            // Any searchField not listed, including null, falls through to the phone search for
            // that table. persoX is read only by the default branch.
            switch (tablaBD)
            {
                // This is the only prefix that already holds a condition before the open slot, so
                // its multi-column searches are wrapped in parentheses. Without them, the OR terms
                // would escape the tipobd test. The other branches start with an empty WHERE, so
                // their bare OR lists need no grouping.
                case "Cliente":
                    // Client rows get their tipobd as fichero instead of a fixed label. Rows whose
                    // tipobd is 9999 are excluded.
                    SQL = string.Format("SELECT icodcli as codigo, snombrecli as nombre, stelefonocli as telefono, smovilcli as movil, CAST(tipobd as VARCHAR) as fichero FROM clientes WHERE tipobd <> {0} AND ", 9999);

                    // searchField is compared with ==, so the match is case-sensitive: "Nombre"
                    // matches nothing here and ends in the phone search.
                    if (searchField == "nombre") return string.Format("{0} snombrecli like @searchValue", SQL);
                    if (searchField == "nif") return string.Format("{0} snifcli like @searchValue", SQL);
                    // Clients have a single e-mail column, unlike contacts.
                    if (searchField == "email") return string.Format("{0} email like @searchValue", SQL);
                    if (searchField == "direccion") return string.Format("{0} sdomiciliocli like @searchValue", SQL);
                    if (searchField == "poblacion") return string.Format("{0} spoblacioncli like @searchValue", SQL);
                    if (searchField == "provincia") return string.Format("{0} sprovinciacli like @searchValue", SQL);
                    // A note search matches if any of the six notes columns matches.
                    if (searchField == "notas") return string.Format("{0} (notas like @searchValue OR notas2 like @searchValue ", SQL) +
                                "OR notas3 like @searchValue OR notas4 like @searchValue OR notas5 like @searchValue OR notas6 like @searchValue)";
                    if (searchField == "codpostal") return string.Format("{0} scodpostalcli like @searchValue", SQL);
                    // The phone search covers three landline columns and the mobile column.
                    return string.Format("{0} (stelefonocli like @searchValue OR telefono2 like @searchValue OR telefono3 like @searchValue OR smovilcli like @searchValue)", SQL);

                // Contacts keep their first phone in telefono1, renamed to telefono to fit the
                // shared shape. The fichero label is a fixed text.
                case "Contacto":
                    SQL = string.Format("SELECT codcontacto as codigo, nombre, telefono1 as telefono, movil, 'Contacto' as fichero FROM contacto WHERE ");

                    if (searchField == "nombre") return string.Format("{0} nombre like @searchValue", SQL);
                    if (searchField == "nif") return string.Format("{0} nif like @searchValue", SQL);
                    // Contacts keep five e-mail columns, and a match on any of them returns the
                    // row.
                    if (searchField == "email") return string.Format("{0} email1 like @searchValue OR email2 like @searchValue ", SQL) +
                                "OR email3 like @searchValue OR email4 like @searchValue OR email5 like @searchValue";
                    if (searchField == "direccion") return string.Format("{0} domicilio like @searchValue", SQL);
                    if (searchField == "poblacion") return string.Format("{0} poblacion like @searchValue", SQL);
                    if (searchField == "provincia") return string.Format("{0} provincia like @searchValue", SQL);
                    // Outside the client branch, the note search checks only the single notas
                    // column.
                    if (searchField == "notas") return string.Format("{0} notas like @searchValue", SQL);
                    if (searchField == "codpostal") return string.Format("{0} codpostal like @searchValue", SQL);
                    return string.Format("{0} telefono1 like @searchValue OR telefono2 like @searchValue OR telefono3 like @searchValue OR movil like @searchValue", SQL);

                // Opposing parties come from cliecont, keyed by icodclicon.
                case "Contrario":
                    SQL = string.Format("SELECT icodclicon as codigo, snombreclicon as nombre, telefono, movil, 'Contrario' as fichero FROM cliecont WHERE ");

                    if (searchField == "nombre") return string.Format("{0} snombreclicon like @searchValue", SQL);
                    if (searchField == "nif") return string.Format("{0} nifclicon like @searchValue", SQL);
                    if (searchField == "email") return string.Format("{0} email like @searchValue", SQL);
                    if (searchField == "direccion") return string.Format("{0} domicilio like @searchValue", SQL);
                    if (searchField == "poblacion") return string.Format("{0} poblacion like @searchValue", SQL);
                    if (searchField == "provincia") return string.Format("{0} provincia like @searchValue", SQL);
                    if (searchField == "notas") return string.Format("{0} notas like @searchValue", SQL);
                    if (searchField == "codpostal") return string.Format("{0} codpostal like @searchValue", SQL);
                    // The main phone column here is plain telefono, with no suffix.
                    return string.Format("{0} telefono like @searchValue OR telefono2 like @searchValue OR telefono3 like @searchValue OR movil like @searchValue", SQL);

                // The lawyer, procurador and collaborator branches follow one pattern. Their
                // columns carry a per-table suffix (abo, pro, col), and the phone search adds
                // telefono2 and telefono3 to the main and mobile columns.
                case "Abogado":
                    SQL = string.Format("SELECT icodabo as codigo, snombreabo as nombre, stelefonoabo as telefono, smovilabo as movil, 'Abogado' as fichero FROM abogados WHERE ");

                    if (searchField == "nombre") return string.Format("{0} snombreabo like @searchValue", SQL);
                    if (searchField == "nif") return string.Format("{0} snifabo like @searchValue", SQL);
                    if (searchField == "email") return string.Format("{0} email like @searchValue", SQL);
                    if (searchField == "direccion") return string.Format("{0} sdomicilioabo like @searchValue", SQL);
                    if (searchField == "poblacion") return string.Format("{0} spoblacionabo like @searchValue", SQL);
                    if (searchField == "provincia") return string.Format("{0} sprovinciaabo like @searchValue", SQL);
                    if (searchField == "notas") return string.Format("{0} notas like @searchValue", SQL);
                    if (searchField == "codpostal") return string.Format("{0} scodpostalabo like @searchValue", SQL);
                    return string.Format("{0} stelefonoabo like @searchValue OR telefono2 like @searchValue OR telefono3 like @searchValue OR smovilabo like @searchValue", SQL);

                // Same pattern as the lawyer branch, with the pro suffix and table procurad.
                case "Procurador":
                    SQL = string.Format("SELECT icodpro as codigo, snombrepro as nombre, stelefonopro as telefono, smovilpro as movil, 'Procurador' as fichero FROM procurad WHERE ");

                    if (searchField == "nombre") return string.Format("{0} snombrepro like @searchValue", SQL);
                    if (searchField == "nif") return string.Format("{0} snifpro like @searchValue", SQL);
                    if (searchField == "email") return string.Format("{0} email like @searchValue", SQL);
                    if (searchField == "direccion") return string.Format("{0} sdomiciliopro like @searchValue", SQL);
                    if (searchField == "poblacion") return string.Format("{0} spoblacionpro like @searchValue", SQL);
                    if (searchField == "provincia") return string.Format("{0} sprovinciapro like @searchValue", SQL);
                    if (searchField == "notas") return string.Format("{0} notas like @searchValue", SQL);
                    if (searchField == "codpostal") return string.Format("{0} scodpostalpro like @searchValue", SQL);
                    return string.Format("{0} stelefonopro like @searchValue OR telefono2 like @searchValue OR telefono3 like @searchValue OR smovilpro like @searchValue", SQL);

                case "Juzgado":
                    // Courts have no mobile column, so an empty literal fills movil to keep the
                    // five-column shape.
                    SQL = string.Format("SELECT codjuzga as codigo, juzgado as nombre, telefono, '' as movil, 'Juzgado' as fichero FROM juzgado WHERE ");

                    // The court name is read from column juzgado.
                    if (searchField == "nombre") return string.Format("{0} juzgado like @searchValue", SQL);
                    // This keeps the query valid but returns no rows, because the court branch has
                    // no tax-ID column to match.
                    if (searchField == "nif") return string.Format("{0} 1 = 2", SQL);
                    if (searchField == "email") return string.Format("{0} email like @searchValue", SQL);
                    if (searchField == "direccion") return string.Format("{0} direccion like @searchValue", SQL);
                    // The town for courts is in poblacionjuz, not poblacion.
                    if (searchField == "poblacion") return string.Format("{0} poblacionjuz like @searchValue", SQL);
                    if (searchField == "provincia") return string.Format("{0} provincia like @searchValue", SQL);
                    if (searchField == "notas") return string.Format("{0} notas like @searchValue", SQL);
                    if (searchField == "codpostal") return string.Format("{0} codpostal like @searchValue", SQL);
                    // With no mobile column, the phone search checks only the three telefono
                    // columns.
                    return string.Format("{0} telefono like @searchValue OR telefono2 like @searchValue OR telefono3 like @searchValue", SQL);

                // Same pattern as the lawyer branch, with the col suffix, table colabora and code
                // codcolab.
                case "Colaborador":
                    SQL = string.Format("SELECT codcolab as codigo, snombrecol as nombre, stelefonocol as telefono, smovilcol as movil, 'Colaborador' as fichero FROM colabora WHERE ");

                    if (searchField == "nombre") return string.Format("{0} snombrecol like @searchValue", SQL);
                    if (searchField == "nif") return string.Format("{0} snifcol like @searchValue", SQL);
                    if (searchField == "email") return string.Format("{0} email like @searchValue", SQL);
                    if (searchField == "direccion") return string.Format("{0} sdomiciliocol like @searchValue", SQL);
                    if (searchField == "poblacion") return string.Format("{0} spoblacioncol like @searchValue", SQL);
                    if (searchField == "provincia") return string.Format("{0} sprovinciacol like @searchValue", SQL);
                    if (searchField == "notas") return string.Format("{0} notas like @searchValue", SQL);
                    if (searchField == "codpostal") return string.Format("{0} scodpostalcol like @searchValue", SQL);
                    return string.Format("{0} stelefonocol like @searchValue OR telefono2 like @searchValue OR telefono3 like @searchValue OR smovilcol like @searchValue", SQL);

                case "Organismo":
                    // Agencies have no mobile column either, and their tax ID is searched in cif.
                    SQL = string.Format("SELECT codorgan as codigo, nombre, telefono, '' as movil, 'Organismo' as fichero FROM organism WHERE ");

                    if (searchField == "nombre") return string.Format("{0} nombre like @searchValue", SQL);
                    if (searchField == "nif") return string.Format("{0} cif like @searchValue", SQL);
                    if (searchField == "email") return string.Format("{0} email like @searchValue", SQL);
                    if (searchField == "direccion") return string.Format("{0} domicilio like @searchValue", SQL);
                    if (searchField == "poblacion") return string.Format("{0} poblacion like @searchValue", SQL);
                    if (searchField == "provincia") return string.Format("{0} provincia like @searchValue", SQL);
                    if (searchField == "notas") return string.Format("{0} notas like @searchValue", SQL);
                    if (searchField == "codpostal") return string.Format("{0} codpostal like @searchValue", SQL);
                    // As with courts, the phone search stops at the three telefono columns.
                    return string.Format("{0} telefono like @searchValue OR telefono2 like @searchValue OR telefono3 like @searchValue", SQL);

                // Perito and Taller rows share the same columns and differ only in table and
                // label. Their codigo is selected without an alias.
                case "Perito":
                    SQL = string.Format("SELECT codigo, nombre, telefono1 as telefono, movil, 'Perito' as fichero FROM peritos WHERE ");

                    if (searchField == "nombre") return string.Format("{0} nombre like @searchValue", SQL);
                    if (searchField == "nif") return string.Format("{0} nif like @searchValue", SQL);
                    if (searchField == "email") return string.Format("{0} email like @searchValue", SQL);
                    if (searchField == "direccion") return string.Format("{0} domicilio like @searchValue", SQL);
                    if (searchField == "poblacion") return string.Format("{0} poblacion like @searchValue", SQL);
                    if (searchField == "provincia") return string.Format("{0} provincia like @searchValue", SQL);
                    if (searchField == "notas") return string.Format("{0} notas like @searchValue", SQL);
                    if (searchField == "codpostal") return string.Format("{0} codpostal like @searchValue", SQL);
                    return string.Format("{0} telefono1 like @searchValue OR telefono2 like @searchValue OR telefono3 like @searchValue OR movil like @searchValue", SQL);

                // Same shape as the Perito branch, reading table talleres.
                case "Taller":
                    SQL = string.Format("SELECT codigo, nombre, telefono1 as telefono, movil, 'Taller' as fichero FROM talleres WHERE ");

                    if (searchField == "nombre") return string.Format("{0} nombre like @searchValue", SQL);
                    if (searchField == "nif") return string.Format("{0} nif like @searchValue", SQL);
                    if (searchField == "email") return string.Format("{0} email like @searchValue", SQL);
                    if (searchField == "direccion") return string.Format("{0} domicilio like @searchValue", SQL);
                    if (searchField == "poblacion") return string.Format("{0} poblacion like @searchValue", SQL);
                    if (searchField == "provincia") return string.Format("{0} provincia like @searchValue", SQL);
                    if (searchField == "notas") return string.Format("{0} notas like @searchValue", SQL);
                    if (searchField == "codpostal") return string.Format("{0} codpostal like @searchValue", SQL);
                    // Same four-column phone search as the Perito branch.
                    return string.Format("{0} telefono1 like @searchValue OR telefono2 like @searchValue OR telefono3 like @searchValue OR movil like @searchValue", SQL);

                // Any other tablaBD is a custom file. Its rows come from table "perso" plus
                // persoX, and tablaBD itself becomes the fichero label.
                default:
                    // Single quotes are doubled because tablaBD is placed inside a quoted SQL
                    // literal. For example, O'Neil becomes O''Neil. A null tablaBD gives an empty
                    // label.
                    string tablaSegura = (tablaBD ?? "").Replace("'", "''");
                    // persoX keeps only letters, digits and underscores, because it is joined
                    // straight into the table name. For example, "3; x" becomes "3x". A null or
                    // fully stripped persoX leaves the table name as "perso".
                    string persoSeguro = new string((persoX ?? "").Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());
                    // tablaSegura goes inside quotes as the fichero label, and persoSeguro is
                    // appended to the table name. For example, tablaBD "Ficha A" with persoX "2"
                    // selects from perso2 and labels every row 'Ficha A'. The name comes from
                    // perso1, the phone from perso3 and the mobile from perso13.
                    SQL = string.Format("SELECT codigo, perso1 as nombre, perso3 as telefono, perso13 as movil, '{0}' as fichero FROM perso{1} WHERE ", tablaSegura, persoSeguro);

                    // In custom files, the data lives in numbered perso columns. perso1 is the
                    // name and perso2 the tax ID, and the phone search covers perso3, perso11,
                    // perso12 and perso13.
                    if (searchField == "nombre") return string.Format("{0} perso1 like @searchValue", SQL);
                    else if (searchField == "nif") return string.Format("{0} perso2 like @searchValue", SQL);
                    else if (searchField == "email") return string.Format("{0} perso14 like @searchValue", SQL);
                    else if (searchField == "direccion") return string.Format("{0} perso6 like @searchValue", SQL);
                    else if (searchField == "poblacion") return string.Format("{0} perso7 like @searchValue", SQL);
                    else if (searchField == "provincia") return string.Format("{0} perso9 like @searchValue", SQL);
                    else if (searchField == "notas") return string.Format("{0} notas like @searchValue", SQL);
                    else if (searchField == "codpostal") return string.Format("{0} perso8 like @searchValue", SQL);
                    else return string.Format("{0} perso3 like @searchValue OR perso11 like @searchValue OR perso12 like @searchValue OR perso13 like @searchValue", SQL);

            }


        }


    }
}
