/*
 * Shows a dialog offered when a client or student is set to "Baja", and runs the follow-up actions
 * the user ticks. The constructor stores the record's identity and date, fetches the services and
 * company configuration, then hides options that do not apply and adjusts labels. Pressing Aceptar
 * runs each ticked action in a fixed order against the services; the button's OK dialog result
 * closes the form. The shared fields set in the constructor are read by every action, so the
 * parameterised constructor must be used before the form is shown.
 */
using DevExpress.XtraEditors.Controls;
using Modelo;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.GestionFormativa;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioCobros;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioHistorial;
using Comun.AppContext;
using Comun.Clientes.Formularios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Clientes.Formularios
{
    public partial class frmOpcionesBaja : Form
    {

        #region Variables

        private DateTime _fechaBaja;
        private ServicioClientes.tipoCliente _tipoCli;
        private int _numEmpresa;
        private string _instancia;
        private config _configuracion;
        /// <summary>
        /// Code of the record being set to "Baja"; stays -1 when the parameterless constructor is
        /// used.
        /// </summary>
        private int _codigo = -1;


        private ServicioClientes _servicioClientes;
        private ServicioExpedientes _servicioExpedientes;
        private ServicioHistorial _servicioHistorial;
        private ServicioComun _servicioComun;
        private ServicioCobros _servicioCobros;

        #endregion


        #region Constructores

        public frmOpcionesBaja()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null fechaBaja falls back to the current date and time, which also seeds the date
        /// editor used by the classes and associated-clients actions.
        /// </summary>
        public frmOpcionesBaja(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipoCli, int codigo, DateTime? fechaBaja) : this()
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _tipoCli = tipoCli;
            _codigo = codigo;
            _fechaBaja = fechaBaja ?? DateTime.Now;

            _servicioClientes = Factorias.Servicios.ServicioClientes;
            _servicioExpedientes = Factorias.Servicios.ServicioExpedientes;
            _servicioComun = Factorias.Servicios.ServicioComun;
            _servicioHistorial = Factorias.Servicios.ServicioHistorial;
            _servicioCobros = Factorias.Servicios.ServicioCobros;

            // The configuration must be loaded here, before VisibilidadOpciones reads its flags.
            _configuracion = _servicioComun.obtenerConfiguracionEmpresa(_instancia, _numEmpresa);

            this.dtFechaBajaClases.DateTime = _fechaBaja;

            // The article follows the expedientes label: a label containing "actividad" (for
            // example "Actividades") gives "las actividades", any other gives "los" plus the
            // lowercased label.
            string le = AppContext.AppContext.EtiquetasIni.EtiqExpedientes(true).ToLower().Contains("actividad") ? "las" : "los";
            this.chkCambiarEstadoEnExpediente.Text = $"Cambiar a \"Baja\" el estado del alumno en {le} {AppContext.AppContext.EtiquetasIni.EtiqExpedientes(true).ToLower()}";

            // EtiquetasPorTipoCli runs after the expediente text is built, so its word replacement
            // applies to the final text rather than being overwritten.
            VisibilidadOpciones();

            EtiquetasPorTipoCli();
        }

        #endregion


        #region Métodos

        #region eventos



        /// <summary>
        /// Actions run in this order: history entry, associated clients, expedientes, pending
        /// classes, then pending charge forecasts. A hidden option stays unchecked, so its action
        /// is skipped.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (chkActuacionHistorial.Checked) CrearActuacionBaja();
            if (chkBajaClientesAsociados.Checked) BajaClientesRelacionados();
            if (chkCambiarEstadoEnExpediente.Checked) BajaClienteEnExpediente();
            if (chkClasesPendientes.Checked) EliminarClasesPendientes();
            if (chkEliminarPrevCobros.Checked) EliminarPrevCobrosCliente();
        }



        #endregion


        #region métodos privados

        /// <summary>
        /// Mostramos u ocultamos las opciones en función del tipo de cliente.
        /// </summary>
        private void VisibilidadOpciones()
        {
            // True only when class management is enabled and the record is a student, or a client
            // with courses-per-client enabled.
            bool mostrar = (_configuracion.bvergestionclases && (_tipoCli == ServicioClientes.tipoCliente.Alumno || (_tipoCli == ServicioClientes.tipoCliente.Cliente && _configuracion.bVerCursosPorClientes)));
            bool tieneAlumnosAsociados;
            if (_tipoCli == ServicioClientes.tipoCliente.Cliente)
            {
                // For a client, relations are looked up as Cliente to Cliente; for a student, as
                // Alumno to Cliente. Any other type gets false without a query.
                tieneAlumnosAsociados = _servicioClientes.obtenerClientesRelacionadosPorTipo(_instancia, _numEmpresa, _codigo, ServicioClientes.tipoCliente.Cliente, ServicioClientes.tipoCliente.Cliente).Rows.Count > 0;
            }
            else
            {
                tieneAlumnosAsociados = _tipoCli == ServicioClientes.tipoCliente.Alumno && _servicioClientes.obtenerClientesRelacionadosPorTipo(_instancia, _numEmpresa, _codigo, ServicioClientes.tipoCliente.Alumno, ServicioClientes.tipoCliente.Cliente).Rows.Count > 0;
            }
            // When mostrar is false the service is not queried and the value is true. A true value
            // means the expediente option is hidden, not that expedientes exist.
            bool tieneExpedientes = !mostrar || !_servicioExpedientes.ClienteConExpedientesRelacionados(_instancia, _numEmpresa, _codigo, _tipoCli);
            // Same pattern: true means the classes option and its date editor are hidden.
            bool tieneClases = !mostrar || !_servicioHistorial.ClienteConClasesAsociadas(_instancia, _numEmpresa, _codigo, _tipoCli);
            bool noMostrarClientesAsociados = !(tieneAlumnosAsociados || tieneAlumnosAsociados);
            // Charge forecasts are offered only for students that have eliminable forecasts; every
            // other type hides the option without a query.
            bool noMostrarPrevCobros = _tipoCli != ServicioClientes.tipoCliente.Alumno || !_servicioCobros.ClienteConPrevisionesCobroEliminables(_instancia, _numEmpresa, _codigo);

            // Each hidden option removes 20 pixels from the options panel and the form and moves
            // the buttons up by 20. With all four hidden, the panel goes from 154 to 74 and the
            // buttons move up 80.
            if (tieneExpedientes)
            {
                this.chkCambiarEstadoEnExpediente.Visible = false;
                pnlOpciones.Height -= 20;
                this.Height -= 20;
                pnlBotones.Top -= 20;
            }

            if (tieneClases)
            {
                this.dtFechaBajaClases.Visible = false;
                chkClasesPendientes.Visible = false;
                pnlOpciones.Height -= 20;
                this.Height -= 20;
                pnlBotones.Top -= 20;
            }

            if (noMostrarClientesAsociados)
            {
                this.chkBajaClientesAsociados.Visible = false;
                pnlOpciones.Height -= 20;
                this.Height -= 20;
                pnlBotones.Top -= 20;
            }

            if (noMostrarPrevCobros)
            {
                this.chkEliminarPrevCobros.Visible = false;
                pnlOpciones.Height -= 20;
                this.Height -= 20;
                pnlBotones.Top -= 20;
            }
        }

        /// <summary>
        /// Ponemos las etiquetas en función del tipo de cliente con el que estamos trabajando
        /// </summary>
        private void EtiquetasPorTipoCli()
        {
            // Only clients are relabelled; students and other types keep the designer and
            // constructor texts.
            switch (_tipoCli)
            {
                case ServicioClientes.tipoCliente.Cliente:
                    chkCambiarEstadoEnExpediente.Text = chkCambiarEstadoEnExpediente.Text.Replace("alumno", "cliente");
                    chkClasesPendientes.Text = chkClasesPendientes.Text.Replace("alumno", "cliente");
                    break;
            }
        }

        /// <summary>
        /// Records a completed history entry dated on the leave date, with the notification stamped
        /// at the moment of creation.
        /// </summary>
        private void CrearActuacionBaja()
        {
            segcli segcli = new segcli();
            segcli.icodcli = _codigo;
            segcli.sactuacion = "Baja Ficha";
            segcli.tipo = "Histórico";
            segcli.dfechaact = _fechaBaja;
            segcli.fecharealizacion = _fechaBaja;
            segcli.dfechanotificacion = DateTime.Now;
            segcli.acturealizada = 1;

            Factorias.Servicios.ServicioHistorial.crearActuacionCliente(_instancia, _numEmpresa, segcli);
        }

        private void BajaClientesRelacionados()
        {
            // Uses the same relation lookup as VisibilidadOpciones, with the current record type
            // as the source.
            var tabla = _servicioClientes.obtenerClientesRelacionadosPorTipo(_instancia, _numEmpresa, _codigo, _tipoCli, ServicioClientes.tipoCliente.Cliente);

            foreach (DataRow item in tabla.Rows)
            {
                // Each related client is set to "Baja" on the date shown in the editor, which the
                // user may have changed from _fechaBaja. The code is read from the icodcli column
                // through its text form.
                _servicioClientes.actualizarEstadoCliente(_instancia, _numEmpresa, "Baja", dtFechaBajaClases.DateTime, int.Parse(item["icodcli"].ToString()));
            }
        }

        private void BajaClienteEnExpediente()
        {
            switch (_tipoCli)
            {
                case ServicioClientes.tipoCliente.Alumno:

                    List<expalumnos> expAlumnos = _servicioExpedientes.BuscarExpalumnosPorAlumno(_instancia, _numEmpresa, _codigo);
                    foreach (var item in expAlumnos)
                    {
                        // Enrolments already in "Baja" are skipped, so repeating the action
                        // changes nothing for them.
                        if (item.estadocurso != "Baja")
                        {
                            // The previous state is kept before it is overwritten so the history
                            // entry can record the transition from it to "Baja".
                            string estadoCurso = item.estadocurso;

                            item.estadocurso = "Baja";
                            item.dfechabaja = _fechaBaja;
                            // The enrolment is saved first; course occupancy, the history entry
                            // and the occupancy indicators are then processed for that course and
                            // year.
                            Factorias.Servicios.ServicioExpedientes.actualizarExpalumnos(_instancia, _numEmpresa, item);

                            Factorias.Servicios.ServicioExpedientes.actualizarOcupacionCurso(_instancia, _numEmpresa, item.inumexp, item.iyear, _configuracion, ServicioClientes.tipoCliente.Alumno);

                            GestionFormativa.CrearActuacion(_instancia, _numEmpresa, item.inumexp, item.iyear, _tipoCli, estadoCurso, "Baja", item.icodalu, _configuracion, false, _fechaBaja);

                            GestionFormativa.RecalcularIndicadoresOcupacionCursos(_instancia, _numEmpresa, item.inumexp, item.iyear);
                        }
                    }

                    break;
                case ServicioClientes.tipoCliente.Cliente:

                    List<exclipro> exclipro = _servicioExpedientes.BuscarExcliproPorCliente(_instancia, _numEmpresa, _codigo);
                    foreach (var item in exclipro)
                    {
                        if (item.estadocurso != "Baja")
                        {
                            string estadoCurso = item.estadocurso;

                            item.estadocurso = "Baja";
                            item.dfechabaja = _fechaBaja;
                            // Same sequence as for students, using the client enrolment table and
                            // the client code.
                            Factorias.Servicios.ServicioExpedientes.actualizarExclipro(_instancia, _numEmpresa, item);

                            Factorias.Servicios.ServicioExpedientes.actualizarOcupacionCurso(_instancia, _numEmpresa, item.inumexp, item.iyear, _configuracion, ServicioClientes.tipoCliente.Cliente);

                            GestionFormativa.CrearActuacion(_instancia, _numEmpresa, item.inumexp, item.iyear, _tipoCli, estadoCurso, "Baja", item.icodcli, _configuracion, false, _fechaBaja);

                            GestionFormativa.RecalcularIndicadoresOcupacionCursos(_instancia, _numEmpresa, item.inumexp, item.iyear);
                        }
                    }

                    break;
            }
        }

        private void EliminarClasesPendientes()
        {
            List<ISegexpClientes> actuaciones;

            // The cut-off comes from the editor, not from _fechaBaja, so a date the user edits is
            // honoured.
            DateTime fechaBaja = this.dtFechaBajaClases.DateTime;

            switch (_tipoCli)
            {
                case ServicioClientes.tipoCliente.Cliente:
                    actuaciones = _servicioHistorial.ObtenerClasesCliente(_instancia, _numEmpresa, _codigo);
                    foreach (ISegexpClientes item in actuaciones)
                    {
                        // Only classes strictly after the cut-off are removed. A class at exactly
                        // the cut-off stays, and a null date compares false, so Value is never
                        // read on null.
                        if (item.dfechaact > fechaBaja)
                        {
                            _servicioHistorial.eliminarClienteDeActuacion(_instancia, _numEmpresa, _codigo, (int)item.inumexp, (int)item.iyear, item.dfechaact.Value, (int)item.linea);
                        }
                    }
                    break;
                case ServicioClientes.tipoCliente.Alumno:
                    actuaciones = _servicioHistorial.ObtenerClasesAlumno(_instancia, _numEmpresa, _codigo);
                    foreach (ISegexpClientes item in actuaciones)
                    {
                        if (item.dfechaact > fechaBaja)
                        {
                            _servicioHistorial.eliminarAlumnoDeActuacion(_instancia, _numEmpresa, _codigo, (int)item.inumexp, (int)item.iyear, item.dfechaact.Value, (int)item.linea);
                        }
                    }
                    break;
            }
        }

        private void EliminarPrevCobrosCliente()
        {
            // Only reachable for students, since the checkbox is hidden for other types.
            _servicioCobros.EliminarPrevisionesCobroPendientesAlumno(_instancia, _numEmpresa, _codigo);
        }

        #endregion

        #endregion
    }
}
