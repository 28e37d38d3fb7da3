/*
 * Holds the shared state of the opportunity editor and builds each tab's content the first time it
 * is read. Each property creates its control on first access, adds it to its tab page, docks it to
 * fill, and returns the same instance on later reads, so a tab that is never read never gets a
 * control. Only the actuation list and the note editors subscribe to notas_Enter and notas_Leave.
 * The pestañas enum supplies the integer Tag that the designer assigns to each tab page.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Comun.Contactos;
using Comun.Clientes.Auxiliar;
using Comun.Expedientes.Pestañas;
using Comun.Facturas.Pestañas;
using Comun.Historial;
using Comun.Oportunidades;
using Comun.Oportunidades.Paneles;
using Comun.Oportunidades.Pestañas;
using Controles;
using Modelo.Contexto;
using Modelo.Servicios.ServicioContactos;
using Modelo.Servicios.ServicioOportunidades;

namespace Comun
{
    public partial class frmEditarOportunidad : MNMultipleForm
    {
        /// <summary>
        /// Each value is the Tag of its tab. Custom tabs carry values above Personalizada.
        /// </summary>
        private enum pestañas
        {
            /// <summary>
            /// With Ninguna at -1, the implicit numbering starts at 0: Conceptos is 0, Actuacion 1,
            /// and so on up to OtrosIntervinientes at 19. Inserting or reordering a member shifts
            /// the values of every later member, and with them the Tags of their tabs.
            /// </summary>
            Ninguna = -1,
            Conceptos,
            Actuacion,
            Usuarios,
            Contactos,
            Documentos,
            FormaCobro,
            DatosActualizacion,
            Terceros,
            Facturas,
            Previsiones,
            Tareas,
            OporRelacionadas,
            Perfil,
            HistorialCliente,
            Oportunidades,
            Proveedores,
            SaldosRecobros,
            ResumenEconomico,
            Recursos,
            OtrosIntervinientes,
            /// <summary>
            /// The explicit 100000 keeps this value far above the built-in range of 0 to 19, so
            /// adding built-in members does not collide with it.
            /// </summary>
            Personalizada = 100000
        }

        private ContextoUsu contexto;
        private int ejercicio;
        private int icodopor;
        private int icodoporpredef = -1;
        private ServicioOportunidades.TipoOportunidad _tipoOportunidad;
        private ServicioOportunidades.TipoOrigenOportunidad _tipoOrigen;
        private ServicioOportunidades Servicio;
        private ServicioContactos servicioContactos;
        /// <summary>
        /// Starts null rather than as an empty list, so any reader must handle the case where it
        /// was never assigned.
        /// </summary>
        private List<int> ListaIcodcli = null;
        private int _alturaVentana;
        private pnlDatosGeneralesOportunidad pnlDatos;
        private GestorPestañas gestorPestañas;
        private bool iva = false;
        private bool irpf = false;

        /// <summary>
        /// Stage names mapped to the text of the actuation created when an opportunity enters them.
        /// A stage without an entry keeps its own name.
        /// </summary>
        private static Dictionary<string, string> equivalenciasEtapas = new Dictionary<string, string>();

        /// <summary>
        /// Creates the actuation list on first read and places it in tabActuacion. It shares the
        /// focus handlers of the note editors, so entering or leaving it triggers the same
        /// notas_Enter and notas_Leave logic.
        /// </summary>
        private pnlListaActuaciones pnlListaActuaciones
        {
            get
            {
                // The null check keeps the handlers from being attached more than once; repeated
                // reads return the existing panel and do not add duplicate subscriptions.
                if (_pnlListaActuaciones == null)
                {
                    _pnlListaActuaciones = new pnlListaActuaciones();
                    tabActuacion.Controls.Add(_pnlListaActuaciones);
                    _pnlListaActuaciones.BackColor = SystemColors.Window;
                    _pnlListaActuaciones.Dock = DockStyle.Fill;
                    _pnlListaActuaciones.Location = new Point(0, 0);
                    _pnlListaActuaciones.Name = "pnlListaActuaciones";
                    // With Dock set to Fill, layout replaces this size and location with the
                    // bounds of the tab page.
                    _pnlListaActuaciones.Size = new Size(705, 219);
                    _pnlListaActuaciones.TabIndex = 0;
                    _pnlListaActuaciones.Enter += notas_Enter;
                    _pnlListaActuaciones.Leave += notas_Leave;
                }

                return _pnlListaActuaciones;
            }
        }

        private panelConceptos panelConceptos1
        {
            get
            {
                if (_panelConceptos1 == null)
                {
                    _panelConceptos1 = new panelConceptos();
                    tabConceptos.Controls.Add(_panelConceptos1);
                    _panelConceptos1.Dock = DockStyle.Fill;
                    _panelConceptos1.Location = new Point(0, 0);
                    _panelConceptos1.Name = "panelConceptos1";
                    _panelConceptos1.Size = new Size(705, 219);
                    _panelConceptos1.TabIndex = 0;
                }

                return _panelConceptos1;
            }
        }

        /// <summary>
        /// Shared lazy builder for the note editors. The backing field is passed by ref so the
        /// helper can store the new editor in the caller's field; without ref only a local copy
        /// would be assigned, and every read would create and add another editor.
        /// </summary>
        private RichHtmlEditor CrearNota(ref RichHtmlEditor nota, DevExpress.XtraTab.XtraTabPage pagina, string nombre)
        {
            // On later calls the existing editor is returned unchanged, so its page, name and
            // handlers are set exactly once.
            if (nota == null)
            {
                nota = new RichHtmlEditor();
                pagina.Controls.Add(nota);
                nota.Dock = DockStyle.Fill;
                nota.Location = new Point(0, 0);
                nota.Name = nombre;
                nota.Size = new Size(705, 219);
                nota.TabIndex = 0;
                nota.Enter += notas_Enter;
                nota.Leave += notas_Leave;
            }

            return nota;
        }

        /// <summary>
        /// The note properties are offset by one from the page names: notas goes in tabNotas,
        /// notas1 in tabNotas2, and so on, with notas5 in tabNotas6.
        /// </summary>
        private RichHtmlEditor notas => CrearNota(ref _notas, tabNotas, "notas");

        private RichHtmlEditor notas1 => CrearNota(ref _notas1, tabNotas2, "notas1");

        private RichHtmlEditor notas2 => CrearNota(ref _notas2, tabNotas3, "notas2");

        private RichHtmlEditor notas3 => CrearNota(ref _notas3, tabNotas4, "notas3");

        private RichHtmlEditor notas4 => CrearNota(ref _notas4, tabNotas5, "notas4");

        private RichHtmlEditor notas5 => CrearNota(ref _notas5, tabNotas6, "notas5");

        /// <summary>
        /// Like the other panels below, it is built lazily but gets no Enter or Leave handlers, so
        /// focusing it does not run the note logic.
        /// </summary>
        private pnlPestañaUsuarios pnlPestañaUsuarios
        {
            get
            {
                if (_pnlPestañaUsuarios == null)
                {
                    _pnlPestañaUsuarios = new pnlPestañaUsuarios();
                    tabUsuarios.Controls.Add(_pnlPestañaUsuarios);
                    _pnlPestañaUsuarios.Dock = DockStyle.Fill;
                    _pnlPestañaUsuarios.Location = new Point(0, 0);
                    _pnlPestañaUsuarios.Name = "pnlPestañaUsuarios";
                    _pnlPestañaUsuarios.Size = new Size(705, 219);
                    _pnlPestañaUsuarios.TabIndex = 0;
                }

                return _pnlPestañaUsuarios;
            }
        }

        private pnlPestañaContactos pnlPestañaContactos
        {
            get
            {
                if (_pnlPestañaContactos == null)
                {
                    _pnlPestañaContactos = new pnlPestañaContactos();
                    tabContactos.Controls.Add(_pnlPestañaContactos);
                    _pnlPestañaContactos.Dock = DockStyle.Fill;
                    _pnlPestañaContactos.Location = new Point(0, 0);
                    _pnlPestañaContactos.Name = "pnlPestañaContactos";
                    _pnlPestañaContactos.Size = new Size(705, 219);
                    _pnlPestañaContactos.TabIndex = 0;
                }

                return _pnlPestañaContactos;
            }
        }

        /// <summary>
        /// The first of two independent instances of the same panel type; this one lives in
        /// tabOtrosDatos.
        /// </summary>
        private pnlPestañaOtrosDatosOportunidades pnlPestañaOtrosDatosOportunidades
        {
            get
            {
                if (_pnlPestañaOtrosDatosOportunidades == null)
                {
                    _pnlPestañaOtrosDatosOportunidades = new pnlPestañaOtrosDatosOportunidades();
                    tabOtrosDatos.Controls.Add(_pnlPestañaOtrosDatosOportunidades);
                    _pnlPestañaOtrosDatosOportunidades.Dock = DockStyle.Fill;
                    _pnlPestañaOtrosDatosOportunidades.Location = new Point(0, 0);
                    _pnlPestañaOtrosDatosOportunidades.Name = "pnlPestañaOtrosDatosOportunidades";
                    _pnlPestañaOtrosDatosOportunidades.Size = new Size(705, 219);
                    _pnlPestañaOtrosDatosOportunidades.TabIndex = 0;
                }

                return _pnlPestañaOtrosDatosOportunidades;
            }
        }

        /// <summary>
        /// A separate instance of the same type placed in tabOtrosDatos2 with its own name, so the
        /// two tabs keep separate state.
        /// </summary>
        private pnlPestañaOtrosDatosOportunidades pnlPestañaOtrosDatosOportunidades2
        {
            get
            {
                if (_pnlPestañaOtrosDatosOportunidades2 == null)
                {
                    _pnlPestañaOtrosDatosOportunidades2 = new pnlPestañaOtrosDatosOportunidades();
                    tabOtrosDatos2.Controls.Add(_pnlPestañaOtrosDatosOportunidades2);
                    _pnlPestañaOtrosDatosOportunidades2.Dock = DockStyle.Fill;
                    _pnlPestañaOtrosDatosOportunidades2.Location = new Point(0, 0);
                    _pnlPestañaOtrosDatosOportunidades2.Name = "pnlPestañaOtrosDatosOportunidades2";
                    _pnlPestañaOtrosDatosOportunidades2.Size = new Size(705, 219);
                    _pnlPestañaOtrosDatosOportunidades2.TabIndex = 0;
                }

                return _pnlPestañaOtrosDatosOportunidades2;
            }
        }

        private pnlPestañaDocumentacion pnlPestañaDocumentacion
        {
            get
            {
                if (_pnlPestañaDocumentacion == null)
                {
                    _pnlPestañaDocumentacion = new pnlPestañaDocumentacion();
                    tabDocumentos.Controls.Add(_pnlPestañaDocumentacion);
                    _pnlPestañaDocumentacion.Dock = DockStyle.Fill;
                    _pnlPestañaDocumentacion.Location = new Point(0, 0);
                    _pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
                    _pnlPestañaDocumentacion.Size = new Size(705, 219);
                    _pnlPestañaDocumentacion.TabIndex = 0;
                }

                return _pnlPestañaDocumentacion;
            }
        }

        private pnlPestañaFormaCobro pnlPestañaFormaCobro
        {
            get
            {
                if (_pnlPestañaFormaCobro == null)
                {
                    _pnlPestañaFormaCobro = new pnlPestañaFormaCobro();
                    tabFormaCobro.Controls.Add(_pnlPestañaFormaCobro);
                    _pnlPestañaFormaCobro.Dock = DockStyle.Fill;
                    _pnlPestañaFormaCobro.Location = new Point(0, 0);
                    _pnlPestañaFormaCobro.Name = "pnlPestañaFormaCobro";
                    _pnlPestañaFormaCobro.Size = new Size(705, 219);
                    _pnlPestañaFormaCobro.TabIndex = 0;
                }

                return _pnlPestañaFormaCobro;
            }
        }

        /// <summary>
        /// Lives in tabDatosActualizacion and, like the other panels here, is created only when
        /// first read.
        /// </summary>
        private ctlDatosActualizacion ctlDatosActualizacion1
        {
            get
            {
                if (_ctlDatosActualizacion1 == null)
                {
                    _ctlDatosActualizacion1 = new ctlDatosActualizacion();
                    tabDatosActualizacion.Controls.Add(_ctlDatosActualizacion1);
                    _ctlDatosActualizacion1.Dock = DockStyle.Fill;
                    _ctlDatosActualizacion1.Location = new Point(0, 0);
                    _ctlDatosActualizacion1.Name = "ctlDatosActualizacion1";
                    _ctlDatosActualizacion1.Size = new Size(705, 219);
                    _ctlDatosActualizacion1.TabIndex = 0;
                }

                return _ctlDatosActualizacion1;
            }
        }

        /// <summary>
        /// The property name differs from the type pnlFacturas; the control is stored in
        /// _panelFacturas and added to tabFacturas.
        /// </summary>
        private pnlFacturas panelFacturas
        {
            get
            {
                if (_panelFacturas == null)
                {
                    _panelFacturas = new pnlFacturas();
                    tabFacturas.Controls.Add(_panelFacturas);
                    _panelFacturas.Dock = DockStyle.Fill;
                    _panelFacturas.Location = new Point(0, 0);
                    _panelFacturas.Name = "panelFacturas";
                    _panelFacturas.Size = new Size(705, 219);
                    _panelFacturas.TabIndex = 0;
                }

                return _panelFacturas;
            }
        }
    }
}
