using System.Collections.Generic;
using System.Windows.Forms;
using Comun.DocManager.Controls.Visores;
using Modelo.Servicios.ServicioDocumentos;

namespace Comun.DocManager.Controls
{
    /// <summary>
    /// Vista previa del documento seleccionado. Los visores ya cargados se guardan en documentos, con la ruta y el visor de PDF
    /// como clave ("Mail:id" para los correos), y se reutilizan al volver a un documento. Sin ruta (ningún documento
    /// seleccionado) no muestra nada.
    /// </summary>
    public class pnlVistaPrevia : UserControl
    {
        public ServicioDocumentos.TipoVisor tipoVisorPdf { get; set; } = ServicioDocumentos.TipoVisor.Adobe;

        public Dictionary<string, object> documentos { get; } = new Dictionary<string, object>();

        public void CargarDocumento(string ruta)
        {
            if (ruta == null)
            {
                Controls.Clear();
                return;
            }

            string clave = ruta.Contains("Mail:") ? ruta : ruta + tipoVisorPdf;

            IVisor visor;
            if (documentos.ContainsKey(clave) && documentos[clave] is IVisor guardado && !guardado.IsDisposed && !guardado.FicheroModificado)
                visor = guardado;
            else
            {
                visor = IVisor.CrearVisor(ruta, tipoVisorPdf);
                if (visor == null) return;
                visor.Dock = DockStyle.Fill;
                visor.CargarDocumento(ruta);
                documentos[clave] = visor;
            }

            Controls.Clear();
            Controls.Add(visor);
        }
    }
}
