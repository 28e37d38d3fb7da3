namespace Comun.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public static partial class Resources {
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_rejilla_historial {
            get {
                if (_vista_rejilla_historial == null) {
                    object obj = ResourceManager.GetObject("vista_rejilla_historial", resourceCulture);
                    _vista_rejilla_historial = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_rejilla_historial;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ico_zip {
            get {
                if (_ico_zip == null) {
                    object obj = ResourceManager.GetObject("ico_zip", resourceCulture);
                    _ico_zip = ((System.Drawing.Bitmap)(obj));
                }
                return _ico_zip;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap enviar_diario {
            get {
                if (_enviar_diario == null) {
                    object obj = ResourceManager.GetObject("enviar_diario", resourceCulture);
                    _enviar_diario = ((System.Drawing.Bitmap)(obj));
                }
                return _enviar_diario;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap traspasar {
            get {
                if (_traspasar == null) {
                    object obj = ResourceManager.GetObject("traspasar", resourceCulture);
                    _traspasar = ((System.Drawing.Bitmap)(obj));
                }
                return _traspasar;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Lexnet_AcuseRecibo {
            get {
                if (_Lexnet_AcuseRecibo == null) {
                    object obj = ResourceManager.GetObject("Lexnet_AcuseRecibo", resourceCulture);
                    _Lexnet_AcuseRecibo = ((System.Drawing.Bitmap)(obj));
                }
                return _Lexnet_AcuseRecibo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Parametrización {
            get {
                if (_Parametrización == null) {
                    object obj = ResourceManager.GetObject("Parametrización", resourceCulture);
                    _Parametrización = ((System.Drawing.Icon)(obj));
                }
                return _Parametrización;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap graficosDashboard {
            get {
                if (_graficosDashboard == null) {
                    object obj = ResourceManager.GetObject("graficosDashboard", resourceCulture);
                    _graficosDashboard = ((System.Drawing.Bitmap)(obj));
                }
                return _graficosDashboard;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_notas_historial {
            get {
                if (_vista_notas_historial == null) {
                    object obj = ResourceManager.GetObject("vista_notas_historial", resourceCulture);
                    _vista_notas_historial = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_notas_historial;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Países {
            get {
                if (_Países == null) {
                    object obj = ResourceManager.GetObject("Países", resourceCulture);
                    _Países = ((System.Drawing.Icon)(obj));
                }
                return _Países;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap obturación2Aof {
            get {
                if (_obturación2Aof == null) {
                    object obj = ResourceManager.GetObject("obturación2Aof", resourceCulture);
                    _obturación2Aof = ((System.Drawing.Bitmap)(obj));
                }
                return _obturación2Aof;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Importación {
            get {
                if (_Importación == null) {
                    object obj = ResourceManager.GetObject("Importación", resourceCulture);
                    _Importación = ((System.Drawing.Icon)(obj));
                }
                return _Importación;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Talleres {
            get {
                if (_Talleres == null) {
                    object obj = ResourceManager.GetObject("Talleres", resourceCulture);
                    _Talleres = ((System.Drawing.Icon)(obj));
                }
                return _Talleres;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap correoDoc {
            get {
                if (_correoDoc == null) {
                    object obj = ResourceManager.GetObject("correoDoc", resourceCulture);
                    _correoDoc = ((System.Drawing.Bitmap)(obj));
                }
                return _correoDoc;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Excel {
            get {
                if (_Excel == null) {
                    object obj = ResourceManager.GetObject("Excel", resourceCulture);
                    _Excel = ((System.Drawing.Bitmap)(obj));
                }
                return _Excel;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap down1 {
            get {
                if (_down1 == null) {
                    object obj = ResourceManager.GetObject("down1", resourceCulture);
                    _down1 = ((System.Drawing.Bitmap)(obj));
                }
                return _down1;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_seguimiento_realizado {
            get {
                if (_btn_seguimiento_realizado == null) {
                    object obj = ResourceManager.GetObject("btn_seguimiento_realizado", resourceCulture);
                    _btn_seguimiento_realizado = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_seguimiento_realizado;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap buscador_avanzado_on {
            get {
                if (_buscador_avanzado_on == null) {
                    object obj = ResourceManager.GetObject("buscador_avanzado_on", resourceCulture);
                    _buscador_avanzado_on = ((System.Drawing.Bitmap)(obj));
                }
                return _buscador_avanzado_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon logomn3 {
            get {
                if (_logomn3 == null) {
                    object obj = ResourceManager.GetObject("logomn3", resourceCulture);
                    _logomn3 = ((System.Drawing.Icon)(obj));
                }
                return _logomn3;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Aranceles1 {
            get {
                if (_Aranceles1 == null) {
                    object obj = ResourceManager.GetObject("Aranceles1", resourceCulture);
                    _Aranceles1 = ((System.Drawing.Bitmap)(obj));
                }
                return _Aranceles1;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap obturación1Aof {
            get {
                if (_obturación1Aof == null) {
                    object obj = ResourceManager.GetObject("obturación1Aof", resourceCulture);
                    _obturación1Aof = ((System.Drawing.Bitmap)(obj));
                }
                return _obturación1Aof;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Cerrado_digital {
            get {
                if (_Cerrado_digital == null) {
                    object obj = ResourceManager.GetObject("Cerrado_digital", resourceCulture);
                    _Cerrado_digital = ((System.Drawing.Bitmap)(obj));
                }
                return _Cerrado_digital;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap obturación3Aon {
            get {
                if (_obturación3Aon == null) {
                    object obj = ResourceManager.GetObject("obturación3Aon", resourceCulture);
                    _obturación3Aon = ((System.Drawing.Bitmap)(obj));
                }
                return _obturación3Aon;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap firma_electronica {
            get {
                if (_firma_electronica == null) {
                    object obj = ResourceManager.GetObject("firma_electronica", resourceCulture);
                    _firma_electronica = ((System.Drawing.Bitmap)(obj));
                }
                return _firma_electronica;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Contrarios {
            get {
                if (_Contrarios == null) {
                    object obj = ResourceManager.GetObject("Contrarios", resourceCulture);
                    _Contrarios = ((System.Drawing.Icon)(obj));
                }
                return _Contrarios;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opciones3 {
            get {
                if (_opciones3 == null) {
                    object obj = ResourceManager.GetObject("opciones3", resourceCulture);
                    _opciones3 = ((System.Drawing.Bitmap)(obj));
                }
                return _opciones3;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_checks_verde {
            get {
                if (_vista_checks_verde == null) {
                    object obj = ResourceManager.GetObject("vista_checks_verde", resourceCulture);
                    _vista_checks_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_checks_verde;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap delete {
            get {
                if (_delete == null) {
                    object obj = ResourceManager.GetObject("delete", resourceCulture);
                    _delete = ((System.Drawing.Bitmap)(obj));
                }
                return _delete;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap editar {
            get {
                if (_editar == null) {
                    object obj = ResourceManager.GetObject("editar", resourceCulture);
                    _editar = ((System.Drawing.Bitmap)(obj));
                }
                return _editar;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ChatNoLeido {
            get {
                if (_ChatNoLeido == null) {
                    object obj = ResourceManager.GetObject("ChatNoLeido", resourceCulture);
                    _ChatNoLeido = ((System.Drawing.Bitmap)(obj));
                }
                return _ChatNoLeido;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap notas_verde {
            get {
                if (_notas_verde == null) {
                    object obj = ResourceManager.GetObject("notas_verde", resourceCulture);
                    _notas_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _notas_verde;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap expand {
            get {
                if (_expand == null) {
                    object obj = ResourceManager.GetObject("expand", resourceCulture);
                    _expand = ((System.Drawing.Bitmap)(obj));
                }
                return _expand;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap icono_verde6 {
            get {
                if (_icono_verde6 == null) {
                    object obj = ResourceManager.GetObject("icono_verde6", resourceCulture);
                    _icono_verde6 = ((System.Drawing.Bitmap)(obj));
                }
                return _icono_verde6;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imprimir_doc {
            get {
                if (_imprimir_doc == null) {
                    object obj = ResourceManager.GetObject("imprimir_doc", resourceCulture);
                    _imprimir_doc = ((System.Drawing.Bitmap)(obj));
                }
                return _imprimir_doc;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_gantt_verde {
            get {
                if (_vista_gantt_verde == null) {
                    object obj = ResourceManager.GetObject("vista_gantt_verde", resourceCulture);
                    _vista_gantt_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_gantt_verde;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap icono_ojo_abierto_blanco {
            get {
                if (_icono_ojo_abierto_blanco == null) {
                    object obj = ResourceManager.GetObject("icono_ojo_abierto_blanco", resourceCulture);
                    _icono_ojo_abierto_blanco = ((System.Drawing.Bitmap)(obj));
                }
                return _icono_ojo_abierto_blanco;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap salir_24x24 {
            get {
                if (_salir_24x24 == null) {
                    object obj = ResourceManager.GetObject("salir_24x24", resourceCulture);
                    _salir_24x24 = ((System.Drawing.Bitmap)(obj));
                }
                return _salir_24x24;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_lateral_verde {
            get {
                if (_vista_lateral_verde == null) {
                    object obj = ResourceManager.GetObject("vista_lateral_verde", resourceCulture);
                    _vista_lateral_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_lateral_verde;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap correo_noleido {
            get {
                if (_correo_noleido == null) {
                    object obj = ResourceManager.GetObject("correo_noleido", resourceCulture);
                    _correo_noleido = ((System.Drawing.Bitmap)(obj));
                }
                return _correo_noleido;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Fichero_Libre4 {
            get {
                if (_Fichero_Libre4 == null) {
                    object obj = ResourceManager.GetObject("Fichero_Libre4", resourceCulture);
                    _Fichero_Libre4 = ((System.Drawing.Icon)(obj));
                }
                return _Fichero_Libre4;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap boton_opciones_verde {
            get {
                if (_boton_opciones_verde == null) {
                    object obj = ResourceManager.GetObject("boton_opciones_verde", resourceCulture);
                    _boton_opciones_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _boton_opciones_verde;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Odontograma1 {
            get {
                if (_Odontograma1 == null) {
                    object obj = ResourceManager.GetObject("Odontograma1", resourceCulture);
                    _Odontograma1 = ((System.Drawing.Icon)(obj));
                }
                return _Odontograma1;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_lateral_gris {
            get {
                if (_vista_lateral_gris == null) {
                    object obj = ResourceManager.GetObject("vista_lateral_gris", resourceCulture);
                    _vista_lateral_gris = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_lateral_gris;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Pagos {
            get {
                if (_Pagos == null) {
                    object obj = ResourceManager.GetObject("Pagos", resourceCulture);
                    _Pagos = ((System.Drawing.Icon)(obj));
                }
                return _Pagos;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap pendiente {
            get {
                if (_pendiente == null) {
                    object obj = ResourceManager.GetObject("pendiente", resourceCulture);
                    _pendiente = ((System.Drawing.Bitmap)(obj));
                }
                return _pendiente;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap llamar {
            get {
                if (_llamar == null) {
                    object obj = ResourceManager.GetObject("llamar", resourceCulture);
                    _llamar = ((System.Drawing.Bitmap)(obj));
                }
                return _llamar;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon CuadroMandos {
            get {
                if (_CuadroMandos == null) {
                    object obj = ResourceManager.GetObject("CuadroMandos", resourceCulture);
                    _CuadroMandos = ((System.Drawing.Icon)(obj));
                }
                return _CuadroMandos;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap modo_llamada {
            get {
                if (_modo_llamada == null) {
                    object obj = ResourceManager.GetObject("modo_llamada", resourceCulture);
                    _modo_llamada = ((System.Drawing.Bitmap)(obj));
                }
                return _modo_llamada;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Expedientes__16x16_ {
            get {
                if (_Expedientes__16x16_ == null) {
                    object obj = ResourceManager.GetObject("Expedientes__16x16_", resourceCulture);
                    _Expedientes__16x16_ = ((System.Drawing.Bitmap)(obj));
                }
                return _Expedientes__16x16_;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btnagenda {
            get {
                if (_btnagenda == null) {
                    object obj = ResourceManager.GetObject("btnagenda", resourceCulture);
                    _btnagenda = ((System.Drawing.Bitmap)(obj));
                }
                return _btnagenda;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap estrella_negra_rejilla {
            get {
                if (_estrella_negra_rejilla == null) {
                    object obj = ResourceManager.GetObject("estrella_negra_rejilla", resourceCulture);
                    _estrella_negra_rejilla = ((System.Drawing.Bitmap)(obj));
                }
                return _estrella_negra_rejilla;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap rojo {
            get {
                if (_rojo == null) {
                    object obj = ResourceManager.GetObject("rojo", resourceCulture);
                    _rojo = ((System.Drawing.Bitmap)(obj));
                }
                return _rojo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap repetir {
            get {
                if (_repetir == null) {
                    object obj = ResourceManager.GetObject("repetir", resourceCulture);
                    _repetir = ((System.Drawing.Bitmap)(obj));
                }
                return _repetir;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap busqueda_avanzada {
            get {
                if (_busqueda_avanzada == null) {
                    object obj = ResourceManager.GetObject("busqueda_avanzada", resourceCulture);
                    _busqueda_avanzada = ((System.Drawing.Bitmap)(obj));
                }
                return _busqueda_avanzada;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_notas_on {
            get {
                if (_vista_notas_on == null) {
                    object obj = ResourceManager.GetObject("vista_notas_on", resourceCulture);
                    _vista_notas_on = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_notas_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap maximizar_verde {
            get {
                if (_maximizar_verde == null) {
                    object obj = ResourceManager.GetObject("maximizar_verde", resourceCulture);
                    _maximizar_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _maximizar_verde;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Fichero_Libre2 {
            get {
                if (_Fichero_Libre2 == null) {
                    object obj = ResourceManager.GetObject("Fichero_Libre2", resourceCulture);
                    _Fichero_Libre2 = ((System.Drawing.Icon)(obj));
                }
                return _Fichero_Libre2;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap obturación2Cof {
            get {
                if (_obturación2Cof == null) {
                    object obj = ResourceManager.GetObject("obturación2Cof", resourceCulture);
                    _obturación2Cof = ((System.Drawing.Bitmap)(obj));
                }
                return _obturación2Cof;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap AltaCloud {
            get {
                if (_AltaCloud == null) {
                    object obj = ResourceManager.GetObject("AltaCloud", resourceCulture);
                    _AltaCloud = ((System.Drawing.Bitmap)(obj));
                }
                return _AltaCloud;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_rejilla_verde {
            get {
                if (_vista_rejilla_verde == null) {
                    object obj = ResourceManager.GetObject("vista_rejilla_verde", resourceCulture);
                    _vista_rejilla_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_rejilla_verde;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Importar_Doc {
            get {
                if (_Importar_Doc == null) {
                    object obj = ResourceManager.GetObject("Importar_Doc", resourceCulture);
                    _Importar_Doc = ((System.Drawing.Bitmap)(obj));
                }
                return _Importar_Doc;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap icono_casita {
            get {
                if (_icono_casita == null) {
                    object obj = ResourceManager.GetObject("icono_casita", resourceCulture);
                    _icono_casita = ((System.Drawing.Bitmap)(obj));
                }
                return _icono_casita;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap maximizar {
            get {
                if (_maximizar == null) {
                    object obj = ResourceManager.GetObject("maximizar", resourceCulture);
                    _maximizar = ((System.Drawing.Bitmap)(obj));
                }
                return _maximizar;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap nuevo {
            get {
                if (_nuevo == null) {
                    object obj = ResourceManager.GetObject("nuevo", resourceCulture);
                    _nuevo = ((System.Drawing.Bitmap)(obj));
                }
                return _nuevo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Festivos {
            get {
                if (_Festivos == null) {
                    object obj = ResourceManager.GetObject("Festivos", resourceCulture);
                    _Festivos = ((System.Drawing.Icon)(obj));
                }
                return _Festivos;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Reenviado {
            get {
                if (_Reenviado == null) {
                    object obj = ResourceManager.GetObject("Reenviado", resourceCulture);
                    _Reenviado = ((System.Drawing.Bitmap)(obj));
                }
                return _Reenviado;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Clientes_nuevo {
            get {
                if (_Clientes_nuevo == null) {
                    object obj = ResourceManager.GetObject("Clientes_nuevo", resourceCulture);
                    _Clientes_nuevo = ((System.Drawing.Icon)(obj));
                }
                return _Clientes_nuevo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap caja_imagen {
            get {
                if (_caja_imagen == null) {
                    object obj = ResourceManager.GetObject("caja_imagen", resourceCulture);
                    _caja_imagen = ((System.Drawing.Bitmap)(obj));
                }
                return _caja_imagen;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap modo_llamada_verde {
            get {
                if (_modo_llamada_verde == null) {
                    object obj = ResourceManager.GetObject("modo_llamada_verde", resourceCulture);
                    _modo_llamada_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _modo_llamada_verde;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Clock {
            get {
                if (_Clock == null) {
                    object obj = ResourceManager.GetObject("Clock", resourceCulture);
                    _Clock = ((System.Drawing.Bitmap)(obj));
                }
                return _Clock;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap obturación1Cof {
            get {
                if (_obturación1Cof == null) {
                    object obj = ResourceManager.GetObject("obturación1Cof", resourceCulture);
                    _obturación1Cof = ((System.Drawing.Bitmap)(obj));
                }
                return _obturación1Cof;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap rejilla_fw {
            get {
                if (_rejilla_fw == null) {
                    object obj = ResourceManager.GetObject("rejilla_fw", resourceCulture);
                    _rejilla_fw = ((System.Drawing.Bitmap)(obj));
                }
                return _rejilla_fw;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ChatVolver {
            get {
                if (_ChatVolver == null) {
                    object obj = ResourceManager.GetObject("ChatVolver", resourceCulture);
                    _ChatVolver = ((System.Drawing.Bitmap)(obj));
                }
                return _ChatVolver;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap PrioridadAlta {
            get {
                if (_PrioridadAlta == null) {
                    object obj = ResourceManager.GetObject("PrioridadAlta", resourceCulture);
                    _PrioridadAlta = ((System.Drawing.Bitmap)(obj));
                }
                return _PrioridadAlta;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap camara {
            get {
                if (_camara == null) {
                    object obj = ResourceManager.GetObject("camara", resourceCulture);
                    _camara = ((System.Drawing.Bitmap)(obj));
                }
                return _camara;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap mail {
            get {
                if (_mail == null) {
                    object obj = ResourceManager.GetObject("mail", resourceCulture);
                    _mail = ((System.Drawing.Bitmap)(obj));
                }
                return _mail;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap estrella_verde {
            get {
                if (_estrella_verde == null) {
                    object obj = ResourceManager.GetObject("estrella_verde", resourceCulture);
                    _estrella_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _estrella_verde;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ico_doc {
            get {
                if (_ico_doc == null) {
                    object obj = ResourceManager.GetObject("ico_doc", resourceCulture);
                    _ico_doc = ((System.Drawing.Bitmap)(obj));
                }
                return _ico_doc;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_doc {
            get {
                if (_btn_doc == null) {
                    object obj = ResourceManager.GetObject("btn_doc", resourceCulture);
                    _btn_doc = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_doc;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_web_verde2 {
            get {
                if (_vista_web_verde2 == null) {
                    object obj = ResourceManager.GetObject("vista_web_verde2", resourceCulture);
                    _vista_web_verde2 = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_web_verde2;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap camaraconfondo {
            get {
                if (_camaraconfondo == null) {
                    object obj = ResourceManager.GetObject("camaraconfondo", resourceCulture);
                    _camaraconfondo = ((System.Drawing.Bitmap)(obj));
                }
                return _camaraconfondo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Altas_24x24 {
            get {
                if (_Altas_24x24 == null) {
                    object obj = ResourceManager.GetObject("Altas_24x24", resourceCulture);
                    _Altas_24x24 = ((System.Drawing.Bitmap)(obj));
                }
                return _Altas_24x24;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon lopd {
            get {
                if (_lopd == null) {
                    object obj = ResourceManager.GetObject("lopd", resourceCulture);
                    _lopd = ((System.Drawing.Icon)(obj));
                }
                return _lopd;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Bajas_24x24 {
            get {
                if (_Bajas_24x24 == null) {
                    object obj = ResourceManager.GetObject("Bajas_24x24", resourceCulture);
                    _Bajas_24x24 = ((System.Drawing.Bitmap)(obj));
                }
                return _Bajas_24x24;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap obturación3Bof {
            get {
                if (_obturación3Bof == null) {
                    object obj = ResourceManager.GetObject("obturación3Bof", resourceCulture);
                    _obturación3Bof = ((System.Drawing.Bitmap)(obj));
                }
                return _obturación3Bof;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap collapse {
            get {
                if (_collapse == null) {
                    object obj = ResourceManager.GetObject("collapse", resourceCulture);
                    _collapse = ((System.Drawing.Bitmap)(obj));
                }
                return _collapse;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap conversacion_Respondido {
            get {
                if (_conversacion_Respondido == null) {
                    object obj = ResourceManager.GetObject("conversacion_Respondido", resourceCulture);
                    _conversacion_Respondido = ((System.Drawing.Bitmap)(obj));
                }
                return _conversacion_Respondido;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap amarillo {
            get {
                if (_amarillo == null) {
                    object obj = ResourceManager.GetObject("amarillo", resourceCulture);
                    _amarillo = ((System.Drawing.Bitmap)(obj));
                }
                return _amarillo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Info {
            get {
                if (_Info == null) {
                    object obj = ResourceManager.GetObject("Info", resourceCulture);
                    _Info = ((System.Drawing.Bitmap)(obj));
                }
                return _Info;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap adjuntos_verde {
            get {
                if (_adjuntos_verde == null) {
                    object obj = ResourceManager.GetObject("adjuntos_verde", resourceCulture);
                    _adjuntos_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _adjuntos_verde;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap correo {
            get {
                if (_correo == null) {
                    object obj = ResourceManager.GetObject("correo", resourceCulture);
                    _correo = ((System.Drawing.Bitmap)(obj));
                }
                return _correo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap estrella_blanca {
            get {
                if (_estrella_blanca == null) {
                    object obj = ResourceManager.GetObject("estrella_blanca", resourceCulture);
                    _estrella_blanca = ((System.Drawing.Bitmap)(obj));
                }
                return _estrella_blanca;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap desgloseDashboard {
            get {
                if (_desgloseDashboard == null) {
                    object obj = ResourceManager.GetObject("desgloseDashboard", resourceCulture);
                    _desgloseDashboard = ((System.Drawing.Bitmap)(obj));
                }
                return _desgloseDashboard;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap conversacion {
            get {
                if (_conversacion == null) {
                    object obj = ResourceManager.GetObject("conversacion", resourceCulture);
                    _conversacion = ((System.Drawing.Bitmap)(obj));
                }
                return _conversacion;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap boton_cobrar {
            get {
                if (_boton_cobrar == null) {
                    object obj = ResourceManager.GetObject("boton_cobrar", resourceCulture);
                    _boton_cobrar = ((System.Drawing.Bitmap)(obj));
                }
                return _boton_cobrar;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap indicadoresDashboard {
            get {
                if (_indicadoresDashboard == null) {
                    object obj = ResourceManager.GetObject("indicadoresDashboard", resourceCulture);
                    _indicadoresDashboard = ((System.Drawing.Bitmap)(obj));
                }
                return _indicadoresDashboard;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap links {
            get {
                if (_links == null) {
                    object obj = ResourceManager.GetObject("links", resourceCulture);
                    _links = ((System.Drawing.Bitmap)(obj));
                }
                return _links;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_opciones {
            get {
                if (_btn_opciones == null) {
                    object obj = ResourceManager.GetObject("btn_opciones", resourceCulture);
                    _btn_opciones = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_opciones;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sms2 {
            get {
                if (_sms2 == null) {
                    object obj = ResourceManager.GetObject("sms2", resourceCulture);
                    _sms2 = ((System.Drawing.Bitmap)(obj));
                }
                return _sms2;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap reloj_of {
            get {
                if (_reloj_of == null) {
                    object obj = ResourceManager.GetObject("reloj-of", resourceCulture);
                    _reloj_of = ((System.Drawing.Bitmap)(obj));
                }
                return _reloj_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap link_archivo {
            get {
                if (_link_archivo == null) {
                    object obj = ResourceManager.GetObject("link-archivo", resourceCulture);
                    _link_archivo = ((System.Drawing.Bitmap)(obj));
                }
                return _link_archivo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap usuarios_agenda {
            get {
                if (_usuarios_agenda == null) {
                    object obj = ResourceManager.GetObject("usuarios_agenda", resourceCulture);
                    _usuarios_agenda = ((System.Drawing.Bitmap)(obj));
                }
                return _usuarios_agenda;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Plantillas {
            get {
                if (_Plantillas == null) {
                    object obj = ResourceManager.GetObject("Plantillas", resourceCulture);
                    _Plantillas = ((System.Drawing.Icon)(obj));
                }
                return _Plantillas;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap up1 {
            get {
                if (_up1 == null) {
                    object obj = ResourceManager.GetObject("up1", resourceCulture);
                    _up1 = ((System.Drawing.Bitmap)(obj));
                }
                return _up1;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Doc_Manager {
            get {
                if (_Doc_Manager == null) {
                    object obj = ResourceManager.GetObject("Doc_Manager", resourceCulture);
                    _Doc_Manager = ((System.Drawing.Icon)(obj));
                }
                return _Doc_Manager;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap icono_obturación_unsellectalll {
            get {
                if (_icono_obturación_unsellectalll == null) {
                    object obj = ResourceManager.GetObject("icono_obturación_unsellectalll", resourceCulture);
                    _icono_obturación_unsellectalll = ((System.Drawing.Bitmap)(obj));
                }
                return _icono_obturación_unsellectalll;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Cobros {
            get {
                if (_Cobros == null) {
                    object obj = ResourceManager.GetObject("Cobros", resourceCulture);
                    _Cobros = ((System.Drawing.Icon)(obj));
                }
                return _Cobros;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_rejilla_pestañas {
            get {
                if (_vista_rejilla_pestañas == null) {
                    object obj = ResourceManager.GetObject("vista_rejilla_pestañas", resourceCulture);
                    _vista_rejilla_pestañas = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_rejilla_pestañas;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Juzgados {
            get {
                if (_Juzgados == null) {
                    object obj = ResourceManager.GetObject("Juzgados", resourceCulture);
                    _Juzgados = ((System.Drawing.Icon)(obj));
                }
                return _Juzgados;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap buscar2 {
            get {
                if (_buscar2 == null) {
                    object obj = ResourceManager.GetObject("buscar2", resourceCulture);
                    _buscar2 = ((System.Drawing.Bitmap)(obj));
                }
                return _buscar2;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap icono_notas_verdeplano {
            get {
                if (_icono_notas_verdeplano == null) {
                    object obj = ResourceManager.GetObject("icono_notas_verdeplano", resourceCulture);
                    _icono_notas_verdeplano = ((System.Drawing.Bitmap)(obj));
                }
                return _icono_notas_verdeplano;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Realizada {
            get {
                if (_Realizada == null) {
                    object obj = ResourceManager.GetObject("Realizada", resourceCulture);
                    _Realizada = ((System.Drawing.Bitmap)(obj));
                }
                return _Realizada;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Subir {
            get {
                if (_Subir == null) {
                    object obj = ResourceManager.GetObject("Subir", resourceCulture);
                    _Subir = ((System.Drawing.Bitmap)(obj));
                }
                return _Subir;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Fax {
            get {
                if (_Fax == null) {
                    object obj = ResourceManager.GetObject("Fax", resourceCulture);
                    _Fax = ((System.Drawing.Icon)(obj));
                }
                return _Fax;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Buscar_documentos {
            get {
                if (_Buscar_documentos == null) {
                    object obj = ResourceManager.GetObject("Buscar_documentos", resourceCulture);
                    _Buscar_documentos = ((System.Drawing.Bitmap)(obj));
                }
                return _Buscar_documentos;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap flecha_abajo {
            get {
                if (_flecha_abajo == null) {
                    object obj = ResourceManager.GetObject("flecha abajo", resourceCulture);
                    _flecha_abajo = ((System.Drawing.Bitmap)(obj));
                }
                return _flecha_abajo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap escaner {
            get {
                if (_escaner == null) {
                    object obj = ResourceManager.GetObject("escaner", resourceCulture);
                    _escaner = ((System.Drawing.Bitmap)(obj));
                }
                return _escaner;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Calificaciones {
            get {
                if (_Calificaciones == null) {
                    object obj = ResourceManager.GetObject("Calificaciones", resourceCulture);
                    _Calificaciones = ((System.Drawing.Icon)(obj));
                }
                return _Calificaciones;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap opciones {
            get {
                if (_opciones == null) {
                    object obj = ResourceManager.GetObject("opciones", resourceCulture);
                    _opciones = ((System.Drawing.Bitmap)(obj));
                }
                return _opciones;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_seguimiento_amarillo {
            get {
                if (_btn_seguimiento_amarillo == null) {
                    object obj = ResourceManager.GetObject("btn_seguimiento_amarillo", resourceCulture);
                    _btn_seguimiento_amarillo = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_seguimiento_amarillo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap gestionmatricula {
            get {
                if (_gestionmatricula == null) {
                    object obj = ResourceManager.GetObject("gestionmatricula", resourceCulture);
                    _gestionmatricula = ((System.Drawing.Bitmap)(obj));
                }
                return _gestionmatricula;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArancelesEuro {
            get {
                if (_ArancelesEuro == null) {
                    object obj = ResourceManager.GetObject("ArancelesEuro", resourceCulture);
                    _ArancelesEuro = ((System.Drawing.Bitmap)(obj));
                }
                return _ArancelesEuro;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_links {
            get {
                if (_btn_links == null) {
                    object obj = ResourceManager.GetObject("btn_links", resourceCulture);
                    _btn_links = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_links;
            }
        }
        
        /// <summary>
        ///   Busca un recurso localizado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap filtrocolor_sincolor {
            get {
                if (_filtrocolor_sincolor == null) {
                    object obj = ResourceManager.GetObject("filtrocolor_sincolor", resourceCulture);
                    _filtrocolor_sincolor = ((System.Drawing.Bitmap)(obj));
                }
                return _filtrocolor_sincolor;
            }
        }
    }
}
