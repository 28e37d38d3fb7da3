using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;
using static Modelo.Factorias.Servicios;
using Modelo.Configuracion;
using Modelo.Conversores;

namespace Modelo.Validacion.Historial
{
    /// <summary>
    /// Rules for debt-recovery milestone actions (segexp). Milestones are recognised by the
    /// Referencia of their predefined action (actuaci), matched against comma-separated lists in
    /// app settings.
    /// </summary>
    public class ValidadorSegexpDALVOMEX : IValidadorSegexp
    {

        // Hitos

        private List<String> _listaHitosCS;
        /// <summary>
        /// Each milestone list is read from configuration once per validator instance, on first
        /// use, so settings edited later are not picked up until a new instance exists.
        /// </summary>
        private List<String> listaHitosCS
        {
            get
            {
                if (_listaHitosCS == null)
                    _listaHitosCS = cargarHitosDesdeAppSettings("hitosCS");
                return _listaHitosCS;
            }
        }

        private List<String> _listaHitosPostura;
        private List<String> listaHitosPostura
        {
            get
            {
                if (_listaHitosPostura == null)
                    _listaHitosPostura = cargarHitosDesdeAppSettings("hitosPostura");
                return _listaHitosPostura;
            }
        }

        private List<String> _listaHitosResultadoSubasta;
        private List<String> listaHitosResultadoSubasta
        {
            get
            {
                if (_listaHitosResultadoSubasta == null)
                    _listaHitosResultadoSubasta = cargarHitosDesdeAppSettings("hitosRS");
                return _listaHitosResultadoSubasta;
            }
        }

        private List<String> _listaHitosHitoBien;
        private List<String> listaHitosHitoBien
        {
            get
            {
                if (_listaHitosHitoBien == null)
                    _listaHitosHitoBien = cargarHitosDesdeAppSettings("hitosHB");
                return _listaHitosHitoBien;
            }
        }

        private List<String> _listaHitosCSBienes;
        private List<String> listaHitosCSBienes
        {
            get
            {
                if (_listaHitosCSBienes == null)
                    _listaHitosCSBienes = cargarHitosDesdeAppSettings("hitosCSBienes");
                return _listaHitosCSBienes;
            }
        }


        //Mensajes de Validación
        private const string ACTU_NO_REALIZADA = "La actuación no tiene la marca de realizada.";
        private const string CAMPO_NO_CUBIERTO = "El campo '{0}' no está cubierto.";
        private const string ERROR_SEGEXPRELEXP = "La actuación no está relacionada con ningún Impagado.";
        private const string ERROR_SEGEXPRELEXPPERD1 = "La actuación no está relacionada con ningún Bien de los Impagados.";

        private const string VALOR_SINO_INCORRECTO = "El campo {0} no tiene un valor correcto 'S' o 'N'.";

        private const string PROPUESTAS_POSTURA_VACIAS = "Los valores 'Propuesta con Postores' o 'Propuesta sin Postores' están sin cubrir en alguno de los bienes relacionados.";
        private const string RESULTADO_SUBASTA_VACIO = "El valor 'Importe Adjudicación' no está cubierto en alguno de los bienes.";

        /// <summary>
        /// Maps a procedure-type name to the Referencia prefix used when filtering predefined
        /// actions. The match is exact, case-sensitive and without accents, e.g. "ORDINARIO" -&gt;
        /// "OR".
        /// </summary>
        private static Dictionary<String, String> dicTiposProcedi = new Dictionary<string, string>()
        {
            { "EJECUCION HIPOTECARIA", "EH" },
            { "CONCURSO DE ACREEDORES", "CC" },
            { "EJECUCION DE TITULOS JUDICIALES", "SJ" },
            { "EJECUCION DE TITULOS NO JUDICIALES", "NJ" },
            { "ORDINARIO", "OR" },
            { "VERBAL", "VE" },
            { "MONITORIO", "MO" },
            { "CAMBIARIO", "CA" },
            { "CONCILIACION", "CN" },
            { "POST-HIPOTECARIO", "PH" }
        };

        // Indica si los adjuntos del correo se enlazan con el segexp (sólo si la actuación se basa en una predefinida)
        public Boolean EnlazarAdjuntosCorreoSoloEnPredef { get; private set; }

