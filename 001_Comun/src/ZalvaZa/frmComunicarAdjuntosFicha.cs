/*
 * Variant of the communication form that attaches every document of the case file and of its
 * history entries to the email, except those whose origin is Correo. The attachment paths go to
 * the file at RUTA_ADJUNTOS before each send, and when the configuration asks for it they are
 * first merged into one PDF.
 */
using Comun.ZalvaZa.Helpers;
using Modelo.Configuracion;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace Comun.ZalvaZa
{
    /// <summary>
    /// Sends every document of the case file (its attachments and those of its history entries).
    /// </summary>
    public class frmComunicarAdjuntosFicha : frmZalvaZa
    {
        private const string ORIGEN_CORREO = "Correo";

        public frmComunicarAdjuntosFicha(Modelo.Contexto.ContextoUsu contexto, int inumExp, int iyear, DateTime dfechaact, int linea, bool esTraslado = false) : base(contexto, inumExp, iyear, dfechaact, linea, esTraslado)
        {
        }

        public override void EnviarDatosCorreo(int idPlantilla, string email)
        {
            if (String.IsNullOrEmpty(email))
                return;

            // AdjuntosCorreo builds the list on first use and reuses it, so with several
            // recipients the query runs once while CrearFicheroRutaAdjuntos is called again before
            // each send.
            ComunicarHelper.CrearFicheroRutaAdjuntos(AdjuntosCorreo);
            Auxiliar.EnviarDatos.EnviarCorreoConPlantilla(_numEmpresa, _operador.CodOpe, email, idPlantilla, ObtenerListadoParametros(), Auxiliar.EnviarDatos.TipoEnvioPlantillaCorreo.ZalvaZa, RUTA_ADJUNTOS, 6,
                                                          getAsuntoCorreo, 0, 0, 0, false, true);
        }

        internal override List<string> ObtenerListaAdjuntos()
        {
            DataTable documentacion = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntosExpedientesAndHistorial(_instancia, _numEmpresa, _inumexp, _iyear);
            // Each path is the configured directory for the row's origin and route type, joined
            // with nombrecarta.
            var adjuntos = documentacion.Rows.Cast<DataRow>()
                .Where(item => Convert.ToString(item["origen"]) != ORIGEN_CORREO)
                .Select(item => ObtenerRutaAdjuntos(Convert.ToString(item["origen"]), item["nombrecarta"].ToString(), propiedadesAdjun.tipoRutaFromDataRow(item))).ToList();
            // If merging yields no PDF path, UnificarDocumentos falls back to the separate files.
            return Config.bUnificarDocumentosComMN ? UnificarDocumentos(adjuntos) : adjuntos;
        }

        private string ObtenerRutaAdjuntos(string origen, string nombre, propiedadesAdjun.ETipoRuta tipoRuta)
        {
            return Path.Combine(ObtenerConfiguracion.directorio(_instancia, _numEmpresa, origen, tipoRuta), nombre);
        }
    }
}
