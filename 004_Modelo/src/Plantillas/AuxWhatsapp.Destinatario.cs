/*
 * Builds a ready WhatsApp message for a cliente, procurador or abogado record. It picks the phone
 * number, then takes the text either from a stored template filled with the record's data or from
 * given raw text. It optionally inserts the link of the document to sign and then forms the chat
 * link. ComunicarWhatsapp runs the same steps and returns only that link.
 */
using Modelo.DocSign;
using Modelo.DocSign.Entidades;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Plantillas;
using static Modelo.Factorias.Servicios;
using System;

namespace Modelo.Plantillas
{
    public static partial class AuxWhatsapp
    {
        /// <summary>
        /// Móvil y mensaje de un WhatsApp ya preparado, y el enlace que abre el chat.
        /// </summary>
        public class DestinatarioWhatsapp
        {
            public string Telefono { get; set; }
            public string Mensaje { get; set; }
            /// <summary>
            /// Left null when soloDatos is set.
            /// </summary>
            public string Enlace { get; set; }
        }

        /// <summary>
        /// Prepara el WhatsApp de la plantilla (o del texto dado, con codPlantilla -1) para el
        /// cliente, procurador o abogado indicados. El móvil dado sustituye al de la ficha. Con
        /// this_gestiona_documento y un guid, el enlace del documento a firmar va en el mensaje.
        /// Con soloDatos no se forma el enlace.
        /// </summary>
        public static DestinatarioWhatsapp ObtenerDestinatarioWhatsapp(string instancia, int numEmpresa, int codPlantilla, int codCli, int? lineaActu, DateTime? fechaActu, out string error,
            bool? this_gestiona_documento, string this_guid_documento = "", int? this_numexp = null, int? this_year = null, int? this_codpro = null, int? this_codabo = null,
            int? this_codclicon = null, Operador this_operador = null, miusuario this_miusuario = null, config this_configuracion = null, int? this_idusu = null,
            int? this_idprevcobros = null, int? this_icodOpor = null, configDocSign.tipoElementoFirmado this_tipoElemFirmado = configDocSign.tipoElementoFirmado.ninguno,
            string texto = null, string movil = null, bool soloDatos = false)
        {
            // error starts empty. A missing template returns null with an error, while a missing
            // number sets the error but still returns a result.
            error = "";

            clientes cli = null;
            procurad procurador = null;
            abogados abogado = null;
            string numero = null;
            // Numbers are assigned in the order client, procurador, abogado, then the movil
            // argument, so the last one present wins. For example, with codCli 5 and this_codabo 3
            // the abogado's number is used. A codCli of -1 skips the client, who then stays null
            // for formatting and for the link.
            if (codCli > -1)
            {
                cli = ServicioClientes.buscarCliente(instancia, numEmpresa, codCli, true);
                numero = FormatearTelefono(cli.smovilcli, cli.stelefonocli);
            }
            if (this_codpro != null)
            {
                procurador = ServicioProcuradores.buscarProcurador(instancia, numEmpresa, (int)this_codpro);
                numero = FormatearTelefono(procurador.smovilpro, procurador.stelefonopro);
            }
            if (this_codabo != null)
            {
                abogado = ServicioAbogados.buscarAbogado(instancia, numEmpresa, (int)this_codabo);
                numero = FormatearTelefono(abogado.smovilabo, abogado.stelefonoabo);
            }
            if (!string.IsNullOrEmpty(movil))
                numero = FormatearTelefono(movil);

            plantillasmailagenda p;
            // Raw text is used only with codPlantilla -1 and a non-null texto, and it is not
            // passed through FormatearPlantillaWhatsapp. A codPlantilla of -1 with a null texto
            // still looks up template -1.
            if (codPlantilla == -1 && texto != null)
                p = new plantillasmailagenda { texto = texto };
            else
            {
                p = ServicioRecordatorios.buscarPlantillaWhatsapp(instancia, numEmpresa, codPlantilla);
                if (p == null)
                {
                    error = "No se ha podido encontrar la plantilla por defecto";
                    return null;
                }
                p = FormatearPlantillaWhatsapp(instancia, numEmpresa, cli, fechaActu, lineaActu, p, this_numexp, this_year, procurador, abogado);
            }

            // A null this_gestiona_documento counts as false. The link replacement works on the
            // text after the template placeholders are filled.
            if (this_gestiona_documento == true && !string.IsNullOrEmpty(this_guid_documento))
            {
                AuxDocSign aux = new AuxDocSign(instancia);
                aux.guid = this_guid_documento;
                p.texto = aux.ReemplazarEnlaceTextoWhatsapp(p.texto);
            }

            // The error does not stop the call, so callers must check it: a destinatario with an
            // empty Telefono is still returned.
            if (string.IsNullOrEmpty(numero))
                error = ERROR_NUMERO;

            DestinatarioWhatsapp destinatario = new DestinatarioWhatsapp { Telefono = numero, Mensaje = p.texto };
            if (!soloDatos)
                destinatario.Enlace = GenerarURLAPIWhatsapp(p, cli, numero);
            return destinatario;
        }

        /// <summary>
        /// Enlace que abre el chat con el WhatsApp preparado por ObtenerDestinatarioWhatsapp.
        /// </summary>
        public static string ComunicarWhatsapp(string instancia, int numEmpresa, int codPlantilla, int codCli, int? lineaActu, DateTime? fechaActu, out string error,
            bool? this_gestiona_documento, string this_guid_documento = "", int? this_numexp = null, int? this_year = null, int? this_codpro = null, int? this_codabo = null,
            int? this_codclicon = null, Operador this_operador = null, miusuario this_miusuario = null, config this_configuracion = null, int? this_idusu = null,
            int? this_idprevcobros = null, int? this_icodOpor = null, configDocSign.tipoElementoFirmado this_tipoElemFirmado = configDocSign.tipoElementoFirmado.ninguno,
            string texto = null, string movil = null)
        {
            DestinatarioWhatsapp destinatario = ObtenerDestinatarioWhatsapp(instancia, numEmpresa, codPlantilla, codCli, lineaActu, fechaActu, out error,
                this_gestiona_documento, this_guid_documento, this_numexp, this_year, this_codpro, this_codabo, this_codclicon, this_operador, this_miusuario,
                this_configuracion, this_idusu, this_idprevcobros, this_icodOpor, this_tipoElemFirmado, texto, movil);
            // The result is null when the template lookup failed. soloDatos is not passed, so the
            // link is always built whenever a destinatario exists.
            return destinatario?.Enlace;
        }
    }
}
