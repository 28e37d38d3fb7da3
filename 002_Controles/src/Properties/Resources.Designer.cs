namespace Controles.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Resources", "1.0.0.0")]
    public static class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        private static System.Drawing.Bitmap _anclarizq;
        private static System.Drawing.Bitmap _seleccion_on;
        private static System.Drawing.Bitmap _flipon;
        private static System.Drawing.Bitmap _Negrita_16x16;
        private static System.Drawing.Bitmap _color_fondo;
        private static System.Drawing.Bitmap _subrallado_on;
        private static System.Drawing.Bitmap _zoomout;
        private static System.Drawing.Bitmap _Rotar_izquierda;
        private static System.Drawing.Bitmap _contrasteout;
        private static System.Drawing.Bitmap _Italica_on;
        private static System.Drawing.Bitmap _maximizar_on;
        private static System.Drawing.Bitmap _Centrado;
        private static System.Drawing.Bitmap _atras;
        private static System.Drawing.Bitmap _cajatexto_of;
        private static System.Drawing.Bitmap _rotateon;
        private static System.Drawing.Bitmap _align_left_on;
        private static System.Drawing.Bitmap _grises;
        private static System.Drawing.Bitmap _saturaciónout;
        private static System.Drawing.Bitmap _guardarcomo_of;
        private static System.Drawing.Bitmap _nuevo;
        private static System.Drawing.Bitmap _Rotar_derecha;
        private static System.Drawing.Bitmap _zoom_on;
        private static System.Drawing.Bitmap _flipof;
        private static System.Drawing.Bitmap _zoomin;
        private static System.Drawing.Bitmap _Derecha;
        private static System.Drawing.Bitmap _Cursiva_16x16;
        private static System.Drawing.Bitmap _adelante_on;
        private static System.Drawing.Bitmap _Ampliar_Sangría_16x16__arrow_right_2_;
        private static System.Drawing.Bitmap _expand;
        private static System.Drawing.Bitmap _todo_izquierda;
        private static System.Drawing.Bitmap _barra_zoom_in_of;
        private static System.Drawing.Bitmap _Lista;
        private static System.Drawing.Bitmap _rotateof;
        private static System.Drawing.Bitmap _left2;
        private static System.Drawing.Bitmap _undo_on;
        private static System.Drawing.Bitmap _edicionCampoRejilla;
        private static System.Drawing.Bitmap _flecha_derecha;
        private static System.Drawing.Bitmap _align_center_on;
        private static System.Drawing.Bitmap _Voltear_horizontal;
        private static System.Drawing.Bitmap _flecha_abajo;
        private static System.Drawing.Bitmap _right3;
        private static System.Drawing.Bitmap _pegar_of;
        private static System.Drawing.Bitmap _Clip_16x16;
        private static System.Drawing.Bitmap _copiar_on;
        private static System.Drawing.Bitmap _Reducir_Sangría_16x16__arrow_left_2_;
        private static System.Drawing.Bitmap _align_center_of;
        private static System.Drawing.Bitmap _Negrita_on;
        private static System.Drawing.Bitmap _barra_zoom_out_on;
        private static System.Drawing.Bitmap _cajaimg_on;
        private static System.Drawing.Bitmap _align_justify_on;
        private static System.Drawing.Bitmap _guardarcomo_on;
        private static System.Drawing.Bitmap _redo_on;
        private static System.Drawing.Bitmap _up1;
        private static System.Drawing.Bitmap _Fuente_16x16__fonts_;
        private static System.Drawing.Bitmap _cajatexto_on;
        private static System.Drawing.Bitmap _nuevo_grisclaro;
        private static System.Drawing.Bitmap _down1;
        private static System.Drawing.Bitmap _barra_zoom_in_on;
        private static System.Drawing.Bitmap _maximizar_of;
        private static System.Drawing.Bitmap _estrella_on;
        private static System.Drawing.Bitmap _undo_of;
        private static System.Drawing.Bitmap _Copiar_16x16__copy_;
        private static System.Drawing.Bitmap _Italica_of;
        private static System.Drawing.Bitmap _saturaciónin;
        private static System.Drawing.Bitmap _redo_of;
        private static System.Drawing.Bitmap _mover_abajo;
        private static System.Drawing.Bitmap _brilloin;
        private static System.Drawing.Bitmap _anclar;
        private static System.Drawing.Bitmap _atras_on;
        private static System.Drawing.Bitmap _boton_aceptar_24x24;
        private static System.Drawing.Bitmap _collapse;
        private static System.Drawing.Bitmap _cropof;
        private static System.Drawing.Bitmap _Izquierda;
        private static System.Drawing.Bitmap _align_justify_of;
        private static System.Drawing.Bitmap _guardar_on;
        private static System.Drawing.Bitmap _cajaimg_des;
        private static System.Drawing.Bitmap _Voltear_vertical;
        private static System.Drawing.Bitmap _align_left_of;
        private static System.Drawing.Bitmap _adelante_of;
        private static System.Drawing.Bitmap _mover_derecha;
        private static System.Drawing.Bitmap _gammout;
        private static System.Drawing.Bitmap _icono_color_fuente;
        private static System.Drawing.Bitmap _Salir_24x24;
        private static System.Drawing.Bitmap _align_right_on;
        private static System.Drawing.Bitmap _Correo;
        private static System.Drawing.Bitmap _nuevo_2;
        private static System.Drawing.Bitmap _Tachado_16x16;
        private static System.Drawing.Bitmap _zoom_of;
        private static System.Drawing.Bitmap _todo_derecha;
        private static System.Drawing.Bitmap _mover_arriba;
        private static System.Drawing.Bitmap _pegar_on;
        private static System.Drawing.Bitmap _Cortar_16x16__Cut_1_Green_;
        private static System.Drawing.Bitmap _seleccion_of;
        private static System.Drawing.Bitmap _align_right_of;
        private static System.Drawing.Bitmap _brilloout;
        private static System.Drawing.Bitmap _estrella_of;
        private static System.Drawing.Bitmap _gammin;
        private static System.Drawing.Bitmap _Negrita_of;
        private static System.Drawing.Bitmap _cropon;
        private static System.Drawing.Bitmap _contrastein;
        private static System.Drawing.Bitmap _Subrayado_16x16;
        private static System.Drawing.Bitmap _negativo;
        private static System.Drawing.Bitmap _subrallado_of;
        private static System.Drawing.Bitmap _Ver_Imagen_16x16__photograph_1_;
        private static System.Drawing.Bitmap _cajaimg_of;
        private static System.Drawing.Bitmap _mover_izquierda;
        private static System.Drawing.Bitmap _sepia;
        private static System.Drawing.Bitmap _barra_zoom_out_of;
        private static System.Drawing.Bitmap _cajatexto_des;
        private static System.Drawing.Bitmap _copiar_of;
        private static System.Drawing.Bitmap _copiarformato;
        private static System.Drawing.Bitmap _guardar_of;
        private static System.Drawing.Bitmap _Exclamación;
        private static System.Drawing.Bitmap _Pegar_16x16__paste_;
        private static System.Drawing.Bitmap _todo_abajo;
        private static System.Drawing.Bitmap _todo_arriba;
        private static System.Drawing.Bitmap _editarNotas;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Controles.Properties.Resources", typeof(Resources).Assembly);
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
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap anclarizq {
            get {
                if (_anclarizq == null) {
                    object obj = ResourceManager.GetObject("anclarizq", resourceCulture);
                    _anclarizq = ((System.Drawing.Bitmap)(obj));
                }
                return _anclarizq;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap seleccion_on {
            get {
                if (_seleccion_on == null) {
                    object obj = ResourceManager.GetObject("seleccion_on", resourceCulture);
                    _seleccion_on = ((System.Drawing.Bitmap)(obj));
                }
                return _seleccion_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap flipon {
            get {
                if (_flipon == null) {
                    object obj = ResourceManager.GetObject("flipon", resourceCulture);
                    _flipon = ((System.Drawing.Bitmap)(obj));
                }
                return _flipon;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Negrita_16x16 {
            get {
                if (_Negrita_16x16 == null) {
                    object obj = ResourceManager.GetObject("Negrita_16x16", resourceCulture);
                    _Negrita_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _Negrita_16x16;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap color_fondo {
            get {
                if (_color_fondo == null) {
                    object obj = ResourceManager.GetObject("color-fondo", resourceCulture);
                    _color_fondo = ((System.Drawing.Bitmap)(obj));
                }
                return _color_fondo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap subrallado_on {
            get {
                if (_subrallado_on == null) {
                    object obj = ResourceManager.GetObject("subrallado_on", resourceCulture);
                    _subrallado_on = ((System.Drawing.Bitmap)(obj));
                }
                return _subrallado_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap zoomout {
            get {
                if (_zoomout == null) {
                    object obj = ResourceManager.GetObject("zoomout", resourceCulture);
                    _zoomout = ((System.Drawing.Bitmap)(obj));
                }
                return _zoomout;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Rotar_izquierda {
            get {
                if (_Rotar_izquierda == null) {
                    object obj = ResourceManager.GetObject("Rotar_izquierda", resourceCulture);
                    _Rotar_izquierda = ((System.Drawing.Bitmap)(obj));
                }
                return _Rotar_izquierda;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap contrasteout {
            get {
                if (_contrasteout == null) {
                    object obj = ResourceManager.GetObject("contrasteout", resourceCulture);
                    _contrasteout = ((System.Drawing.Bitmap)(obj));
                }
                return _contrasteout;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Italica_on {
            get {
                if (_Italica_on == null) {
                    object obj = ResourceManager.GetObject("Italica_on", resourceCulture);
                    _Italica_on = ((System.Drawing.Bitmap)(obj));
                }
                return _Italica_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap maximizar_on {
            get {
                if (_maximizar_on == null) {
                    object obj = ResourceManager.GetObject("maximizar_on", resourceCulture);
                    _maximizar_on = ((System.Drawing.Bitmap)(obj));
                }
                return _maximizar_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Centrado {
            get {
                if (_Centrado == null) {
                    object obj = ResourceManager.GetObject("Centrado", resourceCulture);
                    _Centrado = ((System.Drawing.Bitmap)(obj));
                }
                return _Centrado;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap atras {
            get {
                if (_atras == null) {
                    object obj = ResourceManager.GetObject("atras", resourceCulture);
                    _atras = ((System.Drawing.Bitmap)(obj));
                }
                return _atras;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap cajatexto_of {
            get {
                if (_cajatexto_of == null) {
                    object obj = ResourceManager.GetObject("cajatexto_of", resourceCulture);
                    _cajatexto_of = ((System.Drawing.Bitmap)(obj));
                }
                return _cajatexto_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap rotateon {
            get {
                if (_rotateon == null) {
                    object obj = ResourceManager.GetObject("rotateon", resourceCulture);
                    _rotateon = ((System.Drawing.Bitmap)(obj));
                }
                return _rotateon;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap align_left_on {
            get {
                if (_align_left_on == null) {
                    object obj = ResourceManager.GetObject("align_left_on", resourceCulture);
                    _align_left_on = ((System.Drawing.Bitmap)(obj));
                }
                return _align_left_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap grises {
            get {
                if (_grises == null) {
                    object obj = ResourceManager.GetObject("grises", resourceCulture);
                    _grises = ((System.Drawing.Bitmap)(obj));
                }
                return _grises;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap saturaciónout {
            get {
                if (_saturaciónout == null) {
                    object obj = ResourceManager.GetObject("saturaciónout", resourceCulture);
                    _saturaciónout = ((System.Drawing.Bitmap)(obj));
                }
                return _saturaciónout;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap guardarcomo_of {
            get {
                if (_guardarcomo_of == null) {
                    object obj = ResourceManager.GetObject("guardarcomo_of", resourceCulture);
                    _guardarcomo_of = ((System.Drawing.Bitmap)(obj));
                }
                return _guardarcomo_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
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
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Rotar_derecha {
            get {
                if (_Rotar_derecha == null) {
                    object obj = ResourceManager.GetObject("Rotar_derecha", resourceCulture);
                    _Rotar_derecha = ((System.Drawing.Bitmap)(obj));
                }
                return _Rotar_derecha;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap zoom_on {
            get {
                if (_zoom_on == null) {
                    object obj = ResourceManager.GetObject("zoom_on", resourceCulture);
                    _zoom_on = ((System.Drawing.Bitmap)(obj));
                }
                return _zoom_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap flipof {
            get {
                if (_flipof == null) {
                    object obj = ResourceManager.GetObject("flipof", resourceCulture);
                    _flipof = ((System.Drawing.Bitmap)(obj));
                }
                return _flipof;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap zoomin {
            get {
                if (_zoomin == null) {
                    object obj = ResourceManager.GetObject("zoomin", resourceCulture);
                    _zoomin = ((System.Drawing.Bitmap)(obj));
                }
                return _zoomin;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Derecha {
            get {
                if (_Derecha == null) {
                    object obj = ResourceManager.GetObject("Derecha", resourceCulture);
                    _Derecha = ((System.Drawing.Bitmap)(obj));
                }
                return _Derecha;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Cursiva_16x16 {
            get {
                if (_Cursiva_16x16 == null) {
                    object obj = ResourceManager.GetObject("Cursiva_16x16", resourceCulture);
                    _Cursiva_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _Cursiva_16x16;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap adelante_on {
            get {
                if (_adelante_on == null) {
                    object obj = ResourceManager.GetObject("adelante_on", resourceCulture);
                    _adelante_on = ((System.Drawing.Bitmap)(obj));
                }
                return _adelante_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Ampliar_Sangría_16x16__arrow_right_2_ {
            get {
                if (_Ampliar_Sangría_16x16__arrow_right_2_ == null) {
                    object obj = ResourceManager.GetObject("Ampliar Sangría 16x16 (arrow right 2)", resourceCulture);
                    _Ampliar_Sangría_16x16__arrow_right_2_ = ((System.Drawing.Bitmap)(obj));
                }
                return _Ampliar_Sangría_16x16__arrow_right_2_;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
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
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap todo_izquierda {
            get {
                if (_todo_izquierda == null) {
                    object obj = ResourceManager.GetObject("todo_izquierda", resourceCulture);
                    _todo_izquierda = ((System.Drawing.Bitmap)(obj));
                }
                return _todo_izquierda;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap barra_zoom_in_of {
            get {
                if (_barra_zoom_in_of == null) {
                    object obj = ResourceManager.GetObject("barra_zoom_in_of", resourceCulture);
                    _barra_zoom_in_of = ((System.Drawing.Bitmap)(obj));
                }
                return _barra_zoom_in_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Lista {
            get {
                if (_Lista == null) {
                    object obj = ResourceManager.GetObject("Lista", resourceCulture);
                    _Lista = ((System.Drawing.Bitmap)(obj));
                }
                return _Lista;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap rotateof {
            get {
                if (_rotateof == null) {
                    object obj = ResourceManager.GetObject("rotateof", resourceCulture);
                    _rotateof = ((System.Drawing.Bitmap)(obj));
                }
                return _rotateof;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap left2 {
            get {
                if (_left2 == null) {
                    object obj = ResourceManager.GetObject("left2", resourceCulture);
                    _left2 = ((System.Drawing.Bitmap)(obj));
                }
                return _left2;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap undo_on {
            get {
                if (_undo_on == null) {
                    object obj = ResourceManager.GetObject("undo_on", resourceCulture);
                    _undo_on = ((System.Drawing.Bitmap)(obj));
                }
                return _undo_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap edicionCampoRejilla {
            get {
                if (_edicionCampoRejilla == null) {
                    object obj = ResourceManager.GetObject("edicionCampoRejilla", resourceCulture);
                    _edicionCampoRejilla = ((System.Drawing.Bitmap)(obj));
                }
                return _edicionCampoRejilla;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap flecha_derecha {
            get {
                if (_flecha_derecha == null) {
                    object obj = ResourceManager.GetObject("flecha_derecha", resourceCulture);
                    _flecha_derecha = ((System.Drawing.Bitmap)(obj));
                }
                return _flecha_derecha;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap align_center_on {
            get {
                if (_align_center_on == null) {
                    object obj = ResourceManager.GetObject("align_center_on", resourceCulture);
                    _align_center_on = ((System.Drawing.Bitmap)(obj));
                }
                return _align_center_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Voltear_horizontal {
            get {
                if (_Voltear_horizontal == null) {
                    object obj = ResourceManager.GetObject("Voltear_horizontal", resourceCulture);
                    _Voltear_horizontal = ((System.Drawing.Bitmap)(obj));
                }
                return _Voltear_horizontal;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap flecha_abajo {
            get {
                if (_flecha_abajo == null) {
                    object obj = ResourceManager.GetObject("flecha_abajo", resourceCulture);
                    _flecha_abajo = ((System.Drawing.Bitmap)(obj));
                }
                return _flecha_abajo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap right3 {
            get {
                if (_right3 == null) {
                    object obj = ResourceManager.GetObject("right3", resourceCulture);
                    _right3 = ((System.Drawing.Bitmap)(obj));
                }
                return _right3;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap pegar_of {
            get {
                if (_pegar_of == null) {
                    object obj = ResourceManager.GetObject("pegar_of", resourceCulture);
                    _pegar_of = ((System.Drawing.Bitmap)(obj));
                }
                return _pegar_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Clip_16x16 {
            get {
                if (_Clip_16x16 == null) {
                    object obj = ResourceManager.GetObject("Clip 16x16", resourceCulture);
                    _Clip_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _Clip_16x16;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap copiar_on {
            get {
                if (_copiar_on == null) {
                    object obj = ResourceManager.GetObject("copiar_on", resourceCulture);
                    _copiar_on = ((System.Drawing.Bitmap)(obj));
                }
                return _copiar_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Reducir_Sangría_16x16__arrow_left_2_ {
            get {
                if (_Reducir_Sangría_16x16__arrow_left_2_ == null) {
                    object obj = ResourceManager.GetObject("Reducir Sangría 16x16 (arrow left 2)", resourceCulture);
                    _Reducir_Sangría_16x16__arrow_left_2_ = ((System.Drawing.Bitmap)(obj));
                }
                return _Reducir_Sangría_16x16__arrow_left_2_;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap align_center_of {
            get {
                if (_align_center_of == null) {
                    object obj = ResourceManager.GetObject("align_center_of", resourceCulture);
                    _align_center_of = ((System.Drawing.Bitmap)(obj));
                }
                return _align_center_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Negrita_on {
            get {
                if (_Negrita_on == null) {
                    object obj = ResourceManager.GetObject("Negrita_on", resourceCulture);
                    _Negrita_on = ((System.Drawing.Bitmap)(obj));
                }
                return _Negrita_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap barra_zoom_out_on {
            get {
                if (_barra_zoom_out_on == null) {
                    object obj = ResourceManager.GetObject("barra_zoom_out_on", resourceCulture);
                    _barra_zoom_out_on = ((System.Drawing.Bitmap)(obj));
                }
                return _barra_zoom_out_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap cajaimg_on {
            get {
                if (_cajaimg_on == null) {
                    object obj = ResourceManager.GetObject("cajaimg_on", resourceCulture);
                    _cajaimg_on = ((System.Drawing.Bitmap)(obj));
                }
                return _cajaimg_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap align_justify_on {
            get {
                if (_align_justify_on == null) {
                    object obj = ResourceManager.GetObject("align_justify_on", resourceCulture);
                    _align_justify_on = ((System.Drawing.Bitmap)(obj));
                }
                return _align_justify_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap guardarcomo_on {
            get {
                if (_guardarcomo_on == null) {
                    object obj = ResourceManager.GetObject("guardarcomo_on", resourceCulture);
                    _guardarcomo_on = ((System.Drawing.Bitmap)(obj));
                }
                return _guardarcomo_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap redo_on {
            get {
                if (_redo_on == null) {
                    object obj = ResourceManager.GetObject("redo_on", resourceCulture);
                    _redo_on = ((System.Drawing.Bitmap)(obj));
                }
                return _redo_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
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
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Fuente_16x16__fonts_ {
            get {
                if (_Fuente_16x16__fonts_ == null) {
                    object obj = ResourceManager.GetObject("Fuente_16x16__fonts_", resourceCulture);
                    _Fuente_16x16__fonts_ = ((System.Drawing.Bitmap)(obj));
                }
                return _Fuente_16x16__fonts_;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap cajatexto_on {
            get {
                if (_cajatexto_on == null) {
                    object obj = ResourceManager.GetObject("cajatexto_on", resourceCulture);
                    _cajatexto_on = ((System.Drawing.Bitmap)(obj));
                }
                return _cajatexto_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap nuevo_grisclaro {
            get {
                if (_nuevo_grisclaro == null) {
                    object obj = ResourceManager.GetObject("nuevo_grisclaro", resourceCulture);
                    _nuevo_grisclaro = ((System.Drawing.Bitmap)(obj));
                }
                return _nuevo_grisclaro;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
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
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap barra_zoom_in_on {
            get {
                if (_barra_zoom_in_on == null) {
                    object obj = ResourceManager.GetObject("barra_zoom_in_on", resourceCulture);
                    _barra_zoom_in_on = ((System.Drawing.Bitmap)(obj));
                }
                return _barra_zoom_in_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap maximizar_of {
            get {
                if (_maximizar_of == null) {
                    object obj = ResourceManager.GetObject("maximizar_of", resourceCulture);
                    _maximizar_of = ((System.Drawing.Bitmap)(obj));
                }
                return _maximizar_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap estrella_on {
            get {
                if (_estrella_on == null) {
                    object obj = ResourceManager.GetObject("estrella_on", resourceCulture);
                    _estrella_on = ((System.Drawing.Bitmap)(obj));
                }
                return _estrella_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap undo_of {
            get {
                if (_undo_of == null) {
                    object obj = ResourceManager.GetObject("undo_of", resourceCulture);
                    _undo_of = ((System.Drawing.Bitmap)(obj));
                }
                return _undo_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Copiar_16x16__copy_ {
            get {
                if (_Copiar_16x16__copy_ == null) {
                    object obj = ResourceManager.GetObject("Copiar_16x16__copy_", resourceCulture);
                    _Copiar_16x16__copy_ = ((System.Drawing.Bitmap)(obj));
                }
                return _Copiar_16x16__copy_;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Italica_of {
            get {
                if (_Italica_of == null) {
                    object obj = ResourceManager.GetObject("Italica_of", resourceCulture);
                    _Italica_of = ((System.Drawing.Bitmap)(obj));
                }
                return _Italica_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap saturaciónin {
            get {
                if (_saturaciónin == null) {
                    object obj = ResourceManager.GetObject("saturaciónin", resourceCulture);
                    _saturaciónin = ((System.Drawing.Bitmap)(obj));
                }
                return _saturaciónin;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap redo_of {
            get {
                if (_redo_of == null) {
                    object obj = ResourceManager.GetObject("redo_of", resourceCulture);
                    _redo_of = ((System.Drawing.Bitmap)(obj));
                }
                return _redo_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap mover_abajo {
            get {
                if (_mover_abajo == null) {
                    object obj = ResourceManager.GetObject("mover_abajo", resourceCulture);
                    _mover_abajo = ((System.Drawing.Bitmap)(obj));
                }
                return _mover_abajo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap brilloin {
            get {
                if (_brilloin == null) {
                    object obj = ResourceManager.GetObject("brilloin", resourceCulture);
                    _brilloin = ((System.Drawing.Bitmap)(obj));
                }
                return _brilloin;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap anclar {
            get {
                if (_anclar == null) {
                    object obj = ResourceManager.GetObject("anclar", resourceCulture);
                    _anclar = ((System.Drawing.Bitmap)(obj));
                }
                return _anclar;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap atras_on {
            get {
                if (_atras_on == null) {
                    object obj = ResourceManager.GetObject("atras_on", resourceCulture);
                    _atras_on = ((System.Drawing.Bitmap)(obj));
                }
                return _atras_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap boton_aceptar_24x24 {
            get {
                if (_boton_aceptar_24x24 == null) {
                    object obj = ResourceManager.GetObject("boton aceptar 24x24", resourceCulture);
                    _boton_aceptar_24x24 = ((System.Drawing.Bitmap)(obj));
                }
                return _boton_aceptar_24x24;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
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
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap cropof {
            get {
                if (_cropof == null) {
                    object obj = ResourceManager.GetObject("cropof", resourceCulture);
                    _cropof = ((System.Drawing.Bitmap)(obj));
                }
                return _cropof;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Izquierda {
            get {
                if (_Izquierda == null) {
                    object obj = ResourceManager.GetObject("Izquierda", resourceCulture);
                    _Izquierda = ((System.Drawing.Bitmap)(obj));
                }
                return _Izquierda;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap align_justify_of {
            get {
                if (_align_justify_of == null) {
                    object obj = ResourceManager.GetObject("align_justify_of", resourceCulture);
                    _align_justify_of = ((System.Drawing.Bitmap)(obj));
                }
                return _align_justify_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap guardar_on {
            get {
                if (_guardar_on == null) {
                    object obj = ResourceManager.GetObject("guardar_on", resourceCulture);
                    _guardar_on = ((System.Drawing.Bitmap)(obj));
                }
                return _guardar_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap cajaimg_des {
            get {
                if (_cajaimg_des == null) {
                    object obj = ResourceManager.GetObject("cajaimg_des", resourceCulture);
                    _cajaimg_des = ((System.Drawing.Bitmap)(obj));
                }
                return _cajaimg_des;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Voltear_vertical {
            get {
                if (_Voltear_vertical == null) {
                    object obj = ResourceManager.GetObject("Voltear_vertical", resourceCulture);
                    _Voltear_vertical = ((System.Drawing.Bitmap)(obj));
                }
                return _Voltear_vertical;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap align_left_of {
            get {
                if (_align_left_of == null) {
                    object obj = ResourceManager.GetObject("align_left_of", resourceCulture);
                    _align_left_of = ((System.Drawing.Bitmap)(obj));
                }
                return _align_left_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap adelante_of {
            get {
                if (_adelante_of == null) {
                    object obj = ResourceManager.GetObject("adelante_of", resourceCulture);
                    _adelante_of = ((System.Drawing.Bitmap)(obj));
                }
                return _adelante_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap mover_derecha {
            get {
                if (_mover_derecha == null) {
                    object obj = ResourceManager.GetObject("mover_derecha", resourceCulture);
                    _mover_derecha = ((System.Drawing.Bitmap)(obj));
                }
                return _mover_derecha;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap gammout {
            get {
                if (_gammout == null) {
                    object obj = ResourceManager.GetObject("gammout", resourceCulture);
                    _gammout = ((System.Drawing.Bitmap)(obj));
                }
                return _gammout;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap icono_color_fuente {
            get {
                if (_icono_color_fuente == null) {
                    object obj = ResourceManager.GetObject("icono-color-fuente", resourceCulture);
                    _icono_color_fuente = ((System.Drawing.Bitmap)(obj));
                }
                return _icono_color_fuente;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Salir_24x24 {
            get {
                if (_Salir_24x24 == null) {
                    object obj = ResourceManager.GetObject("Salir 24x24", resourceCulture);
                    _Salir_24x24 = ((System.Drawing.Bitmap)(obj));
                }
                return _Salir_24x24;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap align_right_on {
            get {
                if (_align_right_on == null) {
                    object obj = ResourceManager.GetObject("align_right_on", resourceCulture);
                    _align_right_on = ((System.Drawing.Bitmap)(obj));
                }
                return _align_right_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Correo {
            get {
                if (_Correo == null) {
                    object obj = ResourceManager.GetObject("Correo", resourceCulture);
                    _Correo = ((System.Drawing.Bitmap)(obj));
                }
                return _Correo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap nuevo_2 {
            get {
                if (_nuevo_2 == null) {
                    object obj = ResourceManager.GetObject("nuevo_2", resourceCulture);
                    _nuevo_2 = ((System.Drawing.Bitmap)(obj));
                }
                return _nuevo_2;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Tachado_16x16 {
            get {
                if (_Tachado_16x16 == null) {
                    object obj = ResourceManager.GetObject("Tachado 16x16", resourceCulture);
                    _Tachado_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _Tachado_16x16;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap zoom_of {
            get {
                if (_zoom_of == null) {
                    object obj = ResourceManager.GetObject("zoom_of", resourceCulture);
                    _zoom_of = ((System.Drawing.Bitmap)(obj));
                }
                return _zoom_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap todo_derecha {
            get {
                if (_todo_derecha == null) {
                    object obj = ResourceManager.GetObject("todo_derecha", resourceCulture);
                    _todo_derecha = ((System.Drawing.Bitmap)(obj));
                }
                return _todo_derecha;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap mover_arriba {
            get {
                if (_mover_arriba == null) {
                    object obj = ResourceManager.GetObject("mover_arriba", resourceCulture);
                    _mover_arriba = ((System.Drawing.Bitmap)(obj));
                }
                return _mover_arriba;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap pegar_on {
            get {
                if (_pegar_on == null) {
                    object obj = ResourceManager.GetObject("pegar_on", resourceCulture);
                    _pegar_on = ((System.Drawing.Bitmap)(obj));
                }
                return _pegar_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Cortar_16x16__Cut_1_Green_ {
            get {
                if (_Cortar_16x16__Cut_1_Green_ == null) {
                    object obj = ResourceManager.GetObject("Cortar_16x16__Cut_1_Green_", resourceCulture);
                    _Cortar_16x16__Cut_1_Green_ = ((System.Drawing.Bitmap)(obj));
                }
                return _Cortar_16x16__Cut_1_Green_;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap seleccion_of {
            get {
                if (_seleccion_of == null) {
                    object obj = ResourceManager.GetObject("seleccion_of", resourceCulture);
                    _seleccion_of = ((System.Drawing.Bitmap)(obj));
                }
                return _seleccion_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap align_right_of {
            get {
                if (_align_right_of == null) {
                    object obj = ResourceManager.GetObject("align_right_of", resourceCulture);
                    _align_right_of = ((System.Drawing.Bitmap)(obj));
                }
                return _align_right_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap brilloout {
            get {
                if (_brilloout == null) {
                    object obj = ResourceManager.GetObject("brilloout", resourceCulture);
                    _brilloout = ((System.Drawing.Bitmap)(obj));
                }
                return _brilloout;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap estrella_of {
            get {
                if (_estrella_of == null) {
                    object obj = ResourceManager.GetObject("estrella_of", resourceCulture);
                    _estrella_of = ((System.Drawing.Bitmap)(obj));
                }
                return _estrella_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap gammin {
            get {
                if (_gammin == null) {
                    object obj = ResourceManager.GetObject("gammin", resourceCulture);
                    _gammin = ((System.Drawing.Bitmap)(obj));
                }
                return _gammin;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Negrita_of {
            get {
                if (_Negrita_of == null) {
                    object obj = ResourceManager.GetObject("Negrita_of", resourceCulture);
                    _Negrita_of = ((System.Drawing.Bitmap)(obj));
                }
                return _Negrita_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap cropon {
            get {
                if (_cropon == null) {
                    object obj = ResourceManager.GetObject("cropon", resourceCulture);
                    _cropon = ((System.Drawing.Bitmap)(obj));
                }
                return _cropon;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap contrastein {
            get {
                if (_contrastein == null) {
                    object obj = ResourceManager.GetObject("contrastein", resourceCulture);
                    _contrastein = ((System.Drawing.Bitmap)(obj));
                }
                return _contrastein;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Subrayado_16x16 {
            get {
                if (_Subrayado_16x16 == null) {
                    object obj = ResourceManager.GetObject("Subrayado_16x16", resourceCulture);
                    _Subrayado_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _Subrayado_16x16;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap negativo {
            get {
                if (_negativo == null) {
                    object obj = ResourceManager.GetObject("negativo", resourceCulture);
                    _negativo = ((System.Drawing.Bitmap)(obj));
                }
                return _negativo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap subrallado_of {
            get {
                if (_subrallado_of == null) {
                    object obj = ResourceManager.GetObject("subrallado_of", resourceCulture);
                    _subrallado_of = ((System.Drawing.Bitmap)(obj));
                }
                return _subrallado_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Ver_Imagen_16x16__photograph_1_ {
            get {
                if (_Ver_Imagen_16x16__photograph_1_ == null) {
                    object obj = ResourceManager.GetObject("Ver Imagen 16x16 (photograph 1)", resourceCulture);
                    _Ver_Imagen_16x16__photograph_1_ = ((System.Drawing.Bitmap)(obj));
                }
                return _Ver_Imagen_16x16__photograph_1_;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap cajaimg_of {
            get {
                if (_cajaimg_of == null) {
                    object obj = ResourceManager.GetObject("cajaimg_of", resourceCulture);
                    _cajaimg_of = ((System.Drawing.Bitmap)(obj));
                }
                return _cajaimg_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap mover_izquierda {
            get {
                if (_mover_izquierda == null) {
                    object obj = ResourceManager.GetObject("mover_izquierda", resourceCulture);
                    _mover_izquierda = ((System.Drawing.Bitmap)(obj));
                }
                return _mover_izquierda;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap sepia {
            get {
                if (_sepia == null) {
                    object obj = ResourceManager.GetObject("sepia", resourceCulture);
                    _sepia = ((System.Drawing.Bitmap)(obj));
                }
                return _sepia;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap barra_zoom_out_of {
            get {
                if (_barra_zoom_out_of == null) {
                    object obj = ResourceManager.GetObject("barra_zoom_out_of", resourceCulture);
                    _barra_zoom_out_of = ((System.Drawing.Bitmap)(obj));
                }
                return _barra_zoom_out_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap cajatexto_des {
            get {
                if (_cajatexto_des == null) {
                    object obj = ResourceManager.GetObject("cajatexto_des", resourceCulture);
                    _cajatexto_des = ((System.Drawing.Bitmap)(obj));
                }
                return _cajatexto_des;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap copiar_of {
            get {
                if (_copiar_of == null) {
                    object obj = ResourceManager.GetObject("copiar_of", resourceCulture);
                    _copiar_of = ((System.Drawing.Bitmap)(obj));
                }
                return _copiar_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap copiarformato {
            get {
                if (_copiarformato == null) {
                    object obj = ResourceManager.GetObject("copiarformato", resourceCulture);
                    _copiarformato = ((System.Drawing.Bitmap)(obj));
                }
                return _copiarformato;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap guardar_of {
            get {
                if (_guardar_of == null) {
                    object obj = ResourceManager.GetObject("guardar_of", resourceCulture);
                    _guardar_of = ((System.Drawing.Bitmap)(obj));
                }
                return _guardar_of;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Exclamación {
            get {
                if (_Exclamación == null) {
                    object obj = ResourceManager.GetObject("Exclamación", resourceCulture);
                    _Exclamación = ((System.Drawing.Bitmap)(obj));
                }
                return _Exclamación;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap Pegar_16x16__paste_ {
            get {
                if (_Pegar_16x16__paste_ == null) {
                    object obj = ResourceManager.GetObject("Pegar_16x16__paste_", resourceCulture);
                    _Pegar_16x16__paste_ = ((System.Drawing.Bitmap)(obj));
                }
                return _Pegar_16x16__paste_;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap todo_abajo {
            get {
                if (_todo_abajo == null) {
                    object obj = ResourceManager.GetObject("todo-abajo", resourceCulture);
                    _todo_abajo = ((System.Drawing.Bitmap)(obj));
                }
                return _todo_abajo;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap todo_arriba {
            get {
                if (_todo_arriba == null) {
                    object obj = ResourceManager.GetObject("todo-arriba", resourceCulture);
                    _todo_arriba = ((System.Drawing.Bitmap)(obj));
                }
                return _todo_arriba;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Dibujo).
        /// </summary>
        public static System.Drawing.Bitmap editarNotas {
            get {
                if (_editarNotas == null) {
                    object obj = ResourceManager.GetObject("editarNotas", resourceCulture);
                    _editarNotas = ((System.Drawing.Bitmap)(obj));
                }
                return _editarNotas;
            }
        }
        
        /// <summary>
        ///   Libera todas las imágenes cargadas en caché.
        /// </summary>
        public static void ClearCache() {
            if (_anclarizq != null) { _anclarizq.Dispose(); _anclarizq = null; }
            if (_seleccion_on != null) { _seleccion_on.Dispose(); _seleccion_on = null; }
            if (_flipon != null) { _flipon.Dispose(); _flipon = null; }
            if (_Negrita_16x16 != null) { _Negrita_16x16.Dispose(); _Negrita_16x16 = null; }
            if (_color_fondo != null) { _color_fondo.Dispose(); _color_fondo = null; }
            if (_subrallado_on != null) { _subrallado_on.Dispose(); _subrallado_on = null; }
            if (_zoomout != null) { _zoomout.Dispose(); _zoomout = null; }
            if (_Rotar_izquierda != null) { _Rotar_izquierda.Dispose(); _Rotar_izquierda = null; }
            if (_contrasteout != null) { _contrasteout.Dispose(); _contrasteout = null; }
            if (_Italica_on != null) { _Italica_on.Dispose(); _Italica_on = null; }
            if (_maximizar_on != null) { _maximizar_on.Dispose(); _maximizar_on = null; }
            if (_Centrado != null) { _Centrado.Dispose(); _Centrado = null; }
            if (_atras != null) { _atras.Dispose(); _atras = null; }
            if (_cajatexto_of != null) { _cajatexto_of.Dispose(); _cajatexto_of = null; }
            if (_rotateon != null) { _rotateon.Dispose(); _rotateon = null; }
            if (_align_left_on != null) { _align_left_on.Dispose(); _align_left_on = null; }
            if (_grises != null) { _grises.Dispose(); _grises = null; }
            if (_saturaciónout != null) { _saturaciónout.Dispose(); _saturaciónout = null; }
            if (_guardarcomo_of != null) { _guardarcomo_of.Dispose(); _guardarcomo_of = null; }
            if (_nuevo != null) { _nuevo.Dispose(); _nuevo = null; }
            if (_Rotar_derecha != null) { _Rotar_derecha.Dispose(); _Rotar_derecha = null; }
            if (_zoom_on != null) { _zoom_on.Dispose(); _zoom_on = null; }
            if (_flipof != null) { _flipof.Dispose(); _flipof = null; }
            if (_zoomin != null) { _zoomin.Dispose(); _zoomin = null; }
            if (_Derecha != null) { _Derecha.Dispose(); _Derecha = null; }
            if (_Cursiva_16x16 != null) { _Cursiva_16x16.Dispose(); _Cursiva_16x16 = null; }
            if (_adelante_on != null) { _adelante_on.Dispose(); _adelante_on = null; }
            if (_Ampliar_Sangría_16x16__arrow_right_2_ != null) { _Ampliar_Sangría_16x16__arrow_right_2_.Dispose(); _Ampliar_Sangría_16x16__arrow_right_2_ = null; }
            if (_expand != null) { _expand.Dispose(); _expand = null; }
            if (_todo_izquierda != null) { _todo_izquierda.Dispose(); _todo_izquierda = null; }
            if (_barra_zoom_in_of != null) { _barra_zoom_in_of.Dispose(); _barra_zoom_in_of = null; }
            if (_Lista != null) { _Lista.Dispose(); _Lista = null; }
            if (_rotateof != null) { _rotateof.Dispose(); _rotateof = null; }
            if (_left2 != null) { _left2.Dispose(); _left2 = null; }
            if (_undo_on != null) { _undo_on.Dispose(); _undo_on = null; }
            if (_edicionCampoRejilla != null) { _edicionCampoRejilla.Dispose(); _edicionCampoRejilla = null; }
            if (_flecha_derecha != null) { _flecha_derecha.Dispose(); _flecha_derecha = null; }
            if (_align_center_on != null) { _align_center_on.Dispose(); _align_center_on = null; }
            if (_Voltear_horizontal != null) { _Voltear_horizontal.Dispose(); _Voltear_horizontal = null; }
            if (_flecha_abajo != null) { _flecha_abajo.Dispose(); _flecha_abajo = null; }
            if (_right3 != null) { _right3.Dispose(); _right3 = null; }
            if (_pegar_of != null) { _pegar_of.Dispose(); _pegar_of = null; }
            if (_Clip_16x16 != null) { _Clip_16x16.Dispose(); _Clip_16x16 = null; }
            if (_copiar_on != null) { _copiar_on.Dispose(); _copiar_on = null; }
            if (_Reducir_Sangría_16x16__arrow_left_2_ != null) { _Reducir_Sangría_16x16__arrow_left_2_.Dispose(); _Reducir_Sangría_16x16__arrow_left_2_ = null; }
            if (_align_center_of != null) { _align_center_of.Dispose(); _align_center_of = null; }
            if (_Negrita_on != null) { _Negrita_on.Dispose(); _Negrita_on = null; }
            if (_barra_zoom_out_on != null) { _barra_zoom_out_on.Dispose(); _barra_zoom_out_on = null; }
            if (_cajaimg_on != null) { _cajaimg_on.Dispose(); _cajaimg_on = null; }
            if (_align_justify_on != null) { _align_justify_on.Dispose(); _align_justify_on = null; }
            if (_guardarcomo_on != null) { _guardarcomo_on.Dispose(); _guardarcomo_on = null; }
            if (_redo_on != null) { _redo_on.Dispose(); _redo_on = null; }
            if (_up1 != null) { _up1.Dispose(); _up1 = null; }
            if (_Fuente_16x16__fonts_ != null) { _Fuente_16x16__fonts_.Dispose(); _Fuente_16x16__fonts_ = null; }
            if (_cajatexto_on != null) { _cajatexto_on.Dispose(); _cajatexto_on = null; }
            if (_nuevo_grisclaro != null) { _nuevo_grisclaro.Dispose(); _nuevo_grisclaro = null; }
            if (_down1 != null) { _down1.Dispose(); _down1 = null; }
            if (_barra_zoom_in_on != null) { _barra_zoom_in_on.Dispose(); _barra_zoom_in_on = null; }
            if (_maximizar_of != null) { _maximizar_of.Dispose(); _maximizar_of = null; }
            if (_estrella_on != null) { _estrella_on.Dispose(); _estrella_on = null; }
            if (_undo_of != null) { _undo_of.Dispose(); _undo_of = null; }
            if (_Copiar_16x16__copy_ != null) { _Copiar_16x16__copy_.Dispose(); _Copiar_16x16__copy_ = null; }
            if (_Italica_of != null) { _Italica_of.Dispose(); _Italica_of = null; }
            if (_saturaciónin != null) { _saturaciónin.Dispose(); _saturaciónin = null; }
            if (_redo_of != null) { _redo_of.Dispose(); _redo_of = null; }
            if (_mover_abajo != null) { _mover_abajo.Dispose(); _mover_abajo = null; }
            if (_brilloin != null) { _brilloin.Dispose(); _brilloin = null; }
            if (_anclar != null) { _anclar.Dispose(); _anclar = null; }
            if (_atras_on != null) { _atras_on.Dispose(); _atras_on = null; }
            if (_boton_aceptar_24x24 != null) { _boton_aceptar_24x24.Dispose(); _boton_aceptar_24x24 = null; }
            if (_collapse != null) { _collapse.Dispose(); _collapse = null; }
            if (_cropof != null) { _cropof.Dispose(); _cropof = null; }
            if (_Izquierda != null) { _Izquierda.Dispose(); _Izquierda = null; }
            if (_align_justify_of != null) { _align_justify_of.Dispose(); _align_justify_of = null; }
            if (_guardar_on != null) { _guardar_on.Dispose(); _guardar_on = null; }
            if (_cajaimg_des != null) { _cajaimg_des.Dispose(); _cajaimg_des = null; }
            if (_Voltear_vertical != null) { _Voltear_vertical.Dispose(); _Voltear_vertical = null; }
            if (_align_left_of != null) { _align_left_of.Dispose(); _align_left_of = null; }
            if (_adelante_of != null) { _adelante_of.Dispose(); _adelante_of = null; }
            if (_mover_derecha != null) { _mover_derecha.Dispose(); _mover_derecha = null; }
            if (_gammout != null) { _gammout.Dispose(); _gammout = null; }
            if (_icono_color_fuente != null) { _icono_color_fuente.Dispose(); _icono_color_fuente = null; }
            if (_Salir_24x24 != null) { _Salir_24x24.Dispose(); _Salir_24x24 = null; }
            if (_align_right_on != null) { _align_right_on.Dispose(); _align_right_on = null; }
            if (_Correo != null) { _Correo.Dispose(); _Correo = null; }
            if (_nuevo_2 != null) { _nuevo_2.Dispose(); _nuevo_2 = null; }
            if (_Tachado_16x16 != null) { _Tachado_16x16.Dispose(); _Tachado_16x16 = null; }
            if (_zoom_of != null) { _zoom_of.Dispose(); _zoom_of = null; }
            if (_todo_derecha != null) { _todo_derecha.Dispose(); _todo_derecha = null; }
            if (_mover_arriba != null) { _mover_arriba.Dispose(); _mover_arriba = null; }
            if (_pegar_on != null) { _pegar_on.Dispose(); _pegar_on = null; }
            if (_Cortar_16x16__Cut_1_Green_ != null) { _Cortar_16x16__Cut_1_Green_.Dispose(); _Cortar_16x16__Cut_1_Green_ = null; }
            if (_seleccion_of != null) { _seleccion_of.Dispose(); _seleccion_of = null; }
            if (_align_right_of != null) { _align_right_of.Dispose(); _align_right_of = null; }
            if (_brilloout != null) { _brilloout.Dispose(); _brilloout = null; }
            if (_estrella_of != null) { _estrella_of.Dispose(); _estrella_of = null; }
            if (_gammin != null) { _gammin.Dispose(); _gammin = null; }
            if (_Negrita_of != null) { _Negrita_of.Dispose(); _Negrita_of = null; }
            if (_cropon != null) { _cropon.Dispose(); _cropon = null; }
            if (_contrastein != null) { _contrastein.Dispose(); _contrastein = null; }
            if (_Subrayado_16x16 != null) { _Subrayado_16x16.Dispose(); _Subrayado_16x16 = null; }
            if (_negativo != null) { _negativo.Dispose(); _negativo = null; }
            if (_subrallado_of != null) { _subrallado_of.Dispose(); _subrallado_of = null; }
            if (_Ver_Imagen_16x16__photograph_1_ != null) { _Ver_Imagen_16x16__photograph_1_.Dispose(); _Ver_Imagen_16x16__photograph_1_ = null; }
            if (_cajaimg_of != null) { _cajaimg_of.Dispose(); _cajaimg_of = null; }
            if (_mover_izquierda != null) { _mover_izquierda.Dispose(); _mover_izquierda = null; }
            if (_sepia != null) { _sepia.Dispose(); _sepia = null; }
            if (_barra_zoom_out_of != null) { _barra_zoom_out_of.Dispose(); _barra_zoom_out_of = null; }
            if (_cajatexto_des != null) { _cajatexto_des.Dispose(); _cajatexto_des = null; }
            if (_copiar_of != null) { _copiar_of.Dispose(); _copiar_of = null; }
            if (_copiarformato != null) { _copiarformato.Dispose(); _copiarformato = null; }
            if (_guardar_of != null) { _guardar_of.Dispose(); _guardar_of = null; }
            if (_Exclamación != null) { _Exclamación.Dispose(); _Exclamación = null; }
            if (_Pegar_16x16__paste_ != null) { _Pegar_16x16__paste_.Dispose(); _Pegar_16x16__paste_ = null; }
            if (_todo_abajo != null) { _todo_abajo.Dispose(); _todo_abajo = null; }
            if (_todo_arriba != null) { _todo_arriba.Dispose(); _todo_arriba = null; }
            if (_editarNotas != null) { _editarNotas.Dispose(); _editarNotas = null; }
        }
    }
}
