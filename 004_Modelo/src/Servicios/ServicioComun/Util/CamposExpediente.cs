/*
 * Builds a subject text for a case record (expedien) from a prefix and up to eight numbered field
 * slots. campo lists the selectable fields, and GetTextoCampoExpediente gives each one its display
 * label. The private GetValorCampoExpediente resolves one field's value for a given case, looking
 * up related records through factory services when needed. The three GetTextoAsuntoExpediente
 * overloads read the slot numbers from a config, an Operador or both, cast each positive number to
 * campo, and join the resolved values after the prefix in slot order, using " - " or a single
 * space as the separator.
 */
using Modelo.Entidades;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioComun.Util
{
    public class CamposExpediente
    {
        /// <summary>
        /// The builders cast stored slot numbers straight to this enum, so these explicit values
        /// must not change. They pass only values above 0, so ninguno is never resolved from a
        /// slot, and any number above 17 falls to the default branches and yields an empty string.
        /// </summary>
        public enum campo { 
            ninguno = 0,
            numero = 1,
            referenciaPropia = 2,
            descripcion = 3,
            nombreCliente = 4,
            referenciaCliente = 5,
            referenciaAbogado = 6,
            NIG = 7,
            NumAutos = 8,
            referenciaProcurador = 9,
            procedimiento = 10,
            juzgado = 11,
            descActu = 12,
            fechaNotificacion = 13,
            referenciaExpediente = 14,
            referenciaAbogadoExpediente = 15,
            Contrario = 16,
            PosicionProcesal = 17
        }

        /// <summary>
        /// The fechaNotificacion label comes from EtiquetasIni.EtiqFechaAlta instead of a literal.
        /// A value with no member returns an empty string.
        /// </summary>
        public static string GetTextoCampoExpediente(campo campo){
            switch (campo)
            {
                case CamposExpediente.campo.ninguno:
                    return "<Vacío>";
                case CamposExpediente.campo.numero:
                    return "Número";
                case CamposExpediente.campo.referenciaPropia:
                    return "Ref. Propia";
                case CamposExpediente.campo.descripcion:
                    return "Descripción";
                case CamposExpediente.campo.nombreCliente:
                    return "Nombre Cliente";
                case CamposExpediente.campo.referenciaCliente:
                    return "Ref. Cliente";
                case CamposExpediente.campo.referenciaAbogado:
                    return "Ref. Abogado Propio";
                case CamposExpediente.campo.NIG:
                    return "NIG";
                case CamposExpediente.campo.NumAutos:
                    return "Núm. Autos";
                case CamposExpediente.campo.referenciaProcurador:
                    return "Ref. Procurador";
                case CamposExpediente.campo.procedimiento:
                    return "Procedimiento";
                case CamposExpediente.campo.juzgado:
                    return "Juzgado";
                case CamposExpediente.campo.descActu:
                    return "Desc. Actuación";
                case CamposExpediente.campo.fechaNotificacion:
                    return Modelo.Configuracion.EtiquetasIni.EtiqFechaAlta(false, true);
                case CamposExpediente.campo.referenciaExpediente:
                    return "Ref.Expediente";
                case CamposExpediente.campo.referenciaAbogadoExpediente:
                    return "Ref. Abogado";
                case CamposExpediente.campo.Contrario:
                    return "Contrario";
                case CamposExpediente.campo.PosicionProcesal:
                    return "Posición Procesal";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Lookups through the factory services sit inside catch blocks that discard the exception,
        /// so a failed or null lookup gives an empty string instead of throwing. Direct property
        /// reads may return null, which string concatenation in the builders treats as empty. fecha
        /// and linea are used only by descActu and fechaNotificacion to locate an actuación.
        /// </summary>
        private static String GetValorCampoExpediente(campo campo, expedien expediente, String instancia, int numEmpresa, DateTime? fecha, int? linea)
        {
            switch (campo)
            {
                case CamposExpediente.campo.ninguno:
                    return "";
                case CamposExpediente.campo.numero:
                    // Example: expediente 37 with iyear 24 gives "37/24".
                    return expediente.expediente + "/" + expediente.iyear;
                case CamposExpediente.campo.referenciaPropia:
                    return expediente.srefabogado;
                case CamposExpediente.campo.descripcion:
                    return expediente.descripcion;
                case CamposExpediente.campo.nombreCliente:
                    String snombrecli = String.Empty;
                    // A codcliente of -243 returns fixed text without a lookup. Otherwise a lookup
                    // happens only for codes of 0 or more. A null code makes both lifted
                    // comparisons false, so the result is empty.
                    if (expediente.codcliente == -243)
                    {
                        return "Nombre Cliente";
                    }
                    else if (expediente.codcliente > -1)
                    {
                        try
                        {
                            // If buscarCliente throws, or returns null so that reading snombrecli
                            // throws, the catch leaves snombrecli empty.
                            clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, expediente.codcliente.Value, true);
                            snombrecli = cli.snombrecli;
                        }
                        catch { }
                    }
                    return snombrecli;
                case CamposExpediente.campo.referenciaAbogado:
                    // Returns numreferencia from the first row whose icodpro equals codpropro. A
                    // null code, no matching row or any exception gives an empty string.
                    if (expediente.codpropro != null)
                    {
                        try
                        {
                            DataTable dt = Modelo.Factorias.Servicios.ServicioAbogados.obtenerAbogadosPropiosConMarcaPrincipalExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear);
                            foreach (DataRow dr in dt.Rows)
                            {
                                if (Convert.ToInt32(dr["icodpro"]) == expediente.codpropro.Value)
                                    return Convert.ToString(dr["numreferencia"]);
                            }
                        }
                        catch { }
                    }
                    return "";
                case CamposExpediente.campo.referenciaProcurador:
                    // Same matching as the previous branch, but against the rows returned by
                    // obtenerProcuradoresPropiosExpediente, keyed on icodabo and compared with
                    // codabopro.
                    if (expediente.codabopro != null)
                    {
                        try
                        {
                            DataTable dt = Modelo.Factorias.Servicios.ServicioProcuradores.obtenerProcuradoresPropiosExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear);
                            foreach (DataRow dr in dt.Rows)
                            {
                                if (Convert.ToInt32(dr["icodabo"]) == expediente.codabopro.Value)
                                    return Convert.ToString(dr["numreferencia"]);
                            }
                        }
                        catch { }
                    }
                    return "";
                case CamposExpediente.campo.referenciaCliente:
                    try
                    {
                        // Unlike nombreCliente, any non-null code other than -243 triggers the
                        // lookup, negatives included. The whole branch sits inside try, so an
                        // exception also returns empty.
                        if (expediente.codcliente == -243)
                        {
                            return "Ref. Cliente";
                        }
                        else if (expediente.codcliente != null)
                        {
                            exclipro excli = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExcliproPorCodCliente(instancia, numEmpresa, expediente.inumexp, expediente.iyear, expediente.codcliente ?? 0);
                            if (excli != null)
                                return excli.numreferencia;
                            else
                                return "";
                        }
                        else
                            return "";
                    }
                    catch
                    {
                        return "";
                    }
                case CamposExpediente.campo.NIG:
                    return expediente.NIG;
                case CamposExpediente.campo.NumAutos:
                    return expediente.snumasunto;
                case CamposExpediente.campo.procedimiento:
                    String sprocedi = String.Empty;
                    // Same rule as nombreCliente: fixed text for -243, a lookup only for codes of
                    // 0 or more, and empty for null or a failed lookup.
                    if (expediente.codproce == -243)
                    {
                        return "Procedimiento";
                    }
                    else if (expediente.codproce > -1)
                    {
                        try
                        {
                            procedi proc = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoProcedimiento(instancia, numEmpresa, expediente.codproce.Value);
                            sprocedi = proc.procedimiento;
                        }
                        catch { }
                    }
                    return sprocedi;
                case CamposExpediente.campo.juzgado:
                    String sjuzgmail = String.Empty;
                    // Returns the juzgado1 text of the court found for codjuzga, following the
                    // same -243, non-negative and null rules.
                    if (expediente.codjuzga == -243)
                    {
                        return "Juzgado";
                    }
                    else if (expediente.codjuzga > -1)
                    {
                        try
                        {
                            juzgado juz = Modelo.Factorias.Servicios.ServicioJuzgados.buscarJuzgado(instancia, numEmpresa, expediente.codjuzga.Value, true);
                            sjuzgmail = juz.juzgado1;
                        }
                        catch { }
                    }
                    return sjuzgmail;
                case CamposExpediente.campo.descActu:
                    String ssegexp = String.Empty;
                    // Here the -243 check applies to linea, not to a code of the case. A lookup
                    // needs both linea and fecha to be non-null, otherwise the result is empty.
                    if (linea == -243)
                    {
                        return "Descripción Actuación";
                    }
                    else if (linea != null && fecha != null)
                    {
                        try
                        {
                            segexp sx = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear, fecha.Value, linea.Value, true, false);
                            ssegexp = sx.sactuacion;
                        }
                        catch { }
                    }
                    return ssegexp;
                case CamposExpediente.campo.fechaNotificacion:
                    String sfechaNotif = String.Empty;
                    if (linea == -243)
                    {
                        // For this linea value the result is the current date, not a label.
                        return DateTime.Now.Date.ToString("dd/MM/yyyy");
                    }
                    else if (linea != null && fecha != null)
                    {
                        try
                        {
                            segexp sx = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear, fecha.Value, linea.Value, true, false);
                            // A null notification date gives empty text. In the custom format, "/"
                            // is replaced by the current culture's date separator.
                            sfechaNotif = sx.dfechanotificacion == null ? "" : sx.dfechanotificacion.Value.ToString("dd/MM/yyyy");
                        }
                        catch { }
                    }
                    return sfechaNotif;
                case CamposExpediente.campo.referenciaExpediente:
                    // These two fields read srefcliente and srefprocurador directly from the case,
                    // with no lookup.
                    return expediente.srefcliente;
                case CamposExpediente.campo.referenciaAbogadoExpediente:
                    return expediente.srefprocurador;
                case CamposExpediente.campo.Contrario:
                    String snombrecon = String.Empty;
                    if (expediente.codcontrario == -243)
                    {
                        return "Nombre Contrario";
                    }
                    else if (expediente.codcontrario > -1)
                    {
                        try
                        {
                            cliecont con = Modelo.Factorias.Servicios.ServicioContrarios.buscarContrario(instancia, numEmpresa, expediente.codcontrario.Value);
                            // A null contrario becomes empty text through ?. and ??, and any
                            // exception is discarded by the catch.
                            snombrecon = con?.snombreclicon ?? "";
                        }
                        catch { }
                    }
                    return snombrecon;
                case CamposExpediente.campo.PosicionProcesal:
                    String posicionprocesal = String.Empty;
                    // The -243 check reads codcliente, not any position code. For every other
                    // case, including a null codcliente, the position lookup still runs.
                    if (expediente.codcliente == -243)
                    {
                        return "Pos. Procesal";
                    }
                    try
                    {
                        posicionprocesal = Modelo.Factorias.Servicios.ServicioExpedientes.buscarPosicionProcesalClientePrincipal(instancia, numEmpresa, expediente.inumexp, expediente.iyear);                        
                    }
                    catch { posicionprocesal = ""; }
                    return posicionprocesal;
                default:
                    return "";
            }
        }

        /// <summary>
        /// The prefix and slots 1 to 4 come from config. Slots 5 to 7 come only from the caller's
        /// optional arguments. A slot is used only when its value is greater than 0, and a null
        /// argument is skipped.
        /// </summary>
        public static string GetTextoAsuntoExpediente(config configuracion, expedien expediente,
            String instancia, int numEmpresa, DateTime? fecha, int? linea,
            Int16? mailcampo5expedientes = null, Int16? mailcampo6expedientes = null, Int16? mailcampo7expedientes = null, bool? conGuion = null)
        {
            String separador = " ";
            // When conGuion is given it overrides bSeparadorGuiones: true gives " - " and false
            // gives a single space.
            if (conGuion != null)
            {
                separador = (conGuion ?? false) ? " - " : " ";
            }
            else
            {
                separador = configuracion.bSeparadorGuiones ? " - " : " ";
            }

            // A separator is added only once the text so far is non-blank, so a null or blank
            // prefix lets the first value start the subject. Example: prefix "EXP" with slots
            // numero and descripcion and guiones on gives "EXP - 37/24 - Demanda". An empty field
            // value still adds its separator, giving text such as "EXP -  - Demanda".
            String asunto = configuracion.prefijomailexpedientes;

            if (configuracion.mailcampo1expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo1expedientes, expediente, instancia, numEmpresa, fecha, linea);
            if (configuracion.mailcampo2expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo2expedientes, expediente, instancia, numEmpresa, fecha, linea);
            if (configuracion.mailcampo3expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo3expedientes, expediente, instancia, numEmpresa, fecha, linea);
            if (configuracion.mailcampo4expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo4expedientes, expediente, instancia, numEmpresa, fecha, linea);
            // This overload never reads slots 5 to 7 from config, so without arguments those slots
            // add nothing.
            if (mailcampo5expedientes != null)
            {
                if (mailcampo5expedientes > 0)
                    asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)mailcampo5expedientes, expediente, instancia, numEmpresa, fecha, linea);
            }
            if (mailcampo6expedientes != null)
            {
                if (mailcampo6expedientes > 0)
                    asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)mailcampo6expedientes, expediente, instancia, numEmpresa, fecha, linea);
            }
            if (mailcampo7expedientes != null)
            {
                if (mailcampo7expedientes > 0)
                    asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)mailcampo7expedientes, expediente, instancia, numEmpresa, fecha, linea);
            }

            return asunto;
        }

        /// <summary>
        /// Prefix, separator and all eight slots are read from the Operador alone, with the same
        /// joining rule as the config overload.
        /// </summary>
        public static string GetTextoAsuntoExpediente(Operador configuracion, expedien expediente,
            String instancia, int numEmpresa, DateTime? fecha, int? linea)
        {
            String separador = configuracion.bSeparadorGuiones ? " - " : " ";
            String asunto = configuracion.prefijomailexpedientes;

            if (configuracion.mailcampo1expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo1expedientes, expediente, instancia, numEmpresa, fecha, linea);
            if (configuracion.mailcampo2expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo2expedientes, expediente, instancia, numEmpresa, fecha, linea);
            if (configuracion.mailcampo3expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo3expedientes, expediente, instancia, numEmpresa, fecha, linea);
            if (configuracion.mailcampo4expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo4expedientes, expediente, instancia, numEmpresa, fecha, linea);
            if (configuracion.mailcampo5expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo5expedientes, expediente, instancia, numEmpresa, fecha, linea);
            if (configuracion.mailcampo6expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo6expedientes, expediente, instancia, numEmpresa, fecha, linea);
            if (configuracion.mailcampo7expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo7expedientes, expediente, instancia, numEmpresa, fecha, linea);
            if (configuracion.mailcampo8expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separador) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo8expedientes, expediente, instancia, numEmpresa, fecha, linea);

            return asunto;
        }

        /// <summary>
        /// For each slot the operator's value wins when it is above 0. Otherwise slots 1 to 4 fall
        /// back to config. Slots 5 to 8 fall back to the caller's argument, and only when that
        /// argument is null to a ConfigValores row named after the slot. Each value uses the
        /// separator of the source that chose it: separadorO for operator and caller values,
        /// separadorG for config and ConfigValores.
        /// </summary>
        public static string GetTextoAsuntoExpediente(Operador confOperador, config configuracion,
            expedien expediente, String instancia, int numEmpresa, DateTime? fecha, int? linea,
            Int16? mailcampo5expedientes = null, Int16? mailcampo6expedientes = null, Int16? mailcampo7expedientes = null, Int16? mailcampo8expedientes = null)
        {
            String separadorO = confOperador.bSeparadorGuiones ? " - " : " ";
            String separadorG = configuracion.bSeparadorGuiones ? " - " : " ";
            // The operator's prefix is used if it is non-blank. Otherwise the config prefix is
            // used, with null replaced by an empty string.
            String asunto = String.IsNullOrWhiteSpace(confOperador.prefijomailexpedientes) ? (configuracion.prefijomailexpedientes ?? String.Empty) : confOperador.prefijomailexpedientes;

            // Example: prefix "EXP", operator slot 1 = 1 and slot 2 = 0, config slot 2 = 3,
            // operator guiones on and config off gives "EXP - 37/24 Demanda". The second value is
            // joined with the config's single-space separator.
            if (confOperador.mailcampo1expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorO) + GetValorCampoExpediente((CamposExpediente.campo)confOperador.mailcampo1expedientes, expediente, instancia, numEmpresa, fecha, linea);
            else if (configuracion.mailcampo1expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorG) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo1expedientes, expediente, instancia, numEmpresa, fecha, linea);

            if (confOperador.mailcampo2expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorO) + GetValorCampoExpediente((CamposExpediente.campo)confOperador.mailcampo2expedientes, expediente, instancia, numEmpresa, fecha, linea);
            else if (configuracion.mailcampo2expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorG) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo2expedientes, expediente, instancia, numEmpresa, fecha, linea);

            if (confOperador.mailcampo3expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorO) + GetValorCampoExpediente((CamposExpediente.campo)confOperador.mailcampo3expedientes, expediente, instancia, numEmpresa, fecha, linea);
            else if (configuracion.mailcampo3expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorG) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo3expedientes, expediente, instancia, numEmpresa, fecha, linea);

            if (confOperador.mailcampo4expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorO) + GetValorCampoExpediente((CamposExpediente.campo)confOperador.mailcampo4expedientes, expediente, instancia, numEmpresa, fecha, linea);
            else if (configuracion.mailcampo4expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorG) + GetValorCampoExpediente((CamposExpediente.campo)configuracion.mailcampo4expedientes, expediente, instancia, numEmpresa, fecha, linea);

            if (confOperador.mailcampo5expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorO) + GetValorCampoExpediente((CamposExpediente.campo)confOperador.mailcampo5expedientes, expediente, instancia, numEmpresa, fecha, linea);
            else if (mailcampo5expedientes != null)
            {
                if (mailcampo5expedientes > 0)
                    asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorO) + GetValorCampoExpediente((CamposExpediente.campo)mailcampo5expedientes, expediente, instancia, numEmpresa, fecha, linea);
            }
            else
            {
                // This queries a ConfigValores row for every call that reaches it. A missing row,
                // or a null or non-positive valor, adds nothing, and .Value is read only after
                // valor > 0 has confirmed it has a value.
                ConfigValores cv5 = Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "mailcampo5expedientes");
                if (cv5 != null && cv5.valor > 0)
                    asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorG) + GetValorCampoExpediente((CamposExpediente.campo)cv5.valor.Value, expediente, instancia, numEmpresa, fecha, linea);
            }

            if (confOperador.mailcampo6expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorO) + GetValorCampoExpediente((CamposExpediente.campo)confOperador.mailcampo6expedientes, expediente, instancia, numEmpresa, fecha, linea);
            else if (mailcampo6expedientes != null)
            {
                if (mailcampo6expedientes > 0)
                    asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorO) + GetValorCampoExpediente((CamposExpediente.campo)mailcampo6expedientes, expediente, instancia, numEmpresa, fecha, linea);
            }
            else
            {
                ConfigValores cv6 = Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "mailcampo6expedientes");
                if (cv6 != null && cv6.valor > 0)
                    asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorG) + GetValorCampoExpediente((CamposExpediente.campo)cv6.valor.Value, expediente, instancia, numEmpresa, fecha, linea);
            }

            if (confOperador.mailcampo7expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorO) + GetValorCampoExpediente((CamposExpediente.campo)confOperador.mailcampo7expedientes, expediente, instancia, numEmpresa, fecha, linea);
            else if (mailcampo7expedientes != null)
            {
                if (mailcampo7expedientes > 0)
                    asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorO) + GetValorCampoExpediente((CamposExpediente.campo)mailcampo7expedientes, expediente, instancia, numEmpresa, fecha, linea);
            }
            else
            {
                ConfigValores cv7 = Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "mailcampo7expedientes");
                if (cv7 != null && cv7.valor > 0)
                    asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorG) + GetValorCampoExpediente((CamposExpediente.campo)cv7.valor.Value, expediente, instancia, numEmpresa, fecha, linea);
            }

            // Slot 8 follows the same three-step fallback as slots 5 to 7.
            if (confOperador.mailcampo8expedientes > 0)
                asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorO) + GetValorCampoExpediente((CamposExpediente.campo)confOperador.mailcampo8expedientes, expediente, instancia, numEmpresa, fecha, linea);
            else if (mailcampo8expedientes != null)
            {
                if (mailcampo8expedientes > 0)
                    asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorO) + GetValorCampoExpediente((CamposExpediente.campo)mailcampo8expedientes, expediente, instancia, numEmpresa, fecha, linea);
            }
            else
            {
                ConfigValores cv8 = Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "mailcampo8expedientes");
                if (cv8 != null && cv8.valor > 0)
                    asunto += (String.IsNullOrWhiteSpace(asunto) ? "" : separadorG) + GetValorCampoExpediente((CamposExpediente.campo)cv8.valor.Value, expediente, instancia, numEmpresa, fecha, linea);
            }

            return asunto;
        }
    }
}
