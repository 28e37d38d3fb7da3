/*
 * Describes one automatic report for an actuación: the kind of output, the kind of recipient, a
 * template name and a recipient, all kept as public settable properties with no logic of their
 * own.
 */
using Modelo.Entidades;

namespace Modelo.Plantillas
{
    public class InformeAutomatico
    {
        public enum TipoDestinatario { Todos, Cliente, Usuario }
        public enum TipoInforme { GenerarWord, Notificacion, EnviarEmailConPlantillaCorreo, EnviarEmailConPlantillaWord, GenerarYEnviarMail }

        public TipoDestinatario _tipoDes { get; set; }
        public TipoInforme _tipo { get; set; }
        public string _plantilla { get; set; }
        public string _destinatario { get; set; }
        public IActuacion _actuacion { get; set; }

        public InformeAutomatico() { }
        public InformeAutomatico(IActuacion actuacion, TipoInforme tipo, TipoDestinatario tipoDes)
            : this(actuacion, tipo, tipoDes, "")
        {
        }
        public InformeAutomatico(IActuacion actuacion, TipoInforme tipo, TipoDestinatario tipoDes, string plantilla)
            : this(actuacion, tipo, tipoDes, plantilla, "")
        {
        }
        public InformeAutomatico(IActuacion actuacion, TipoInforme tipo, TipoDestinatario tipoDes, string plantilla, string destinatario)
        {
            _actuacion = actuacion;
            _destinatario = destinatario;
            _plantilla = plantilla;
            _tipo = tipo;
            _tipoDes = tipoDes;


        }
    }
}
