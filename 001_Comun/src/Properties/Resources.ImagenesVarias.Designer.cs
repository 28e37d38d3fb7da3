namespace Comun.Properties {
    public static partial class Resources {

		public static System.Drawing.Bitmap ico_correo {
			get {
				if ((_ico_correo == null))
				{
					_ico_correo = ((System.Drawing.Bitmap)(ResourceManager.GetObject("ico_correo", resourceCulture)));
				}
				return _ico_correo;
			}
		}

		public static System.Drawing.Bitmap bullets1 {
			get {
				if ((_bullets1 == null))
				{
					_bullets1 = ((System.Drawing.Bitmap)(ResourceManager.GetObject("bullets1", resourceCulture)));
				}
				return _bullets1;
			}
		}

		public static System.Drawing.Bitmap Aviso {
			get {
				if ((_Aviso == null))
				{
					_Aviso = ((System.Drawing.Bitmap)(ResourceManager.GetObject("Aviso", resourceCulture)));
				}
				return _Aviso;
			}
		}

		public static System.Drawing.Bitmap flecha_derecha {
			get {
				if ((_flecha_derecha == null))
				{
					_flecha_derecha = ((System.Drawing.Bitmap)(ResourceManager.GetObject("flecha derecha", resourceCulture)));
				}
				return _flecha_derecha;
			}
		}

		public static System.Drawing.Bitmap btn_recalcular_perfil {
			get {
				if ((_btn_recalcular_perfil == null))
				{
					_btn_recalcular_perfil = ((System.Drawing.Bitmap)(ResourceManager.GetObject("btn_recalcular_perfil", resourceCulture)));
				}
				return _btn_recalcular_perfil;
			}
		}

		public static System.Drawing.Bitmap oculto {
			get {
				if ((_oculto == null))
				{
					_oculto = ((System.Drawing.Bitmap)(ResourceManager.GetObject("oculto", resourceCulture)));
				}
				return _oculto;
			}
		}

		public static System.Drawing.Bitmap poder {
			get {
				if ((_poder == null))
				{
					_poder = ((System.Drawing.Bitmap)(ResourceManager.GetObject("poder", resourceCulture)));
				}
				return _poder;
			}
		}

		public static System.Drawing.Bitmap vista_web_verde {
			get {
				if ((_vista_web_verde == null))
				{
					_vista_web_verde = ((System.Drawing.Bitmap)(ResourceManager.GetObject("vista_web_verde", resourceCulture)));
				}
				return _vista_web_verde;
			}
		}

		public static System.Drawing.Icon Ficheros {
			get {
				if ((_Ficheros == null))
				{
					_Ficheros = ((System.Drawing.Icon)(ResourceManager.GetObject("Ficheros", resourceCulture)));
				}
				return _Ficheros;
			}
		}

		public static System.Drawing.Bitmap vista_horizontal_verde {
			get {
				if ((_vista_horizontal_verde == null))
				{
					_vista_horizontal_verde = ((System.Drawing.Bitmap)(ResourceManager.GetObject("vista_horizontal_verde", resourceCulture)));
				}
				return _vista_horizontal_verde;
			}
		}

		public static System.Drawing.Bitmap clock2 {
			get {
				if ((_clock2 == null))
				{
					_clock2 = ((System.Drawing.Bitmap)(ResourceManager.GetObject("clock2", resourceCulture)));
				}
				return _clock2;
			}
		}

		public static System.Drawing.Bitmap vista_agenda {
			get {
				if ((_vista_agenda == null))
				{
					_vista_agenda = ((System.Drawing.Bitmap)(ResourceManager.GetObject("vista_agenda", resourceCulture)));
				}
				return _vista_agenda;
			}
		}

		public static System.Drawing.Bitmap Lexnet_Carpeta {
			get {
				if ((_Lexnet_Carpeta == null))
				{
					_Lexnet_Carpeta = ((System.Drawing.Bitmap)(ResourceManager.GetObject("Lexnet_Carpeta", resourceCulture)));
				}
				return _Lexnet_Carpeta;
			}
		}

		public static System.Drawing.Bitmap web_verde {
			get {
				if ((_web_verde == null))
				{
					_web_verde = ((System.Drawing.Bitmap)(ResourceManager.GetObject("web_verde", resourceCulture)));
				}
				return _web_verde;
			}
		}

		public static System.Drawing.Icon control_opbligaciones {
			get {
				if ((_control_opbligaciones == null))
				{
					_control_opbligaciones = ((System.Drawing.Icon)(ResourceManager.GetObject("control_opbligaciones", resourceCulture)));
				}
				return _control_opbligaciones;
			}
		}

		public static System.Drawing.Bitmap refrescar {
			get {
				if ((_refrescar == null))
				{
					_refrescar = ((System.Drawing.Bitmap)(ResourceManager.GetObject("refrescar", resourceCulture)));
				}
				return _refrescar;
			}
		}

		public static System.Drawing.Bitmap adjuntos {
			get {
				if ((_adjuntos == null))
				{
					_adjuntos = ((System.Drawing.Bitmap)(ResourceManager.GetObject("adjuntos", resourceCulture)));
				}
				return _adjuntos;
			}
		}

		public static System.Drawing.Bitmap Lexnet_Inbox {
			get {
				if ((_Lexnet_Inbox == null))
				{
					_Lexnet_Inbox = ((System.Drawing.Bitmap)(ResourceManager.GetObject("Lexnet_Inbox", resourceCulture)));
				}
				return _Lexnet_Inbox;
			}
		}

		public static System.Drawing.Bitmap PrioridadBaja {
			get {
				if ((_PrioridadBaja == null))
				{
					_PrioridadBaja = ((System.Drawing.Bitmap)(ResourceManager.GetObject("PrioridadBaja", resourceCulture)));
				}
				return _PrioridadBaja;
			}
		}

		public static System.Drawing.Bitmap btnagenda2 {
			get {
				if ((_btnagenda2 == null))
				{
					_btnagenda2 = ((System.Drawing.Bitmap)(ResourceManager.GetObject("btnagenda2", resourceCulture)));
				}
				return _btnagenda2;
			}
		}

		public static System.Drawing.Icon Chat {
			get {
				if ((_Chat == null))
				{
					_Chat = ((System.Drawing.Icon)(ResourceManager.GetObject("Chat", resourceCulture)));
				}
				return _Chat;
			}
		}

		public static System.Drawing.Icon Cursos {
			get {
				if ((_Cursos == null))
				{
					_Cursos = ((System.Drawing.Icon)(ResourceManager.GetObject("Cursos", resourceCulture)));
				}
				return _Cursos;
			}
		}

		public static System.Drawing.Bitmap euro {
			get {
				if ((_euro == null))
				{
					_euro = ((System.Drawing.Bitmap)(ResourceManager.GetObject("euro", resourceCulture)));
				}
				return _euro;
			}
		}

		public static System.Drawing.Bitmap ico_ppt {
			get {
				if ((_ico_ppt == null))
				{
					_ico_ppt = ((System.Drawing.Bitmap)(ResourceManager.GetObject("ico_ppt", resourceCulture)));
				}
				return _ico_ppt;
			}
		}

		public static System.Drawing.Bitmap importante {
			get {
				if ((_importante == null))
				{
					_importante = ((System.Drawing.Bitmap)(ResourceManager.GetObject("importante", resourceCulture)));
				}
				return _importante;
			}
		}

		public static System.Drawing.Bitmap ico_img {
			get {
				if ((_ico_img == null))
				{
					_ico_img = ((System.Drawing.Bitmap)(ResourceManager.GetObject("ico_img", resourceCulture)));
				}
				return _ico_img;
			}
		}

		public static System.Drawing.Bitmap Expedientes_Cerrados__16x16_ {
			get {
				if ((_Expedientes_Cerrados__16x16_ == null))
				{
					_Expedientes_Cerrados__16x16_ = ((System.Drawing.Bitmap)(ResourceManager.GetObject("Expedientes_Cerrados__16x16_", resourceCulture)));
				}
				return _Expedientes_Cerrados__16x16_;
			}
		}

		public static System.Drawing.Bitmap anclarizq {
			get {
				if ((_anclarizq == null))
				{
					_anclarizq = ((System.Drawing.Bitmap)(ResourceManager.GetObject("anclarizq", resourceCulture)));
				}
				return _anclarizq;
			}
		}

		public static System.Drawing.Bitmap si {
			get {
				if ((_si == null))
				{
					_si = ((System.Drawing.Bitmap)(ResourceManager.GetObject("si", resourceCulture)));
				}
				return _si;
			}
		}

		public static System.Drawing.Bitmap actuacion {
			get {
				if ((_actuacion == null))
				{
					_actuacion = ((System.Drawing.Bitmap)(ResourceManager.GetObject("actuacion", resourceCulture)));
				}
				return _actuacion;
			}
		}

		public static System.Drawing.Bitmap vista_horizontal_gris {
			get {
				if ((_vista_horizontal_gris == null))
				{
					_vista_horizontal_gris = ((System.Drawing.Bitmap)(ResourceManager.GetObject("vista_horizontal_gris", resourceCulture)));
				}
				return _vista_horizontal_gris;
			}
		}

		public static System.Drawing.Bitmap importar_carpeta {
			get {
				if ((_importar_carpeta == null))
				{
					_importar_carpeta = ((System.Drawing.Bitmap)(ResourceManager.GetObject("importar_carpeta", resourceCulture)));
				}
				return _importar_carpeta;
			}
		}

		public static System.Drawing.Bitmap verde {
			get {
				if ((_verde == null))
				{
					_verde = ((System.Drawing.Bitmap)(ResourceManager.GetObject("verde", resourceCulture)));
				}
				return _verde;
			}
		}

		public static System.Drawing.Bitmap preview_mod2 {
			get {
				if ((_preview_mod2 == null))
				{
					_preview_mod2 = ((System.Drawing.Bitmap)(ResourceManager.GetObject("preview_mod2", resourceCulture)));
				}
				return _preview_mod2;
			}
		}

		public static System.Drawing.Bitmap Chat_Cerrar {
			get {
				if ((_Chat_Cerrar == null))
				{
					_Chat_Cerrar = ((System.Drawing.Bitmap)(ResourceManager.GetObject("Chat_Cerrar", resourceCulture)));
				}
				return _Chat_Cerrar;
			}
		}

		public static System.Drawing.Icon Abogados {
			get {
				if ((_Abogados == null))
				{
					_Abogados = ((System.Drawing.Icon)(ResourceManager.GetObject("Abogados", resourceCulture)));
				}
				return _Abogados;
			}
		}

		public static System.Drawing.Bitmap no_correo {
			get {
				if ((_no_correo == null))
				{
					_no_correo = ((System.Drawing.Bitmap)(ResourceManager.GetObject("no_correo", resourceCulture)));
				}
				return _no_correo;
			}
		}

		public static System.Drawing.Bitmap btn_recargar_bono {
			get {
				if ((_btn_recargar_bono == null))
				{
					_btn_recargar_bono = ((System.Drawing.Bitmap)(ResourceManager.GetObject("btn_recargar_bono", resourceCulture)));
				}
				return _btn_recargar_bono;
			}
		}

		public static System.Drawing.Bitmap ChatNuevoGrupo {
			get {
				if ((_ChatNuevoGrupo == null))
				{
					_ChatNuevoGrupo = ((System.Drawing.Bitmap)(ResourceManager.GetObject("ChatNuevoGrupo", resourceCulture)));
				}
				return _ChatNuevoGrupo;
			}
		}

		public static System.Drawing.Bitmap btn_ir_ficha2 {
			get {
				if ((_btn_ir_ficha2 == null))
				{
					_btn_ir_ficha2 = ((System.Drawing.Bitmap)(ResourceManager.GetObject("btn_ir_ficha2", resourceCulture)));
				}
				return _btn_ir_ficha2;
			}
		}

		public static System.Drawing.Bitmap btn_todos {
			get {
				if ((_btn_todos == null))
				{
					_btn_todos = ((System.Drawing.Bitmap)(ResourceManager.GetObject("btn_todos", resourceCulture)));
				}
				return _btn_todos;
			}
		}

		public static System.Drawing.Icon Empresas {
			get {
				if ((_Empresas == null))
				{
					_Empresas = ((System.Drawing.Icon)(ResourceManager.GetObject("Empresas", resourceCulture)));
				}
				return _Empresas;
			}
		}

		public static System.Drawing.Bitmap obturación1Bof {
			get {
				if ((_obturación1Bof == null))
				{
					_obturación1Bof = ((System.Drawing.Bitmap)(ResourceManager.GetObject("obturación1Bof", resourceCulture)));
				}
				return _obturación1Bof;
			}
		}

		public static System.Drawing.Bitmap acceeso_clientes {
			get {
				if ((_acceeso_clientes == null))
				{
					_acceeso_clientes = ((System.Drawing.Bitmap)(ResourceManager.GetObject("acceeso_clientes", resourceCulture)));
				}
				return _acceeso_clientes;
			}
		}

		public static System.Drawing.Bitmap vincular_procurador {
			get {
				if ((_vincular_procurador == null))
				{
					_vincular_procurador = ((System.Drawing.Bitmap)(ResourceManager.GetObject("vincular_procurador", resourceCulture)));
				}
				return _vincular_procurador;
			}
		}

		public static System.Drawing.Bitmap obturación1Aon {
			get {
				if ((_obturación1Aon == null))
				{
					_obturación1Aon = ((System.Drawing.Bitmap)(ResourceManager.GetObject("obturación1Aon", resourceCulture)));
				}
				return _obturación1Aon;
			}
		}

		public static System.Drawing.Bitmap calendario_on {
			get {
				if ((_calendario_on == null))
				{
					_calendario_on = ((System.Drawing.Bitmap)(ResourceManager.GetObject("calendario_on", resourceCulture)));
				}
				return _calendario_on;
			}
		}

		public static System.Drawing.Bitmap btn_copiar {
			get {
				if ((_btn_copiar == null))
				{
					_btn_copiar = ((System.Drawing.Bitmap)(ResourceManager.GetObject("btn_copiar", resourceCulture)));
				}
				return _btn_copiar;
			}
		}

		public static System.Drawing.Bitmap disponib {
			get {
				if ((_disponib == null))
				{
					_disponib = ((System.Drawing.Bitmap)(ResourceManager.GetObject("disponib", resourceCulture)));
				}
				return _disponib;
			}
		}

		public static System.Drawing.Bitmap buscador_avanzado {
			get {
				if ((_buscador_avanzado == null))
				{
					_buscador_avanzado = ((System.Drawing.Bitmap)(ResourceManager.GetObject("buscador_avanzado", resourceCulture)));
				}
				return _buscador_avanzado;
			}
		}

		public static System.Drawing.Bitmap enlace_maquinas {
			get {
				if ((_enlace_maquinas == null))
				{
					_enlace_maquinas = ((System.Drawing.Bitmap)(ResourceManager.GetObject("enlace_maquinas", resourceCulture)));
				}
				return _enlace_maquinas;
			}
		}

		public static System.Drawing.Bitmap prioridad {
			get {
				if ((_prioridad == null))
				{
					_prioridad = ((System.Drawing.Bitmap)(ResourceManager.GetObject("prioridad", resourceCulture)));
				}
				return _prioridad;
			}
		}

		public static System.Drawing.Bitmap actuacion_propia {
			get {
				if ((_actuacion_propia == null))
				{
					_actuacion_propia = ((System.Drawing.Bitmap)(ResourceManager.GetObject("actuacion_propia", resourceCulture)));
				}
				return _actuacion_propia;
			}
		}

		public static System.Drawing.Bitmap filtros_verde {
			get {
				if ((_filtros_verde == null))
				{
					_filtros_verde = ((System.Drawing.Bitmap)(ResourceManager.GetObject("filtros_verde", resourceCulture)));
				}
				return _filtros_verde;
			}
		}

		public static System.Drawing.Bitmap azul {
			get {
				if ((_azul == null))
				{
					_azul = ((System.Drawing.Bitmap)(ResourceManager.GetObject("azul", resourceCulture)));
				}
				return _azul;
			}
		}

		public static System.Drawing.Bitmap naranja {
			get {
				if ((_naranja == null))
				{
					_naranja = ((System.Drawing.Bitmap)(ResourceManager.GetObject("naranja", resourceCulture)));
				}
				return _naranja;
			}
		}

		public static System.Drawing.Bitmap vista_agenda_pestanas {
			get {
				if ((_vista_agenda_pestanas == null))
				{
					_vista_agenda_pestanas = ((System.Drawing.Bitmap)(ResourceManager.GetObject("vista_agenda_pestanas", resourceCulture)));
				}
				return _vista_agenda_pestanas;
			}
		}

		public static System.Drawing.Bitmap estrella_rejilla {
			get {
				if ((_estrella_rejilla == null))
				{
					_estrella_rejilla = ((System.Drawing.Bitmap)(ResourceManager.GetObject("estrella_rejilla", resourceCulture)));
				}
				return _estrella_rejilla;
			}
		}

		public static System.Drawing.Bitmap Lexnet_Borradores {
			get {
				if ((_Lexnet_Borradores == null))
				{
					_Lexnet_Borradores = ((System.Drawing.Bitmap)(ResourceManager.GetObject("Lexnet_Borradores", resourceCulture)));
				}
				return _Lexnet_Borradores;
			}
		}

		public static System.Drawing.Bitmap imprimir {
			get {
				if ((_imprimir == null))
				{
					_imprimir = ((System.Drawing.Bitmap)(ResourceManager.GetObject("imprimir", resourceCulture)));
				}
				return _imprimir;
			}
		}

		public static System.Drawing.Icon Sms1 {
			get {
				if ((_Sms1 == null))
				{
					_Sms1 = ((System.Drawing.Icon)(ResourceManager.GetObject("Sms1", resourceCulture)));
				}
				return _Sms1;
			}
		}

		public static System.Drawing.Bitmap boton_aceptar_24x24 {
			get {
				if ((_boton_aceptar_24x24 == null))
				{
					_boton_aceptar_24x24 = ((System.Drawing.Bitmap)(ResourceManager.GetObject("boton_aceptar_24x24", resourceCulture)));
				}
				return _boton_aceptar_24x24;
			}
		}

		public static System.Drawing.Icon Expediente_expabierto {
			get {
				if ((_Expediente_expabierto == null))
				{
					_Expediente_expabierto = ((System.Drawing.Icon)(ResourceManager.GetObject("Expediente_expabierto", resourceCulture)));
				}
				return _Expediente_expabierto;
			}
		}

		public static System.Drawing.Bitmap boton_opciones {
			get {
				if ((_boton_opciones == null))
				{
					_boton_opciones = ((System.Drawing.Bitmap)(ResourceManager.GetObject("boton_opciones", resourceCulture)));
				}
				return _boton_opciones;
			}
		}

		public static System.Drawing.Bitmap CloseTextEdit {
			get {
				if ((_CloseTextEdit == null))
				{
					_CloseTextEdit = ((System.Drawing.Bitmap)(ResourceManager.GetObject("CloseTextEdit", resourceCulture)));
				}
				return _CloseTextEdit;
			}
		}

		public static System.Drawing.Bitmap carrito {
			get {
				if ((_carrito == null))
				{
					_carrito = ((System.Drawing.Bitmap)(ResourceManager.GetObject("carrito", resourceCulture)));
				}
				return _carrito;
			}
		}

		public static System.Drawing.Bitmap btn_facturar {
			get {
				if ((_btn_facturar == null))
				{
					_btn_facturar = ((System.Drawing.Bitmap)(ResourceManager.GetObject("btn_facturar", resourceCulture)));
				}
				return _btn_facturar;
			}
		}

		public static System.Drawing.Bitmap obturación2Aon {
			get {
				if ((_obturación2Aon == null))
				{
					_obturación2Aon = ((System.Drawing.Bitmap)(ResourceManager.GetObject("obturación2Aon", resourceCulture)));
				}
				return _obturación2Aon;
			}
		}

		public static System.Drawing.Bitmap anadir_rejilla {
			get {
				if ((_anadir_rejilla == null))
				{
					_anadir_rejilla = ((System.Drawing.Bitmap)(ResourceManager.GetObject("anadir_rejilla", resourceCulture)));
				}
				return _anadir_rejilla;
			}
		}

		public static System.Drawing.Bitmap btn_ver {
			get {
				if ((_btn_ver == null))
				{
					_btn_ver = ((System.Drawing.Bitmap)(ResourceManager.GetObject("btn_ver", resourceCulture)));
				}
				return _btn_ver;
			}
		}

		public static System.Drawing.Bitmap vista_rejilla {
			get {
				if ((_vista_rejilla == null))
				{
					_vista_rejilla = ((System.Drawing.Bitmap)(ResourceManager.GetObject("vista_rejilla", resourceCulture)));
				}
				return _vista_rejilla;
			}
		}

		public static System.Drawing.Bitmap left2 {
			get {
				if ((_left2 == null))
				{
					_left2 = ((System.Drawing.Bitmap)(ResourceManager.GetObject("left2", resourceCulture)));
				}
				return _left2;
			}
		}

		public static System.Drawing.Bitmap imprimir2 {
			get {
				if ((_imprimir2 == null))
				{
					_imprimir2 = ((System.Drawing.Bitmap)(ResourceManager.GetObject("imprimir2", resourceCulture)));
				}
				return _imprimir2;
			}
		}

		public static System.Drawing.Icon Peritos {
			get {
				if ((_Peritos == null))
				{
					_Peritos = ((System.Drawing.Icon)(ResourceManager.GetObject("Peritos", resourceCulture)));
				}
				return _Peritos;
			}
		}

		public static System.Drawing.Bitmap btn_sinmarca {
			get {
				if ((_btn_sinmarca == null))
				{
					_btn_sinmarca = ((System.Drawing.Bitmap)(ResourceManager.GetObject("btn_sinmarca", resourceCulture)));
				}
				return _btn_sinmarca;
			}
		}

		public static System.Drawing.Bitmap check2 {
			get {
				if ((_check2 == null))
				{
					_check2 = ((System.Drawing.Bitmap)(ResourceManager.GetObject("check2", resourceCulture)));
				}
				return _check2;
			}
		}

		public static System.Drawing.Bitmap ArancelesTabla {
			get {
				if ((_ArancelesTabla == null))
				{
					_ArancelesTabla = ((System.Drawing.Bitmap)(ResourceManager.GetObject("ArancelesTabla", resourceCulture)));
				}
				return _ArancelesTabla;
			}
		}

		public static System.Drawing.Bitmap vista_catalogo {
			get {
				if ((_vista_catalogo == null))
				{
					_vista_catalogo = ((System.Drawing.Bitmap)(ResourceManager.GetObject("vista_catalogo", resourceCulture)));
				}
				return _vista_catalogo;
			}
		}

		public static System.Drawing.Bitmap Modificar_24x24__USB_key_ {
			get {
				if ((_Modificar_24x24__USB_key_ == null))
				{
					_Modificar_24x24__USB_key_ = ((System.Drawing.Bitmap)(ResourceManager.GetObject("Modificar_24x24__USB_key_", resourceCulture)));
				}
				return _Modificar_24x24__USB_key_;
			}
		}

		public static System.Drawing.Icon Organismos {
			get {
				if ((_Organismos == null))
				{
					_Organismos = ((System.Drawing.Icon)(ResourceManager.GetObject("Organismos", resourceCulture)));
				}
				return _Organismos;
			}
		}

		public static System.Drawing.Bitmap calendar {
			get {
				if ((_calendar == null))
				{
					_calendar = ((System.Drawing.Bitmap)(ResourceManager.GetObject("calendar", resourceCulture)));
				}
				return _calendar;
			}
		}

		public static System.Drawing.Bitmap vista_notas {
			get {
				if ((_vista_notas == null))
				{
					_vista_notas = ((System.Drawing.Bitmap)(ResourceManager.GetObject("vista_notas", resourceCulture)));
				}
				return _vista_notas;
			}
		}

		public static System.Drawing.Bitmap asociado_todos {
			get {
				if ((_asociado_todos == null))
				{
					_asociado_todos = ((System.Drawing.Bitmap)(ResourceManager.GetObject("asociado_todos", resourceCulture)));
				}
				return _asociado_todos;
			}
		}

		public static System.Drawing.Bitmap web {
			get {
				if ((_web == null))
				{
					_web = ((System.Drawing.Bitmap)(ResourceManager.GetObject("web", resourceCulture)));
				}
				return _web;
			}
		}

		public static System.Drawing.Bitmap obturación2Bon {
			get {
				if ((_obturación2Bon == null))
				{
					_obturación2Bon = ((System.Drawing.Bitmap)(ResourceManager.GetObject("obturación2Bon", resourceCulture)));
				}
				return _obturación2Bon;
			}
		}

		public static System.Drawing.Bitmap edit {
			get {
				if ((_edit == null))
				{
					_edit = ((System.Drawing.Bitmap)(ResourceManager.GetObject("edit", resourceCulture)));
				}
				return _edit;
			}
		}

		public static System.Drawing.Bitmap cancelada {
			get {
				if ((_cancelada == null))
				{
					_cancelada = ((System.Drawing.Bitmap)(ResourceManager.GetObject("cancelada", resourceCulture)));
				}
				return _cancelada;
			}
		}

		public static System.Drawing.Bitmap btnagenda_verde {
			get {
				if ((_btnagenda_verde == null))
				{
					_btnagenda_verde = ((System.Drawing.Bitmap)(ResourceManager.GetObject("btnagenda_verde", resourceCulture)));
				}
				return _btnagenda_verde;
			}
		}

		public static System.Drawing.Bitmap color {
			get {
				if ((_color == null))
				{
					_color = ((System.Drawing.Bitmap)(ResourceManager.GetObject("color", resourceCulture)));
				}
				return _color;
			}
		}

		public static System.Drawing.Icon Agencias_Inmobiliarias {
			get {
				if ((_Agencias_Inmobiliarias == null))
				{
					_Agencias_Inmobiliarias = ((System.Drawing.Icon)(ResourceManager.GetObject("Agencias_Inmobiliarias", resourceCulture)));
				}
				return _Agencias_Inmobiliarias;
			}
		}

		public static System.Drawing.Bitmap obturación1Bon {
			get {
				if ((_obturación1Bon == null))
				{
					_obturación1Bon = ((System.Drawing.Bitmap)(ResourceManager.GetObject("obturación1Bon", resourceCulture)));
				}
				return _obturación1Bon;
			}
		}

		public static System.Drawing.Bitmap Bajar {
			get {
				if ((_Bajar == null))
				{
					_Bajar = ((System.Drawing.Bitmap)(ResourceManager.GetObject("Bajar", resourceCulture)));
				}
				return _Bajar;
			}
		}

		public static System.Drawing.Bitmap flecha_arriba_2 {
			get {
				if ((_flecha_arriba_2 == null))
				{
					_flecha_arriba_2 = ((System.Drawing.Bitmap)(ResourceManager.GetObject("flecha_arriba_2", resourceCulture)));
				}
				return _flecha_arriba_2;
			}
		}

		public static System.Drawing.Bitmap ChatCopiar {
			get {
				if ((_ChatCopiar == null))
				{
					_ChatCopiar = ((System.Drawing.Bitmap)(ResourceManager.GetObject("ChatCopiar", resourceCulture)));
				}
				return _ChatCopiar;
			}
		}

		public static System.Drawing.Bitmap no {
			get {
				if ((_no == null))
				{
					_no = ((System.Drawing.Bitmap)(ResourceManager.GetObject("no", resourceCulture)));
				}
				return _no;
			}
		}

		public static System.Drawing.Icon Vehículos {
			get {
				if ((_Vehículos == null))
				{
					_Vehículos = ((System.Drawing.Icon)(ResourceManager.GetObject("Vehículos", resourceCulture)));
				}
				return _Vehículos;
			}
		}

		public static System.Drawing.Bitmap obturación1Con {
			get {
				if ((_obturación1Con == null))
				{
					_obturación1Con = ((System.Drawing.Bitmap)(ResourceManager.GetObject("obturación1Con", resourceCulture)));
				}
				return _obturación1Con;
			}
		}

		public static System.Drawing.Bitmap ico_excel {
			get {
				if ((_ico_excel == null))
				{
					_ico_excel = ((System.Drawing.Bitmap)(ResourceManager.GetObject("ico_excel", resourceCulture)));
				}
				return _ico_excel;
			}
		}

		public static System.Drawing.Bitmap btn_filtroColorBase {
			get {
				if ((_btn_filtroColorBase == null))
				{
					_btn_filtroColorBase = ((System.Drawing.Bitmap)(ResourceManager.GetObject("btn_filtroColorBase", resourceCulture)));
				}
				return _btn_filtroColorBase;
			}
		}

		public static System.Drawing.Bitmap todo_izquierda {
			get {
				if ((_todo_izquierda == null))
				{
					_todo_izquierda = ((System.Drawing.Bitmap)(ResourceManager.GetObject("todo-izquierda", resourceCulture)));
				}
				return _todo_izquierda;
			}
		}

		public static System.Drawing.Bitmap icono_ojo_cerrado_blanco {
			get {
				if ((_icono_ojo_cerrado_blanco == null))
				{
					_icono_ojo_cerrado_blanco = ((System.Drawing.Bitmap)(ResourceManager.GetObject("icono_ojo_cerrado_blanco", resourceCulture)));
				}
				return _icono_ojo_cerrado_blanco;
			}
		}

		public static System.Drawing.Bitmap obturación3Con {
			get {
				if ((_obturación3Con == null))
				{
					_obturación3Con = ((System.Drawing.Bitmap)(ResourceManager.GetObject("obturación3Con", resourceCulture)));
				}
				return _obturación3Con;
			}
		}

		public static System.Drawing.Bitmap reloj_on {
			get {
				if ((_reloj_on == null))
				{
					_reloj_on = ((System.Drawing.Bitmap)(ResourceManager.GetObject("reloj-on", resourceCulture)));
				}
				return _reloj_on;
			}
		}

		public static System.Drawing.Bitmap cobrado {
			get {
				if ((_cobrado == null))
				{
					_cobrado = ((System.Drawing.Bitmap)(ResourceManager.GetObject("cobrado", resourceCulture)));
				}
				return _cobrado;
			}
		}

		public static System.Drawing.Bitmap caja_texto {
			get {
				if ((_caja_texto == null))
				{
					_caja_texto = ((System.Drawing.Bitmap)(ResourceManager.GetObject("caja_texto", resourceCulture)));
				}
				return _caja_texto;
			}
		}

		public static System.Drawing.Icon Tratamientos {
			get {
				if ((_Tratamientos == null))
				{
					_Tratamientos = ((System.Drawing.Icon)(ResourceManager.GetObject("Tratamientos", resourceCulture)));
				}
				return _Tratamientos;
			}
		}

		public static System.Drawing.Bitmap usuariosTR {
			get {
				if ((_usuariosTR == null))
				{
					_usuariosTR = ((System.Drawing.Bitmap)(ResourceManager.GetObject("usuariosTR", resourceCulture)));
				}
				return _usuariosTR;
			}
		}

		public static System.Drawing.Icon Fichero_Libre3 {
			get {
				if ((_Fichero_Libre3 == null))
				{
					_Fichero_Libre3 = ((System.Drawing.Icon)(ResourceManager.GetObject("Fichero_Libre3", resourceCulture)));
				}
				return _Fichero_Libre3;
			}
		}

		public static System.Drawing.Icon Aranceles {
			get {
				if ((_Aranceles == null))
				{
					_Aranceles = ((System.Drawing.Icon)(ResourceManager.GetObject("Aranceles", resourceCulture)));
				}
				return _Aranceles;
			}
		}

		public static System.Drawing.Bitmap correo_ficha {
			get {
				if ((_correo_ficha == null))
				{
					_correo_ficha = ((System.Drawing.Bitmap)(ResourceManager.GetObject("correo_ficha", resourceCulture)));
				}
				return _correo_ficha;
			}
		}

		public static System.Drawing.Icon Procuradores {
			get {
				if ((_Procuradores == null))
				{
					_Procuradores = ((System.Drawing.Icon)(ResourceManager.GetObject("Procuradores", resourceCulture)));
				}
				return _Procuradores;
			}
		}

		public static System.Drawing.Bitmap capturarjustificante {
			get {
				if ((_capturarjustificante == null))
				{
					_capturarjustificante = ((System.Drawing.Bitmap)(ResourceManager.GetObject("capturarjustificante", resourceCulture)));
				}
				return _capturarjustificante;
			}
		}

		public static System.Drawing.Bitmap Lexnet_Default {
			get {
				if ((_Lexnet_Default == null))
				{
					_Lexnet_Default = ((System.Drawing.Bitmap)(ResourceManager.GetObject("Lexnet_Default", resourceCulture)));
				}
				return _Lexnet_Default;
			}
		}

		public static System.Drawing.Icon Emailer {
			get {
				if ((_Emailer == null))
				{
					_Emailer = ((System.Drawing.Icon)(ResourceManager.GetObject("Emailer", resourceCulture)));
				}
				return _Emailer;
			}
		}

		public static System.Drawing.Bitmap derecha {
			get {
				if ((_derecha == null))
				{
					_derecha = ((System.Drawing.Bitmap)(ResourceManager.GetObject("derecha", resourceCulture)));
				}
				return _derecha;
			}
		}

		public static System.Drawing.Bitmap icono_listado_pestaña {
			get {
				if ((_icono_listado_pestaña == null))
				{
					_icono_listado_pestaña = ((System.Drawing.Bitmap)(ResourceManager.GetObject("icono_listado_pestaña", resourceCulture)));
				}
				return _icono_listado_pestaña;
			}
		}

		public static System.Drawing.Bitmap vista_rejilla_pestañas_verde {
			get {
				if ((_vista_rejilla_pestañas_verde == null))
				{
					_vista_rejilla_pestañas_verde = ((System.Drawing.Bitmap)(ResourceManager.GetObject("vista_rejilla_pestañas_verde", resourceCulture)));
				}
				return _vista_rejilla_pestañas_verde;
			}
		}

		public static System.Drawing.Bitmap ChatAceptar {
			get {
				if ((_ChatAceptar == null))
				{
					_ChatAceptar = ((System.Drawing.Bitmap)(ResourceManager.GetObject("ChatAceptar", resourceCulture)));
				}
				return _ChatAceptar;
			}
		}

		public static System.Drawing.Bitmap asociado_no {
			get {
				if ((_asociado_no == null))
				{
					_asociado_no = ((System.Drawing.Bitmap)(ResourceManager.GetObject("asociado_no", resourceCulture)));
				}
				return _asociado_no;
			}
		}

		public static System.Drawing.Bitmap obturación2Con {
			get {
				if ((_obturación2Con == null))
				{
					_obturación2Con = ((System.Drawing.Bitmap)(ResourceManager.GetObject("obturación2Con", resourceCulture)));
				}
				return _obturación2Con;
			}
		}

		public static System.Drawing.Bitmap ico_pdf {
			get {
				if ((_ico_pdf == null))
				{
					_ico_pdf = ((System.Drawing.Bitmap)(ResourceManager.GetObject("ico_pdf", resourceCulture)));
				}
				return _ico_pdf;
			}
		}

		public static System.Drawing.Bitmap ChatEnviar {
			get {
				if ((_ChatEnviar == null))
				{
					_ChatEnviar = ((System.Drawing.Bitmap)(ResourceManager.GetObject("ChatEnviar", resourceCulture)));
				}
				return _ChatEnviar;
			}
		}

		public static System.Drawing.Bitmap btn_seguimiento_verde {
			get {
				if ((_btn_seguimiento_verde == null))
				{
					_btn_seguimiento_verde = ((System.Drawing.Bitmap)(ResourceManager.GetObject("btn_seguimiento_verde", resourceCulture)));
				}
				return _btn_seguimiento_verde;
			}
		}
    }
}
