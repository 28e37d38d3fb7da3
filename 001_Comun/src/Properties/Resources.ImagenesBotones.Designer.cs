namespace Comun.Properties {
    /// <summary>
    ///   Clase de recurso fuertemente tipado, para buscar cadenas traducidas, etc.
    /// </summary>
    public static partial class Resources {
        
        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_modificar {
            get {
                if (_btn_modificar == null) {
                    object obj = ResourceManager.GetObject("btn_modificar", resourceCulture);
                    _btn_modificar = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_modificar;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Lexnet {
            get {
                if (_Lexnet == null) {
                    object obj = ResourceManager.GetObject("Lexnet", resourceCulture);
                    _Lexnet = ((System.Drawing.Icon)(obj));
                }
                return _Lexnet;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Remesas {
            get {
                if (_Remesas == null) {
                    object obj = ResourceManager.GetObject("Remesas", resourceCulture);
                    _Remesas = ((System.Drawing.Icon)(obj));
                }
                return _Remesas;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap mas_claro {
            get {
                if (_mas_claro == null) {
                    object obj = ResourceManager.GetObject("mas_claro", resourceCulture);
                    _mas_claro = ((System.Drawing.Bitmap)(obj));
                }
                return _mas_claro;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap icono_obturación_selectall {
            get {
                if (_icono_obturación_selectall == null) {
                    object obj = ResourceManager.GetObject("icono_obturación_selectall", resourceCulture);
                    _icono_obturación_selectall = ((System.Drawing.Bitmap)(obj));
                }
                return _icono_obturación_selectall;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_checks_imagenes {
            get {
                if (_vista_checks_imagenes == null) {
                    object obj = ResourceManager.GetObject("vista_checks_imagenes", resourceCulture);
                    _vista_checks_imagenes = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_checks_imagenes;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_checks {
            get {
                if (_vista_checks == null) {
                    object obj = ResourceManager.GetObject("vista_checks", resourceCulture);
                    _vista_checks = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_checks;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap obturación3Bon {
            get {
                if (_obturación3Bon == null) {
                    object obj = ResourceManager.GetObject("obturación3Bon", resourceCulture);
                    _obturación3Bon = ((System.Drawing.Bitmap)(obj));
                }
                return _obturación3Bon;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap word {
            get {
                if (_word == null) {
                    object obj = ResourceManager.GetObject("word", resourceCulture);
                    _word = ((System.Drawing.Bitmap)(obj));
                }
                return _word;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap propiedades {
            get {
                if (_propiedades == null) {
                    object obj = ResourceManager.GetObject("propiedades", resourceCulture);
                    _propiedades = ((System.Drawing.Bitmap)(obj));
                }
                return _propiedades;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap cerrar {
            get {
                if (_cerrar == null) {
                    object obj = ResourceManager.GetObject("cerrar", resourceCulture);
                    _cerrar = ((System.Drawing.Bitmap)(obj));
                }
                return _cerrar;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap violeta {
            get {
                if (_violeta == null) {
                    object obj = ResourceManager.GetObject("violeta", resourceCulture);
                    _violeta = ((System.Drawing.Bitmap)(obj));
                }
                return _violeta;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap filtrocolor_todos {
            get {
                if (_filtrocolor_todos == null) {
                    object obj = ResourceManager.GetObject("filtrocolor_todos", resourceCulture);
                    _filtrocolor_todos = ((System.Drawing.Bitmap)(obj));
                }
                return _filtrocolor_todos;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Colaboradores {
            get {
                if (_Colaboradores == null) {
                    object obj = ResourceManager.GetObject("Colaboradores", resourceCulture);
                    _Colaboradores = ((System.Drawing.Icon)(obj));
                }
                return _Colaboradores;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Actuación {
            get {
                if (_Actuación == null) {
                    object obj = ResourceManager.GetObject("Actuación", resourceCulture);
                    _Actuación = ((System.Drawing.Icon)(obj));
                }
                return _Actuación;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ChatNuevoMensaje {
            get {
                if (_ChatNuevoMensaje == null) {
                    object obj = ResourceManager.GetObject("ChatNuevoMensaje", resourceCulture);
                    _ChatNuevoMensaje = ((System.Drawing.Bitmap)(obj));
                }
                return _ChatNuevoMensaje;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ir_historia {
            get {
                if (_ir_historia == null) {
                    object obj = ResourceManager.GetObject("ir_historia", resourceCulture);
                    _ir_historia = ((System.Drawing.Bitmap)(obj));
                }
                return _ir_historia;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap calendario {
            get {
                if (_calendario == null) {
                    object obj = ResourceManager.GetObject("calendario", resourceCulture);
                    _calendario = ((System.Drawing.Bitmap)(obj));
                }
                return _calendario;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Pia {
            get {
                if (_Pia == null) {
                    object obj = ResourceManager.GetObject("Pia", resourceCulture);
                    _Pia = ((System.Drawing.Icon)(obj));
                }
                return _Pia;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap menos {
            get {
                if (_menos == null) {
                    object obj = ResourceManager.GetObject("menos", resourceCulture);
                    _menos = ((System.Drawing.Bitmap)(obj));
                }
                return _menos;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_agenda_pestanas_verde {
            get {
                if (_vista_agenda_pestanas_verde == null) {
                    object obj = ResourceManager.GetObject("vista_agenda_pestanas_verde", resourceCulture);
                    _vista_agenda_pestanas_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_agenda_pestanas_verde;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_rejilla_historial_verde {
            get {
                if (_vista_rejilla_historial_verde == null) {
                    object obj = ResourceManager.GetObject("vista_rejilla_historial_verde", resourceCulture);
                    _vista_rejilla_historial_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_rejilla_historial_verde;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap mas {
            get {
                if (_mas == null) {
                    object obj = ResourceManager.GetObject("mas", resourceCulture);
                    _mas = ((System.Drawing.Bitmap)(obj));
                }
                return _mas;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap nuevo_documento {
            get {
                if (_nuevo_documento == null) {
                    object obj = ResourceManager.GetObject("nuevo_documento", resourceCulture);
                    _nuevo_documento = ((System.Drawing.Bitmap)(obj));
                }
                return _nuevo_documento;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap configuración_blanca {
            get {
                if (_configuración_blanca == null) {
                    object obj = ResourceManager.GetObject("configuración_blanca", resourceCulture);
                    _configuración_blanca = ((System.Drawing.Bitmap)(obj));
                }
                return _configuración_blanca;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap horario {
            get {
                if (_horario == null) {
                    object obj = ResourceManager.GetObject("horario", resourceCulture);
                    _horario = ((System.Drawing.Bitmap)(obj));
                }
                return _horario;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Lexnet_Enviados {
            get {
                if (_Lexnet_Enviados == null) {
                    object obj = ResourceManager.GetObject("Lexnet_Enviados", resourceCulture);
                    _Lexnet_Enviados = ((System.Drawing.Bitmap)(obj));
                }
                return _Lexnet_Enviados;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap mover_abajo {
            get {
                if (_mover_abajo == null) {
                    object obj = ResourceManager.GetObject("mover-abajo", resourceCulture);
                    _mover_abajo = ((System.Drawing.Bitmap)(obj));
                }
                return _mover_abajo;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap estrella {
            get {
                if (_estrella == null) {
                    object obj = ResourceManager.GetObject("estrella", resourceCulture);
                    _estrella = ((System.Drawing.Bitmap)(obj));
                }
                return _estrella;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Correo1 {
            get {
                if (_Correo1 == null) {
                    object obj = ResourceManager.GetObject("Correo1", resourceCulture);
                    _Correo1 = ((System.Drawing.Icon)(obj));
                }
                return _Correo1;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Valoraciones {
            get {
                if (_Valoraciones == null) {
                    object obj = ResourceManager.GetObject("Valoraciones", resourceCulture);
                    _Valoraciones = ((System.Drawing.Icon)(obj));
                }
                return _Valoraciones;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_bajas {
            get {
                if (_btn_bajas == null) {
                    object obj = ResourceManager.GetObject("btn_bajas", resourceCulture);
                    _btn_bajas = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_bajas;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap mover_arriba {
            get {
                if (_mover_arriba == null) {
                    object obj = ResourceManager.GetObject("mover-arriba", resourceCulture);
                    _mover_arriba = ((System.Drawing.Bitmap)(obj));
                }
                return _mover_arriba;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_web_gris2 {
            get {
                if (_vista_web_gris2 == null) {
                    object obj = ResourceManager.GetObject("vista_web_gris2", resourceCulture);
                    _vista_web_gris2 = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_web_gris2;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap notas {
            get {
                if (_notas == null) {
                    object obj = ResourceManager.GetObject("notas", resourceCulture);
                    _notas = ((System.Drawing.Bitmap)(obj));
                }
                return _notas;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap obturación3Cof {
            get {
                if (_obturación3Cof == null) {
                    object obj = ResourceManager.GetObject("obturación3Cof", resourceCulture);
                    _obturación3Cof = ((System.Drawing.Bitmap)(obj));
                }
                return _obturación3Cof;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Configuración1 {
            get {
                if (_Configuración1 == null) {
                    object obj = ResourceManager.GetObject("Configuración1", resourceCulture);
                    _Configuración1 = ((System.Drawing.Icon)(obj));
                }
                return _Configuración1;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap directorio {
            get {
                if (_directorio == null) {
                    object obj = ResourceManager.GetObject("directorio", resourceCulture);
                    _directorio = ((System.Drawing.Bitmap)(obj));
                }
                return _directorio;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap icono_notas_grisplano {
            get {
                if (_icono_notas_grisplano == null) {
                    object obj = ResourceManager.GetObject("icono_notas_grisplano", resourceCulture);
                    _icono_notas_grisplano = ((System.Drawing.Bitmap)(obj));
                }
                return _icono_notas_grisplano;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Fichero_Libre1 {
            get {
                if (_Fichero_Libre1 == null) {
                    object obj = ResourceManager.GetObject("Fichero_Libre1", resourceCulture);
                    _Fichero_Libre1 = ((System.Drawing.Icon)(obj));
                }
                return _Fichero_Libre1;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ico_default {
            get {
                if (_ico_default == null) {
                    object obj = ResourceManager.GetObject("ico_default", resourceCulture);
                    _ico_default = ((System.Drawing.Bitmap)(obj));
                }
                return _ico_default;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Listados {
            get {
                if (_Listados == null) {
                    object obj = ResourceManager.GetObject("Listados", resourceCulture);
                    _Listados = ((System.Drawing.Icon)(obj));
                }
                return _Listados;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap llamar_gris {
            get {
                if (_llamar_gris == null) {
                    object obj = ResourceManager.GetObject("llamar_gris", resourceCulture);
                    _llamar_gris = ((System.Drawing.Bitmap)(obj));
                }
                return _llamar_gris;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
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
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap usuarios {
            get {
                if (_usuarios == null) {
                    object obj = ResourceManager.GetObject("usuarios", resourceCulture);
                    _usuarios = ((System.Drawing.Bitmap)(obj));
                }
                return _usuarios;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap agenda_verde {
            get {
                if (_agenda_verde == null) {
                    object obj = ResourceManager.GetObject("agenda_verde", resourceCulture);
                    _agenda_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _agenda_verde;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Modificar {
            get {
                if (_Modificar == null) {
                    object obj = ResourceManager.GetObject("Modificar", resourceCulture);
                    _Modificar = ((System.Drawing.Bitmap)(obj));
                }
                return _Modificar;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Adjuntos_16x16 {
            get {
                if (_Adjuntos_16x16 == null) {
                    object obj = ResourceManager.GetObject("Adjuntos_16x16", resourceCulture);
                    _Adjuntos_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _Adjuntos_16x16;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap preview_mod1 {
            get {
                if (_preview_mod1 == null) {
                    object obj = ResourceManager.GetObject("preview_mod1", resourceCulture);
                    _preview_mod1 = ((System.Drawing.Bitmap)(obj));
                }
                return _preview_mod1;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ChatLeido {
            get {
                if (_ChatLeido == null) {
                    object obj = ResourceManager.GetObject("ChatLeido", resourceCulture);
                    _ChatLeido = ((System.Drawing.Bitmap)(obj));
                }
                return _ChatLeido;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap informacion {
            get {
                if (_informacion == null) {
                    object obj = ResourceManager.GetObject("informacion", resourceCulture);
                    _informacion = ((System.Drawing.Bitmap)(obj));
                }
                return _informacion;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap fechas {
            get {
                if (_fechas == null) {
                    object obj = ResourceManager.GetObject("fechas", resourceCulture);
                    _fechas = ((System.Drawing.Bitmap)(obj));
                }
                return _fechas;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Laboratorios {
            get {
                if (_Laboratorios == null) {
                    object obj = ResourceManager.GetObject("Laboratorios", resourceCulture);
                    _Laboratorios = ((System.Drawing.Icon)(obj));
                }
                return _Laboratorios;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Ayuda {
            get {
                if (_Ayuda == null) {
                    object obj = ResourceManager.GetObject("Ayuda", resourceCulture);
                    _Ayuda = ((System.Drawing.Icon)(obj));
                }
                return _Ayuda;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sms {
            get {
                if (_sms == null) {
                    object obj = ResourceManager.GetObject("sms", resourceCulture);
                    _sms = ((System.Drawing.Bitmap)(obj));
                }
                return _sms;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap icono_informacion {
            get {
                if (_icono_informacion == null) {
                    object obj = ResourceManager.GetObject("icono_informacion", resourceCulture);
                    _icono_informacion = ((System.Drawing.Bitmap)(obj));
                }
                return _icono_informacion;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_notas_historial_verde {
            get {
                if (_vista_notas_historial_verde == null) {
                    object obj = ResourceManager.GetObject("vista_notas_historial_verde", resourceCulture);
                    _vista_notas_historial_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_notas_historial_verde;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap correo_leido {
            get {
                if (_correo_leido == null) {
                    object obj = ResourceManager.GetObject("correo_leido", resourceCulture);
                    _correo_leido = ((System.Drawing.Bitmap)(obj));
                }
                return _correo_leido;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Permisos {
            get {
                if (_Permisos == null) {
                    object obj = ResourceManager.GetObject("Permisos", resourceCulture);
                    _Permisos = ((System.Drawing.Icon)(obj));
                }
                return _Permisos;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap menos_claro {
            get {
                if (_menos_claro == null) {
                    object obj = ResourceManager.GetObject("menos_claro", resourceCulture);
                    _menos_claro = ((System.Drawing.Bitmap)(obj));
                }
                return _menos_claro;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap buscar {
            get {
                if (_buscar == null) {
                    object obj = ResourceManager.GetObject("buscar", resourceCulture);
                    _buscar = ((System.Drawing.Bitmap)(obj));
                }
                return _buscar;
            }
        }

        public static System.Drawing.Icon Control_Stock {
            get {
                if (_Control_Stock == null) {
                    object obj = ResourceManager.GetObject("Control_Stock", resourceCulture);
                    _Control_Stock = ((System.Drawing.Icon)(obj));
                }
                return _Control_Stock;
            }
        }

        public static System.Drawing.Bitmap btn_importar_perfil {
            get {
                if (_btn_importar_perfil == null) {
                    object obj = ResourceManager.GetObject("btn_importar_perfil", resourceCulture);
                    _btn_importar_perfil = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_importar_perfil;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TRcheck {
            get {
                if (_TRcheck == null) {
                    object obj = ResourceManager.GetObject("TRcheck", resourceCulture);
                    _TRcheck = ((System.Drawing.Bitmap)(obj));
                }
                return _TRcheck;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap clip_verde {
            get {
                if (_clip_verde == null) {
                    object obj = ResourceManager.GetObject("clip_verde", resourceCulture);
                    _clip_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _clip_verde;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap obturacion {
            get {
                if (_obturacion == null) {
                    object obj = ResourceManager.GetObject("obturacion", resourceCulture);
                    _obturacion = ((System.Drawing.Bitmap)(obj));
                }
                return _obturacion;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Iimprimir {
            get {
                if (_Iimprimir == null) {
                    object obj = ResourceManager.GetObject("Iimprimir", resourceCulture);
                    _Iimprimir = ((System.Drawing.Bitmap)(obj));
                }
                return _Iimprimir;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_gantt {
            get {
                if (_vista_gantt == null) {
                    object obj = ResourceManager.GetObject("vista_gantt", resourceCulture);
                    _vista_gantt = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_gantt;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap odontograma {
            get {
                if (_odontograma == null) {
                    object obj = ResourceManager.GetObject("odontograma", resourceCulture);
                    _odontograma = ((System.Drawing.Bitmap)(obj));
                }
                return _odontograma;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap asociado_si {
            get {
                if (_asociado_si == null) {
                    object obj = ResourceManager.GetObject("asociado_si", resourceCulture);
                    _asociado_si = ((System.Drawing.Bitmap)(obj));
                }
                return _asociado_si;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap yes {
            get {
                if (_yes == null) {
                    object obj = ResourceManager.GetObject("yes", resourceCulture);
                    _yes = ((System.Drawing.Bitmap)(obj));
                }
                return _yes;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ico_rtf {
            get {
                if (_ico_rtf == null) {
                    object obj = ResourceManager.GetObject("ico_rtf", resourceCulture);
                    _ico_rtf = ((System.Drawing.Bitmap)(obj));
                }
                return _ico_rtf;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Periodontograma {
            get {
                if (_Periodontograma == null) {
                    object obj = ResourceManager.GetObject("Periodontograma", resourceCulture);
                    _Periodontograma = ((System.Drawing.Icon)(obj));
                }
                return _Periodontograma;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_hacer_principal {
            get {
                if (_btn_hacer_principal == null) {
                    object obj = ResourceManager.GetObject("btn_hacer_principal", resourceCulture);
                    _btn_hacer_principal = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_hacer_principal;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_catalogo_verde {
            get {
                if (_vista_catalogo_verde == null) {
                    object obj = ResourceManager.GetObject("vista_catalogo_verde", resourceCulture);
                    _vista_catalogo_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_catalogo_verde;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Centros {
            get {
                if (_Centros == null) {
                    object obj = ResourceManager.GetObject("Centros", resourceCulture);
                    _Centros = ((System.Drawing.Icon)(obj));
                }
                return _Centros;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_altas {
            get {
                if (_btn_altas == null) {
                    object obj = ResourceManager.GetObject("btn_altas", resourceCulture);
                    _btn_altas = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_altas;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap NoRealizada {
            get {
                if (_NoRealizada == null) {
                    object obj = ResourceManager.GetObject("NoRealizada", resourceCulture);
                    _NoRealizada = ((System.Drawing.Bitmap)(obj));
                }
                return _NoRealizada;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap cancelada_ventana_16 {
            get {
                if (_cancelada_ventana_16 == null) {
                    object obj = ResourceManager.GetObject("cancelada-ventana-16", resourceCulture);
                    _cancelada_ventana_16 = ((System.Drawing.Bitmap)(obj));
                }
                return _cancelada_ventana_16;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap cerrar1 {
            get {
                if (_cerrar1 == null) {
                    object obj = ResourceManager.GetObject("cerrar1", resourceCulture);
                    _cerrar1 = ((System.Drawing.Bitmap)(obj));
                }
                return _cerrar1;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap welleto_rosa_16x16 {
            get {
                if (_welleto_rosa_16x16 == null) {
                    object obj = ResourceManager.GetObject("welleto-rosa-16x16", resourceCulture);
                    _welleto_rosa_16x16 = ((System.Drawing.Bitmap)(obj));
                }
                return _welleto_rosa_16x16;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Lexnet_TrasladoCopia {
            get {
                if (_Lexnet_TrasladoCopia == null) {
                    object obj = ResourceManager.GetObject("Lexnet_TrasladoCopia", resourceCulture);
                    _Lexnet_TrasladoCopia = ((System.Drawing.Bitmap)(obj));
                }
                return _Lexnet_TrasladoCopia;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Respondido {
            get {
                if (_Respondido == null) {
                    object obj = ResourceManager.GetObject("Respondido", resourceCulture);
                    _Respondido = ((System.Drawing.Bitmap)(obj));
                }
                return _Respondido;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap clip {
            get {
                if (_clip == null) {
                    object obj = ResourceManager.GetObject("clip", resourceCulture);
                    _clip = ((System.Drawing.Bitmap)(obj));
                }
                return _clip;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vista_checks_imagenes_verde {
            get {
                if (_vista_checks_imagenes_verde == null) {
                    object obj = ResourceManager.GetObject("vista_checks_imagenes_verde", resourceCulture);
                    _vista_checks_imagenes_verde = ((System.Drawing.Bitmap)(obj));
                }
                return _vista_checks_imagenes_verde;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_seguimiento_avisos {
            get {
                if (_btn_seguimiento_avisos == null) {
                    object obj = ResourceManager.GetObject("btn_seguimiento_avisos", resourceCulture);
                    _btn_seguimiento_avisos = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_seguimiento_avisos;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_seguimiento_rojo {
            get {
                if (_btn_seguimiento_rojo == null) {
                    object obj = ResourceManager.GetObject("btn_seguimiento_rojo", resourceCulture);
                    _btn_seguimiento_rojo = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_seguimiento_rojo;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Poderes {
            get {
                if (_Poderes == null) {
                    object obj = ResourceManager.GetObject("Poderes", resourceCulture);
                    _Poderes = ((System.Drawing.Icon)(obj));
                }
                return _Poderes;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon ZalvaZa {
            get {
                if (_ZalvaZa == null) {
                    object obj = ResourceManager.GetObject("ZalvaZa", resourceCulture);
                    _ZalvaZa = ((System.Drawing.Icon)(obj));
                }
                return _ZalvaZa;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vacio {
            get {
                if (_vacio == null) {
                    object obj = ResourceManager.GetObject("vacio", resourceCulture);
                    _vacio = ((System.Drawing.Bitmap)(obj));
                }
                return _vacio;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_seguimiento_azul {
            get {
                if (_btn_seguimiento_azul == null) {
                    object obj = ResourceManager.GetObject("btn_seguimiento_azul", resourceCulture);
                    _btn_seguimiento_azul = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_seguimiento_azul;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap hlink {
            get {
                if (_hlink == null) {
                    object obj = ResourceManager.GetObject("hlink", resourceCulture);
                    _hlink = ((System.Drawing.Bitmap)(obj));
                }
                return _hlink;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Notarios {
            get {
                if (_Notarios == null) {
                    object obj = ResourceManager.GetObject("Notarios", resourceCulture);
                    _Notarios = ((System.Drawing.Icon)(obj));
                }
                return _Notarios;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap folder_open {
            get {
                if (_folder_open == null) {
                    object obj = ResourceManager.GetObject("folder_open", resourceCulture);
                    _folder_open = ((System.Drawing.Bitmap)(obj));
                }
                return _folder_open;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_no_leidos {
            get {
                if (_btn_no_leidos == null) {
                    object obj = ResourceManager.GetObject("btn_no_leidos", resourceCulture);
                    _btn_no_leidos = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_no_leidos;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap configuración {
            get {
                if (_configuración == null) {
                    object obj = ResourceManager.GetObject("configuración", resourceCulture);
                    _configuración = ((System.Drawing.Bitmap)(obj));
                }
                return _configuración;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap todo_abajo {
            get {
                if (_todo_abajo == null) {
                    object obj = ResourceManager.GetObject("todo_abajo", resourceCulture);
                    _todo_abajo = ((System.Drawing.Bitmap)(obj));
                }
                return _todo_abajo;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap adjuntos_negro {
            get {
                if (_adjuntos_negro == null) {
                    object obj = ResourceManager.GetObject("adjuntos_negro", resourceCulture);
                    _adjuntos_negro = ((System.Drawing.Bitmap)(obj));
                }
                return _adjuntos_negro;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap flecha_abajo_2 {
            get {
                if (_flecha_abajo_2 == null) {
                    object obj = ResourceManager.GetObject("flecha_abajo_2", resourceCulture);
                    _flecha_abajo_2 = ((System.Drawing.Bitmap)(obj));
                }
                return _flecha_abajo_2;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap insertar {
            get {
                if (_insertar == null) {
                    object obj = ResourceManager.GetObject("insertar", resourceCulture);
                    _insertar = ((System.Drawing.Bitmap)(obj));
                }
                return _insertar;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap agenda {
            get {
                if (_agenda == null) {
                    object obj = ResourceManager.GetObject("agenda", resourceCulture);
                    _agenda = ((System.Drawing.Bitmap)(obj));
                }
                return _agenda;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap capturar_links {
            get {
                if (_capturar_links == null) {
                    object obj = ResourceManager.GetObject("capturar_links", resourceCulture);
                    _capturar_links = ((System.Drawing.Bitmap)(obj));
                }
                return _capturar_links;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Constructoras {
            get {
                if (_Constructoras == null) {
                    object obj = ResourceManager.GetObject("Constructoras", resourceCulture);
                    _Constructoras = ((System.Drawing.Icon)(obj));
                }
                return _Constructoras;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Lexnet_Descargados {
            get {
                if (_Lexnet_Descargados == null) {
                    object obj = ResourceManager.GetObject("Lexnet_Descargados", resourceCulture);
                    _Lexnet_Descargados = ((System.Drawing.Bitmap)(obj));
                }
                return _Lexnet_Descargados;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_seguimiento_llamada {
            get {
                if (_btn_seguimiento_llamada == null) {
                    object obj = ResourceManager.GetObject("btn_seguimiento_llamada", resourceCulture);
                    _btn_seguimiento_llamada = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_seguimiento_llamada;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap icono_pestanas_horizontal {
            get {
                if (_icono_pestanas_horizontal == null) {
                    object obj = ResourceManager.GetObject("icono_pestanas_horizontal", resourceCulture);
                    _icono_pestanas_horizontal = ((System.Drawing.Bitmap)(obj));
                }
                return _icono_pestanas_horizontal;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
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
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap llamadas {
            get {
                if (_llamadas == null) {
                    object obj = ResourceManager.GetObject("llamadas", resourceCulture);
                    _llamadas = ((System.Drawing.Bitmap)(obj));
                }
                return _llamadas;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap agendar {
            get {
                if (_agendar == null) {
                    object obj = ResourceManager.GetObject("agendar", resourceCulture);
                    _agendar = ((System.Drawing.Bitmap)(obj));
                }
                return _agendar;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_importar {
            get {
                if (_btn_importar == null) {
                    object obj = ResourceManager.GetObject("btn_importar", resourceCulture);
                    _btn_importar = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_importar;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon logomn1 {
            get {
                if (_logomn1 == null) {
                    object obj = ResourceManager.GetObject("logomn1", resourceCulture);
                    _logomn1 = ((System.Drawing.Icon)(obj));
                }
                return _logomn1;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap completado {
            get {
                if (_completado == null) {
                    object obj = ResourceManager.GetObject("completado", resourceCulture);
                    _completado = ((System.Drawing.Bitmap)(obj));
                }
                return _completado;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap obturación2Bof {
            get {
                if (_obturación2Bof == null) {
                    object obj = ResourceManager.GetObject("obturación2Bof", resourceCulture);
                    _obturación2Bof = ((System.Drawing.Bitmap)(obj));
                }
                return _obturación2Bof;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap linkcarpeta {
            get {
                if (_linkcarpeta == null) {
                    object obj = ResourceManager.GetObject("linkcarpeta", resourceCulture);
                    _linkcarpeta = ((System.Drawing.Bitmap)(obj));
                }
                return _linkcarpeta;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Predefinidos {
            get {
                if (_Predefinidos == null) {
                    object obj = ResourceManager.GetObject("Predefinidos", resourceCulture);
                    _Predefinidos = ((System.Drawing.Icon)(obj));
                }
                return _Predefinidos;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap archivar {
            get {
                if (_archivar == null) {
                    object obj = ResourceManager.GetObject("archivar", resourceCulture);
                    _archivar = ((System.Drawing.Bitmap)(obj));
                }
                return _archivar;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Control_Movimientos_Stock {
            get {
                if (_Control_Movimientos_Stock == null) {
                    object obj = ResourceManager.GetObject("Control_Movimientos_Stock", resourceCulture);
                    _Control_Movimientos_Stock = ((System.Drawing.Icon)(obj));
                }
                return _Control_Movimientos_Stock;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap impagado {
            get {
                if (_impagado == null) {
                    object obj = ResourceManager.GetObject("impagado", resourceCulture);
                    _impagado = ((System.Drawing.Bitmap)(obj));
                }
                return _impagado;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap vincular_abogado {
            get {
                if (_vincular_abogado == null) {
                    object obj = ResourceManager.GetObject("vincular_abogado", resourceCulture);
                    _vincular_abogado = ((System.Drawing.Bitmap)(obj));
                }
                return _vincular_abogado;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_seguimiento_naranja {
            get {
                if (_btn_seguimiento_naranja == null) {
                    object obj = ResourceManager.GetObject("btn_seguimiento_naranja", resourceCulture);
                    _btn_seguimiento_naranja = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_seguimiento_naranja;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_seguimiento_of {
            get {
                if (_btn_seguimiento_of == null) {
                    object obj = ResourceManager.GetObject("btn_seguimiento_of", resourceCulture);
                    _btn_seguimiento_of = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_seguimiento_of;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sincronizar {
            get {
                if (_sincronizar == null) {
                    object obj = ResourceManager.GetObject("sincronizar", resourceCulture);
                    _sincronizar = ((System.Drawing.Bitmap)(obj));
                }
                return _sincronizar;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap btn_adjuntos {
            get {
                if (_btn_adjuntos == null) {
                    object obj = ResourceManager.GetObject("btn_adjuntos", resourceCulture);
                    _btn_adjuntos = ((System.Drawing.Bitmap)(obj));
                }
                return _btn_adjuntos;
            }
        }

        /// <summary>
        ///   Busca un recurso adaptado de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon Controles_Médicos {
            get {
                if (_Controles_Médicos == null) {
                    object obj = ResourceManager.GetObject("Controles_Médicos", resourceCulture);
                    _Controles_Médicos = ((System.Drawing.Icon)(obj));
                }
                return _Controles_Médicos;
            }
        }
    }
}
