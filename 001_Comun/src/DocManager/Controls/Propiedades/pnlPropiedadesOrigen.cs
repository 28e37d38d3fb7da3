using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun.DocManager.Controls.Propiedades
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPropiedadesOrigen : UserControl
    {
        #region VARIABLES PRIVADAS
        /// <summary>
        /// These are compared exactly with the tabla argument to choose which attachment table
        /// holds the invoice or proforma reference.
        /// </summary>
        const string TABLA_ADJUNTOS_CLIENTE = "cliadjun";
        const string TABLA_ADJUNTOS_EXPEDIENTE = "expadjun";

        private string instancia;
        private int numEmpresa;
        private int iyear;
        private int icodcli;
        private DateTime? dfechaact;
        private int linea;
        private int idAdjun;
        private string tabla;

        /// <summary>
        /// These cache the client and case file so that the repeated property reads within one load
        /// query once when found.
        /// </summary>
        private expedien _Expediente = null;
        private clientes _Cliente = null;
        private List<EtiquetaValor> listaPropiedades;
        #endregion

        #region PROPIEDADES PUBLICAS
        /// <summary>
        /// Obtiene o establece la ruta del archivo asociado
        /// </summary>
        public string ruta { get; set; }
        /// <summary>
        /// Obtiene o establece la descripción del origen asociado al archivo adjunto
        /// </summary>
        public string origen { get; set; }
        /// <summary>
        /// Indica si el ajunto actual se ha vinculado a un expediente o a una ficha
        /// </summary>
        private bool esExpediente { get { return iyear > 0; } }
        #endregion

        #region PROPIEDADES PRIVADAS
        private expedien Expediente
        {
            get
            {
                // A null result is not remembered, so every later access while the case file is
                // missing queries the service again. Through the four-argument constructor,
                // icodcli and iyear stay 0, which passes this test.
                if (_Expediente == null && icodcli >= 0 && iyear >= 0)
                    _Expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, icodcli, iyear, true);
                return _Expediente;
            }
            set { _Expediente = value; }
        }
        private clientes Cliente
        {
            get
            {
                if (_Cliente == null)
                {
                    if (icodcli >= 0)
                        _Cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);
                }
                return _Cliente;
            }
            set { _Cliente = value; }
        }
        #endregion

        #region CONSTRUCTORES
        /// <summary>
        /// Controla las propiedades y el origen de un documento
        /// </summary>
        /// <param name="numEmpresa">El código de la empresa</param>
        /// <param name="ruta">La ruta del archivo del que se quiere conocer sus propiedades</param>
        /// <param name="origen">El origen del documento</param>
        public pnlPropiedadesOrigen(string instancia, int numEmpresa, string ruta, string origen)
        {
            // This must run first, because flpnlPropiedades is created here and the lines below
            // reconfigure it.
            InitializeComponent();

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.ruta = ruta;
            this.origen = origen;

            // These settings replace the designer's four-side anchor, so the panel keeps its
            // top-left position and grows with its content.
            AutoSize = true;
            Anchor = (AnchorStyles.Top | AnchorStyles.Left);

            flpnlPropiedades.AutoSize = true;
            flpnlPropiedades.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            flpnlPropiedades.FlowDirection = FlowDirection.TopDown;

            // The list is created before any derived constructor body runs its loader, so the
            // loaders can add to it.
            listaPropiedades = new List<EtiquetaValor>();
        }

        /// <summary>
        /// Controla las propiedades y el origen de un documento
        /// </summary>
        /// <param name="numEmpresa">El código de la empresa</param>
        /// <param name="ruta">La ruta del archivo del que se quiere conocer sus propiedades</param>
        /// <param name="origen">El origen del documento</param>
        /// <param name="icodcli">El código del cliente</param>
        /// <param name="iyear">El Año del expediente</param>
        public pnlPropiedadesOrigen(string instancia, int numEmpresa, string ruta, string origen, int icodcli, int iyear)
            : this(instancia, numEmpresa, ruta, origen)
        {
            this.iyear = iyear;
            this.icodcli = icodcli;

            // Fields must be assigned before loading, because the loaders read iyear and icodcli.
            cargarDatosFicha();
        }

        /// <summary>
        /// Controla las propiedades y el origen de un documento
        /// </summary>
        /// <param name="numEmpresa">El código de la empresa</param>
        /// <param name="ruta">La ruta del archivo del que se quiere conocer sus propiedades</param>
        /// <param name="origen">El origen del documento</param>
        /// <param name="icodcli">El código del cliente</param>
        /// <param name="iyear">El año del expediente</param>
        /// <param name="dfechaact">La fecha de la actuación</param>
        /// <param name="linea">la linea de historial asociada a la actuación</param>
        public pnlPropiedadesOrigen(string instancia, int numEmpresa, string ruta, string origen, int icodcli, int iyear, DateTime? dfechaact, int linea)
            : this(instancia, numEmpresa, ruta, origen)
        {
            this.iyear = iyear;
            this.icodcli = icodcli;
            this.dfechaact = dfechaact;
            this.linea = linea;

            cargarDatosActuacionFicha();
        }

        /// <summary>
        /// Controla las propiedades y el origen de un documento
        /// </summary>
        /// <param name="numEmpresa">El código de la empresa</param>
        /// <param name="ruta">La ruta del archivo del que se quiere conocer sus propiedades</param>
        /// <param name="origen">El origen del documento</param>
        /// <param name="idAdjun">El identificador de archivo adjunto cuyas propiedades se quieren mostrar, solo válido si el parámetro 'origen' es 'Correo', 'Adjunto Proforma', 'Adjunto Factura' o 'Adjunto de LexNet'</param>
        /// <param name="tabla">El tabla a la que corresponde el adjunto, solo válido en 'Adjunto Proforma', 'Adjunto Factura', por defecto vale null </param>
        public pnlPropiedadesOrigen(string instancia, int numEmpresa, string ruta, int icodcli, int iyear, string origen, int idAdjun, string tabla = null)
            : this(instancia, numEmpresa, ruta, origen)
        {
            this.idAdjun = idAdjun;
            this.iyear = iyear;
            this.icodcli = icodcli;
            this.tabla = tabla;

            // Matching is exact and case-sensitive. Any other origen loads nothing, so the panel
            // stays empty.
            switch (origen)
            {
                case "Correo":
                case "Adjunto de Correo":
                    cargarDatosCorreo();
                    break;

                case "Adjunto de Lexnet":
                    cargarDatosMensajeLexnet();
                    break;

                case "Adjunto Factura":
                    cargarDatosFactura();
                    break;

                case "Adjunto Proforma":
                    cargarDatosProforma();
                    break;
            }
        }
        #endregion

        #region METODOS PRIVADOS

        private void cargarPnlEtiquetaValor()
        {
            foreach (EtiquetaValor e in listaPropiedades)
            {
                // Controls are appended in list order. The top-down flow stacks them in the order
                // the rows were added.
                flpnlPropiedades.Controls.Add(new pnlEtiquetaValor(e.etiqueta, e.valor));
            }
        }

        /// <summary>
        /// Carga las propiedades sobre el documento
        /// </summary>
        private void cargarDatosDocumento()
        {
            // A missing file only skips the title and origin rows. The rest of the panel still
            // loads.
            if (!System.IO.File.Exists(ruta))
                return;
            // The file name is the last segment after a backslash. For example, "C:\docs\a.pdf"
            // gives the name "a.pdf", followed by the formatted size in parentheses.
            string[] a = ruta.Split('\\');
            long l = (new System.IO.FileInfo(ruta)).Length;
            string t = a[a.Length - 1] + " (" + Ficheros.FormatearTamaño(l) + ")";
            listaPropiedades.Add(new EtiquetaValor("Titulo:", t));
            listaPropiedades.Add(new EtiquetaValor("Origen:", origen));
        }

        /// <summary>
        /// Carga las propiedades sobre un cliente
        /// </summary>
        private void cargarDatosCliente()
        {
            if (Cliente == null) return;
            // An empty label makes the code and name appear as a heading-like row without a
            // caption.
            listaPropiedades.Add(new EtiquetaValor("", string.Format(" {0} {1}",
                Cliente.codigo.ToString(), Cliente.snombrecli.ToString())));
        }

        /// <summary>
        /// Carga las propiedades sobre un expediente
        /// </summary>
        private void cargarDatosExpediente()
        {
            if (Expediente == null) return;
            // For example, case file 12 of year 2020 with description "X" gives " 12/2020 X",
            // shown under an empty label.
            listaPropiedades.Add(new EtiquetaValor("", string.Format(" {0}/{1} {2}",
                Expediente.expediente.ToString(), Expediente.iyear.ToString(), Expediente.descripcion)));
        }

        /// <summary>
        /// Carga las propiedades sobre una actuación
        /// </summary>
        private void cargarDatosActuacion()
        {
            IActuacion a;
            if (esExpediente)
                a = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, icodcli, iyear, dfechaact.Value, linea, true, false);
            else
                a = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, icodcli, dfechaact.Value, linea, true, false);

            // This shows the action date and text on one row, each preceded by a space.
            listaPropiedades.Add(new EtiquetaValor("Actuación:", string.Format(" {0} {1}", a.dfechaact.ToString(), a.sactuacion)));
        }

        /// <summary>
        /// Carga las propiedades sobre una actuación, un usuario, un cliente y un documento concreto
        /// </summary>
        private void cargarDatosActuacionFicha()
        {
            cargarDatosDocumento();
            IActuacion a;
            if (esExpediente)
            {
                cargarDatosExpediente();
                // dfechaact must have a value or .Value throws. The returned action is used
                // without a null check.
                a = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, icodcli, iyear, dfechaact.Value, linea, true, false);
            }
            else
            {
                cargarDatosCliente();
                a = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, icodcli, dfechaact.Value, linea, true, false);
            }

            listaPropiedades.Add(new EtiquetaValor("Actuación:", string.Format(" {0} {1}", a.dfechaact.ToString(), a.sactuacion)));
            listaPropiedades.Add(new EtiquetaValor("Usuario:", cargarNombreUsuario(a.subusu)));
            // Rendering must come last, because only rows already in the list become controls.
            cargarPnlEtiquetaValor();
        }

        /// <summary>
        /// Carga las propiedades sobre un documento concreto (dentro de un cliente o dentro de un expediente) 
        /// </summary>
        private void cargarDatosFicha()
        {
            cargarDatosDocumento();

            if (esExpediente)
            {
                cargarDatosExpediente();
                if (Expediente != null)
                    listaPropiedades.Add(new EtiquetaValor("Usuario:", cargarNombreUsuario(Expediente.codsubusu)));
            }
            else
                cargarDatosCliente();

            cargarPnlEtiquetaValor();
        }

        /// <summary>
        /// Carga las propiedades sobre mensaje de correo
        /// </summary>
        private void cargarDatosCorreo()
        {
            mail m;
            // El origen como se obtiene un documento al buscarlo en el control doc adjuntos
            // se ha univocado a cuendo el archivo es un documento que ya existe en la carpeta para el sistema,
            //y cuando el ajunto es del correo directamente (en el "else" se ha puesto información de control
            // en un origen que se muestra más tarde)
            if (origen == "Correo")
                m = ServicioCorreo.buscarMensaje(instancia, idAdjun);
            else
            {
                // Only a mail attachment shows the file title and origin rows. A whole message
                // does not.
                cargarDatosDocumento();
                m = ServicioCorreo.buscarMensajePorIdAdjun(instancia, idAdjun);
            }

            listaPropiedades.Add(new EtiquetaValor("De:", m.remitente.ToString()));
            listaPropiedades.Add(new EtiquetaValor("Para:", m.destinatario.ToString()));
            listaPropiedades.Add(new EtiquetaValor("CC:", m.cc.ToString()));
            listaPropiedades.Add(new EtiquetaValor("Asunto:", m.asunto.ToString()));
            listaPropiedades.Add(new EtiquetaValor("Enviado:", m.fecha.ToString()));
            // The same association text is shown under "Asociado:" for a message and under
            // "Actuación:" for a mail attachment.
            if (origen == "Correo")
                listaPropiedades.Add(new EtiquetaValor("Asociado:", obtenerAsociadosMensaje(m.id)));
            else
                listaPropiedades.Add(new EtiquetaValor("Actuación:", obtenerAsociadosMensaje(m.id)));

            cargarPnlEtiquetaValor();
        }

        /// <summary>
        /// Carga las propiedades sobre el mensaje de LexNet Adjunto
        /// </summary>
        private void cargarDatosMensajeLexnet()
        {
            string usuario = "";
            cargarDatosDocumento();

            DataTable dt = ServicioPropiedadesAdjun.obtenerMensajeLexnetAdjunto(instancia, numEmpresa, idAdjun);
            // When the LexNet lookup finds no row, this returns before rendering, so even the
            // title and origin rows already added by cargarDatosDocumento never appear.
            if (dt.Rows.Count == 0) return;
            // For a client-level attachment no user is looked up, so the "Usuario:" row shows an
            // empty string.
            if (esExpediente)
            {
                cargarDatosExpediente();
                if (Expediente != null)
                    usuario = cargarNombreUsuario(Expediente.codsubusu);
            }

            // Only the first returned row is read, even if the query returns several.
            listaPropiedades.Add(new EtiquetaValor("Fecha Envio:", dt.Rows[0]["fechaEnvio"].ToString()));
            listaPropiedades.Add(new EtiquetaValor("Nº Procedimiento:", dt.Rows[0]["numeroProcedimiento"].ToString()));
            listaPropiedades.Add(new EtiquetaValor("Usuario:", usuario));

            cargarPnlEtiquetaValor();
        }

        /// <summary>
        /// Carga las propiedades sobre un Adjunta Factura
        /// </summary>
        private void cargarDatosFactura()
        {
            cargarDatosDocumento();

            facturas f = null;
            string nomUsuario = "";

            if (esExpediente)
            {
                cargarDatosExpediente();
                if (Expediente != null)
                    nomUsuario = cargarNombreUsuario(Expediente.codsubusu);

                // A null or empty table is treated as the case-file attachment table.
                if (string.IsNullOrEmpty(tabla) || tabla == TABLA_ADJUNTOS_EXPEDIENTE)
                {
                    Expadjun eadju = ServicioAdjuntos.buscarAdjuntoExpediente(instancia, numEmpresa, idAdjun);

                    if (eadju != null)
                        f = ServicioFacturacion.obtenerFactura(instancia, numEmpresa, eadju.yearfactor.Value, eadju.numfacturaor.Value, eadju.codsubusuor.Value, eadju.serieor, true);
                }
                else if (tabla == TABLA_ADJUNTOS_CLIENTE)
                {
                    cliadjun cadju = ServicioAdjuntos.buscarAdjuntoCliente(instancia, numEmpresa, idAdjun);

                    if (cadju != null)
                        f = ServicioFacturacion.obtenerFactura(instancia, numEmpresa, cadju.yearfactor.Value, cadju.numfacturaor.Value, cadju.codsubusuor.Value, cadju.serieor, true);
                }
            }
            else
            {
                cargarDatosCliente();
                cliadjun cadju = ServicioAdjuntos.buscarAdjuntoCliente(instancia, numEmpresa, idAdjun);

                if (cadju != null)
                    f = ServicioFacturacion.obtenerFactura(instancia, numEmpresa, cadju.yearfactor.Value, cadju.numfacturaor.Value, cadju.codsubusuor.Value, cadju.serieor, true);
            }

            if (f != null)
                listaPropiedades.Add(new EtiquetaValor("Factura:", string.Format("{0} / {1}", ((IFactura)f).fecha.ToString(), ((IFactura)f).inumfactura.ToString())));
            // The "Usuario:" row is always added, and it stays empty when the case file is not
            // found or the attachment is client-level.
            listaPropiedades.Add(new EtiquetaValor("Usuario:", nomUsuario));

            cargarPnlEtiquetaValor();
        }

        /// <summary>
        /// Carga las propiedades sobre un Adjunta Proforma
        /// </summary>
        private void cargarDatosProforma()
        {
            cargarDatosDocumento();

            proforma p = null;
            int iTipoProforma;
            string nomUsuario = "";

            if (esExpediente)
            {
                cargarDatosExpediente();
                if (Expediente != null)
                    nomUsuario = cargarNombreUsuario(Expediente.codsubusu);

                // With no table given, the case-file attachment table is tried first and the
                // client table is the fallback. cargarDatosFactura instead treats an empty table
                // as the case-file table only.
                if (string.IsNullOrEmpty(tabla))
                {
                    Expadjun eadju = ServicioAdjuntos.buscarAdjuntoExpediente(instancia, numEmpresa, idAdjun);

                    if (eadju != null)
                        p = CargarProformaDeAdjuntoExpediente(eadju);
                    else
                        p = CargarProformaDeAdjuntoCliente();
                }
                else if (tabla == TABLA_ADJUNTOS_CLIENTE)
                {
                    p = CargarProformaDeAdjuntoCliente();
                }
                else if (tabla == TABLA_ADJUNTOS_EXPEDIENTE)
                {
                    p = CargarProformaDeAdjuntoExpediente();
                }
            }
            else
            {
                cargarDatosCliente();
                cliadjun cadju = ServicioAdjuntos.buscarAdjuntoCliente(instancia, numEmpresa, idAdjun);
                // When the client attachment exists, origen must have a value. The
                // nullable fields below must also have values, or .Value throws
                // InvalidOperationException.
                if (cadju != null)
                {
                    iTipoProforma = FactoriaDAOs.ProformasDAO.obtenerTipoProfProformaAdjunto(cadju.origen.Value);
                    p = ServicioFacturacion.obtenerProforma(instancia, numEmpresa, cadju.yearfactor.Value, cadju.numfacturaor.Value, cadju.codsubusuor.Value, iTipoProforma);
                }
            }

            if (p != null)
                listaPropiedades.Add(new EtiquetaValor("Factura:", string.Format("{0} / {1}", ((IFactura)p).fecha.ToString(), ((IFactura)p).inumfactura.ToString())));
            listaPropiedades.Add(new EtiquetaValor("Usuario:", nomUsuario));

            cargarPnlEtiquetaValor();
        }

        /// <summary>
        /// Carga las propiedades sobre un Adjunta Proforma de la tabla cliadjun
        /// </summary>
        private proforma CargarProformaDeAdjuntoCliente()
        {
            proforma p;
            int iTipoProforma;

            cliadjun cadju = ServicioAdjuntos.buscarAdjuntoCliente(instancia, numEmpresa, idAdjun);
            if (cadju != null)
            {
                iTipoProforma = FactoriaDAOs.ProformasDAO.obtenerTipoProfProformaAdjunto(cadju.origen.Value);
                p = ServicioFacturacion.obtenerProforma(instancia, numEmpresa, cadju.yearfactor.Value, cadju.numfacturaor.Value, cadju.codsubusuor.Value, iTipoProforma);

                return p;
            }
            else return null;
        }

        /// <summary>
        /// Carga las propiedades sobre un Adjunta Proforma de la tabla expadjun
        /// </summary>
        private proforma CargarProformaDeAdjuntoExpediente(Expadjun expadjun = null)
        {
            proforma p;
            int iTipoProforma;

            // A caller that already fetched the row passes it in to skip a second lookup. Called
            // with no argument, the helper fetches the row itself.
            if (expadjun == null)
                expadjun = ServicioAdjuntos.buscarAdjuntoExpediente(instancia, numEmpresa, idAdjun);

            if (expadjun != null)
            {
                iTipoProforma = FactoriaDAOs.ProformasDAO.obtenerTipoProfProformaAdjunto(expadjun.origen.Value);
                p = ServicioFacturacion.obtenerProforma(instancia, numEmpresa, expadjun.yearfactor.Value, expadjun.numfacturaor.Value, expadjun.codsubusuor.Value, iTipoProforma);

                return p;
            }
            else return null;
        }

        private string obtenerAsociadosMensaje(int idMensaje)
        {
            DataTable dt = ServicioCorreo.obtenerFichasMensajeAsociado(instancia, idMensaje);
            string listaFichas = "";

            foreach (DataRow dr in dt.Rows)
            {
                // The unboxing cast needs the column to hold exactly an Int32. A DBNull or other
                // numeric type throws InvalidCastException.
                int dcto = (int)dr["dcto"];
                Object ano = dr["ano"];

                // A null or DBNull year marks the row as a client. Otherwise the row is the case
                // file with code dcto and that year.
                if (ano == null || ano is DBNull)
                {
                    clientes cli = ServicioClientes.buscarCliente(instancia, numEmpresa, dcto, false);

                    if (cli != null)
                        listaFichas += string.Format("{0} ({1})\n", cli.snombrecli, ServicioClientes.obtenerTipoCliente(cli));
                }
                else
                {
                    expedien ex = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, dcto, (int)ano, false);

                    if (ex != null)
                        listaFichas += string.Format("Expediente: {0}/{1}\n", ex?.expediente, ex?.iyear);
                }
            }

            return listaFichas;
        }

        private string cargarNombreUsuario(int codsubusu)
        {
            return ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, codsubusu);
        }
        #endregion

        #region STRUCT
        /// <summary>
        /// A label and value pair for one row. An empty label is used for the client and case-file
        /// rows.
        /// </summary>
        private struct EtiquetaValor
        {
            public string etiqueta;
            public string valor;
            public EtiquetaValor(string etiqueta, string valor)
            {
                this.etiqueta = etiqueta;
                this.valor = valor;
            }
        }
        #endregion
    }
}