        // Constructor
        public ValidadorSegexpDALVOMEX()
        {
            // De momento esto se fija siempre a true, en el origen de los adjuntos del correo es en la configuración de DALVOMEX
            // donde se tiene que poner el extra que indica que sólo sean enlazados en el SegExp de las predefinidas
            EnlazarAdjuntosCorreoSoloEnPredef = true;
        }

        /// <summary>
        /// Indica si la Actuación introducida debe ser validada
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD en la que buscar el expediente</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="actuacion">Actuación a validar</param>
        /// <returns>Verdadero si la Actuación debe ser validada, Falso en caso contrario</returns>
        public bool esActuacionValidable(string instancia, int numEmpresa, segexp actuacion)
        {
            // Null actions, or actions with no predefined action, are never validated.
            if (actuacion != null)
            {
                if (actuacion.icodigoactupredef != null)
                {
                    // Costs one database query per call; a failed lookup yields null, which
                    // esHitoSubastaOPosterior treats as not validable.
                    string referenciaActuPredef = obtenerReferenciaActuPredef(instancia, numEmpresa, (int)actuacion.icodigoactupredef);
                    if (esHitoSubastaOPosterior(referenciaActuPredef))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Indica si la Actuación Predefinida introducida debe ser validada
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD en la que buscar el expediente</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="actuPredef">Actuación Predefinida a validar</param>
        /// <returns>Verdadero si la Actuación Predefinida debe ser validada, Falso en caso contrario</returns>
        public bool esActuPredefValidable(string instancia, int numEmpresa, actuaci actuPredef)
        {
            if (actuPredef != null)
            {
                if (esHitoSubastaOPosterior(actuPredef.Referencia))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Obtiene el filtro de las Actuaciones Predefinidas a mostrar con SQL para el Búsqueda
        /// El filtro tendrá la forma de un WHERE, sin incluir esta palabra
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD en la que buscar el expediente</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="inumexp">Número del expediente INTERNO, no confundir con el número visible al usuario</param>
        /// <param name="iyear">Año del expediente</param>
        /// <returns>Filtro SQL a usar como WHERE en la consulta de Actuaciones Predefinidas o null</returns>
        public string obtenerFiltroActuPredefSeleccionables(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // If the file is not found exactly once, or its procedure type is not in the map, the
            // result is null.
            string sql = "SELECT codproce FROM expedien WHERE inumexp = @inumexp AND iyear = @iyear";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro("inumexp", inumexp));
            parametros.Add(new Parametro("iyear", iyear));
            try
            {
                DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
                // Returns a clause such as "(Referencia LIKE 'EH%' OR Referencia LIKE 'AD%')", so
                // references beginning with AD are always offered together with the procedure
                // prefix.
                if (dt.Rows.Count == 1)
                {
                    int codProcedi;
                    if (int.TryParse(Convert.ToString(dt.Rows[0]["codproce"]), out codProcedi))
                    {
                        procedi tipoProcedimiento = ServicioExpedientes.obtenerTipoProcedimiento(instancia, numEmpresa, codProcedi);
                        // Assumes obtenerTipoProcedimiento returns a non-null result; any
                        // exception is caught below and the result becomes null.
                        if (dicTiposProcedi.ContainsKey(tipoProcedimiento.procedimiento))
                            return String.Format("(Referencia LIKE '{0}%' OR Referencia LIKE 'AD%')", dicTiposProcedi[tipoProcedimiento.procedimiento]);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError(String.Format("Error en ValidadorSegexpDALVOMEX al obtener filtro de actuaci: {0}", e));
            }
            return null;
        }

        /// <summary>
        /// Obtiene algunos datos adicionales de la Actuación Predefinida seleccionada para insertar en la vista de Segexp
        /// La vista lee un diccionario de tipo String-Object en el que las claves son los nombres de los campos 
        /// de la entidad Segexp y el valor será usado para ésta
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD en la que buscar el expediente</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="inumexp">Número del expediente INTERNO, no confundir con el número visible al usuario</param>
        /// <param name="iyear">Año del expediente</param>
        /// <param name="actuPredef">Actuación Predefinida a validar</param>
        /// <param name="mensajeSalida">Devuelve un mensaje de aviso ajeno a la validación, como el caso de un hito ya añadido</param>
        /// <returns>Diccionario de datos a cubrir en la Actuación</returns>
        public Dictionary<String, object> obtenerDatosExtraActuPredef(string instancia, int numEmpresa, int inumexp, int iyear, actuaci actuPredef, out String mensajeSalida)
        {
            // Any failure during pre-fill is logged and whatever had been added before it is
            // returned, so the dictionary may be partial.
            Dictionary<String, object> datosExtra = new Dictionary<string, object>();
            try
            {
                String referenciaActuPredef = actuPredef.Referencia;
                if (esHitoSubastaOPosterior(referenciaActuPredef))
                {
                    // Marcamos la actuación como realizada
                    datosExtra.Add("acturealizada", true);

                    // Cubrimos el Procedimiento Judicial y la Referencia Despacho
                    expedien expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
                    // The dictionary keys must match segexp field names, because the view copies
                    // each value into the field with that name.
                    datosExtra.Add("campo11", expediente.srefcliente);
                    // Example: expediente 123 of year 2020 gives "123/2020".
                    datosExtra.Add("campo12", String.Format("{0}/{1}", expediente.expediente, expediente.iyear));

                    // Si no es un hito de Convocatoria Subasta Bienes cubrimos los bloques de Segexprelexp y Segexprelexpperd1 a partir del último hito de Convocatoria Subasta
                    if (!listaHitosCSBienes.Contains(referenciaActuPredef ?? ""))
                    {
                        segexp hitoCS = buscarHitoConvocatoriaSubasta(instancia, numEmpresa, inumexp, iyear);
                        if (hitoCS != null)
                        {
                            datosExtra.Add("segexprelexp", obtenerCopiaSegexprelexp(instancia, numEmpresa, hitoCS));
                            datosExtra.Add("segexprelexpperd1", obtenerCopiaSegexprelexpperd1(instancia, numEmpresa, hitoCS));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The duplicate check still runs after a caught error, so mensajeSalida is set on
                // every path that returns normally.
                LogManager.RecordError(String.Format("Error en ValidadorSegexpDALVOMEX: {0}", ex));
            }
            // Obtenemos el mensaje a mostrar cuando un hito ya exista
            mensajeSalida = comprobarHitoRepetido(instancia, numEmpresa, inumexp, iyear, actuPredef);
            return datosExtra;
        }

        /// <summary>
        /// Valida los campos del SegExp
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD en la que buscar el expediente</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="actuacion">Actuación a validar</param>
        /// <param name="errores">Listado de errores</param>
        /// <returns>Devuelve true si los campos están correctamente cubiertos dependiendo del hito</returns>
        public bool datosValidosActuacion(string instancia, int numEmpresa, segexp actuacion, out List<String> errores)
        {
            // Expects actuacion to be non-null. Actions with no predefined action, or whose
            // reference cannot be resolved, pass with no errors.
            errores = new List<string>();
            if (actuacion.icodigoactupredef != null)
            {
                String referenciaActuPredef = obtenerReferenciaActuPredef(instancia, numEmpresa, (int)actuacion.icodigoactupredef);
                if (!Cadenas.strVacio(referenciaActuPredef))
                {
                    // Every milestone from the auction step onward must be flagged as done; a null
                    // flag counts as not done.
                    if (esHitoSubastaOPosterior(referenciaActuPredef))
                    {
                        // Marcar la actuación como realizada
                        if ((actuacion.acturealizada ?? 0) != 1)
                            errores.Add(ACTU_NO_REALIZADA);
                    }
                    // Fields campo10 to campo17 are required only on CS and CS Bienes milestones.
                    // campo11 is not checked here, although the pre-fill sets it.
                    if (esHitoSubasta(referenciaActuPredef))
                    {
                        // Adquirente
                        if (Cadenas.strVacio(actuacion.campo10))
                            errores.Add(String.Format(CAMPO_NO_CUBIERTO, "Adquiriente"));
                        // Referencia Despacho
                        if (Cadenas.strVacio(actuacion.campo12))
                            errores.Add(String.Format(CAMPO_NO_CUBIERTO, "Referencia Despacho"));
                        // Indicador de Subasta
                        if (Cadenas.strVacio(actuacion.campo13))
                            errores.Add(String.Format(CAMPO_NO_CUBIERTO, "Indicador de Subasta"));
                        // Gastos Letrado
                        if (Cadenas.strVacio(actuacion.campo14))
                            errores.Add(String.Format(CAMPO_NO_CUBIERTO, "Gastos Letrado"));
                        // Gastos Procurador
                        if (Cadenas.strVacio(actuacion.campo15))
                            errores.Add(String.Format(CAMPO_NO_CUBIERTO, "Gastos Procurador"));
                        // Gastos Proceso
                        if (Cadenas.strVacio(actuacion.campo16))
                            errores.Add(String.Format(CAMPO_NO_CUBIERTO, "Gastos Proceso"));
                        // Observaciones
                        if (Cadenas.strVacio(actuacion.campo17))
                            errores.Add(String.Format(CAMPO_NO_CUBIERTO, "Observaciones"));
                    }
                }
            }
            return errores.Count == 0;
        }

        /// <summary>
        /// Valida el bloque de Segexprelexp
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD en la que buscar el expediente</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="actuacion">Actuación a validar</param>
        /// <param name="datosRelaciones">Relaciones de la Actuación</param>
        /// <param name="errores">Listado de errores</param>
        /// <returns>Devuelve true si las relaciones son válidas</returns>
        public bool segexprelexpValidos(String instancia, int numEmpresa, segexp actuacion, DataTable datosRelaciones, out List<String> errores)
        {
            // Only milestones from the auction step onward require at least one linked debt; other
            // actions always pass.
            errores = new List<string>();
            if (actuacion.icodigoactupredef != null)
            {
                String referenciaActuPredef = obtenerReferenciaActuPredef(instancia, numEmpresa, (int)actuacion.icodigoactupredef);
                if (esHitoSubastaOPosterior(referenciaActuPredef))
                {
                    // Comprobamos que está relacionada con al menos un Impagado
                    if (datosRelaciones == null || datosRelaciones.Rows.Count == 0)
                        errores.Add(ERROR_SEGEXPRELEXP);
                }
            }
            return errores.Count == 0;
        }

        /// <summary>
        /// Valida el bloque de Segexprelexpperd1
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD en la que buscar el expediente</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="actuacion">Actuación a validar</param>
        /// <param name="datosRelaciones">Relaciones de la Actuación</param>
        /// <param name="errores">Listado de errores</param>
        /// <returns>Devuelve true si las relaciones son válidas</returns>
        public bool segexprelexpperd1Validos(String instancia, int numEmpresa, segexp actuacion, DataTable datosRelaciones, out List<String> errores)
        {
            errores = new List<string>();
            if (actuacion.icodigoactupredef != null)
            {
                String referenciaActuPredef = obtenerReferenciaActuPredef(instancia, numEmpresa, (int)actuacion.icodigoactupredef);
                // Checks run in order: at least one linked asset is required, then a per-asset
                // rule chosen by milestone type. CS takes priority over Postura, and Postura over
                // Resultado Subasta, if one reference appears in several lists.
                if (esHitoSubastaOPosterior(referenciaActuPredef))
                {
                    // Primero comprobamos que están relacionados con al menos un bien de un Impagado
                    if (datosRelaciones == null || datosRelaciones.Rows.Count == 0)
                        errores.Add(ERROR_SEGEXPRELEXPPERD1);
                    else
                    {
                        // En los hitos de subasta se comprueban las cargas de todos los Bienes relacionados
                        if (esHitoSubasta(referenciaActuPredef))
                        {
                            // Errors are appended for each asset and not de-duplicated, so two
                            // assets missing the same data produce the message twice.
                            foreach (DataRow relBien in datosRelaciones.Rows)
                            {
                                // Estado Cargas Anteriores
                                comprobarCargas(relBien, "estado1", "Cargas Anteriores Dalmelia", "otrosnum3", "Importe Cargas Anteriores Dalmelia", errores);

                                // Estado Cargas Posteriores
                                comprobarCargas(relBien, "estado2", "Cargas Posteriores Dalmelia", "otrosnum4", "Importe Cargas Posteriores Dalmelia", errores);
                            }
                        }
                        // Si es Hito Postura en cada bien comprobamos que los campos 'Propuesta con postores' y 'Propuesta sin postores' no estén vacíos
                        else if (listaHitosPostura.Contains(referenciaActuPredef))
                        {
                            // Comprobar campos de postura
                            foreach (DataRow relBien in datosRelaciones.Rows)
                            {
                                // The pair fails only when both values are empty, since they are
                                // concatenated before the check; one filled value is enough.
                                String propuestaConPostores = Convert.ToString(relBien["otrosnum5"]);
                                String propuestaSinPostores = Convert.ToString(relBien["otrosnum6"]);

                                // Si los dos están vacíos se añade el mensaje
                                if (Cadenas.strVacio(propuestaConPostores + propuestaSinPostores))
                                    errores.Add(PROPUESTAS_POSTURA_VACIAS);
                            }
                        }
                        // Finalmente si es Hito Resultado Subasta en cada bien comprobamos que el campo 'Importe Adjudicación' no esté vacío
                        else if (listaHitosResultadoSubasta.Contains(referenciaActuPredef))
                        {
                            // Comprobar campo de adjudicación
                            foreach (DataRow relBien in datosRelaciones.Rows)
                            {
                                // Assumes the relation rows contain otrosnum5 to otrosnum7 and
                                // estado1/estado2. A missing column throws ArgumentException here,
                                // which is not caught.
                                String importeAdjudicacion = Convert.ToString(relBien["otrosnum7"]);

                                // Si está vacío se añade el mensaje
                                if (Cadenas.strVacio(importeAdjudicacion))
                                    errores.Add(RESULTADO_SUBASTA_VACIO);
                            }
                        }
                    }
                }
            }
            return errores.Count == 0;
        }

        /// <summary>
        /// Obtiene una copia del bloque de Segexprelexp de un hito o null
        /// Poner linea a -1 para que lo inserte en el expediente
        /// Cambiar la fecha a la fecha actual para que busque cuando se abre el hito
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD en la que buscar el expediente</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="hito">Actuación donde buscar</param>
        /// <returns>DataTable con los datos de las relaciones del hito buscado o null</returns>
        private DataTable obtenerCopiaSegexprelexp(string instancia, int numEmpresa, segexp hito)
        {
            if (hito != null)
            {
                try
                {
                    // The copy is rewritten with linea -1 and today's date so that the screen
                    // treats the rows as new for the action being created, rather than as the CS
                    // milestone's own rows.
                    DataTable relaciones = ServicioHistorial.obtenerExpRelSegExpRelExp(instancia, numEmpresa, hito.inumexp, hito.iyear, hito.dfechaact, hito.linea);
                    // An empty result, like a failed query, returns null, so the caller stores
                    // null under the key.
                    if (relaciones.Rows.Count > 0)
                    {
                        for (int i = 0; i < relaciones.Rows.Count; i++)
                        {
                            relaciones.Rows[i]["linea"] = -1;
                            relaciones.Rows[i]["dfechaact"] = DateTime.Today;
                        }
                        return relaciones;
                    }
                }
                catch (Exception e)
                {
                    LogManager.RecordError(String.Format("Error en ValidadorSegexpDALVOMEX: {0}", e));
                }
            }
            return null;
        }

        /// <summary>
        /// Obtiene una copia del bloque de Segexprelexpperd1 de un hito o null
        /// Poner linea a -1 para que lo inserte en el expediente
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD en la que buscar el expediente</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="hito">Actuación donde buscar</param>
        /// <returns>DataTable con los datos de las relaciones del hito buscado o null</returns>
        private DataTable obtenerCopiaSegexprelexpperd1(string instancia, int numEmpresa, segexp hito)
        {
            if (hito != null)
            {
                try
                {
                    // Only linea is reset here; unlike the debt relations, dfechaact is left as it
                    // was on the source milestone.
                    DataTable relaciones = ServicioFicherosPersonales.infoFicherosPersonalesAndExpRelDeExpediente(instancia, numEmpresa, hito.inumexp, hito.iyear, hito.dfechaact, hito.linea);
                    if (relaciones.Rows.Count > 0)
                    {
                        for (int i = 0; i < relaciones.Rows.Count; i++)
                        {
                            relaciones.Rows[i]["linea"] = -1;
                        }
                        return relaciones;
                    }
                }
                catch (Exception e)
                {
                    LogManager.RecordError(String.Format("Error en ValidadorSegexpDALVOMEX: {0}", e));
                }
            }
            return null;
        }

        /// <summary>
        /// Carga los hitos generales desde el AppSettings
        /// </summary>
        /// <param name="clave">Clave dentro del AppSettings donde se almacena la cadena de configuración</param>
        /// <returns>Listado de nombres de hitos</returns>
        private List<String> cargarHitosDesdeAppSettings(String clave)
        {
            // A missing or empty setting gives an empty list, which disables that milestone type.
            // Entries are not trimmed, so "CS1, CS2" stores " CS2" with a leading space and never
            // matches.
            List<String> hitos = new List<string>();
            // Leemos la configuración
            String conf = Convert.ToString(ConfigurationManager.AppSettings[clave]);
            if (!Cadenas.strVacio(conf))
            {
                // Procedemos a separar los diferentes hitos
                if (!conf.Contains(','))
                    // si no hay comas es que solo hay un hito
                    hitos.Add(conf);
                else
                    // Si hay varios separamos por comas
                    hitos.AddRange(conf.Split(','));
            }
            return hitos;
        }

        /// <summary>
        /// Busca el último hito de Convocatoria Subasta del expediente
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD en la que buscar el expediente</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="inumexp">Número del expediente INTERNO, no confundir con el número visible al usuario</param>
        /// <param name="iyear">Año del expediente</param>
        /// <returns>Actuación del hito encontrado o null</returns>
        private segexp buscarHitoConvocatoriaSubasta(String instancia, int numEmpresa, int inumexp, int iyear)
        {
            // With no CS milestones configured no query is made and null is returned.
            if (listaHitosCS != null && listaHitosCS.Count > 0)
            {
                // Obtenemos el último hito que tiene copia de bloque de relaciones
                String sql = "SELECT dfechaact, linea FROM segexp LEFT JOIN actuaci ";
                sql += "ON segexp.icodigoactupredef = actuaci.codigo ";
                sql += "WHERE inumexp = @inumexp AND iyear = @iyear AND referencia IN ({0}) ";
                sql += "ORDER BY dfechaact DESC";

                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro("inumexp", inumexp));
                parametros.Add(new Parametro("iyear", iyear));

                List<String> nombresHitos = new List<string>();
                // One named parameter per configured reference keeps the values out of the SQL
                // text. Example: two references give "IN (@hito0, @hito1)".
                for (int i = 0; i < listaHitosCS.Count; i++)
                {
                    nombresHitos.Add("@hito" + i);
                    parametros.Add(new Parametro("hito" + i, listaHitosCS[i]));
                }

                sql = String.Format(sql, String.Join(", ", nombresHitos.ToArray()));

                try
                {
                    DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
                    if (dt.Rows.Count > 0)
                    {
                        // The newest row by dfechaact is used. Rows on the same date have no
                        // defined order, so which one is taken among them is not fixed.
                        DataRow fila = dt.Rows[0];

                        DateTime dfechaact = Convert.ToDateTime(fila["dfechaact"]);
                        int linea = Convert.ToInt32(fila["linea"]);

                        return ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, true, false);
                    }
                }
                catch (Exception e)
                {
                    LogManager.RecordError(String.Format("Error en ValidadorSegexpDALVOMEX: {0}", e));
                }
            }
            return null;
        }

        /// <summary>
        /// Obtiene la referencia de la Actuación Predefinida del centro
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD en la que buscar el expediente</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="codigo">Código de la Actuación Predefinida a buscar</param>
        /// <returns>Referencia de la actuación Predefinida o null</returns>
        private string obtenerReferenciaActuPredef(string instancia, int numEmpresa, int codigo)
        {
            // Returns the first matching row, or null when nothing is found or the query fails.
            String sql = "SELECT Referencia FROM actuaci WHERE codigo = @codigo";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro("codigo", codigo));

            try
            {
                DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
                if (dt.Rows.Count > 0)
                    return Convert.ToString(dt.Rows[0]["Referencia"]);
            }
            catch (Exception e)
            {
                LogManager.RecordError(String.Format("Error en ValidadorSegexpDALVOMEX: {0}", e));
            }
            return null;
        }

        /// <summary>
        /// Indica si la actuación es del tipo del hito general cuya señal es el CS, CSBIENES
        /// </summary>
        /// <param name="referencia">Referencia de la actuación</param>
        /// <returns>true si es un hito del tipo Subasta</returns>
        private bool esHitoSubasta(String referencia)
        {
            // CS and CS Bienes milestones are the auction milestones proper; they are a subset of
            // esHitoSubastaOPosterior.
            return !Cadenas.strVacio(referencia) && (listaHitosCS.Contains(referencia) || listaHitosCSBienes.Contains(referencia));
        }

        /// <summary>
        /// Indica si la actuación es de alguno de los hitos generales CS, CSBIENES, POSTURA, RSUBASTA o HITO BIEN
        /// </summary>
        /// <param name="referencia">Referencia de la Actuación Predefinida</param>
        /// <returns>true si es un hito de subasta o posterior en el flujo de trabajo</returns>
        private bool esHitoSubastaOPosterior(String referencia)
        {
            // An empty reference is never a milestone, regardless of list contents.
            return !Cadenas.strVacio(referencia) && (
                    listaHitosCS.Contains(referencia) ||
                    listaHitosCSBienes.Contains(referencia) ||
                    listaHitosPostura.Contains(referencia) ||
                    listaHitosResultadoSubasta.Contains(referencia) ||
                    listaHitosHitoBien.Contains(referencia)
                ); 
        }

        /// <summary>
        /// Comprueba que el valor es del tipo 'S' o 'N'
        /// </summary>
        /// <param name="valor">Cadena a comprobar</param>
        /// <returns>Verdadero si el valor es 'S' o 'N'</returns>
        private bool esValorSiNo(String valor)
        {
            // Case-sensitive exact match; "s" or "S " is rejected.
            return valor == "S" || valor == "N";
        }

        /// <summary>
        /// Comprueba el campo de Estado de Cargas y su importe para las cargas del bien introducido
        /// </summary>
        /// <param name="relBien">Relación de Segexprelexpperd1</param>
        /// <param name="campoEstado">Campo donde está el estado de las cargas</param>
        /// <param name="descripcionCampoEstado">Descripción del campo de estado</param>
        /// <param name="campoNumero">Campo donde está el importe de las cargas</param>
        /// <param name="descripcionCampoNumero">Descripción del campo del importe de las cargas</param>
        /// <param name="errores">Listado donde acumular si hubo errores</param>
        private void comprobarCargas(DataRow relBien, String campoEstado, String descripcionCampoEstado, String campoNumero, String descripcionCampoNumero, List<String> errores)
        {
            // Validation stops at the first problem with the status: empty, then not S/N. The
            // amount is required only when the status is "S".
            String estadoCargas = Convert.ToString(relBien[campoEstado]);
            if (Cadenas.strVacio(estadoCargas))
                errores.Add(String.Format(CAMPO_NO_CUBIERTO, descripcionCampoEstado));
            else if (!esValorSiNo(estadoCargas))
                errores.Add(String.Format(VALOR_SINO_INCORRECTO, descripcionCampoEstado));
            else
            {
                String importeCargas = Convert.ToString(relBien[campoNumero]);
                if (estadoCargas == "S" && Cadenas.strVacio(importeCargas))
                    errores.Add(String.Format(CAMPO_NO_CUBIERTO, descripcionCampoNumero));
            }
        }

        /// <summary>
        /// Comprueba si el expediente ya tiene una actuación de la Actuación Predefinida indicada
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD en la que buscar el expediente</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="inumexp">Número del expediente INTERNO, no confundir con el número visible al usuario</param>
        /// <param name="iyear">Año del expediente</param>
        /// <param name="actuPredef">Actuación Predefinida a la que mirar los hitos repetidos</param>
        /// <returns>Mensaje de aviso si el hito ya existe o null</returns>
        private string comprobarHitoRepetido(string instancia, int numEmpresa, int inumexp, int iyear, actuaci actuPredef)
        {
            // A match must have both the same predefined code and the same description text, so an
            // action whose description was edited is not treated as a repeat.
            String sql = "SELECT dfechaact FROM segexp ";
            sql += "WHERE inumexp = @inumexp AND iyear = @iyear AND icodigoactupredef = @codigo AND sactuacion = @descripcion ";
            sql += "ORDER BY dfechaact DESC";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro("inumexp", inumexp));
            parametros.Add(new Parametro("iyear", iyear));
            parametros.Add(new Parametro("codigo", actuPredef.codigo));
            parametros.Add(new Parametro("descripcion", actuPredef.descripcion));

            try
            {
                DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
                if (dt.Rows.Count > 0)
                {
                    DateTime dt1 = Convert.ToDateTime(dt.Rows[0]["dfechaact"]);

                    // The month name comes from the current thread culture. Example: 5 March 2021
                    // gives "del día 5 de March de 2021" under an English culture.
                    return String.Format("Ya existe una actuación {0} {1} del día {2} de {3} de {4}",
                        actuPredef.descripcion, System.Environment.NewLine,
                        dt1.Day, dt1.ToString("MMMM"), dt1.Year);


                }
            }
            catch (Exception e)
            {
                LogManager.RecordError(String.Format("Error en ValidadorSegexpDALVOMEX al buscar hitos repetidos: {0}", e));
            }

            return null;
        }
    }
}
