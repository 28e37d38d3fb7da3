namespace Comun.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public static partial class Resources {
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap correo_verde {
            get {
                if (_correo_verde == null) {
                    object obj = ResourceManager.GetObject("correo_verde", resourceCulture);
                    _correo_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _correo_verde;
            }
        }
        
        public static System.Drawing.Bitmap todo_derecha {
            get {
                if (_todo_derecha == null) {
                    object obj = ResourceManager.GetObject("todo-derecha", resourceCulture);
                    _todo_derecha = ((System.Drawing.Bitmap)(obj));
                }
                return _todo_derecha;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap editar_etiquetas {
            get {
                if (_editar_etiquetas == null) {
                    object obj = ResourceManager.GetObject("editar_etiquetas", resourceCulture);
                    _editar_etiquetas = ((System.Drawing.Bitmap)(obj));
                }
                return _editar_etiquetas;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap ico_txt {
            get {
                if (_ico_txt == null) {
                    object obj = ResourceManager.GetObject("ico_txt", resourceCulture);
                    _ico_txt = ((System.Drawing.Bitmap)(obj));
                }
                return _ico_txt;
            }
        }
        
        public static System.Drawing.Bitmap acceeso_clientes_negro {
            get {
                if (_acceeso_clientes_negro == null) {
                    object obj = ResourceManager.GetObject("acceeso_clientes_negro", resourceCulture);
                    _acceeso_clientes_negro = ((System.Drawing.Bitmap)(obj));
                }
                return _acceeso_clientes_negro;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap ActuCancelada {
            get {
                if (_ActuCancelada == null) {
                    object obj = ResourceManager.GetObject("ActuCancelada", resourceCulture);
                    _ActuCancelada = ((System.Drawing.Bitmap)(obj));
                }
                return _ActuCancelada;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Icon Aseguradoras {
            get {
                if (_Aseguradoras == null) {
                    object obj = ResourceManager.GetObject("Aseguradoras", resourceCulture);
                    _Aseguradoras = ((System.Drawing.Icon)(obj));
                }
                return _Aseguradoras;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap filtros {
            get {
                if (_filtros == null) {
                    object obj = ResourceManager.GetObject("filtros", resourceCulture);
                    _filtros = ((System.Drawing.Bitmap)(obj));
                }
                return _filtros;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Icon Backup_Cloud {
            get {
                if (_Backup_Cloud == null) {
                    object obj = ResourceManager.GetObject("Backup_Cloud", resourceCulture);
                    _Backup_Cloud = ((System.Drawing.Icon)(obj));
                }
                return _Backup_Cloud;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap izquierda {
            get {
                if (_izquierda == null) {
                    object obj = ResourceManager.GetObject("izquierda", resourceCulture);
                    _izquierda = ((System.Drawing.Bitmap)(obj));
                }
                return _izquierda;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap perdida {
            get {
                if (_perdida == null) {
                    object obj = ResourceManager.GetObject("perdida", resourceCulture);
                    _perdida = ((System.Drawing.Bitmap)(obj));
                }
                return _perdida;
            }
        }
        
        public static System.Drawing.Bitmap obturación3Aof {
            get {
                if (_obturación3Aof == null) {
                    object obj = ResourceManager.GetObject("obturación3Aof", resourceCulture);
                    _obturación3Aof = ((System.Drawing.Bitmap)(obj));
                }
                return _obturación3Aof;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap users {
            get {
                if (_users == null) {
                    object obj = ResourceManager.GetObject("users", resourceCulture);
                    _users = ((System.Drawing.Bitmap)(obj));
                }
                return _users;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap asociado {
            get {
                if (_asociado == null) {
                    object obj = ResourceManager.GetObject("asociado", resourceCulture);
                    _asociado = ((System.Drawing.Bitmap)(obj));
                }
                return _asociado;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap bono {
            get {
                if (_bono == null) {
                    object obj = ResourceManager.GetObject("bono", resourceCulture);
                    _bono = ((System.Drawing.Bitmap)(obj));
                }
                return _bono;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap importar_destinatario {
            get {
                if (_importar_destinatario == null) {
                    object obj = ResourceManager.GetObject("importar_destinatario", resourceCulture);
                    _importar_destinatario = ((System.Drawing.Bitmap)(obj));
                }
                return _importar_destinatario;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap todo_arriba {
            get {
                if (_todo_arriba == null) {
                    object obj = ResourceManager.GetObject("todo_arriba", resourceCulture);
                    _todo_arriba = ((System.Drawing.Bitmap)(obj));
                }
                return _todo_arriba;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap favoritos {
            get {
                if (_favoritos == null) {
                    object obj = ResourceManager.GetObject("favoritos", resourceCulture);
                    _favoritos = ((System.Drawing.Bitmap)(obj));
                }
                return _favoritos;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap vista_info {
            get {
                if (_vista_info == null) {
                    object obj = ResourceManager.GetObject("vista_info", resourceCulture);
                    _vista_info = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_info;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap vista_info_verde {
            get {
                if (_vista_info_verde == null) {
                    object obj = ResourceManager.GetObject("vista_info_verde", resourceCulture);
                    _vista_info_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_info_verde;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap opcionesfavorita {
            get {
                if (_opcionesfavorita == null) {
                    object obj = ResourceManager.GetObject("opcionesfavorita", resourceCulture);
                    _opcionesfavorita = ((System.Drawing.Bitmap)(obj));
                }
                return _opcionesfavorita;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap correo_interno {
            get {
                if (_correo_interno == null) {
                    object obj = ResourceManager.GetObject("correo_interno", resourceCulture);
                    _correo_interno = ((System.Drawing.Bitmap)(obj));
                }
                return _correo_interno;
            }
        }
        
        public static System.Drawing.Bitmap correo_interno_ama {
            get {
                if (_correo_interno_ama == null) {
                    object obj = ResourceManager.GetObject("correo_interno_ama", resourceCulture);
                    _correo_interno_ama = ((System.Drawing.Bitmap)(obj));
                }
                return _correo_interno_ama;
            }
        }
        
        public static System.Drawing.Bitmap usuarios_agenda_verde {
            get {
                if (_usuarios_agenda_verde == null) {
                    object obj = ResourceManager.GetObject("usuarios_agenda_verde", resourceCulture);
                    _usuarios_agenda_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _usuarios_agenda_verde;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap Justificada {
            get {
                if (_Justificada == null) {
                    object obj = ResourceManager.GetObject("Justificada", resourceCulture);
                    _Justificada = ((System.Drawing.Bitmap)(obj));
                }
                return _Justificada;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap NoJustificada {
            get {
                if (_NoJustificada == null) {
                    object obj = ResourceManager.GetObject("NoJustificada", resourceCulture);
                    _NoJustificada = ((System.Drawing.Bitmap)(obj));
                }
                return _NoJustificada;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Icon compras {
            get {
                if (_compras == null) {
                    object obj = ResourceManager.GetObject("compras", resourceCulture);
                    _compras = ((System.Drawing.Icon)(obj));
                }
                return _compras;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap salas_gris {
            get {
                if (_salas_gris == null) {
                    object obj = ResourceManager.GetObject("salas_gris", resourceCulture);
                    _salas_gris = ((System.Drawing.Bitmap)(obj));
                }
                return _salas_gris;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap vista_kanban {
            get {
                if (_vista_kanban == null) {
                    object obj = ResourceManager.GetObject("vista_kanban", resourceCulture);
                    _vista_kanban = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_kanban;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap icono_whatsapp {
            get {
                if (_icono_whatsapp == null) {
                    object obj = ResourceManager.GetObject("icono_whatsapp", resourceCulture);
                    _icono_whatsapp = ((System.Drawing.Bitmap)(obj));
                }
                return _icono_whatsapp;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap mover_abajo_complementario {
            get {
                if (_mover_abajo_complementario == null) {
                    object obj = ResourceManager.GetObject("mover_abajo_complementario", resourceCulture);
                    _mover_abajo_complementario = ((System.Drawing.Bitmap)(obj));
                }
                return _mover_abajo_complementario;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap mover_arriba_complementario {
            get {
                if (_mover_arriba_complementario == null) {
                    object obj = ResourceManager.GetObject("mover_arriba_complementario", resourceCulture);
                    _mover_arriba_complementario = ((System.Drawing.Bitmap)(obj));
                }
                return _mover_arriba_complementario;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap todo_abajo_complementario {
            get {
                if (_todo_abajo_complementario == null) {
                    object obj = ResourceManager.GetObject("todo_abajo_complementario", resourceCulture);
                    _todo_abajo_complementario = ((System.Drawing.Bitmap)(obj));
                }
                return _todo_abajo_complementario;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap todo_arriba_complementario {
            get {
                if (_todo_arriba_complementario == null) {
                    object obj = ResourceManager.GetObject("todo_arriba_complementario", resourceCulture);
                    _todo_arriba_complementario = ((System.Drawing.Bitmap)(obj));
                }
                return _todo_arriba_complementario;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap flecha_izquierda {
            get {
                if (_flecha_izquierda == null) {
                    object obj = ResourceManager.GetObject("flecha_izquierda", resourceCulture);
                    _flecha_izquierda = ((System.Drawing.Bitmap)(obj));
                }
                return _flecha_izquierda;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap flecha_derecha_2 {
            get {
                if (_flecha_derecha_2 == null) {
                    object obj = ResourceManager.GetObject("flecha_derecha_2", resourceCulture);
                    _flecha_derecha_2 = ((System.Drawing.Bitmap)(obj));
                }
                return _flecha_derecha_2;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap video {
            get {
                if (_video == null) {
                    object obj = ResourceManager.GetObject("video", resourceCulture);
                    _video = ((System.Drawing.Bitmap)(obj));
                }
                return _video;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap video_verde {
            get {
                if (_video_verde == null) {
                    object obj = ResourceManager.GetObject("video_verde", resourceCulture);
                    _video_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _video_verde;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap boton_informes_time_report {
            get {
                if (_boton_informes_time_report == null) {
                    object obj = ResourceManager.GetObject("boton_informes_time_report", resourceCulture);
                    _boton_informes_time_report = ((System.Drawing.Bitmap)(obj));
                }
                return _boton_informes_time_report;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap boton_informes_time_report_verde {
            get {
                if (_boton_informes_time_report_verde == null) {
                    object obj = ResourceManager.GetObject("boton_informes_time_report_verde", resourceCulture);
                    _boton_informes_time_report_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _boton_informes_time_report_verde;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap cphorarios {
            get {
                if (_cphorarios == null) {
                    object obj = ResourceManager.GetObject("cphorarios", resourceCulture);
                    _cphorarios = ((System.Drawing.Bitmap)(obj));
                }
                return _cphorarios;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap bombilla_ayuda {
            get {
                if (_bombilla_ayuda == null) {
                    object obj = ResourceManager.GetObject("bombilla_ayuda", resourceCulture);
                    _bombilla_ayuda = ((System.Drawing.Bitmap)(obj));
                }
                return _bombilla_ayuda;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap Firma_Certificado_Digital {
            get {
                if (_Firma_Certificado_Digital == null) {
                    object obj = ResourceManager.GetObject("Firma_Certificado_Digital", resourceCulture);
                    _Firma_Certificado_Digital = ((System.Drawing.Bitmap)(obj));
                }
                return _Firma_Certificado_Digital;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap Firma_Tablet {
            get {
                if (_Firma_Tablet == null) {
                    object obj = ResourceManager.GetObject("Firma_Tablet", resourceCulture);
                    _Firma_Tablet = ((System.Drawing.Bitmap)(obj));
                }
                return _Firma_Tablet;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap Firma_Wacom {
            get {
                if (_Firma_Wacom == null) {
                    object obj = ResourceManager.GetObject("Firma_Wacom", resourceCulture);
                    _Firma_Wacom = ((System.Drawing.Bitmap)(obj));
                }
                return _Firma_Wacom;
            }
        }
        
        public static System.Drawing.Bitmap Mail_Accept_Correo {
            get {
                if (_Mail_Accept_Correo == null) {
                    object obj = ResourceManager.GetObject("Mail_Accept_Correo", resourceCulture);
                    _Mail_Accept_Correo = ((System.Drawing.Bitmap)(obj));
                }
                return _Mail_Accept_Correo;
            }
        }
        
        public static System.Drawing.Bitmap Mail_Accept_Documento {
            get {
                if (_Mail_Accept_Documento == null) {
                    object obj = ResourceManager.GetObject("Mail_Accept_Documento", resourceCulture);
                    _Mail_Accept_Documento = ((System.Drawing.Bitmap)(obj));
                }
                return _Mail_Accept_Documento;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap Recalcular_economico {
            get {
                if (_Recalcular_economico == null) {
                    object obj = ResourceManager.GetObject("Recalcular_economico", resourceCulture);
                    _Recalcular_economico = ((System.Drawing.Bitmap)(obj));
                }
                return _Recalcular_economico;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap Correo_con_plantilla {
            get {
                if (_Correo_con_plantilla == null) {
                    object obj = ResourceManager.GetObject("Correo_con_plantilla", resourceCulture);
                    _Correo_con_plantilla = ((System.Drawing.Bitmap)(obj));
                }
                return _Correo_con_plantilla;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap casa {
            get {
                if (_casa == null) {
                    object obj = ResourceManager.GetObject("casa", resourceCulture);
                    _casa = ((System.Drawing.Bitmap)(obj));
                }
                return _casa;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Icon Calendario_clases {
            get {
                if (_Calendario_clases == null) {
                    object obj = ResourceManager.GetObject("Calendario_clases", resourceCulture);
                    _Calendario_clases = ((System.Drawing.Icon)(obj));
                }
                return _Calendario_clases;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap salas_verde {
            get {
                if (_salas_verde == null) {
                    object obj = ResourceManager.GetObject("salas_verde", resourceCulture);
                    _salas_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _salas_verde;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Icon Recobros {
            get {
                if (_Recobros == null) {
                    object obj = ResourceManager.GetObject("Recobros", resourceCulture);
                    _Recobros = ((System.Drawing.Icon)(obj));
                }
                return _Recobros;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap contabilidad_24x24 {
            get {
                if (_contabilidad_24x24 == null) {
                    object obj = ResourceManager.GetObject("contabilidad_24x24", resourceCulture);
                    _contabilidad_24x24 = ((System.Drawing.Bitmap)(obj));
                }
                return _contabilidad_24x24;
            }
        }
        
        public static System.Drawing.Bitmap configuración_2 {
            get {
                if (_configuración_2 == null) {
                    object obj = ResourceManager.GetObject("configuración_2", resourceCulture);
                    _configuración_2 = ((System.Drawing.Bitmap)(obj));
                }
                return _configuración_2;
            }
        }
        
        public static System.Drawing.Bitmap buscar_3 {
            get {
                if (_buscar_3 == null) {
                    object obj = ResourceManager.GetObject("buscar_3", resourceCulture);
                    _buscar_3 = ((System.Drawing.Bitmap)(obj));
                }
                return _buscar_3;
            }
        }
        
        public static System.Drawing.Bitmap configGruposCarcasa {
            get {
                if (_configGruposCarcasa == null) {
                    object obj = ResourceManager.GetObject("configGruposCarcasa", resourceCulture);
                    _configGruposCarcasa = ((System.Drawing.Bitmap)(obj));
                }
                return _configGruposCarcasa;
            }
        }
        
        public static System.Drawing.Bitmap crearGruposCarcasa {
            get {
                if (_crearGruposCarcasa == null) {
                    object obj = ResourceManager.GetObject("crearGruposCarcasa", resourceCulture);
                    _crearGruposCarcasa = ((System.Drawing.Bitmap)(obj));
                }
                return _crearGruposCarcasa;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap menú_16x16 {
            get {
                if (_menú_16x16 == null) {
                    object obj = ResourceManager.GetObject("menú_16x16", resourceCulture);
                    _menú_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _menú_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Icon logomn3_crminterno {
            get {
                if (_logomn3_crminterno == null) {
                    object obj = ResourceManager.GetObject("logomn3_crminterno", resourceCulture);
                    _logomn3_crminterno = ((System.Drawing.Icon)(obj));
                }
                return _logomn3_crminterno;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap accesocloud_16x16 {
            get {
                if (_accesocloud_16x16 == null) {
                    object obj = ResourceManager.GetObject("accesocloud_16x16", resourceCulture);
                    _accesocloud_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _accesocloud_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap adjuntos_16x16_2 {
            get {
                if (_adjuntos_16x16_2 == null) {
                    object obj = ResourceManager.GetObject("adjuntos_16x16_2", resourceCulture);
                    _adjuntos_16x16_2 = ((System.Drawing.Bitmap)(obj));
                }
                return _adjuntos_16x16_2;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap agendasincronizacion_16x16 {
            get {
                if (_agendasincronizacion_16x16 == null) {
                    object obj = ResourceManager.GetObject("agendasincronizacion_16x16", resourceCulture);
                    _agendasincronizacion_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _agendasincronizacion_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap agenda_16x16 {
            get {
                if (_agenda_16x16 == null) {
                    object obj = ResourceManager.GetObject("agenda_16x16", resourceCulture);
                    _agenda_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _agenda_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap basesdatos_16x16 {
            get {
                if (_basesdatos_16x16 == null) {
                    object obj = ResourceManager.GetObject("basesdatos_16x16", resourceCulture);
                    _basesdatos_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _basesdatos_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap citaonline_16x16 {
            get {
                if (_citaonline_16x16 == null) {
                    object obj = ResourceManager.GetObject("citaonline_16x16", resourceCulture);
                    _citaonline_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _citaonline_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap clases_16x16 {
            get {
                if (_clases_16x16 == null) {
                    object obj = ResourceManager.GetObject("clases_16x16", resourceCulture);
                    _clases_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _clases_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap cobros_16x16 {
            get {
                if (_cobros_16x16 == null) {
                    object obj = ResourceManager.GetObject("cobros_16x16", resourceCulture);
                    _cobros_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _cobros_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap comisiones_16x16 {
            get {
                if (_comisiones_16x16 == null) {
                    object obj = ResourceManager.GetObject("comisiones_16x16", resourceCulture);
                    _comisiones_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _comisiones_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap compras_16x16 {
            get {
                if (_compras_16x16 == null) {
                    object obj = ResourceManager.GetObject("compras_16x16", resourceCulture);
                    _compras_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _compras_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap configuracion_16x16 {
            get {
                if (_configuracion_16x16 == null) {
                    object obj = ResourceManager.GetObject("configuracion_16x16", resourceCulture);
                    _configuracion_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _configuracion_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap controlhorario_16x16 {
            get {
                if (_controlhorario_16x16 == null) {
                    object obj = ResourceManager.GetObject("controlhorario_16x16", resourceCulture);
                    _controlhorario_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _controlhorario_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap correo_16x16 {
            get {
                if (_correo_16x16 == null) {
                    object obj = ResourceManager.GetObject("correo_16x16", resourceCulture);
                    _correo_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _correo_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap credito_caucion_16x16 {
            get {
                if (_credito_caucion_16x16 == null) {
                    object obj = ResourceManager.GetObject("credito_caucion_16x16", resourceCulture);
                    _credito_caucion_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _credito_caucion_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap cuadromandos_16x16 {
            get {
                if (_cuadromandos_16x16 == null) {
                    object obj = ResourceManager.GetObject("cuadromandos_16x16", resourceCulture);
                    _cuadromandos_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _cuadromandos_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap emailer_16x16 {
            get {
                if (_emailer_16x16 == null) {
                    object obj = ResourceManager.GetObject("emailer_16x16", resourceCulture);
                    _emailer_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _emailer_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap facturacion_emitida_16x16 {
            get {
                if (_facturacion_emitida_16x16 == null) {
                    object obj = ResourceManager.GetObject("facturacion_emitida_16x16", resourceCulture);
                    _facturacion_emitida_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _facturacion_emitida_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap facturacion_recibida_16x16 {
            get {
                if (_facturacion_recibida_16x16 == null) {
                    object obj = ResourceManager.GetObject("facturacion_recibida_16x16", resourceCulture);
                    _facturacion_recibida_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _facturacion_recibida_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap ficheros_16x16 {
            get {
                if (_ficheros_16x16 == null) {
                    object obj = ResourceManager.GetObject("ficheros_16x16", resourceCulture);
                    _ficheros_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _ficheros_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap file_edit_16x16 {
            get {
                if (_file_edit_16x16 == null) {
                    object obj = ResourceManager.GetObject("file_edit_16x16", resourceCulture);
                    _file_edit_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _file_edit_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap formularios_16x16 {
            get {
                if (_formularios_16x16 == null) {
                    object obj = ResourceManager.GetObject("formularios_16x16", resourceCulture);
                    _formularios_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _formularios_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap historial_16x16 {
            get {
                if (_historial_16x16 == null) {
                    object obj = ResourceManager.GetObject("historial_16x16", resourceCulture);
                    _historial_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _historial_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap importación_16x16 {
            get {
                if (_importación_16x16 == null) {
                    object obj = ResourceManager.GetObject("importación_16x16", resourceCulture);
                    _importación_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _importación_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap lexnet_16x16 {
            get {
                if (_lexnet_16x16 == null) {
                    object obj = ResourceManager.GetObject("lexnet_16x16", resourceCulture);
                    _lexnet_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _lexnet_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap obligaciones_16x16 {
            get {
                if (_obligaciones_16x16 == null) {
                    object obj = ResourceManager.GetObject("obligaciones_16x16", resourceCulture);
                    _obligaciones_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _obligaciones_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap odontograma_16x16 {
            get {
                if (_odontograma_16x16 == null) {
                    object obj = ResourceManager.GetObject("odontograma_16x16", resourceCulture);
                    _odontograma_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _odontograma_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap oportunidades_16x16 {
            get {
                if (_oportunidades_16x16 == null) {
                    object obj = ResourceManager.GetObject("oportunidades_16x16", resourceCulture);
                    _oportunidades_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _oportunidades_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap pagos_16x16 {
            get {
                if (_pagos_16x16 == null) {
                    object obj = ResourceManager.GetObject("pagos_16x16", resourceCulture);
                    _pagos_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _pagos_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap protecciondatos_16x16 {
            get {
                if (_protecciondatos_16x16 == null) {
                    object obj = ResourceManager.GetObject("protecciondatos_16x16", resourceCulture);
                    _protecciondatos_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _protecciondatos_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap remesas_16x16 {
            get {
                if (_remesas_16x16 == null) {
                    object obj = ResourceManager.GetObject("remesas_16x16", resourceCulture);
                    _remesas_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _remesas_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap stock_16x16 {
            get {
                if (_stock_16x16 == null) {
                    object obj = ResourceManager.GetObject("stock_16x16", resourceCulture);
                    _stock_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _stock_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap time_report_16x16 {
            get {
                if (_time_report_16x16 == null) {
                    object obj = ResourceManager.GetObject("time_report_16x16", resourceCulture);
                    _time_report_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _time_report_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap whatsapp_16x16 {
            get {
                if (_whatsapp_16x16 == null) {
                    object obj = ResourceManager.GetObject("whatsapp_16x16", resourceCulture);
                    _whatsapp_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _whatsapp_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap contabilidad_16x16 {
            get {
                if (_contabilidad_16x16 == null) {
                    object obj = ResourceManager.GetObject("contabilidad_16x16", resourceCulture);
                    _contabilidad_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _contabilidad_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap recobros_16x16 {
            get {
                if (_recobros_16x16 == null) {
                    object obj = ResourceManager.GetObject("recobros_16x16", resourceCulture);
                    _recobros_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _recobros_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap tareas_16x16 {
            get {
                if (_tareas_16x16 == null) {
                    object obj = ResourceManager.GetObject("tareas_16x16", resourceCulture);
                    _tareas_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _tareas_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap vencimientos_16x16 {
            get {
                if (_vencimientos_16x16 == null) {
                    object obj = ResourceManager.GetObject("vencimientos_16x16", resourceCulture);
                    _vencimientos_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _vencimientos_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap clock_16x16 {
            get {
                if (_clock_16x16 == null) {
                    object obj = ResourceManager.GetObject("clock_16x16", resourceCulture);
                    _clock_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _clock_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap telemarketing_16x16 {
            get {
                if (_telemarketing_16x16 == null) {
                    object obj = ResourceManager.GetObject("telemarketing_16x16", resourceCulture);
                    _telemarketing_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _telemarketing_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap calificaciones_16x16 {
            get {
                if (_calificaciones_16x16 == null) {
                    object obj = ResourceManager.GetObject("calificaciones_16x16", resourceCulture);
                    _calificaciones_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _calificaciones_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap controlmedicacion_16x16 {
            get {
                if (_controlmedicacion_16x16 == null) {
                    object obj = ResourceManager.GetObject("controlmedicacion_16x16", resourceCulture);
                    _controlmedicacion_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _controlmedicacion_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap formacion_bonificada_16x16 {
            get {
                if (_formacion_bonificada_16x16 == null) {
                    object obj = ResourceManager.GetObject("formacion_bonificada_16x16", resourceCulture);
                    _formacion_bonificada_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _formacion_bonificada_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap librosAEAT_16x16 {
            get {
                if (_librosAEAT_16x16 == null) {
                    object obj = ResourceManager.GetObject("librosAEAT_16x16", resourceCulture);
                    _librosAEAT_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _librosAEAT_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap pia_16x16 {
            get {
                if (_pia_16x16 == null) {
                    object obj = ResourceManager.GetObject("pia_16x16", resourceCulture);
                    _pia_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _pia_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap recetas_16x16 {
            get {
                if (_recetas_16x16 == null) {
                    object obj = ResourceManager.GetObject("recetas_16x16", resourceCulture);
                    _recetas_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _recetas_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap bonos_16x16 {
            get {
                if (_bonos_16x16 == null) {
                    object obj = ResourceManager.GetObject("bonos_16x16", resourceCulture);
                    _bonos_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _bonos_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap cloud_16x16 {
            get {
                if (_cloud_16x16 == null) {
                    object obj = ResourceManager.GetObject("cloud_16x16", resourceCulture);
                    _cloud_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _cloud_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap imagen {
            get {
                if (_imagen == null) {
                    object obj = ResourceManager.GetObject("imagen", resourceCulture);
                    _imagen = ((System.Drawing.Bitmap)(obj));
                }
                return _imagen;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap depuracion_16x16 {
            get {
                if (_depuracion_16x16 == null) {
                    object obj = ResourceManager.GetObject("depuracion_16x16", resourceCulture);
                    _depuracion_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _depuracion_16x16;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap blanco {
            get {
                if (_blanco == null) {
                    object obj = ResourceManager.GetObject("blanco", resourceCulture);
                    _blanco = ((System.Drawing.Bitmap)(obj));
                }
                return _blanco;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Bitmap Tiempo_24x24__hour__glass_ {
            get {
                if (_Tiempo_24x24__hour__glass_ == null) {
                    object obj = ResourceManager.GetObject("Tiempo_24x24__hour__glass_", resourceCulture);
                    _Tiempo_24x24__hour__glass_ = ((System.Drawing.Bitmap)(obj));
                }
                return _Tiempo_24x24__hour__glass_;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Icon ico_adjuntos {
            get {
                if (_ico_adjuntos == null) {
                    object obj = ResourceManager.GetObject("ico_adjuntos", resourceCulture);
                    _ico_adjuntos = ((System.Drawing.Icon)(obj));
                }
                return _ico_adjuntos;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Icon ico_agenda {
            get {
                if (_ico_agenda == null) {
                    object obj = ResourceManager.GetObject("ico_agenda", resourceCulture);
                    _ico_agenda = ((System.Drawing.Icon)(obj));
                }
                return _ico_agenda;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Icon ico_clientes {
            get {
                if (_ico_clientes == null) {
                    object obj = ResourceManager.GetObject("ico_clientes", resourceCulture);
                    _ico_clientes = ((System.Drawing.Icon)(obj));
                }
                return _ico_clientes;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Runtime")]
        public static System.Drawing.Icon ico_comisiones {
            get {
                if (_ico_comisiones == null) {
                    object obj = ResourceManager.GetObject("ico_comisiones", resourceCulture);
                    _ico_comisiones = ((System.Drawing.Icon)(obj));
                }
                return _ico_comisiones;
            }
        }
    }
}
