/*
 * Holds a row of the juzgado table: address, contact, notes, custom and bank text fields, codigo,
 * and identifier fields for the court. It can also find the id of a town from its own postal code.
 * obtenerIdPoblacionJuzgado passes the instance identifier and the numeric postal code to
 * ServicioComun.obtenerIdPoblacionPorCodigoPostal and returns the id column of the first row in
 * the resulting table.
 */
using static Modelo.Factorias.Servicios;
using System;

namespace Modelo.Entidades
{
    /// <summary>
    ///  juzgado
    /// </summary>
    public class juzgado
    {
        public enum _Fields { codjuzga }

        public int codjuzga { get; set; }
        public string juzgado1 { get; set; }
        public string direccion { get; set; }
        public string poblacionjuz { get; set; }
        public string codpostal { get; set; }
        public string provincia { get; set; }
        public string nacionalidad { get; set; }
        public string email { get; set; }
        public string pagweb { get; set; }
        public string telefono { get; set; }
        public string telefono2 { get; set; }
        public string telefono3 { get; set; }
        public string fax { get; set; }
        public string notas { get; set; }
        public string perso1 { get; set; }
        public string perso2 { get; set; }
        public string perso3 { get; set; }
        public string perso8 { get; set; }
        public string perso9 { get; set; }
        public string perso10 { get; set; }
        public int? codigo { get; set; }
        public string idLexnet { get; set; }
        public string provinciaLexnet { get; set; }
        public string comunidadLexnet { get; set; }
        public string cuentabanco { get; set; }
        public string estado { get; set; }

        /// <summary>
        /// Función para conseguir el idpoblacion del juzgado partiendo del codigo postal
        /// </summary>
        /// <param name="instancia"> Identificador de la instancia</param>
        public int? obtenerIdPoblacionJuzgado(string instancia)
        {
            // The method returns this initial null when the postal code is empty, when the lookup
            // finds no row, or when any step throws.
            int? id = null;
            try
            {
                if (!string.IsNullOrEmpty(this.codpostal))
                {
                    // codpostal is converted with Convert.ToInt32, so "28001" becomes 28001 and a
                    // leading zero is lost ("08001" becomes 8001). Text that is not a number
                    // throws and ends in the catch.
                    System.Data.DataTable dt = ServicioComun.obtenerIdPoblacionPorCodigoPostal(instancia, Convert.ToInt32(this.codpostal));
                    if (dt.Rows.Count > 0)
                    {
                        // Only the first row is used, even when several rows share the same postal
                        // code.
                        id = Convert.ToInt32(dt.Rows[0]["id"]);
                    }
                }
            }
            catch (Exception)
            {
                // Every exception is absorbed here, so callers cannot tell a failed lookup from a
                // postal code with no match; both yield null.
                id = null;
            }

            return id;
        }
    }
}
