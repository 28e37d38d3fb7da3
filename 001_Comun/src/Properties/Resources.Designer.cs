namespace Comun.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Resources", "1.0.0.0")]
    public static partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Comun.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        private static global::System.Drawing.Bitmap _btn_seguimiento_fucsia;

        public static System.Drawing.Bitmap btn_seguimiento_fucsia {
            get {
                if ((_btn_seguimiento_fucsia == null))
                    _btn_seguimiento_fucsia = ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("btn_seguimiento_fucsia", resourceCulture)));
                return _btn_seguimiento_fucsia;
            }
        }

        private static global::System.Drawing.Bitmap _vista_rejilla_historial;

        private static global::System.Drawing.Bitmap _ico_zip;

        private static global::System.Drawing.Bitmap _enviar_diario;

        private static global::System.Drawing.Bitmap _traspasar;

        private static global::System.Drawing.Bitmap _Lexnet_AcuseRecibo;

        private static global::System.Drawing.Icon _Parametrización;

        private static global::System.Drawing.Bitmap _graficosDashboard;

        private static global::System.Drawing.Bitmap _vista_notas_historial;

        private static global::System.Drawing.Icon _Países;

        private static global::System.Drawing.Bitmap _obturación2Aof;

        private static global::System.Drawing.Icon _Importación;

        private static global::System.Drawing.Icon _Talleres;

        private static global::System.Drawing.Bitmap _correoDoc;

        private static global::System.Drawing.Bitmap _Excel;

        private static global::System.Drawing.Bitmap _down1;

        private static global::System.Drawing.Bitmap _btn_seguimiento_realizado;

        private static global::System.Drawing.Bitmap _buscador_avanzado_on;

        private static global::System.Drawing.Icon _logomn3;

        private static global::System.Drawing.Bitmap _Aranceles1;

        private static global::System.Drawing.Bitmap _obturación1Aof;

        private static global::System.Drawing.Bitmap _Cerrado_digital;

        private static global::System.Drawing.Bitmap _obturación3Aon;

        private static global::System.Drawing.Bitmap _firma_electronica;

        private static global::System.Drawing.Icon _Contrarios;

        private static global::System.Drawing.Bitmap _opciones3;

        private static global::System.Drawing.Bitmap _vista_checks_verde;

        private static global::System.Drawing.Bitmap _delete;

        private static global::System.Drawing.Bitmap _editar;

        private static global::System.Drawing.Bitmap _ChatNoLeido;

        private static global::System.Drawing.Bitmap _notas_verde;

        private static global::System.Drawing.Bitmap _expand;

        private static global::System.Drawing.Bitmap _icono_verde6;

        private static global::System.Drawing.Bitmap _imprimir_doc;

        private static global::System.Drawing.Bitmap _vista_gantt_verde;

        private static global::System.Drawing.Bitmap _icono_ojo_abierto_blanco;

        private static global::System.Drawing.Bitmap _salir_24x24;

        private static global::System.Drawing.Bitmap _vista_lateral_verde;

        private static global::System.Drawing.Bitmap _correo_noleido;

        private static global::System.Drawing.Icon _Fichero_Libre4;

        private static global::System.Drawing.Bitmap _boton_opciones_verde;

        private static global::System.Drawing.Icon _Odontograma1;

        private static global::System.Drawing.Bitmap _vista_lateral_gris;

        private static global::System.Drawing.Icon _Pagos;

        private static global::System.Drawing.Bitmap _pendiente;

        private static global::System.Drawing.Bitmap _llamar;

        private static global::System.Drawing.Icon _CuadroMandos;

        private static global::System.Drawing.Bitmap _modo_llamada;

        private static global::System.Drawing.Bitmap _Expedientes__16x16_;

        private static global::System.Drawing.Bitmap _btnagenda;

        private static global::System.Drawing.Bitmap _estrella_negra_rejilla;

        private static global::System.Drawing.Bitmap _rojo;

        private static global::System.Drawing.Bitmap _repetir;

        private static global::System.Drawing.Bitmap _busqueda_avanzada;

        private static global::System.Drawing.Bitmap _vista_notas_on;

        private static global::System.Drawing.Bitmap _maximizar_verde;

        private static global::System.Drawing.Icon _Fichero_Libre2;

        private static global::System.Drawing.Bitmap _obturación2Cof;

        private static global::System.Drawing.Bitmap _AltaCloud;

        private static global::System.Drawing.Bitmap _vista_rejilla_verde;

        private static global::System.Drawing.Bitmap _Importar_Doc;

        private static global::System.Drawing.Bitmap _icono_casita;

        private static global::System.Drawing.Bitmap _maximizar;

        private static global::System.Drawing.Bitmap _nuevo;

        private static global::System.Drawing.Icon _Festivos;

        private static global::System.Drawing.Bitmap _Reenviado;

        private static global::System.Drawing.Icon _Clientes_nuevo;

        private static global::System.Drawing.Bitmap _caja_imagen;

        private static global::System.Drawing.Bitmap _modo_llamada_verde;

        private static global::System.Drawing.Bitmap _Clock;

        private static global::System.Drawing.Bitmap _obturación1Cof;

        private static global::System.Drawing.Bitmap _rejilla_fw;

        private static global::System.Drawing.Bitmap _ChatVolver;

        private static global::System.Drawing.Bitmap _PrioridadAlta;

        private static global::System.Drawing.Bitmap _camara;

        private static global::System.Drawing.Bitmap _mail;

        private static global::System.Drawing.Bitmap _estrella_verde;

        private static global::System.Drawing.Bitmap _ico_doc;

        private static global::System.Drawing.Bitmap _btn_doc;

        private static global::System.Drawing.Bitmap _vista_web_verde2;

        private static global::System.Drawing.Bitmap _camaraconfondo;

        private static global::System.Drawing.Bitmap _Altas_24x24;

        private static global::System.Drawing.Icon _lopd;

        private static global::System.Drawing.Bitmap _Bajas_24x24;

        private static global::System.Drawing.Bitmap _obturación3Bof;

        private static global::System.Drawing.Bitmap _collapse;

        private static global::System.Drawing.Bitmap _conversacion_Respondido;

        private static global::System.Drawing.Bitmap _amarillo;

        private static global::System.Drawing.Bitmap _Info;

        private static global::System.Drawing.Bitmap _adjuntos_verde;

        private static global::System.Drawing.Bitmap _correo;

        private static global::System.Drawing.Bitmap _estrella_blanca;

        private static global::System.Drawing.Bitmap _desgloseDashboard;

        private static global::System.Drawing.Bitmap _conversacion;

        private static global::System.Drawing.Bitmap _boton_cobrar;

        private static global::System.Drawing.Bitmap _indicadoresDashboard;

        private static global::System.Drawing.Bitmap _links;

        private static global::System.Drawing.Bitmap _btn_opciones;

        private static global::System.Drawing.Bitmap _sms2;

        private static global::System.Drawing.Bitmap _reloj_of;

        private static global::System.Drawing.Bitmap _link_archivo;

        private static global::System.Drawing.Bitmap _usuarios_agenda;

        private static global::System.Drawing.Icon _Plantillas;

        private static global::System.Drawing.Bitmap _up1;

        private static global::System.Drawing.Icon _Doc_Manager;

        private static global::System.Drawing.Bitmap _icono_obturación_unsellectalll;

        private static global::System.Drawing.Icon _Cobros;

        private static global::System.Drawing.Bitmap _vista_rejilla_pestañas;

        private static global::System.Drawing.Icon _Juzgados;

        private static global::System.Drawing.Bitmap _buscar2;

        private static global::System.Drawing.Bitmap _icono_notas_verdeplano;

        private static global::System.Drawing.Bitmap _Realizada;

        private static global::System.Drawing.Bitmap _Subir;

        private static global::System.Drawing.Icon _Fax;

        private static global::System.Drawing.Bitmap _Buscar_documentos;

        private static global::System.Drawing.Bitmap _flecha_abajo;

        private static global::System.Drawing.Bitmap _escaner;

        private static global::System.Drawing.Icon _Calificaciones;

        private static global::System.Drawing.Bitmap _opciones;

        private static global::System.Drawing.Bitmap _btn_seguimiento_amarillo;

        private static global::System.Drawing.Bitmap _gestionmatricula;

        private static global::System.Drawing.Bitmap _ArancelesEuro;

        private static global::System.Drawing.Bitmap _btn_links;

        private static global::System.Drawing.Bitmap _filtrocolor_sincolor;

        private static global::System.Drawing.Bitmap _btn_modificar;

        private static global::System.Drawing.Icon _Lexnet;

        private static global::System.Drawing.Icon _Remesas;

        private static global::System.Drawing.Bitmap _mas_claro;

        private static global::System.Drawing.Bitmap _icono_obturación_selectall;

        private static global::System.Drawing.Bitmap _vista_checks_imagenes;

        private static global::System.Drawing.Bitmap _vista_checks;

        private static global::System.Drawing.Bitmap _obturación3Bon;

        private static global::System.Drawing.Bitmap _word;

        private static global::System.Drawing.Bitmap _propiedades;

        private static global::System.Drawing.Bitmap _cerrar;

        private static global::System.Drawing.Bitmap _violeta;

        private static global::System.Drawing.Bitmap _filtrocolor_todos;

        private static global::System.Drawing.Icon _Colaboradores;

        private static global::System.Drawing.Icon _Actuación;

        private static global::System.Drawing.Bitmap _ChatNuevoMensaje;

        private static global::System.Drawing.Bitmap _ir_historia;

        private static global::System.Drawing.Bitmap _calendario;

        private static global::System.Drawing.Icon _Pia;

        private static global::System.Drawing.Bitmap _menos;

        private static global::System.Drawing.Bitmap _vista_agenda_pestanas_verde;

        private static global::System.Drawing.Bitmap _vista_rejilla_historial_verde;

        private static global::System.Drawing.Bitmap _mas;

        private static global::System.Drawing.Bitmap _nuevo_documento;

        private static global::System.Drawing.Bitmap _configuración_blanca;

        private static global::System.Drawing.Bitmap _horario;

        private static global::System.Drawing.Bitmap _Lexnet_Enviados;

        private static global::System.Drawing.Bitmap _mover_abajo;

        private static global::System.Drawing.Bitmap _estrella;

        private static global::System.Drawing.Icon _Correo1;

        private static global::System.Drawing.Icon _Valoraciones;

        private static global::System.Drawing.Bitmap _btn_bajas;

        private static global::System.Drawing.Bitmap _mover_arriba;

        private static global::System.Drawing.Bitmap _vista_web_gris2;

        private static global::System.Drawing.Bitmap _notas;

        private static global::System.Drawing.Bitmap _obturación3Cof;

        private static global::System.Drawing.Icon _Configuración1;

        private static global::System.Drawing.Bitmap _directorio;

        private static global::System.Drawing.Bitmap _icono_notas_grisplano;

        private static global::System.Drawing.Icon _Fichero_Libre1;

        private static global::System.Drawing.Bitmap _ico_default;

        private static global::System.Drawing.Icon _Listados;

        private static global::System.Drawing.Bitmap _llamar_gris;

        private static global::System.Drawing.Bitmap _right3;

        private static global::System.Drawing.Bitmap _usuarios;

        private static global::System.Drawing.Bitmap _agenda_verde;

        private static global::System.Drawing.Bitmap _Modificar;

        private static global::System.Drawing.Bitmap _Adjuntos_16x16;

        private static global::System.Drawing.Bitmap _preview_mod1;

        private static global::System.Drawing.Bitmap _ChatLeido;

        private static global::System.Drawing.Bitmap _informacion;

        private static global::System.Drawing.Bitmap _fechas;

        private static global::System.Drawing.Icon _Laboratorios;

        private static global::System.Drawing.Icon _Ayuda;

        private static global::System.Drawing.Bitmap _sms;

        private static global::System.Drawing.Bitmap _icono_informacion;

        private static global::System.Drawing.Bitmap _vista_notas_historial_verde;

        private static global::System.Drawing.Bitmap _correo_leido;

        private static global::System.Drawing.Icon _Permisos;

        private static global::System.Drawing.Bitmap _menos_claro;

        private static global::System.Drawing.Bitmap _buscar;

        private static global::System.Drawing.Icon _Control_Stock;

        private static global::System.Drawing.Bitmap _btn_importar_perfil;

        private static global::System.Drawing.Bitmap _TRcheck;

        private static global::System.Drawing.Bitmap _clip_verde;

        private static global::System.Drawing.Bitmap _obturacion;

        private static global::System.Drawing.Bitmap _Iimprimir;

        private static global::System.Drawing.Bitmap _vista_gantt;

        private static global::System.Drawing.Bitmap _odontograma;

        private static global::System.Drawing.Bitmap _asociado_si;

        private static global::System.Drawing.Bitmap _yes;

        private static global::System.Drawing.Bitmap _ico_rtf;

        private static global::System.Drawing.Icon _Periodontograma;

        private static global::System.Drawing.Bitmap _btn_hacer_principal;

        private static global::System.Drawing.Bitmap _vista_catalogo_verde;

        private static global::System.Drawing.Icon _Centros;

        private static global::System.Drawing.Bitmap _btn_altas;

        private static global::System.Drawing.Bitmap _NoRealizada;

        private static global::System.Drawing.Bitmap _cancelada_ventana_16;

        private static global::System.Drawing.Bitmap _cerrar1;

        private static global::System.Drawing.Bitmap _welleto_rosa_16x16;

        private static global::System.Drawing.Bitmap _Lexnet_TrasladoCopia;

        private static global::System.Drawing.Bitmap _Respondido;

        private static global::System.Drawing.Bitmap _clip;

        private static global::System.Drawing.Bitmap _vista_checks_imagenes_verde;

        private static global::System.Drawing.Bitmap _btn_seguimiento_avisos;

        private static global::System.Drawing.Bitmap _btn_seguimiento_rojo;

        private static global::System.Drawing.Icon _Poderes;

        private static global::System.Drawing.Icon _ZalvaZa;

        private static global::System.Drawing.Bitmap _vacio;

        private static global::System.Drawing.Bitmap _btn_seguimiento_azul;

        private static global::System.Drawing.Bitmap _hlink;

        private static global::System.Drawing.Icon _Notarios;

        private static global::System.Drawing.Bitmap _folder_open;

        private static global::System.Drawing.Bitmap _btn_no_leidos;

        private static global::System.Drawing.Bitmap _configuración;

        private static global::System.Drawing.Bitmap _todo_abajo;

        private static global::System.Drawing.Bitmap _adjuntos_negro;

        private static global::System.Drawing.Bitmap _flecha_abajo_2;

        private static global::System.Drawing.Bitmap _insertar;

        private static global::System.Drawing.Bitmap _agenda;

        private static global::System.Drawing.Bitmap _capturar_links;

        private static global::System.Drawing.Icon _Constructoras;

        private static global::System.Drawing.Bitmap _Lexnet_Descargados;

        private static global::System.Drawing.Bitmap _btn_seguimiento_llamada;

        private static global::System.Drawing.Bitmap _icono_pestanas_horizontal;

        private static global::System.Drawing.Bitmap _anclar;

        private static global::System.Drawing.Bitmap _llamadas;

        private static global::System.Drawing.Bitmap _agendar;

        private static global::System.Drawing.Bitmap _btn_importar;

        private static global::System.Drawing.Icon _logomn1;

        private static global::System.Drawing.Bitmap _completado;

        private static global::System.Drawing.Bitmap _obturación2Bof;

        private static global::System.Drawing.Bitmap _linkcarpeta;

        private static global::System.Drawing.Icon _Predefinidos;

        private static global::System.Drawing.Bitmap _archivar;

        private static global::System.Drawing.Icon _Control_Movimientos_Stock;

        private static global::System.Drawing.Bitmap _impagado;

        private static global::System.Drawing.Bitmap _vincular_abogado;

        private static global::System.Drawing.Bitmap _btn_seguimiento_naranja;

        private static global::System.Drawing.Bitmap _btn_seguimiento_of;

        private static global::System.Drawing.Bitmap _sincronizar;

        private static global::System.Drawing.Bitmap _btn_adjuntos;

        private static global::System.Drawing.Icon _Controles_Médicos;

        private static global::System.Drawing.Bitmap _ico_correo;

        private static global::System.Drawing.Bitmap _bullets1;

        private static global::System.Drawing.Bitmap _Aviso;

        private static global::System.Drawing.Bitmap _flecha_derecha;

        private static global::System.Drawing.Bitmap _btn_recalcular_perfil;

        private static global::System.Drawing.Bitmap _oculto;

        private static global::System.Drawing.Bitmap _poder;

        private static global::System.Drawing.Bitmap _vista_web_verde;

        private static global::System.Drawing.Icon _Ficheros;

        private static global::System.Drawing.Bitmap _vista_horizontal_verde;

        private static global::System.Drawing.Bitmap _clock2;

        private static global::System.Drawing.Bitmap _vista_agenda;

        private static global::System.Drawing.Bitmap _Lexnet_Carpeta;

        private static global::System.Drawing.Bitmap _web_verde;

        private static global::System.Drawing.Icon _control_opbligaciones;

        private static global::System.Drawing.Bitmap _refrescar;

        private static global::System.Drawing.Bitmap _adjuntos;

        private static global::System.Drawing.Bitmap _Lexnet_Inbox;

        private static global::System.Drawing.Bitmap _PrioridadBaja;

        private static global::System.Drawing.Bitmap _btnagenda2;

        private static global::System.Drawing.Icon _Chat;

        private static global::System.Drawing.Icon _Cursos;

        private static global::System.Drawing.Bitmap _euro;

        private static global::System.Drawing.Bitmap _ico_ppt;

        private static global::System.Drawing.Bitmap _importante;

        private static global::System.Drawing.Bitmap _ico_img;

        private static global::System.Drawing.Bitmap _Expedientes_Cerrados__16x16_;

        private static global::System.Drawing.Bitmap _anclarizq;

        private static global::System.Drawing.Bitmap _si;

        private static global::System.Drawing.Bitmap _actuacion;

        private static global::System.Drawing.Bitmap _vista_horizontal_gris;

        private static global::System.Drawing.Bitmap _importar_carpeta;

        private static global::System.Drawing.Bitmap _verde;

        private static global::System.Drawing.Bitmap _preview_mod2;

        private static global::System.Drawing.Bitmap _Chat_Cerrar;

        private static global::System.Drawing.Icon _Abogados;

        private static global::System.Drawing.Bitmap _no_correo;

        private static global::System.Drawing.Bitmap _btn_recargar_bono;

        private static global::System.Drawing.Bitmap _ChatNuevoGrupo;

        private static global::System.Drawing.Bitmap _btn_ir_ficha2;

        private static global::System.Drawing.Bitmap _btn_todos;

        private static global::System.Drawing.Icon _Empresas;

        private static global::System.Drawing.Bitmap _obturación1Bof;

        private static global::System.Drawing.Bitmap _acceeso_clientes;

        private static global::System.Drawing.Bitmap _vincular_procurador;

        private static global::System.Drawing.Bitmap _obturación1Aon;

        private static global::System.Drawing.Bitmap _calendario_on;

        private static global::System.Drawing.Bitmap _btn_copiar;

        private static global::System.Drawing.Bitmap _disponib;

        private static global::System.Drawing.Bitmap _buscador_avanzado;

        private static global::System.Drawing.Bitmap _enlace_maquinas;

        private static global::System.Drawing.Bitmap _prioridad;

        private static global::System.Drawing.Bitmap _actuacion_propia;

        private static global::System.Drawing.Bitmap _filtros_verde;

        private static global::System.Drawing.Bitmap _azul;

        private static global::System.Drawing.Bitmap _naranja;

        private static global::System.Drawing.Bitmap _vista_agenda_pestanas;

        private static global::System.Drawing.Bitmap _estrella_rejilla;

        private static global::System.Drawing.Bitmap _Lexnet_Borradores;

        private static global::System.Drawing.Bitmap _imprimir;

        private static global::System.Drawing.Icon _Sms1;

        private static global::System.Drawing.Bitmap _boton_aceptar_24x24;

        private static global::System.Drawing.Icon _Expediente_expabierto;

        private static global::System.Drawing.Bitmap _boton_opciones;

        private static global::System.Drawing.Bitmap _CloseTextEdit;

        private static global::System.Drawing.Bitmap _carrito;

        private static global::System.Drawing.Bitmap _btn_facturar;

        private static global::System.Drawing.Bitmap _obturación2Aon;

        private static global::System.Drawing.Bitmap _anadir_rejilla;

        private static global::System.Drawing.Bitmap _btn_ver;

        private static global::System.Drawing.Bitmap _vista_rejilla;

        private static global::System.Drawing.Bitmap _left2;

        private static global::System.Drawing.Bitmap _imprimir2;

        private static global::System.Drawing.Icon _Peritos;

        private static global::System.Drawing.Bitmap _btn_sinmarca;

        private static global::System.Drawing.Bitmap _check2;

        private static global::System.Drawing.Bitmap _ArancelesTabla;

        private static global::System.Drawing.Bitmap _vista_catalogo;

        private static global::System.Drawing.Bitmap _Modificar_24x24__USB_key_;

        private static global::System.Drawing.Icon _Organismos;

        private static global::System.Drawing.Bitmap _calendar;

        private static global::System.Drawing.Bitmap _vista_notas;

        private static global::System.Drawing.Bitmap _asociado_todos;

        private static global::System.Drawing.Bitmap _web;

        private static global::System.Drawing.Bitmap _obturación2Bon;

        private static global::System.Drawing.Bitmap _edit;

        private static global::System.Drawing.Bitmap _cancelada;

        private static global::System.Drawing.Bitmap _btnagenda_verde;

        private static global::System.Drawing.Bitmap _color;

        private static global::System.Drawing.Icon _Agencias_Inmobiliarias;

        private static global::System.Drawing.Bitmap _obturación1Bon;

        private static global::System.Drawing.Bitmap _Bajar;

        private static global::System.Drawing.Bitmap _flecha_arriba_2;

        private static global::System.Drawing.Bitmap _ChatCopiar;

        private static global::System.Drawing.Bitmap _no;

        private static global::System.Drawing.Icon _Vehículos;

        private static global::System.Drawing.Bitmap _obturación1Con;

        private static global::System.Drawing.Bitmap _ico_excel;

        private static global::System.Drawing.Bitmap _btn_filtroColorBase;

        private static global::System.Drawing.Bitmap _todo_izquierda;

        private static global::System.Drawing.Bitmap _icono_ojo_cerrado_blanco;

        private static global::System.Drawing.Bitmap _obturación3Con;

        private static global::System.Drawing.Bitmap _reloj_on;

        private static global::System.Drawing.Bitmap _cobrado;

        private static global::System.Drawing.Bitmap _caja_texto;

        private static global::System.Drawing.Icon _Tratamientos;

        private static global::System.Drawing.Bitmap _usuariosTR;

        private static global::System.Drawing.Icon _Fichero_Libre3;

        private static global::System.Drawing.Icon _Aranceles;

        private static global::System.Drawing.Bitmap _correo_ficha;

        private static global::System.Drawing.Icon _Procuradores;

        private static global::System.Drawing.Bitmap _capturarjustificante;

        private static global::System.Drawing.Bitmap _Lexnet_Default;

        private static global::System.Drawing.Icon _Emailer;

        private static global::System.Drawing.Bitmap _derecha;

        private static global::System.Drawing.Bitmap _icono_listado_pestaña;

        private static global::System.Drawing.Bitmap _vista_rejilla_pestañas_verde;

        private static global::System.Drawing.Bitmap _ChatAceptar;

        private static global::System.Drawing.Bitmap _asociado_no;

        private static global::System.Drawing.Bitmap _obturación2Con;

        private static global::System.Drawing.Bitmap _ico_pdf;

        private static global::System.Drawing.Bitmap _ChatEnviar;

        private static global::System.Drawing.Bitmap _btn_seguimiento_verde;

        private static global::System.Drawing.Bitmap _correo_verde;

        private static global::System.Drawing.Bitmap _todo_derecha;

        private static global::System.Drawing.Bitmap _editar_etiquetas;

        private static global::System.Drawing.Bitmap _ico_txt;

        private static global::System.Drawing.Bitmap _acceeso_clientes_negro;

        private static global::System.Drawing.Bitmap _ActuCancelada;

        private static global::System.Drawing.Icon _Aseguradoras;

        private static global::System.Drawing.Bitmap _filtros;

        private static global::System.Drawing.Icon _Backup_Cloud;

        private static global::System.Drawing.Bitmap _izquierda;

        private static global::System.Drawing.Bitmap _perdida;

        private static global::System.Drawing.Bitmap _obturación3Aof;

        private static global::System.Drawing.Bitmap _users;

        private static global::System.Drawing.Bitmap _asociado;

        private static global::System.Drawing.Bitmap _bono;

        private static global::System.Drawing.Bitmap _importar_destinatario;

        private static global::System.Drawing.Bitmap _todo_arriba;

        private static global::System.Drawing.Bitmap _favoritos;

        private static global::System.Drawing.Bitmap _vista_info;

        private static global::System.Drawing.Bitmap _vista_info_verde;

        private static global::System.Drawing.Bitmap _opcionesfavorita;

        private static global::System.Drawing.Bitmap _correo_interno;

        private static global::System.Drawing.Bitmap _correo_interno_ama;

        private static global::System.Drawing.Bitmap _usuarios_agenda_verde;

        private static global::System.Drawing.Bitmap _Justificada;

        private static global::System.Drawing.Bitmap _NoJustificada;

        private static global::System.Drawing.Icon _compras;

        private static global::System.Drawing.Bitmap _salas_gris;

        private static global::System.Drawing.Bitmap _vista_kanban;

        private static global::System.Drawing.Bitmap _icono_whatsapp;

        private static global::System.Drawing.Bitmap _mover_abajo_complementario;

        private static global::System.Drawing.Bitmap _mover_arriba_complementario;

        private static global::System.Drawing.Bitmap _todo_abajo_complementario;

        private static global::System.Drawing.Bitmap _todo_arriba_complementario;

        private static global::System.Drawing.Bitmap _flecha_izquierda;

        private static global::System.Drawing.Bitmap _flecha_derecha_2;

        private static global::System.Drawing.Bitmap _video;

        private static global::System.Drawing.Bitmap _video_verde;

        private static global::System.Drawing.Bitmap _boton_informes_time_report;

        private static global::System.Drawing.Bitmap _boton_informes_time_report_verde;

        private static global::System.Drawing.Bitmap _cphorarios;

        private static global::System.Drawing.Bitmap _bombilla_ayuda;

        private static global::System.Drawing.Bitmap _Firma_Certificado_Digital;

        private static global::System.Drawing.Bitmap _Firma_Tablet;

        private static global::System.Drawing.Bitmap _Firma_Wacom;

        private static global::System.Drawing.Bitmap _Mail_Accept_Correo;

        private static global::System.Drawing.Bitmap _Mail_Accept_Documento;

        private static global::System.Drawing.Bitmap _Recalcular_economico;

        private static global::System.Drawing.Bitmap _Correo_con_plantilla;

        private static global::System.Drawing.Bitmap _casa;

        private static global::System.Drawing.Icon _Calendario_clases;

        private static global::System.Drawing.Bitmap _salas_verde;

        private static global::System.Drawing.Icon _Recobros;

        private static global::System.Drawing.Bitmap _contabilidad_24x24;

        private static global::System.Drawing.Bitmap _configuración_2;

        private static global::System.Drawing.Bitmap _buscar_3;

        private static global::System.Drawing.Bitmap _configGruposCarcasa;

        private static global::System.Drawing.Bitmap _crearGruposCarcasa;

        private static global::System.Drawing.Bitmap _menú_16x16;

        private static global::System.Drawing.Icon _logomn3_crminterno;

        private static global::System.Drawing.Bitmap _accesocloud_16x16;

        private static global::System.Drawing.Bitmap _adjuntos_16x16_2;

        private static global::System.Drawing.Bitmap _agendasincronizacion_16x16;

        private static global::System.Drawing.Bitmap _agenda_16x16;

        private static global::System.Drawing.Bitmap _basesdatos_16x16;

        private static global::System.Drawing.Bitmap _citaonline_16x16;

        private static global::System.Drawing.Bitmap _clases_16x16;

        private static global::System.Drawing.Bitmap _cobros_16x16;

        private static global::System.Drawing.Bitmap _comisiones_16x16;

        private static global::System.Drawing.Bitmap _compras_16x16;

        private static global::System.Drawing.Bitmap _configuracion_16x16;

        private static global::System.Drawing.Bitmap _controlhorario_16x16;

        private static global::System.Drawing.Bitmap _correo_16x16;

        private static global::System.Drawing.Bitmap _credito_caucion_16x16;

        private static global::System.Drawing.Bitmap _cuadromandos_16x16;

        private static global::System.Drawing.Bitmap _emailer_16x16;

        private static global::System.Drawing.Bitmap _facturacion_emitida_16x16;

        private static global::System.Drawing.Bitmap _facturacion_recibida_16x16;

        private static global::System.Drawing.Bitmap _ficheros_16x16;

        private static global::System.Drawing.Bitmap _file_edit_16x16;

        private static global::System.Drawing.Bitmap _formularios_16x16;

        private static global::System.Drawing.Bitmap _historial_16x16;

        private static global::System.Drawing.Bitmap _importación_16x16;

        private static global::System.Drawing.Bitmap _lexnet_16x16;

        private static global::System.Drawing.Bitmap _obligaciones_16x16;

        private static global::System.Drawing.Bitmap _odontograma_16x16;

        private static global::System.Drawing.Bitmap _oportunidades_16x16;

        private static global::System.Drawing.Bitmap _pagos_16x16;

        private static global::System.Drawing.Bitmap _protecciondatos_16x16;

        private static global::System.Drawing.Bitmap _remesas_16x16;

        private static global::System.Drawing.Bitmap _stock_16x16;

        private static global::System.Drawing.Bitmap _time_report_16x16;

        private static global::System.Drawing.Bitmap _whatsapp_16x16;

        private static global::System.Drawing.Bitmap _contabilidad_16x16;

        private static global::System.Drawing.Bitmap _recobros_16x16;

        private static global::System.Drawing.Bitmap _tareas_16x16;

        private static global::System.Drawing.Bitmap _vencimientos_16x16;

        private static global::System.Drawing.Bitmap _clock_16x16;

        private static global::System.Drawing.Bitmap _telemarketing_16x16;

        private static global::System.Drawing.Bitmap _calificaciones_16x16;

        private static global::System.Drawing.Bitmap _controlmedicacion_16x16;

        private static global::System.Drawing.Bitmap _formacion_bonificada_16x16;

        private static global::System.Drawing.Bitmap _librosAEAT_16x16;

        private static global::System.Drawing.Bitmap _pia_16x16;

        private static global::System.Drawing.Bitmap _recetas_16x16;

        private static global::System.Drawing.Bitmap _bonos_16x16;

        private static global::System.Drawing.Bitmap _cloud_16x16;

        private static global::System.Drawing.Bitmap _imagen;

        private static global::System.Drawing.Bitmap _depuracion_16x16;

        private static global::System.Drawing.Bitmap _blanco;

        private static global::System.Drawing.Bitmap _Tiempo_24x24__hour__glass_;

        private static global::System.Drawing.Icon _ico_adjuntos;

        private static global::System.Drawing.Icon _ico_agenda;

        private static global::System.Drawing.Icon _ico_clientes;

        private static global::System.Drawing.Icon _ico_comisiones;

        private static global::System.Drawing.Icon _ico_compras;

        private static global::System.Drawing.Icon _ico_controlhorario;

        private static global::System.Drawing.Icon _ico_expedientes;

        private static global::System.Drawing.Icon _ico_facturacion_emitida;

        private static global::System.Drawing.Icon _ico_firma_electronica;

        private static global::System.Drawing.Icon _ico_historial;

        private static global::System.Drawing.Icon _ico_oportunidades;

        private static global::System.Drawing.Icon _ico_tareas;

        private static global::System.Drawing.Icon _ico_timereport;

        private static global::System.Drawing.Icon _ico_formularios_web;

        private static global::System.Drawing.Bitmap _vista_huecos;

        private static global::System.Drawing.Bitmap _vista_huecos_on;

        private static global::System.Drawing.Icon _ico_doc_interna;

        private static global::System.Drawing.Icon _ico_control_adjuntos;

        private static global::System.Drawing.Icon _ico_mensajes_internos;

        private static global::System.Drawing.Icon _ico_credito_caucion;

        private static global::System.Drawing.Bitmap _eliminar;

        private static global::System.Drawing.Bitmap _flecha_abajo_3;

        private static global::System.Drawing.Bitmap _flecha_arriba_3;

        private static global::System.Drawing.Bitmap _calendario_linea_roja;

        private static global::System.Drawing.Bitmap _calendario_linea_verde;

        private static global::System.Drawing.Bitmap _candado;

        private static global::System.Drawing.Bitmap _icono_inicio_gestorcuadro;

        private static global::System.Drawing.Icon _ico_pediatria;

        private static global::System.Drawing.Icon _ico_correosautomaticos;

        private static global::System.Drawing.Icon _ico_dashboard_cliente;

        private static global::System.Drawing.Icon _ico_enlacesmaquinas;

        private static global::System.Drawing.Icon _ico_pictograma;

        private static global::System.Drawing.Icon _ico_serviciomn;

        private static global::System.Drawing.Bitmap _S;

        private static global::System.Drawing.Bitmap _V;

        private static global::System.Drawing.Bitmap _fechas_derecha;

        private static global::System.Drawing.Bitmap _fechas_izquierda;

        private static global::System.Drawing.Bitmap _P;

        private static global::System.Drawing.Bitmap _editarNotas;

        private static global::System.Drawing.Bitmap _telefono;

        private static global::System.Drawing.Bitmap _Marca_agenda;

        private static global::System.Drawing.Bitmap _Marca_agenda_verde;

        private static global::System.Drawing.Bitmap _casa2;

        private static global::System.Drawing.Icon _Mi_CMI;
    }
}
