/*
 * Defines fixed text labels for attachment and document origins, and builds a SQL CASE expression
 * that turns a numeric origen column into one of those labels. BuildSQLOrigen is the only method.
 * It uses eleven of the labels plus Adjunto as the fallback, and the other constants are plain
 * values for callers. Because the labels are written into the SQL inside single quotes, the SQL
 * text depends on these constant strings.
 */
namespace Modelo.DAOs.AdjuntosClientesDao {
    public static class OrigenesAdjuntos {
        /// <summary>
        /// This is the ELSE result of BuildSQLOrigen, so any origen value without its own branch
        /// ends up labelled "Adjunto".
        /// </summary>
        public const string Adjunto = "Adjunto";
        public const string AdjuntoHistorial = "Adjunto del Historial";
        public const string AdjuntoOportunidad = "Adjunto Oportunidad";
        public const string AdjuntoConceptoOportunidad = "Adjunto Concepto Oportunidad";
        public const string AdjuntoVencimiento = "Adjunto Vencimiento";
        public const string AdjuntoObligaciones = "Adjunto Obligación";
        public const string AdjuntoPoderes = "Poderes";
        public const string AdjuntoSocial = "Adjunto Datos Sociales";
        public const string AdjuntoPrevisionCobro = "Adjunto Previsión Cobro";
        public const string AdjuntoCorreo = "Adjunto de Correo";
        public const string AdjuntoLexnet = "Adjunto de Lexnet";
        public const string AdjuntosActuacion = "Adjuntos de Actuación";
        public const string AdjuntosFicha = "Adjuntos de Ficha";
        public const string AdjuntoCuentas = "Adjunto Cuentas";
        public const string AdjuntosActuPredefinidos = "Adjunto de Actuación Predefinida";
        public const string AdjuntoFactura = "Adjunto Factura";
        public const string AdjuntoProforma = "Adjunto Proforma";
        public const string AdjuntoPresupuestos = "Adjunto Presupuestos";
        public const string AdjuntoAlbaranes = "Adjunto Albaranes";
        public const string AdjuntoPedidos = "Adjunto Pedidos";
        public const string AdjuntoOrdenTrabajo = "Adjunto Orden de Trabajo";
        public const string AdjuntoPrevias = "Adjunto Previas";
        public const string AdjuntoPrevias1 = "Adjunto Previas1";
        public const string AdjuntoPrevias2 = "Adjunto Previas2";
        public const string AdjuntoPrevias3 = "Adjunto Previas3";

        public const string DocumentoHistorial = "Documento del Historial";
        public const string DocumentoOportunidad = "Documento Oportunidad";
        public const string DocumentoConceptoOportunidad = "Documento Concepto Oportunidad";
        public const string DocumentoTextoTemporal = "Documento de Texto Temporal";
        public const string DocSeleccionados = "Docs seleccionados";
        public const string Todos = "Todos";
        public const string Formulario = "Formulario";
        public const string Correo = "Correo";
        public const string Lefebvre = "Lefebvre - El Derecho";
        public const string Link = "Link";
        public const string LinkHistorial = "Link del Historial";
        public const string AdjuntoHistorialMN = "Adjunto del Historial MN";
        public const string DocumentoHistorialMN = "Documento del Historial MN";
        public const string DocsMN = "Docs MN";
        public const string DocumentoMN = "Documento MN";
        public const string AdjuntosDocSign = "Adjunto Doc Sign";
        public const string OneDrive = "One Drive";

        /// <summary>
        /// Returns a SELECT-list fragment whose result column is named origen. The tabla argument
        /// is inserted raw before each column name, so it must be a valid table name or alias in
        /// the surrounding query. For example, "a" gives "a.origen", "a.lineaorigen" and so on.
        /// </summary>
        public static string BuildSQLOrigen(string tabla) {

            // The 50 positional arguments fill {0} through {49} in order, so adding or removing a
            // branch means renumbering every later placeholder and argument together. Origen 1 to
            // 5 need both lineaorigen and fechaorigen to be non-null and map to AdjuntoCuentas,
            // then AdjuntoPrevias through AdjuntoPrevias3. Origen 6 to 9 need yearfactor to be
            // non-null and map to Factura, Proforma, Presupuestos and Albaranes. Origen 10, 11,
            // 12, 14 and 16 need nothing more. Origen 13 and 15, and a 1 whose lineaorigen is
            // null, fall through to Adjunto.
            return string.Format(@" CASE 
					WHEN (({0}.origen = {1}) and ({2}.lineaorigen is not null) and ({3}.fechaorigen is not null)) THEN '{4}' 
					WHEN (({5}.origen = 2) and ({6}.lineaorigen is not null) and ({7}.fechaorigen is not null)) THEN '{8}'
					WHEN (({9}.origen = 3) and ({10}.lineaorigen is not null) and ({11}.fechaorigen is not null)) THEN '{12}'
					WHEN (({13}.origen = 4) and ({14}.lineaorigen is not null) and ({15}.fechaorigen is not null)) THEN '{16}'
					WHEN (({17}.origen = 5) and ({18}.lineaorigen is not null) and ({19}.fechaorigen is not null)) THEN '{20}'
					WHEN (({21}.origen = 6) and ({22}.yearfactor is not null)) THEN '{23}'
					WHEN (({24}.origen = {25}) and ({26}.yearfactor is not null)) THEN '{27}'
					WHEN (({28}.origen = {29}) and ({30}.yearfactor is not null)) THEN '{31}'
					WHEN (({32}.origen = {33}) and ({34}.yearfactor is not null)) THEN '{35}'
					WHEN (({36}.origen = 10)) THEN '{37}' 
					WHEN (({38}.origen = {39})) THEN '{40}' 
					WHEN (({41}.origen = {42})) THEN '{43}' 
					WHEN (({44}.origen = {45})) THEN '{46}'
					WHEN (({47}.origen = 16)) THEN '{48}' 
					ELSE '{49}' END as origen ", tabla, 1, tabla, tabla, AdjuntoCuentas,
                    tabla, tabla, tabla, AdjuntoPrevias, tabla, tabla, tabla, AdjuntoPrevias1,
                    tabla, tabla, tabla, AdjuntoPrevias2, tabla, tabla, tabla, AdjuntoPrevias3,
                    tabla, tabla, AdjuntoFactura, tabla, 7, tabla, AdjuntoProforma,
                    tabla, 8, tabla, AdjuntoPresupuestos, tabla, 9, tabla, AdjuntoAlbaranes,
                    tabla, Formulario, tabla, 11, AdjuntoPedidos, tabla, 12,
                    AdjuntoOrdenTrabajo, tabla, 14, AdjuntoPrevisionCobro, tabla, DocumentoTextoTemporal, Adjunto);
        }
    }

}
