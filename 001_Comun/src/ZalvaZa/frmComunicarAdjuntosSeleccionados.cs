/*
 * Communication form whose attachments are picked beforehand by the caller instead of queried.
 * Each selection is a tuple of source label, name and path type. The constructor turns these into
 * paths, and ObtenerListaAdjuntos returns them. The base form gets no date or line. Sending writes
 * the attachment-path file and sends a templated email with the same arguments as the per-entry
 * form.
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

namespace Comun.ZalvaZa
{
    public class frmComunicarAdjuntosSeleccionados : frmZalvaZa
    {
        /// <summary>
        /// Filled once in the constructor and handed out directly by ObtenerListaAdjuntos, in the
        /// order of the selection list.
        /// </summary>
        private List<string> _listaAdjuntosSeleccionados = new List<string>();
        public frmComunicarAdjuntosSeleccionados(Modelo.Contexto.ContextoUsu contexto, int inumExp, int iyear, List<Tuple<string, string, propiedadesAdjun.ETipoRuta>> listaAdjuntosSeleccionados, bool esTraslado = false) : base(contexto, inumExp, iyear, null, null, esTraslado)
        {
            foreach (var adjunto in listaAdjuntosSeleccionados)
            {
                switch (adjunto.Item1)
                {
                    // Item2 is taken as it stands, with no directory joined, and Item3 is not
                    // used.
                    case "Correo":
                        _listaAdjuntosSeleccionados.Add(adjunto.Item2);
                        break;
                    case "Adjunto de Correo":
                        // Mail attachments resolve under the AdjuntosHistorial directory kind, as
                        // history attachments do.
                        _listaAdjuntosSeleccionados.Add(ObtenerRutaAdjuntosMail(adjunto.Item2, adjunto.Item3));
                        break;
                    case "Adjunto del Historial":
                        _listaAdjuntosSeleccionados.Add(ObtenerRutaAdjuntosHistorial(adjunto.Item2, adjunto.Item3));
                        break;
                    // Any label not listed above resolves to the general Adjuntos folder.
                    default:
                        _listaAdjuntosSeleccionados.Add(ObtenerRutaAdjuntos(adjunto.Item2, adjunto.Item3));
                        break;
                }
            }
        }

        public override void EnviarDatosCorreo(int idPlantilla, string email)
        {
            ComunicarHelper.CrearFicheroRutaAdjuntos(AdjuntosCorreo);
            Auxiliar.EnviarDatos.EnviarCorreoConPlantilla(_numEmpresa, _operador.CodOpe, email, idPlantilla, ObtenerListadoParametros(), Auxiliar.EnviarDatos.TipoEnvioPlantillaCorreo.ZalvaZa, RUTA_ADJUNTOS, 6,
                                                          getAsuntoCorreo, 0, 0, 0, false, true);
        }

        internal override List<string> ObtenerListaAdjuntos()
        {
            return _listaAdjuntosSeleccionados;
        }

        private string ObtenerRutaAdjuntosHistorial(string nombre, propiedadesAdjun.ETipoRuta tipoRuta)
        {
            // Path.Combine appends the name to the configured directory. If nombre is already
            // rooted, the result is nombre alone.
            var rutaDocumento = Path.Combine(ObtenerConfiguracion.directorio(_instancia, _numEmpresa, ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial, tipoRuta), nombre);
            return rutaDocumento;
        }

        private string ObtenerRutaAdjuntos(string nombre, propiedadesAdjun.ETipoRuta tipoRuta)
        {
            // This is the path used by the default case of the constructor switch, under the
            // Adjuntos directory kind.
            var rutaDocumento = Path.Combine(ObtenerConfiguracion.directorio(_instancia, _numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta), nombre);
            return rutaDocumento;
        }

        private string ObtenerRutaAdjuntosMail(string nombre, propiedadesAdjun.ETipoRuta tipoRuta)
        {
            // Because this uses the AdjuntosHistorial kind, a mail attachment and a history
            // attachment with the same name and path type produce the same path.
            var rutaDocumento = Path.Combine(ObtenerConfiguracion.directorio(_instancia, _numEmpresa, ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial, tipoRuta), nombre);
            return rutaDocumento;
        }
    }
}
