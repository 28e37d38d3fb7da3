/*
 * Adds a grid column that shows, for each row, the readable name of a linked Lexnet element: a
 * court, a procedure type or a procurador. crearColumnaEnlaceLexnet adds the column only when the
 * configuration reports a version with Lexnet. ponerNombreElementoEnlazado acts as a
 * cell-formatting handler: it reads the id columns of the row's bound DataRow and passes them to
 * obtenerNombreElementoEnlazado. That method calls either the V3_22 or the V3_17 catalogs and
 * services, depending on GlobalesLexnet.Servicios_En_Modo_Token. The name is looked up again on
 * every formatting event, and the procurador case briefly swaps the shared
 * GlobalesLexnet.propiedades.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Lexnet;
using LexDatos17 = Modelo.Lexnet.Datos.V3_17;
using laServicios17 = Modelo.Lexnet.AccesoServicios;
using Modelo.Lexnet.Entidades;
using LexDatos22 = Modelo.Lexnet.Datos.V3_22;
using laServicios22 = Modelo.Lexnet.AccesoServicios;

namespace Comun.Lexnet
{
    public static class Auxiliar
    {
        public enum tipoEnlace
        {
            JUZGADO,
            PROCEDIMIENTO,
            PROCURADOR
        }

        /// <summary>
        /// The formatting handler finds its column by this name, so the created column and the
        /// handler must use the same value.
        /// </summary>
        private const string NOMBRE_COLUMNA_ENLACE = "enlaceLexnet";

        /// <summary>
        /// Adds a text column of width 150, after calling comprobarDummyLexnet; when the
        /// configuration has no Lexnet, the list is left unchanged.
        /// </summary>
        public static void crearColumnaEnlaceLexnet(config configuracion, List<IColumnaGrid> columnas)
        {
            if (ObtenerConfiguracion.esVersionConLexnet(configuracion))
            {
                GlobalesLexnet.comprobarDummyLexnet(Comun.AppContext.AppContext.ContextoUsu);
                columnas.Add(new ColumnaGridTexto("Correspondencia Lexnet", NOMBRE_COLUMNA_ENLACE, 150, true, true, null));
            }
        }

        /// <summary>
        /// Returns an empty string when a case's required ids are missing, and "&lt;&lt;NO
        /// ENCONTRADO&gt;&gt;" on an unmatched procedure or any exception; sujeto is only assigned
        /// in the JUZGADO and PROCURADOR cases and stays null for PROCEDIMIENTO.
        /// </summary>
        public static string obtenerNombreElementoEnlazado(tipoEnlace tipo, string idLexnet, out LexnetSujetos sujeto, string idComunidad = null, string idProvincia = null, string idPartido = null,bool? adaptadoTest=null, string descripcionLexnet=null)
        {
            string strNombreComunidad = "";
            sujeto = null;

            try
            {
                switch (tipo)
                {
                    case tipoEnlace.JUZGADO:
                        // A court needs idLexnet, idComunidad and idProvincia together; if any is
                        // null or empty the result is "" and sujeto stays null.
                        if (!string.IsNullOrEmpty(idLexnet) && !string.IsNullOrEmpty(idComunidad) && !string.IsNullOrEmpty(idProvincia))
                        {
                            if(GlobalesLexnet.Servicios_En_Modo_Token)
                                sujeto = LexDatos22.CatalogosLexnet.buscarOrganoJudicialComoSujeto(GlobalesLexnet.propiedades, idLexnet, idComunidad,  idProvincia);
                            else
                                sujeto = LexDatos17.CatalogosLexnet.buscarOrganoJudicialComoSujeto(GlobalesLexnet.propiedades, idLexnet, idComunidad, idProvincia);

                            strNombreComunidad = sujeto.ToString(GlobalesLexnet.propiedades);
                        }
                        break;
                    case tipoEnlace.PROCEDIMIENTO:
                        if (!string.IsNullOrEmpty(idLexnet))
                        {
                            if (GlobalesLexnet.Servicios_En_Modo_Token)
                            {
                                List<LexDatos22.tipoProcedimiento> tipos22 = new List<LexDatos22.tipoProcedimiento>();
                                // With adaptadoTest set, its value is passed together with false;
                                // without it the call uses true, true.
                                if (adaptadoTest.HasValue) tipos22 = LexDatos22.CatalogosLexnet.TiposProcedimiento(GlobalesLexnet.propiedades, -1, null, null, adaptadoTest.Value, false);
                                else tipos22 = LexDatos22.CatalogosLexnet.TiposProcedimiento(GlobalesLexnet.propiedades, -1, null, null, true, true);

                                // Matches on both idLexnet and descripcionLexnet; on a null match
                                // the break leaves the switch before the description is assigned.
                                var buscarTiposPA = LexDatos22.ValorCatalogo.buscarElemento(tipos22.Cast<LexDatos22.ValorCatalogo>().ToList(), idLexnet, descripcionLexnet);
                                if (buscarTiposPA == null) { strNombreComunidad = "<<NO ENCONTRADO>>"; break; }

                                strNombreComunidad = buscarTiposPA.descripcion;
                            }
                            else
                            {
                                // Same lookup as the token branch, but against the V3_17 procedure
                                // types.
                                List<LexDatos17.tipoProcedimiento> tipos17 = new List<LexDatos17.tipoProcedimiento>();
                                if (adaptadoTest.HasValue) tipos17 = LexDatos17.CatalogosLexnet.TiposProcedimiento(GlobalesLexnet.propiedades, -1, null, null, adaptadoTest.Value, false);
                                else tipos17 = LexDatos17.CatalogosLexnet.TiposProcedimiento(GlobalesLexnet.propiedades, -1, null, null, true, true);

                                var buscarTiposPA = LexDatos17.ValorCatalogo.buscarElemento(tipos17.Cast<LexDatos17.ValorCatalogo>().ToList(), idLexnet, descripcionLexnet);
                                if (buscarTiposPA == null) { strNombreComunidad = "<<NO ENCONTRADO>>"; break; }

                                strNombreComunidad = buscarTiposPA.descripcion;
                            }
                        }
                        break;
                    case tipoEnlace.PROCURADOR:
                        // propiedades is nulled for this lookup, so it is saved first and restored
                        // in the finally block, which runs even when the lookup throws, so later
                        // callers never see the null value.
                        var temp = GlobalesLexnet.propiedades;
                        GlobalesLexnet.propiedades = null;//PROVISIONAL PARA QUE SE HAGA LA CONSULTA DE DESTINATARIOS CONTRA LOS SERVICIOS WEB, NO CONTRA EL TEST
                        try
                        {
                            GlobalesLexnet.comprobarDummyLexnet(Comun.AppContext.AppContext.ContextoUsu);

                            if (!string.IsNullOrEmpty(idLexnet) && !string.IsNullOrEmpty(idPartido))
                            {
                                // Takes the first destinatario of the partido whose dn equals
                                // idLexnet; FirstOrDefault yields null when none match.
                                if (GlobalesLexnet.Servicios_En_Modo_Token)
                                    sujeto = laServicios22.Sujetos22.obtenerDestinatarios(GlobalesLexnet.propiedades, idPartido).Where(x => x.dn == idLexnet).FirstOrDefault();
                                else
                                    sujeto = laServicios17.Sujetos17.obtenerDestinatarios(GlobalesLexnet.propiedades, idPartido).Where(x => x.dn == idLexnet).FirstOrDefault();

                                strNombreComunidad = sujeto.ToString(GlobalesLexnet.propiedades);
                            }
                        }
                        finally
                        {
                            // Runs before the outer catch handles any exception, so the global is
                            // already restored when the fallback text is set.
                            GlobalesLexnet.propiedades = temp;//restauración
                        }
                        break;
                }
            }
            catch (Exception)
            {
                // Any failure in any case ends here; sujeto may still hold a value assigned before
                // the exception.
                strNombreComunidad = "<<NO ENCONTRADO>>";
            }

            return strNombreComunidad;
        }

        /// <summary>
        /// Acts only on data rows (header cells have RowIndex -1) in the link column, and expects
        /// each row to be bound to a DataRowView.
        /// </summary>
        public static void ponerNombreElementoEnlazado(DataGridViewCellFormattingEventArgs e, GarraNix grid, tipoEnlace tipo)
        {
            if (e.RowIndex >= 0 && grid.Columns[e.ColumnIndex].Name == NOMBRE_COLUMNA_ENLACE)
            {
                var fila = ((DataRowView)grid.Rows[e.RowIndex].DataBoundItem).Row;

                LexnetSujetos sujeto;
                bool? testAdaptado=null;
                // Only for procedures: "1" gives true, any other non-empty value false; a missing
                // or empty column leaves null so the catalog call uses its default arguments.
                if(tipo== tipoEnlace.PROCEDIMIENTO && fila.Table.Columns.Contains("adaptadoTest") && !string.IsNullOrEmpty(valorColumna(fila, "adaptadoTest")))
                    testAdaptado = valorColumna(fila, "adaptadoTest") == "1";

                // Id columns absent from the table come back as null, which makes the matching
                // case return an empty string.
                e.Value = obtenerNombreElementoEnlazado(tipo, valorColumna(fila, "idLexnet"), out sujeto,  valorColumna(fila, "comunidadLexnet"), valorColumna(fila, "provinciaLexnet"), valorColumna(fila, "partidoLexnet"), testAdaptado, valorColumna(fila, "descripcionLexnet"));
            }
        }

        /// <summary>
        /// Concatenating with "" turns a DBNull or null cell into ""; only a missing column returns
        /// null.
        /// </summary>
        private static string valorColumna(DataRow fila, string nombreColumna)
        {
            if (fila.Table.Columns.Contains(nombreColumna))
                return fila[nombreColumna] + "";

            return null;
        }
    }
}
