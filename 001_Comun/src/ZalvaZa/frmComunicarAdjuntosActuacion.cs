/*
 * Communication form for a single history entry of an expediente, chosen by date and line. Its
 * attachments are the documents recorded for that entry, each turned into a full path. Sending
 * writes the attachment-path file and then sends a template-based email with the expediente's
 * parameters.
 */
using Comun.Auxiliar;
using Comun.ZalvaZa.Helpers;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioAdjuntos;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Comun.ZalvaZa
{
    public class frmComunicarAdjuntosActuacion : frmZalvaZa
    {
        public frmComunicarAdjuntosActuacion(Modelo.Contexto.ContextoUsu contexto, int inumExp, int iyear, DateTime dfechaact, int linea, bool esTraslado = false) : base(contexto, inumExp, iyear, dfechaact, linea, esTraslado)
        {
        }

        public override void EnviarDatosCorreo(int idPlantilla, string email)
        {
            // A null or empty address sends nothing, and no attachment-path file is written.
            if (String.IsNullOrEmpty(email))
                return;

            ComunicarHelper.CrearFicheroRutaAdjuntos(AdjuntosCorreo);
            Auxiliar.EnviarDatos.EnviarCorreoConPlantilla(_numEmpresa, _operador.CodOpe, email, idPlantilla, ObtenerListadoParametros(), Auxiliar.EnviarDatos.TipoEnvioPlantillaCorreo.ZalvaZa, RUTA_ADJUNTOS, 6,
                                                          getAsuntoCorreo, 0, 0, 0, false, true);
        }

        internal override List<string> ObtenerListaAdjuntos()
        {
            // The entry is picked by both date and line. If either is missing the list is empty
            // and nothing is queried.
            if (_dfechaact != null && _linea != null)
            {
                var documentacion = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerDocumentacionHistorialExpedientes(_instancia, _numEmpresa, _inumexp, _iyear, _dfechaact.Value, _linea.Value, false, true, false, _operador);
                // Each document resolves to the folder of its origin.
                var adjuntos = documentacion.Rows.Cast<System.Data.DataRow>().Select(item => ObtenerRutaAdjuntos(item["nombrecarta"].ToString(), item["origen"].ToString(), propiedadesAdjun.tipoRutaFromDataRow(item))).ToList();
                // When Config.bUnificarDocumentosComMN is set the paths go through
                // UnificarDocumentos; otherwise they are returned in query order.
                return Config.bUnificarDocumentosComMN ? UnificarDocumentos(adjuntos) : adjuntos;
            }

            return new List<string>();
        }

        private string ObtenerRutaAdjuntos(string nombre, string origen, propiedadesAdjun.ETipoRuta tipoRuta)
        {
            var rutaDocumento = Path.Combine(ObtenerConfiguracion.directorio(_instancia, _numEmpresa, origen, tipoRuta), nombre);
            return rutaDocumento;
        }
    }
}
