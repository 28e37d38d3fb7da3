using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Bonos;
using Comun.Historial;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Actuaciones desde la agenda: alta en el intervalo seleccionado, borrado y bonos de la cita.
    /// </summary>
    public static partial class AuxActuaciones
    {
        /// <summary>
        /// Alta de actuaciones de agenda entre inicio y fin para el usuario codusu, de la ficha de la
        /// fila (sin fila, la que se elija en la ventana). Devuelve las actuaciones guardadas; cargaractuacion se llama
        /// con cada una. Con esnormal el alta es modal; si no, la ventana queda abierta y solo avisa
        /// por cargaractuacion.
        /// </summary>
        public static List<IActuacion> CrearActuaciones(Control sender, DataRow fila, DateTime? inicio, DateTime? fin, bool agenda, int codusu,
            string strCodAula = null, string tipo = null, string descripcion = null, int? maxNumForm = null, int? icodopor = null,
            bool realizada = false, bool esGrabarYSeguir = false, bool crearyactualmostarAppointment = false, bool esnormal = true,
            Action<IActuacion> cargaractuacion = null)
        {
            ContextoUsu contexto = AppContext.AppContext.GetContextoEmpresa(AppContext.AppContext.numEmpresa);
            Dictionary<string, object> llaves = LlavesDeFila(fila);
            bool esExpediente = EsExpediente(llaves);
            int inumexp = esExpediente ? Convert.ToInt32(llaves["inumexp"]) : -1;
            int iyear = esExpediente ? Convert.ToInt32(llaves["iyear"]) : -1;
            // Without a row no record is chosen (-1): the editor asks for one ("Seleccione una ficha"), as it stores no actuación for a code of 0.
            int icodcli = !esExpediente && llaves.ContainsKey("icodcli") ? Convert.ToInt32(llaves["icodcli"]) : -1;

            DateTime desde = inicio ?? DateTime.Now;
            DateTime hasta = fin ?? desde;
            string horaInicio = desde.ToString("HH:mm:ss");
            string horaFin = hasta.ToString("HH:mm:ss");
            string tiempo = (hasta > desde ? hasta - desde : TimeSpan.Zero).ToString(@"hh\:mm\:ss");

            frmEditarActuacion.ActuacionGuardadaHandler guardada = null;
            if (!esnormal && cargaractuacion != null) guardada = a => cargaractuacion(a);

            List<IActuacion> creadas = frmEditarActuacion.CrearFrmEditarActuacionDevolviendoActu(sender, contexto, tipo, codusu, desde.Date, descripcion, realizada, agenda,
                esExpediente, inumexp, iyear, icodcli, horaInicio, horaFin, tiempo, esGrabarYSeguir, maxNumForm, strCodAula, crearyactualmostarAppointment, icodopor, !esnormal, guardada);

            if (esnormal && creadas != null && cargaractuacion != null)
                foreach (IActuacion actuacion in creadas) cargaractuacion(actuacion);
            return creadas;
        }

        /// <summary>
        /// Alta de una actuación de agenda (por ejemplo, una clase de tipo tipoClase) entre inicio y
        /// fin para el usuario codusu, de la ficha de la fila (sin fila, del despacho). Devuelve la
        /// actuación guardada, o null si se cierra sin guardar.
        /// </summary>
        public static IActuacion CrearActuacion(Control sender, DataRow fila, DateTime? inicio, DateTime? fin, bool esGrabarYSeguir, int codusu,
            string descripcion, string tipo, bool realizada, string tipoClase)
        {
            ContextoUsu contexto = AppContext.AppContext.GetContextoEmpresa(AppContext.AppContext.numEmpresa);
            Dictionary<string, object> llaves = LlavesDeFila(fila);
            bool esExpediente = EsExpediente(llaves);
            int inumexp = esExpediente ? Convert.ToInt32(llaves["inumexp"]) : -1;
            int iyear = esExpediente ? Convert.ToInt32(llaves["iyear"]) : -1;
            int icodcli = !esExpediente && llaves.ContainsKey("icodcli") ? Convert.ToInt32(llaves["icodcli"]) : 0;
            DateTime desde = inicio ?? DateTime.Now;
            DateTime hasta = fin ?? desde;

            frmEditarActuacion frm = frmEditarActuacion.CrearFrmEditarActuacion(sender, contexto, tipo, codusu, desde.Date, descripcion, realizada, true, esExpediente,
                inumexp, iyear, icodcli, desde.ToString("HH:mm:ss"), hasta.ToString("HH:mm:ss"), (hasta > desde ? hasta - desde : TimeSpan.Zero).ToString(@"hh\:mm\:ss"), esGrabarYSeguir);
            if (frm == null || frm.IsDisposed) return null;
            frm.TipoClase = tipoClase;
            frm.ForzarMarcaAgenda = true;
            if (codusu != -1) frm.UsuarioAgenda = codusu;

            IActuacion creada = null;
            frm.ActuacionGuardada += actuacion => creada = actuacion;
            frm.ShowDialog(sender?.FindForm());
            return creada;
        }

        /// <summary>
        /// Alta rápida de una actuación propia (en la ficha de trabajador del operador) entre inicio y
        /// fin. Devuelve las actuaciones creadas; vacía si el operador no tiene ficha de trabajador o
        /// se cierra la ventana sin añadirla.
        /// </summary>
        public static List<IActuacion> CrearActuacionesPropiaRapida(Control sender, int numEmpresa, DateTime? inicio, DateTime? fin, bool agenda, string strCodAula = null)
        {
            List<IActuacion> creadas = new List<IActuacion>();
            ContextoUsu contexto = AppContext.AppContext.GetContextoEmpresa(numEmpresa);
            trabajadorOperador trabajador = ServicioOperador.obtenerPermisosOperador(contexto.instancia, contexto.operador.CodOpe, numEmpresa);
            if (trabajador == null || trabajador.icodcli <= 0)
            {
                MessageBoxHelper.ShowInfo("El operador no tiene ficha de trabajador en esta empresa.");
                return creadas;
            }

            DateTime desde = inicio ?? DateTime.Now;
            DateTime hasta = fin ?? desde;
            Oportunidades.pnlActuacionRapida panel = new Oportunidades.pnlActuacionRapida();
            Form ventana = new Form();
            ventana.Controls.Add(panel);
            panel.Inicializar(trabajador.icodcli, -1, contexto);
            panel.FechaActuacion = desde.Date;
            panel.HoraIniAct = desde;
            ventana.Shown += (s, e) =>
            {
                panel.ForzarMarcaAgenda = agenda;
                panel.TiempoSegundos = (int)(hasta > desde ? (hasta - desde).TotalSeconds : 0);
            };
            panel.Aula = strCodAula;

            using (ventana)
            {
                ventana.Text = "Actuación propia";
                ventana.StartPosition = FormStartPosition.CenterParent;
                ventana.ShowInTaskbar = false;
                ventana.ClientSize = panel.Size;
                panel.Dock = DockStyle.Fill;
                panel.ActuacionAgregada += s => ventana.DialogResult = DialogResult.OK;
                if (ventana.ShowDialog(sender?.FindForm()) != DialogResult.OK) return creadas;
            }

            if (panel.actuacionesCreadas.Count > 0) creadas.AddRange(panel.actuacionesCreadas.Keys);
            else if (panel.actuCreada != null) creadas.Add(panel.actuCreada);
            return creadas;
        }

        /// <summary>
        /// Alta rápida de actuaciones de agenda entre inicio y fin para el usuario codusu, en la ficha
        /// de la fila (sin fila, del despacho), con el tipo de alta indicado. Una clase (tipoClase) va
        /// por el alta completa, que guarda el tipo de clase. Devuelve las actuaciones creadas;
        /// cargaractuacion se llama con cada una.
        /// </summary>
        public static List<IActuacion> CrearActuacionesRapida(Control sender, DataRow fila, int numEmpresa, DateTime? inicio, DateTime? fin, bool esTarea, bool agenda,
            int codusu, Oportunidades.pnlActuacionRapida.TipoAlta tipoAlta, bool opcion1, bool opcion2, bool opcion3, string strCodAula = null, string tipoClase = null,
            bool esGrabarYSeguir = false, bool crearyactualmostarAppointment = false, Action<IActuacion> cargaractuacion = null)
        {
            List<IActuacion> creadas = new List<IActuacion>();
            if (!string.IsNullOrEmpty(tipoClase))
            {
                IActuacion clase = CrearActuacion(sender, fila, inicio, fin, esGrabarYSeguir, codusu, null, null, false, tipoClase);
                if (clase != null)
                {
                    creadas.Add(clase);
                    cargaractuacion?.Invoke(clase);
                }
                return creadas;
            }

            ContextoUsu contexto = AppContext.AppContext.GetContextoEmpresa(numEmpresa);
            Dictionary<string, object> llaves = LlavesDeFila(fila);
            DateTime desde = inicio ?? DateTime.Now;
            DateTime hasta = fin ?? desde;
            Oportunidades.pnlActuacionRapida panel = new Oportunidades.pnlActuacionRapida();
            Form ventana = new Form();
            ventana.Controls.Add(panel);
            if (EsExpediente(llaves))
                panel.Inicializar(contexto, Convert.ToInt32(llaves["inumexp"]), Convert.ToInt32(llaves["iyear"]));
            else
                panel.Inicializar(llaves.ContainsKey("icodcli") ? Convert.ToInt32(llaves["icodcli"]) : 0, -1, contexto);
            panel.tipoAlta = tipoAlta;
            panel.FechaActuacion = desde.Date;
            panel.HoraIniAct = desde;
            ventana.Shown += (s, e) =>
            {
                panel.ForzarMarcaAgenda = agenda;
                panel.TiempoSegundos = (int)(hasta > desde ? (hasta - desde).TotalSeconds : 0);
            };
            panel.Aula = strCodAula;
            if (codusu > 0)
            {
                panel.Subusu = codusu;
                panel.RespetarSubUsuAgenda = true;
            }

            using (ventana)
            {
                ventana.Text = "Actuación rápida";
                ventana.StartPosition = FormStartPosition.CenterParent;
                ventana.ShowInTaskbar = false;
                ventana.ClientSize = panel.Size;
                panel.Dock = DockStyle.Fill;
                panel.ActuacionAgregada += s => { if (!esGrabarYSeguir) ventana.DialogResult = DialogResult.OK; };
                ventana.ShowDialog(sender?.FindForm());
            }

            if (panel.actuacionesCreadas.Count > 0) creadas.AddRange(panel.actuacionesCreadas.Keys);
            else if (panel.actuCreada != null) creadas.Add(panel.actuCreada);
            if (cargaractuacion != null)
                foreach (IActuacion actuacion in creadas) cargaractuacion(actuacion);
            return creadas;
        }

        /// <summary>
        /// Abre la ficha (cliente o expediente) de las claves, situada en la actuación si las claves la indican.
        /// </summary>
        public static void IrAFicha(Dictionary<string, object> llaves, int numEmpresa)
        {
            ContextoUsu contexto = AppContext.AppContext.GetContextoEmpresa(numEmpresa);
            DateTime? dfechaact = llaves.ContainsKey("dfechaact") ? Convert.ToDateTime(llaves["dfechaact"]) : (DateTime?)null;
            int? linea = llaves.ContainsKey("linea") ? Convert.ToInt32(llaves["linea"]) : (int?)null;
            if (EsExpediente(llaves))
                AbrirFichasNet.abrirFichaExpediente(contexto, Convert.ToInt32(llaves["inumexp"]), Convert.ToInt32(llaves["iyear"]), dfechaact, linea);
            else if (llaves.ContainsKey("icodcli"))
                AbrirFichasNet.abrirFichaCliente(contexto, Convert.ToInt32(llaves["icodcli"]), dfechaact, linea);
        }

        /// <summary>
        /// Formulario de borrado de la actuación de los datos de la cita (icodcli, o inumexp e iyear;
        /// dfechaact, linea y numEmpresa); null sin ellos.
        /// </summary>
        public static frmEliminarActuacion CrearFormularioBorrado(Dictionary<string, object> datos)
        {
            if (datos == null || !datos.ContainsKey("dfechaact") || !datos.ContainsKey("linea")) return null;
            int numEmpresa = datos.ContainsKey("numEmpresa") ? Convert.ToInt32(datos["numEmpresa"]) : AppContext.AppContext.numEmpresa;
            DateTime dfechaact = Convert.ToDateTime(datos["dfechaact"]);
            int linea = Convert.ToInt32(datos["linea"]);
            if (datos.ContainsKey("iyear") && datos.ContainsKey("inumexp"))
                return new frmEliminarActuacion(AppContext.AppContext.instancia, numEmpresa, Convert.ToInt32(datos["inumexp"]), Convert.ToInt32(datos["iyear"]), dfechaact, linea);
            if (datos.ContainsKey("icodcli"))
                return new frmEliminarActuacion(AppContext.AppContext.instancia, numEmpresa, Convert.ToInt32(datos["icodcli"]), dfechaact, linea);
            return null;
        }

        /// <summary>
        /// Asocia la actuación de cliente al bono indicado o, sin él, al que elija el usuario entre los
        /// del cliente. Devuelve el bono asociado, o null si no se asocia ninguno.
        /// </summary>
        public static int? AsociarBono(int icodcli, DateTime dfechaact, int linea, int? idbono, int numEmpresa)
        {
            ContextoUsu contexto = AppContext.AppContext.GetContextoEmpresa(numEmpresa);
            bool bonoCompleto = true;
            int? bono = idbono ?? AuxiliarBonos.AbrirFormSeleccionBonoCliente(contexto, icodcli, out bonoCompleto);
            if (bono == null || bono.Value <= 0) return null;

            ServicioHistorial.AsociarBonoActuacionCliente(contexto.instancia, numEmpresa, icodcli, dfechaact, linea, bono.Value);
            if (!bonoCompleto)
            {
                segcli actuacion = ServicioHistorial.buscarActuacionCliente(contexto.instancia, numEmpresa, icodcli, dfechaact, linea, false);
                AuxiliarBonos.GestionarBonoCompletado(contexto.instancia, numEmpresa, contexto.configuracion, actuacion, bono);
            }
            return bono;
        }

        /// <summary>
        /// Marca como privada la cita de la actuación de cliente.
        /// </summary>
        public static void crearMarcaPrivada(int icodcli, DateTime dfechaact, int linea, int numEmpresa)
        {
            ServicioAgenda.MarcarCitaPrivada(AppContext.AppContext.instancia, numEmpresa, icodcli, dfechaact, linea, true);
        }

        /// <summary>
        /// Quita la marca privada de la cita de la actuación de cliente.
        /// </summary>
        public static void eliminarMarcaPrivada(int icodcli, DateTime dfechaact, int linea, int numEmpresa)
        {
            ServicioAgenda.MarcarCitaPrivada(AppContext.AppContext.instancia, numEmpresa, icodcli, dfechaact, linea, false);
        }

        /// <summary>
        /// Quita el bono de la actuación de cliente.
        /// </summary>
        public static void DesasociarBono(int icodcli, DateTime dfechaact, int linea, int? idbono, int numEmpresa)
        {
            if (idbono == null) return;
            ServicioHistorial.QuitarBonoActuacionCliente(AppContext.AppContext.instancia, numEmpresa, icodcli, dfechaact, linea);
        }
    }
}
