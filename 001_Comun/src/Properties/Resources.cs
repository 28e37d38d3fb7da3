namespace Comun.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public static partial class Resources {

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_compras {
            // The first read loads the icon into _ico_compras, and every later read returns that
            // same Icon object. A caller that disposes or changes it affects every screen that
            // reads this property afterwards.
            get {
                // A null field means "not loaded yet". If the resource manager finds no entry
                // named "ico_compras" and returns null, the field stays null and the lookup runs
                // again on every read.
                if (_ico_compras == null) {
                    // resourceCulture is used only on this first load. Changing it later does not
                    // replace an icon that is already cached here.
                    object obj = ResourceManager.GetObject("ico_compras", resourceCulture);
                    // The direct cast throws InvalidCastException if the entry is not an Icon, and
                    // nothing is cached in that case. A null result passes the cast and is
                    // returned as null.
                    _ico_compras = ((System.Drawing.Icon)(obj));
                }
                return _ico_compras;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_controlhorario {
            // This follows the same load-once rule as ico_compras: the icon is fetched on first
            // read, and the cached instance is shared by all later callers.
            get {
                if (_ico_controlhorario == null) {
                    // The key string must match the entry name in the resource file exactly.
                    // Renaming the property alone does not change which entry is loaded.
                    object obj = ResourceManager.GetObject("ico_controlhorario", resourceCulture);
                    _ico_controlhorario = ((System.Drawing.Icon)(obj));
                }
                return _ico_controlhorario;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_expedientes {
            get {
                if (_ico_expedientes == null) {
                    object obj = ResourceManager.GetObject("ico_expedientes", resourceCulture);
                    _ico_expedientes = ((System.Drawing.Icon)(obj));
                }
                return _ico_expedientes;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_facturacion_emitida {
            // This icon has its own cache field, so it is loaded only when this property is first
            // read, not when another icon is.
            get {
                if (_ico_facturacion_emitida == null) {
                    object obj = ResourceManager.GetObject("ico_facturacion_emitida", resourceCulture);
                    _ico_facturacion_emitida = ((System.Drawing.Icon)(obj));
                }
                return _ico_facturacion_emitida;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_firma_electronica {
            get {
                if (_ico_firma_electronica == null) {
                    object obj = ResourceManager.GetObject("ico_firma_electronica", resourceCulture);
                    _ico_firma_electronica = ((System.Drawing.Icon)(obj));
                }
                return _ico_firma_electronica;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_historial {
            get {
                if (_ico_historial == null) {
                    object obj = ResourceManager.GetObject("ico_historial", resourceCulture);
                    _ico_historial = ((System.Drawing.Icon)(obj));
                }
                return _ico_historial;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_oportunidades {
            get {
                if (_ico_oportunidades == null) {
                    object obj = ResourceManager.GetObject("ico_oportunidades", resourceCulture);
                    _ico_oportunidades = ((System.Drawing.Icon)(obj));
                }
                return _ico_oportunidades;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_tareas {
            // The first read triggers the resource lookup. Later reads only check the field and
            // cost nothing beyond that.
            get {
                if (_ico_tareas == null) {
                    object obj = ResourceManager.GetObject("ico_tareas", resourceCulture);
                    _ico_tareas = ((System.Drawing.Icon)(obj));
                }
                return _ico_tareas;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_timereport {
            get {
                if (_ico_timereport == null) {
                    object obj = ResourceManager.GetObject("ico_timereport", resourceCulture);
                    _ico_timereport = ((System.Drawing.Icon)(obj));
                }
                return _ico_timereport;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_formularios_web {
            get {
                if (_ico_formularios_web == null) {
                    object obj = ResourceManager.GetObject("ico_formularios_web", resourceCulture);
                    _ico_formularios_web = ((System.Drawing.Icon)(obj));
                }
                return _ico_formularios_web;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap vista_huecos {
            // Bitmaps use the same pattern. The returned Bitmap is the cached one, so drawing on
            // it or disposing it changes what every later caller receives.
            get {
                if (_vista_huecos == null) {
                    object obj = ResourceManager.GetObject("vista_huecos", resourceCulture);
                    // The cast throws if the entry is stored as any type other than Bitmap, for
                    // example an Icon.
                    _vista_huecos = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_huecos;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap vista_huecos_on {
            // This has a separate cache slot from vista_huecos, so the two images load
            // independently, each on its own first read.
            get {
                if (_vista_huecos_on == null) {
                    object obj = ResourceManager.GetObject("vista_huecos_on", resourceCulture);
                    _vista_huecos_on = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_huecos_on;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_doc_interna {
            get {
                if (_ico_doc_interna == null) {
                    object obj = ResourceManager.GetObject("ico_doc_interna", resourceCulture);
                    _ico_doc_interna = ((System.Drawing.Icon)(obj));
                }
                return _ico_doc_interna;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_control_adjuntos {
            get {
                if (_ico_control_adjuntos == null) {
                    object obj = ResourceManager.GetObject("ico_control_adjuntos", resourceCulture);
                    _ico_control_adjuntos = ((System.Drawing.Icon)(obj));
                }
                return _ico_control_adjuntos;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_mensajes_internos {
            get {
                if (_ico_mensajes_internos == null) {
                    object obj = ResourceManager.GetObject("ico_mensajes_internos", resourceCulture);
                    _ico_mensajes_internos = ((System.Drawing.Icon)(obj));
                }
                return _ico_mensajes_internos;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_credito_caucion {
            get {
                if (_ico_credito_caucion == null) {
                    object obj = ResourceManager.GetObject("ico_credito_caucion", resourceCulture);
                    _ico_credito_caucion = ((System.Drawing.Icon)(obj));
                }
                return _ico_credito_caucion;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap eliminar {
            // A caller that needs to alter this image should work on a copy, because this getter
            // always hands out the single cached Bitmap once it is loaded.
            get {
                if (_eliminar == null) {
                    object obj = ResourceManager.GetObject("eliminar", resourceCulture);
                    _eliminar = ((System.Drawing.Bitmap)(obj));
                }
                return _eliminar;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap flecha_abajo_3 {
            // This has its own key and cache field, separate from flecha_arriba_3. Both must exist
            // as Bitmap entries or the first read of the missing one returns null.
            get {
                if (_flecha_abajo_3 == null) {
                    object obj = ResourceManager.GetObject("flecha_abajo_3", resourceCulture);
                    _flecha_abajo_3 = ((System.Drawing.Bitmap)(obj));
                }
                return _flecha_abajo_3;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap flecha_arriba_3 {
            get {
                if (_flecha_arriba_3 == null) {
                    object obj = ResourceManager.GetObject("flecha_arriba_3", resourceCulture);
                    _flecha_arriba_3 = ((System.Drawing.Bitmap)(obj));
                }
                return _flecha_arriba_3;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap calendario_linea_roja {
            // This is cached apart from calendario_linea_verde. Loading one does not load the
            // other.
            get {
                if (_calendario_linea_roja == null) {
                    object obj = ResourceManager.GetObject("calendario_linea_roja", resourceCulture);
                    _calendario_linea_roja = ((System.Drawing.Bitmap)(obj));
                }
                return _calendario_linea_roja;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap calendario_linea_verde {
            get {
                if (_calendario_linea_verde == null) {
                    object obj = ResourceManager.GetObject("calendario_linea_verde", resourceCulture);
                    _calendario_linea_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _calendario_linea_verde;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap candado {
            get {
                if (_candado == null) {
                    object obj = ResourceManager.GetObject("candado", resourceCulture);
                    _candado = ((System.Drawing.Bitmap)(obj));
                }
                return _candado;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap icono_inicio_gestorcuadro {
            // The property returns a Bitmap even though its name contains "icono". The cast
            // follows the declared Bitmap type, not the name.
            get {
                if (_icono_inicio_gestorcuadro == null) {
                    object obj = ResourceManager.GetObject("icono_inicio_gestorcuadro", resourceCulture);
                    _icono_inicio_gestorcuadro = ((System.Drawing.Bitmap)(obj));
                }
                return _icono_inicio_gestorcuadro;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_pediatria {
            // The pattern is the same as the other icons: loaded once, cached, and the same
            // instance is returned afterwards.
            get {
                if (_ico_pediatria == null) {
                    object obj = ResourceManager.GetObject("ico_pediatria", resourceCulture);
                    _ico_pediatria = ((System.Drawing.Icon)(obj));
                }
                return _ico_pediatria;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_correosautomaticos {
            get {
                if (_ico_correosautomaticos == null) {
                    object obj = ResourceManager.GetObject("ico_correosautomaticos", resourceCulture);
                    _ico_correosautomaticos = ((System.Drawing.Icon)(obj));
                }
                return _ico_correosautomaticos;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_dashboard_cliente {
            get {
                if (_ico_dashboard_cliente == null) {
                    object obj = ResourceManager.GetObject("ico_dashboard_cliente", resourceCulture);
                    _ico_dashboard_cliente = ((System.Drawing.Icon)(obj));
                }
                return _ico_dashboard_cliente;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_enlacesmaquinas {
            get {
                if (_ico_enlacesmaquinas == null) {
                    object obj = ResourceManager.GetObject("ico_enlacesmaquinas", resourceCulture);
                    _ico_enlacesmaquinas = ((System.Drawing.Icon)(obj));
                }
                return _ico_enlacesmaquinas;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_pictograma {
            get {
                if (_ico_pictograma == null) {
                    object obj = ResourceManager.GetObject("ico_pictograma", resourceCulture);
                    _ico_pictograma = ((System.Drawing.Icon)(obj));
                }
                return _ico_pictograma;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ico_serviciomn {
            get {
                if (_ico_serviciomn == null) {
                    object obj = ResourceManager.GetObject("ico_serviciomn", resourceCulture);
                    _ico_serviciomn = ((System.Drawing.Icon)(obj));
                }
                return _ico_serviciomn;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap S {
            get {
                if (_S == null) {
                    // ResourceManager matches names case-sensitively by default, so the key "S"
                    // must keep this exact case.
                    object obj = ResourceManager.GetObject("S", resourceCulture);
                    _S = ((System.Drawing.Bitmap)(obj));
                }
                return _S;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap V {
            get {
                if (_V == null) {
                    // The key "V" is case-sensitive like "S", and a missing entry leaves _V null
                    // and repeats the lookup on each read.
                    object obj = ResourceManager.GetObject("V", resourceCulture);
                    _V = ((System.Drawing.Bitmap)(obj));
                }
                return _V;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap fechas_derecha {
            // This is cached apart from fechas_izquierda, and each image is loaded on its own
            // first read.
            get {
                if (_fechas_derecha == null) {
                    object obj = ResourceManager.GetObject("fechas_derecha", resourceCulture);
                    _fechas_derecha = ((System.Drawing.Bitmap)(obj));
                }
                return _fechas_derecha;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap fechas_izquierda {
            get {
                if (_fechas_izquierda == null) {
                    object obj = ResourceManager.GetObject("fechas_izquierda", resourceCulture);
                    _fechas_izquierda = ((System.Drawing.Bitmap)(obj));
                }
                return _fechas_izquierda;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap P {
            get {
                if (_P == null) {
                    // The key "P" has a single character, so any change in its case or spelling
                    // makes GetObject return null.
                    object obj = ResourceManager.GetObject("P", resourceCulture);
                    _P = ((System.Drawing.Bitmap)(obj));
                }
                return _P;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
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
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap telefono {
            get {
                if (_telefono == null) {
                    object obj = ResourceManager.GetObject("telefono", resourceCulture);
                    _telefono = ((System.Drawing.Bitmap)(obj));
                }
                return _telefono;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap Marca_agenda {
            // "Marca_agenda" and "Marca_agenda_verde" are distinct keys with distinct cache
            // fields. Loading one never fills the other.
            get {
                if (_Marca_agenda == null) {
                    object obj = ResourceManager.GetObject("Marca_agenda", resourceCulture);
                    _Marca_agenda = ((System.Drawing.Bitmap)(obj));
                }
                return _Marca_agenda;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap Marca_agenda_verde {
            get {
                if (_Marca_agenda_verde == null) {
                    object obj = ResourceManager.GetObject("Marca_agenda_verde", resourceCulture);
                    _Marca_agenda_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _Marca_agenda_verde;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap similar a (Mapa de bits).
        /// </summary>
        public static System.Drawing.Bitmap casa2 {
            // The Bitmap is shared once loaded. Disposing it from one screen leaves every other
            // holder with a disposed image.
            get {
                if (_casa2 == null) {
                    object obj = ResourceManager.GetObject("casa2", resourceCulture);
                    _casa2 = ((System.Drawing.Bitmap)(obj));
                }
                return _casa2;
            }
        }
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Mi_CMI {
            // The cast to Icon fails if this entry is stored as a Bitmap. The property type and
            // the resource type must agree.
            get {
                if (_Mi_CMI == null) {
                    object obj = ResourceManager.GetObject("Mi_CMI", resourceCulture);
                    _Mi_CMI = ((System.Drawing.Icon)(obj));
                }
                return _Mi_CMI;
            }
        }
    }
}
