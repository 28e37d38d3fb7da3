/*
 * Reads or creates per-company configuration records that link a predefined template kind to a
 * chosen template id, and shows that template's name in text boxes. cargarConfigPlantilla builds a
 * lookup key from the kind, creates a record when none exists, then resolves the name through the
 * mail, Word or WhatsApp service matching tipoPlan. SeleccionarPredeterminadaWhatsapp updates or
 * inserts the WhatsApp default record.
 */
using System;
using System.Threading.Tasks;
using Comun.Properties;
using IWshRuntimeLibrary;
using Modelo;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using Comun.PlantillasAgenda;
using QRCoder;
using plantillaDef = Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef;

namespace Comun.PlantillasPredef.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public static class AuxPlantillasPredef
    {
        #region Métodos públicos

        public static async Task<configplantillas> cargarConfigPlantilla(string instancia, int numEmpresa, plantillaDef tipo,
            System.Windows.Forms.TextBox txt, System.Windows.Forms.TextBox txt2=null,
            TipoPlantilla tipoPlan=TipoPlantilla.Correo, int idConfig=0)
        {
            // Example: idConfig 3 and kind X give key "3:X"; idConfig 0 or negative gives just
            // "X".
            string tipoStr = (idConfig > 0 ? idConfig + ":" : "") + tipo;
            configplantillas retorno = ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa, tipoStr, null);
            if (retorno==null)
            {
                retorno = new configplantillas();
                // Only a mail-type control-hour message seeds its value from the control-hour
                // service; if that returns null, valor is left unset.
                if (tipo == plantillaDef.ControlHorarioMensaje && tipoPlan == TipoPlantilla.Correo)
                {
                    var plantilla = await ServicioControlHorario.PlantillaControlHorario(instancia, numEmpresa);
                    if (plantilla != null) retorno.valor = plantilla.id;
                }
                else
                    retorno.valor = 0;
                retorno.nombre = tipoStr;
                // Keeps the id returned on creation so the caller gets the stored record's id.
                retorno.id = ServicioPlantillas.crearConfigplantillas(instancia, numEmpresa, retorno);
            }

            string nombre = null;
            switch (tipoPlan)
            {
                case TipoPlantilla.Correo:
                    // A missing mail or WhatsApp template yields an empty name; the Word branch
                    // passes the service result through unchanged.
                    nombre = ServicioCorreo.obtenerPlantilla(instancia, retorno.valor, false, false)?.nombre??"";
                    break;

                case TipoPlantilla.Word:
                    nombre = ServicioPlantillas.ObtenerDescripcionPlantilla(instancia, numEmpresa, retorno.valor);
                    break;
                
                case TipoPlantilla.Whatsapp:
                    nombre = ServicioRecordatorios.buscarPlantillaWhatsapp(instancia, numEmpresa, retorno.valor)?.nombre??"";
                    break;
            }

            txt.Text = nombre;

            // txt is always written, while txt2 is an optional second box showing the same name.
            if (txt2 != null)
                txt2.Text = nombre;
            

            return retorno;
        }

        public static void SeleccionarPredeterminadaWhatsapp(string instancia, int numEmpresa, int idPlantilla)
        {
            // This key has no idConfig prefix, so it matches the record cargarConfigPlantilla uses
            // for this kind only when idConfig is 0.
            configplantillas config = ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa,
                plantillaDef.TextoPredefinidoWhatsapp.ToString(), null);

            if (config != null)
            {
                config.valor = idPlantilla;
                ServicioPlantillas.actualizarConfigplantillas(instancia, numEmpresa, config);
            }
            else
            {
                config = new configplantillas();
                config.nombre = plantillaDef.TextoPredefinidoWhatsapp.ToString();
                config.valor = idPlantilla;
                ServicioPlantillas.crearConfigplantillas(instancia, numEmpresa, config);
            }
        }

        #endregion
    }
}
