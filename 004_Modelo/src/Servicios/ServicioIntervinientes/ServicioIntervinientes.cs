/*
 * Manages the other parties (intervinientes) attached to an expediente or an oportunidad. Each
 * link row stores a TipoInterviniente and a codigo, and the type decides whether the code points
 * at a client record of some tipoCliente or at a record in one of the TipoFichero files.
 * BuscarIntervinientes loads every record of one type with a display label, and
 * CompletarIntervinientes joins link rows to those records by codigo, loading each type once.
 * Writes go straight to IntervinientesDAO, and every public method logs any failure and rethrows a
 * plain Exception carrying only a short message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;
using TipoFichero = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero;

namespace Modelo.Servicios.ServicioIntervinientes
{
    /// <summary>
    /// Otros intervinientes de expedientes y oportunidades: fichas de clientes (por tipo de cliente) o de ficheros
    /// (por tipo de fichero) enlazadas con un rol y una marca de principal.
    /// </summary>
    public class ServicioIntervinientes
    {
        /// <summary>
        /// Tipos de interviniente. Los de cliente valen lo mismo que su tipoCliente (tipobd); los de fichero, desde 100.
        /// Se guardan en la columna tipo de expIntervinientes y oporIntervinientes.
        /// </summary>
        public enum TipoInterviniente
        {
            /// <summary>
            /// Values 0 to 11 must stay equal to the matching tipoCliente values, because
            /// TipoClientePorTipoInterviniente converts by casting the number.
            /// </summary>
            Cliente = 0,
            Trabajador = 1,
            Potencial = 2,
            Tercero = 3,
            Paciente = 4,
            Alumno = 5,
            Compania = 6,
            Mascota = 7,
            Mutua = 8,
            Proveedor = 9,
            Voluntario = 10,
            Financiera = 11,
            /// <summary>
            /// Recurso lies outside the client range and is not a switch case, so neither mapping
            /// returns a value for it and its label falls back to the enum name.
            /// </summary>
            Recurso = 50,
            /// <summary>
            /// File types are mapped by a switch on the member rather than by arithmetic, because
            /// the values are stored in the tipo column and must not be renumbered.
            /// </summary>
            Fichero = 100,
            FicheroAbogados = 101,
            FicheroProcuradores = 102,
            FicheroAbogadosContrarios = 103,
            FicheroProcuradoresContrarios = 104,
            FicheroContabilidad = 105,
            FicheroColaborador = 106,
            FicheroJuzgado = 107,
            FicheroOrganismo = 108,
            FicheroPeritos = 109,
            FicheroTaller = 110,
            /// <summary>
            /// FicheroPersonalizado1 to 5 must stay consecutive, since their custom-file index is
            /// computed by subtracting FicheroPersonalizado1.
            /// </summary>
            FicheroPersonalizado1 = 111,
            FicheroPersonalizado2 = 112,
            FicheroPersonalizado3 = 113,
            FicheroPersonalizado4 = 114,
            FicheroPersonalizado5 = 115,
            FicheroCollatieLeiding = 116
        }

        /// <summary>
        /// A qué se asocian los intervinientes. El nombre es también el tipo de la lista de roles (combovalores rolInterviniente).
        /// </summary>
        public enum RelacionInterviniente
        {
            Expediente,
            Oportunidad
        }

        /// <summary>
        /// Tabla picks between these two tables for deletes and role updates. Creation and
        /// principal marking choose their table through which DAO method is called.
        /// </summary>
        private const string TABLA_EXPEDIENTE = "expIntervinientes";
        private const string TABLA_OPORTUNIDAD = "oporIntervinientes";

        /// <summary>
        /// Tipo de cliente de un tipo de interviniente de cliente; null si es de fichero o no tiene.
        /// </summary>
        public static tipoCliente? TipoClientePorTipoInterviniente(TipoInterviniente tipo)
        {
            // This is a range test on the numeric value. Paciente (4) returns tipoCliente 4, while
            // Recurso (50) or any file type (100 and above) returns null.
            if ((int)tipo >= (int)TipoInterviniente.Cliente && (int)tipo <= (int)TipoInterviniente.Financiera)
                return (tipoCliente)(int)tipo;
            return null;
        }

        /// <summary>
        /// Tipo de fichero de un tipo de interviniente de fichero; null si es de cliente o no tiene.
        /// </summary>
        public static TipoFichero? TipoFicheroPorTipoInterviniente(TipoInterviniente tipo)
        {
            switch (tipo)
            {
                // The plain Fichero type maps to the Contrarios file.
                case TipoInterviniente.Fichero: return TipoFichero.Contrarios;
                case TipoInterviniente.FicheroAbogados:
                // Contrary abogados and contrary procuradores share the file of their non-contrary
                // counterparts. EtiquetaPorTipoInterviniente adds the contrario suffix to tell
                // them apart.
                case TipoInterviniente.FicheroAbogadosContrarios: return TipoFichero.Abogados;
                case TipoInterviniente.FicheroProcuradores:
                case TipoInterviniente.FicheroProcuradoresContrarios: return TipoFichero.Procuradores;
                case TipoInterviniente.FicheroContabilidad: return TipoFichero.Contactos;
                case TipoInterviniente.FicheroColaborador: return TipoFichero.Colaboradores;
                case TipoInterviniente.FicheroJuzgado: return TipoFichero.Juzgados;
                case TipoInterviniente.FicheroOrganismo: return TipoFichero.Organismo;
                case TipoInterviniente.FicheroPeritos: return TipoFichero.Peritos;
                case TipoInterviniente.FicheroTaller: return TipoFichero.Talleres;
                case TipoInterviniente.FicheroPersonalizado1:
                case TipoInterviniente.FicheroPersonalizado2:
                case TipoInterviniente.FicheroPersonalizado3:
                case TipoInterviniente.FicheroPersonalizado4:
                case TipoInterviniente.FicheroPersonalizado5:
                    // Turns the member into its custom-file number: FicheroPersonalizado3 (113)
                    // gives 113 - 111 + 1 = 3, which ObtenerTipoFicheroPersoX turns into a
                    // TipoFichero.
                    return Modelo.Servicios.ServicioFicheros.ServicioFicheros.ObtenerTipoFicheroPersoX((int)tipo - (int)TipoInterviniente.FicheroPersonalizado1 + 1);
                case TipoInterviniente.FicheroCollatieLeiding: return TipoFichero.Colitigantes;
            }
            // Client types, Recurso and any undefined value end up here.
            return null;
        }

        /// <summary>
        /// Builds the display label in a fixed order. Client types get the client label. File types
        /// try the file label, then the custom form title, then the TipoFichero name. Anything else
        /// gets the enum name, with s appended for the plural, so Recurso becomes Recursos.
        /// </summary>
        public string EtiquetaPorTipoInterviniente(ContextoUsu contexto, TipoInterviniente tipo, bool plural)
        {
            tipoCliente? tipoCli = TipoClientePorTipoInterviniente(tipo);
            if (tipoCli != null)
                return EtiquetasIni.etiquetaPorTipoCliente(tipoCli.Value, plural);

            TipoFichero? tipoFic = TipoFicheroPorTipoInterviniente(tipo);
            if (tipoFic == null)
                return plural ? tipo.ToString() + "s" : tipo.ToString();

            string etiqueta = EtiquetasIni.EtiquetaPorTipoFichero(tipoFic.Value, plural);
            if (String.IsNullOrEmpty(etiqueta))
            {
                int numPerso = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoToNumPerso(tipoFic.Value);
                // numPerso must be above 0 and below the array length, so index 0 of
                // TituloFormPerX is never read. A null array or an out-of-range number leaves the
                // label empty.
                if (numPerso > 0 && EtiquetasIni.TituloFormPerX != null && numPerso < EtiquetasIni.TituloFormPerX.Length)
                    etiqueta = EtiquetasIni.TituloFormPerX[numPerso];
                if (String.IsNullOrEmpty(etiqueta))
                    etiqueta = tipoFic.Value.ToString();
            }

            // The suffix is applied after every fallback, so even a label taken from the enum name
            // gets the contrario suffix.
            if (tipo == TipoInterviniente.FicheroAbogadosContrarios || tipo == TipoInterviniente.FicheroProcuradoresContrarios)
                etiqueta += plural ? " contrarios" : " contrario";

            return etiqueta;
        }

        /// <summary>
        /// Fichas del tipo: codigo, tipoInterviniente, nombre, telefono1, movil, fnacimiento, nif, email, relacion (etiqueta del tipo),
        /// direccion, codpostal, provincia, pais, fax.
        /// </summary>
        public DataTable BuscarIntervinientes(ContextoUsu contexto, TipoInterviniente tipo)
        {
            // The cast sits before the try, so a contexto that is not a ContextoCom throws
            // InvalidCastException directly instead of being logged and replaced by the generic
            // error.
            string instancia = ((ContextoCom)contexto).instancia;
            try
            {
                DataTable tabla = null;
                tipoCliente? tipoCli = TipoClientePorTipoInterviniente(tipo);
                TipoFichero? tipoFic = TipoFicheroPorTipoInterviniente(tipo);
                // Client types go to obtenerFichasClientes with the numeric tipoCliente, and file
                // types go to obtenerFichasFichero. Recurso and unknown values call neither.
                if (tipoCli != null)
                    tabla = FactoriaDAOs.IntervinientesDAO.obtenerFichasClientes(instancia, contexto.numEmpresa, (int)tipoCli.Value);
                else if (tipoFic != null)
                    tabla = FactoriaDAOs.IntervinientesDAO.obtenerFichasFichero(instancia, contexto.numEmpresa, tipoFic.Value);

                // When nothing was loaded, an empty table with the usual columns is built, so
                // callers and CompletarIntervinientes still find the same schema.
                if (tabla == null)
                {
                    tabla = new DataTable();
                    foreach (string columna in new[] { "codigo", "nombre", "telefono1", "movil", "fnacimiento", "nif", "email", "direccion", "codpostal", "provincia", "pais", "fax" })
                        tabla.Columns.Add(columna, columna == "codigo" ? typeof(int) : columna == "fnacimiento" ? typeof(DateTime) : typeof(string));
                }

                // The label is computed once, in singular, and written into every row together
                // with the requested type.
                string etiqueta = EtiquetaPorTipoInterviniente(contexto, tipo, false);
                tabla.Columns.Add("tipoInterviniente", typeof(int));
                tabla.Columns.Add("relacion", typeof(string));
                foreach (DataRow fila in tabla.Rows)
                {
                    fila["tipoInterviniente"] = (int)tipo;
                    fila["relacion"] = etiqueta;
                }

                return tabla;
            }
            catch (Exception ex)
            {
                string msg = "Error al obtener los intervinientes";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                // Only the short message reaches the caller; the full exception, with its stack,
                // is written to the log just before.
                throw new Exception(msg);
            }
        }

        public DataTable ObtenerIntervinientes(ContextoUsu contexto, int inumexp, int iyear)
        {
            try
            {
                // Loads the link rows of the expediente identified by number and year, then joins
                // them to their records.
                return CompletarIntervinientes(contexto, FactoriaDAOs.IntervinientesDAO.obtenerIntervinientesExpediente(((ContextoCom)contexto).instancia, contexto.numEmpresa, inumexp, iyear));
            }
            catch (Exception ex)
            {
                string msg = "Error al obtener los intervinientes del expediente";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        public DataTable ObtenerIntervinientes(ContextoUsu contexto, int icodopor)
        {
            try
            {
                // Same as the expediente overload, but the link rows belong to the oportunidad
                // with code icodopor.
                return CompletarIntervinientes(contexto, FactoriaDAOs.IntervinientesDAO.obtenerIntervinientesOportunidad(((ContextoCom)contexto).instancia, contexto.numEmpresa, icodopor));
            }
            catch (Exception ex)
            {
                string msg = "Error al obtener los intervinientes de la oportunidad";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Filas de enlace (id, tipo, codigo, rol, principal) con los datos de la ficha de cada interviniente.
        /// </summary>
        private DataTable CompletarIntervinientes(ContextoUsu contexto, DataTable enlaces)
        {
            // The output schema is fixed here, independent of what the DAO returns, so both
            // ObtenerIntervinientes overloads give the same columns.
            DataTable tabla = new DataTable();
            tabla.Columns.Add("id", typeof(int));
            tabla.Columns.Add("codigo", typeof(int));
            tabla.Columns.Add("tipointerviniente", typeof(int));
            tabla.Columns.Add("rol", typeof(string));
            tabla.Columns.Add("principal", typeof(bool));
            tabla.Columns.Add("relacion", typeof(string));
            tabla.Columns.Add("fnacimiento", typeof(DateTime));
            foreach (string columna in new[] { "nombre", "telefono1", "movil", "nif", "email", "direccion", "codpostal", "provincia", "pais", "fax" })
                tabla.Columns.Add(columna, typeof(string));

            // Caches the record tables per type, so three links of type Cliente trigger one
            // BuscarIntervinientes call instead of three.
            Dictionary<TipoInterviniente, DataTable> fichas = new Dictionary<TipoInterviniente, DataTable>();
            foreach (DataRow enlace in enlaces.Rows)
            {
                // tipo and codigo are read with Convert.ToInt32, so a DBNull in either column
                // throws and the whole load fails.
                TipoInterviniente tipo = (TipoInterviniente)Convert.ToInt32(enlace["tipo"]);
                int codigo = Convert.ToInt32(enlace["codigo"]);

                if (!fichas.ContainsKey(tipo))
                    fichas.Add(tipo, BuscarIntervinientes(contexto, tipo));

                DataRow fila = tabla.NewRow();
                fila["id"] = enlace["id"];
                fila["codigo"] = codigo;
                fila["tipointerviniente"] = (int)tipo;
                fila["rol"] = enlace["rol"];
                // A null principal counts as false.
                fila["principal"] = enlace["principal"] != DBNull.Value && Convert.ToBoolean(enlace["principal"]);

                // Scans linearly for the first record whose codigo matches. If none matches, the
                // row is still added, with only the link columns filled and the record columns
                // left null.
                foreach (DataRow ficha in fichas[tipo].Rows)
                {
                    if (ficha["codigo"] == DBNull.Value || Convert.ToInt32(ficha["codigo"]) != codigo) continue;
                    foreach (DataColumn columna in tabla.Columns)
                    {
                        // Link-owned columns keep the link values, and columns missing from the
                        // record table stay null.
                        if (columna.ColumnName == "id" || columna.ColumnName == "codigo" || columna.ColumnName == "tipointerviniente" ||
                            columna.ColumnName == "rol" || columna.ColumnName == "principal" || !ficha.Table.Columns.Contains(columna.ColumnName))
                            continue;
                        // Non-null values headed for string columns go through Convert.ToString,
                        // so a record value of another type still fits; fnacimiento is copied as
                        // it is.
                        fila[columna] = ficha[columna.ColumnName] == DBNull.Value ? DBNull.Value : (columna.DataType == typeof(string) ? Convert.ToString(ficha[columna.ColumnName]) : ficha[columna.ColumnName]);
                    }
                    break;
                }

                tabla.Rows.Add(fila);
            }

            return tabla;
        }

        /// <summary>
        /// The overload fixes the link table: expIntervinientes entities go to the expediente
        /// method and oporIntervinientes to the oportunidad one.
        /// </summary>
        public void CrearInterviniente(ContextoUsu contexto, expIntervinientes interviniente)
        {
            try
            {
                FactoriaDAOs.IntervinientesDAO.crearIntervinienteExpediente(((ContextoCom)contexto).instancia, contexto.numEmpresa, interviniente);
            }
            catch (Exception ex)
            {
                string msg = "Error al añadir el interviniente al expediente";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        public void CrearInterviniente(ContextoUsu contexto, oporIntervinientes interviniente)
        {
            try
            {
                FactoriaDAOs.IntervinientesDAO.crearIntervinienteOportunidad(((ContextoCom)contexto).instancia, contexto.numEmpresa, interviniente);
            }
            catch (Exception ex)
            {
                string msg = "Error al añadir el interviniente a la oportunidad";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        public void QuitarInterviente(ContextoUsu contexto, RelacionInterviniente relacion, int id)
        {
            try
            {
                // id is the link row id returned in the id column of ObtenerIntervinientes, not
                // the record codigo.
                FactoriaDAOs.IntervinientesDAO.borrarInterviniente(((ContextoCom)contexto).instancia, contexto.numEmpresa, Tabla(relacion), id);
            }
            catch (Exception ex)
            {
                string msg = "Error al quitar el interviniente";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        public void ActualizarRolInterviniente(ContextoUsu contexto, RelacionInterviniente relacion, int id, string rol)
        {
            try
            {
                FactoriaDAOs.IntervinientesDAO.actualizarRolInterviniente(((ContextoCom)contexto).instancia, contexto.numEmpresa, Tabla(relacion), id, rol);
            }
            catch (Exception ex)
            {
                string msg = "Error al actualizar el rol del interviniente";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        public void HacerPrincipalDeExpediente(ContextoUsu contexto, int inumexp, int iyear, int id)
        {
            try
            {
                FactoriaDAOs.IntervinientesDAO.marcarPrincipalExpediente(((ContextoCom)contexto).instancia, contexto.numEmpresa, inumexp, iyear, id);
            }
            catch (Exception ex)
            {
                string msg = "Error al marcar el interviniente principal del expediente";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        public void HacerPrincipalDeOportunidad(ContextoUsu contexto, int icodopor, int id)
        {
            try
            {
                FactoriaDAOs.IntervinientesDAO.marcarPrincipalOportunidad(((ContextoCom)contexto).instancia, contexto.numEmpresa, icodopor, id);
            }
            catch (Exception ex)
            {
                string msg = "Error al marcar el interviniente principal de la oportunidad";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        private static string Tabla(RelacionInterviniente relacion)
        {
            // Any relacion other than Oportunidad, including an undefined value, maps to the
            // expediente table.
            return relacion == RelacionInterviniente.Oportunidad ? TABLA_OPORTUNIDAD : TABLA_EXPEDIENTE;
        }
    }
}
