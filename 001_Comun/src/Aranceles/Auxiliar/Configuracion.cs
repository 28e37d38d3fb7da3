/*
 * Makes sure the four database tables of the tariffs module exist for a given instance, and
 * creates any missing one from an SQL script embedded in the assembly. ComprobarConfiguracion
 * checks the tables in a fixed order through VerificarTabla. VerificarTabla asks ServicioAranceles
 * whether the table exists and, if it does not, reads the named resource as text and passes it to
 * CrearTabla. Any exception stops the remaining checks, is logged, is shown to the user, and makes
 * the method return false.
 */
using Comun.Auxiliar;
using Modelo.Logs;
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Comun.Aranceles.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public class Configuracion
    {
        private const string CONFIG = "ArancelesConfiguracion";
        private const string ARANCELES = "Aranceles";
        private const string TABLAS = "ArancelesTablas";
        private const string TABLA_LINEAS = "AranceltesTablaLineas";

        private const string SCRIPT_CONFIGURACION = "Comun.Aranceles.Scripts.Script_configuracion.sql";
        private const string SCRIPT_ARANCELES = "Comun.Aranceles.Scripts.Script_aranceles.sql";
        private const string SCRIPT_TABLAS = "Comun.Aranceles.Scripts.Script_tablas.sql";
        private const string SCRIPT_TABLALINEAS = "Comun.Aranceles.Scripts.Script_tablalineas.sql";

        /// <summary>
        /// Returns true only when all four checks finish without throwing; tables created before a
        /// failure stay created.
        /// </summary>
        public static bool ComprobarConfiguracion(string instancia)
        {
            try
            {
                VerificarTabla(instancia, CONFIG, SCRIPT_CONFIGURACION);
                VerificarTabla(instancia, ARANCELES, SCRIPT_ARANCELES);
                VerificarTabla(instancia, TABLAS, SCRIPT_TABLAS);
                VerificarTabla(instancia, TABLA_LINEAS, SCRIPT_TABLALINEAS);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Aranceles.Configuracion: " + ex.ToString());
                MessageBoxHelper.ShowError(
                    "Se ha producido un error al comprobar los datos del módulo de Aranceles.");
                return false;
            }
            return true;
        }

        private static void VerificarTabla(string instancia, string nomTabla, string scriptCreacion)
        {
            // An existing table is left untouched, so its script runs only when the table is
            // missing.
            if (ServicioAranceles.ExisteTabla(instancia, nomTabla)) return;

            string scriptCrearConfiguracion;
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            using (Stream myStream = myAssembly.GetManifestResourceStream(scriptCreacion))
            {
                int iLongitudStream = Convert.ToInt32(myStream.Length);
                Byte[] baFichero = new Byte[iLongitudStream];
                myStream.Read(baFichero, 0, iLongitudStream);
                // The script bytes are decoded with the platform's default encoding.
                scriptCrearConfiguracion = Encoding.Default.GetString(baFichero);
            }
            ServicioAranceles.CrearTabla(instancia, scriptCrearConfiguracion);
        }
    }
}
