/*
 * Declares, as part of the client editing form, a private enum that names tab positions by their
 * index and a delegate type that takes the sender and a saved clientes record.
 */
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Expedientes;
using Modelo.Entidades;

namespace Comun.Clientes
{
    public partial class frmEditarCliente : MNMultipleForm, IActuNotificable, IRefrescable
    {
        /// <summary>
        /// Numbering has gaps (7, 9, 10, 12, 13, 21 and others), so casting an unlisted tab index
        /// to this enum gives an unnamed value. Any new member must take the exact index of its
        /// tab.
        /// </summary>
        private enum pestañas : int//Debe coincidir con el número de la pestaña »Tabbed
        {
            /// <summary>
            /// Minus one lies below every tab index, so it can never be confused with a real tab.
            /// </summary>
            Ninguna = -1,
            Notas = 0,
            OtrosDatos = 1,
            Documentación = 2,
            Links = 3,
            Expedientes = 4,
            Contactos = 5,
            Trabajadores = 6,
            Obligaciones = 8,
            Colaboradores = 11,
            OtrosDatos2 = 14,
            OtrosDatos3 = 15,
            DatosBancarios = 16,
            Alumnos = 17,
            Terceros = 18,
            Pacientes = 19,
            Clientes = 20,
            Perfil = 22,
            Historial = 23,
            HistorialRelacionado = 24,
            Mutuas = 25,
            Potenciales = 26,
            CliPers5 = 27,
            Bonos = 28,
            DatosActualizacion = 29,
            DatosSociales = 30,
            DatosFiscales = 31,
            Direcciones = 32,
            VenPolizas = 33,
            FormacionBonificada = 34,
            SubClientes = 35,
            Financiadores = 36,
            Medicacion = 37,
            Diagnosticos = 38,
            Tutores = 39,
            Centros = 40,
            Voluntarios = 41,
            HorarioLaboral = 42,
            AtencionCliente = 43,
            Oportunidades = 44,
            Recetas = 45,
            TimeReport = 46,
            Correos = 47,
            ResumenEconomico = 48,
            Pedidos = 49,
            Recobros = 50,
            Clases = 51,
            Padres = 52,
            HistorialExpedientes = 53,
            HistoriaClinica = 54,
            ServiciosCliente = 55,
            ProductosContratados = 56,
            /// <summary>
            /// One hundred thousand is far above any listed index, so it cannot collide with a tab
            /// position even as tabs are added.
            /// </summary>
            Personalizada = 100000, // Cuando se selecciona una pestaña que ha seleccionado el usuario

        }

        // ** Eventos delegados **
        public delegate void ClienteGuardadoHandler(object sender, clientes guardado);
        // ** Fin Eventos delegados **
    }
}
