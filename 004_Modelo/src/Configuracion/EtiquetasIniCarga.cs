/*
 * Loads every label and module switch from etiquetas.ini into the static properties of
 * EtiquetasIni. cargarTodo reads plain single values with leerEtiqueta. It fills per-position
 * arrays for the client types, the custom files and the expediente and client seguimientos by
 * repeating one key across several sections or key suffixes. Every path ends in parsearFichero,
 * called with a bracketed section header and a key ending in "=". After the last read, the
 * in-memory file content is released when present, so every read must run before that step.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Configuracion
{
	public static partial class EtiquetasIni
	{
		/// <summary>
		/// Posiciones de las etiquetas por tipo de ficha de cliente: la posición i se lee de la sección obtenerSeccion(i).
		/// </summary>
		private const int NUM_TIPOS_CLIENTE = 14;
		/// <summary>
		/// Posiciones de las etiquetas de los ficheros personalizados (ServicioFicheros.TipoToNumPerso).
		/// </summary>
		private const int NUM_FICHEROS_PERSONALIZADOS = 11;

		/// <summary>
		/// Default plural titles by position, one per client-type section. The array length must
		/// equal NUM_TIPOS_CLIENTE: leerEtiquetasTiposCliente reads defectos[i] for every i from 0
		/// to 13, and a shorter array throws IndexOutOfRangeException during loading.
		/// </summary>
		private static readonly string[] titulosPlural = { "Clientes", "Trabajadores", "Potenciales", "Clientes", "Pacientes", "Alumnos", "Clientes", "Clientes", "Clientes", "Clientes", "Voluntarios", "Financiadores", "Tercera Edad", "Clientes" };
		/// <summary>
		/// The singular counterpart of titulosPlural, aligned by position: position 1 gives
		/// Trabajador here and Trabajadores there, and position 4 gives Paciente and Pacientes.
		/// Both arrays must keep the same order and length when a client type is added.
		/// </summary>
		private static readonly string[] titulosSingular = { "Cliente", "Trabajador", "Potencial", "Cliente", "Paciente", "Alumno", "Cliente", "Cliente", "Cliente", "Cliente", "Voluntario", "Financiador", "Tercera Edad", "Cliente" };

		/// <summary>
		/// Public and static, so Metadatos.obtenerVisibilidad can find it by name through
		/// reflection. With the key BrabeRio, a field shows only when the loaded text is exactly
		/// "1"; the default "0" hides it.
		/// </summary>
		public static String BrabeRio { get; set; }

		/// <summary>
		/// Carga todas las etiquetas del fichero etiquetas.ini. Cada etiqueta se busca en su sección por su nombre ("nombre=valor")
		/// y conserva el valor por defecto cuando el fichero no la tiene.
		/// </summary>
		private static void cargarTodo()
		{
			// The Modulos section holds switches as text, each defaulting to "0" when absent. They
			// stay strings, so code that tests them compares text, and Metadatos.esValorVisible
			// treats only "1" as on.
			ver3dat = leerEtiqueta("Modulos", "ver3dat", "0");
			ver4dat = leerEtiqueta("Modulos", "ver4dat", "0");
			ver5dat = leerEtiqueta("Modulos", "ver5dat", "0");
			ver6dat = leerEtiqueta("Modulos", "ver6dat", "0");
			ver7dat = leerEtiqueta("Modulos", "ver7dat", "0");
			ver8dat = leerEtiqueta("Modulos", "ver8dat", "0");
			ver9dat = leerEtiqueta("Modulos", "ver9dat", "0");
			verConsdat = leerEtiqueta("Modulos", "verConsdat", "0");
			verCRMdat = leerEtiqueta("Modulos", "verCRMdat", "0");
			// The only numeric entry. It goes through leerEtiquetaNumerica, so a missing or
			// non-integer value leaves 0.
			codigoVersion = leerEtiquetaNumerica("Modulos", "codigoVersion", 0);
			cue_salant = leerEtiqueta("Modulos", "cue_salant", "0");
			ver_exp = leerEtiqueta("Modulos", "ver_exp", "0");
			banc_con = leerEtiqueta("Modulos", "banc_con", "0");
			ver_opor = leerEtiqueta("Modulos", "ver_opor", "0");
			mod6dat = leerEtiqueta("Modulos", "mod6dat", "0");
			mod7dat = leerEtiqueta("Modulos", "mod7dat", "0");
			ver_factu = leerEtiqueta("Modulos", "ver_factu", "0");
			modmura = leerEtiqueta("Modulos", "modmura", "0");
			moddespachos = leerEtiqueta("Modulos", "moddespachos", "0");
			ctracc = leerEtiqueta("Modulos", "ctracc", "0");
			ver_scan = leerEtiqueta("Modulos", "ver_scan", "0");
			ver_hints = leerEtiqueta("Modulos", "ver_hints", "0");
			bAnt303 = leerEtiqueta("Modulos", "bAnt303", "0");
			Public_Web = leerEtiqueta("Modulos", "Public_Web", "0");
			mescobrosper = leerEtiqueta("Modulos", "mescobrosper", "0");
			bconta = leerEtiqueta("Modulos", "bconta", "0");
			clipot = leerEtiqueta("Modulos", "clipot", "0");
			codjuzga = leerEtiqueta("Modulos", "codjuzga", "0");
			expe_con = leerEtiqueta("Modulos", "expe_con", "0");
			expe_seg = leerEtiqueta("Modulos", "expe_seg", "0");
			expe_rec = leerEtiqueta("Modulos", "expe_rec", "0");
			// The expe_perso keys here and codper1 to codper10 below are read one key per
			// property; a further number needs both its own property and its own line here.
			expe_perso1 = leerEtiqueta("Modulos", "expe_perso1", "0");
			expe_perso2 = leerEtiqueta("Modulos", "expe_perso2", "0");
			expe_perso3 = leerEtiqueta("Modulos", "expe_perso3", "0");
			expe_perso4 = leerEtiqueta("Modulos", "expe_perso4", "0");
			expe_perso5 = leerEtiqueta("Modulos", "expe_perso5", "0");
			codper1 = leerEtiqueta("Modulos", "codper1", "0");
			codper2 = leerEtiqueta("Modulos", "codper2", "0");
			codper3 = leerEtiqueta("Modulos", "codper3", "0");
			codper4 = leerEtiqueta("Modulos", "codper4", "0");
			codper5 = leerEtiqueta("Modulos", "codper5", "0");
			codper6 = leerEtiqueta("Modulos", "codper6", "0");
			codper7 = leerEtiqueta("Modulos", "codper7", "0");
			codper8 = leerEtiqueta("Modulos", "codper8", "0");
			codper9 = leerEtiqueta("Modulos", "codper9", "0");
			codper10 = leerEtiqueta("Modulos", "codper10", "0");
			cli_colab = leerEtiqueta("Modulos", "cli_colab", "0");
			// Only igu_grupo2 to igu_grupo6 are read; there is no igu_grupo1 lookup. Each uses the
			// same "0" default as the other switches.
			igu_grupo2 = leerEtiqueta("Modulos", "igu_grupo2", "0");
			igu_grupo3 = leerEtiqueta("Modulos", "igu_grupo3", "0");
			igu_grupo4 = leerEtiqueta("Modulos", "igu_grupo4", "0");
			igu_grupo5 = leerEtiqueta("Modulos", "igu_grupo5", "0");
			igu_grupo6 = leerEtiqueta("Modulos", "igu_grupo6", "0");
			cli_perso1 = leerEtiqueta("Modulos", "cli_perso1", "0");
			cli_perso2 = leerEtiqueta("Modulos", "cli_perso2", "0");
			cli_perso3 = leerEtiqueta("Modulos", "cli_perso3", "0");
			cli_perso4 = leerEtiqueta("Modulos", "cli_perso4", "0");
			cli_perso5 = leerEtiqueta("Modulos", "cli_perso5", "0");
			cli_perso6 = leerEtiqueta("Modulos", "cli_perso6", "0");
			cli_perso7 = leerEtiqueta("Modulos", "cli_perso7", "0");
			// Each key in this block is a separate lookup. Renaming a key here changes which file
			// line fills the property, and nothing checks that the file still has that key.
			welleto = leerEtiqueta("Modulos", "welleto", "0");
			Pode_abo = leerEtiqueta("Modulos", "Pode_abo", "0");
			Pode_pro = leerEtiqueta("Modulos", "Pode_pro", "0");
			cola_con = leerEtiqueta("Modulos", "cola_con", "0");
			bimpfactpersonalizado = leerEtiqueta("Modulos", "bimpfactpersonalizado", "0");
			ver_otros = leerEtiqueta("Modulos", "ver_otros", "0");
			ver_orden = leerEtiqueta("Modulos", "ver_orden", "0");
			aloha = leerEtiqueta("Modulos", "aloha", "0");
			clipers5 = leerEtiqueta("Modulos", "clipers5", "0");
			// Unlike the switches around it, codvar defaults to empty text rather than "0", as do
			// GrupoPatin and the ruta_ entry after it, so their absence does not read as "0".
			codvar = leerEtiqueta("Modulos", "codvar", "");
			vistanet = leerEtiqueta("Modulos", "vistanet", "0");
			GrupoPatin = leerEtiqueta("Modulos", "GrupoPatin", "");
			ruta_eSignatureOffice = leerEtiqueta("Modulos", "ruta_eSignatureOffice", "");
			plan_web = leerEtiqueta("Modulos", "plan_web", "0");
			BrabeRio = leerEtiqueta("Modulos", "BrabeRio", "0");

			// From here each property becomes a 14-element array. leerEtiquetasTiposCliente
			// repeats the same key in every client-type section, so each line makes 14 calls to
			// parsearFichero. The file can give one client type its own text, e.g. CliTitulo in
			// the section for position 4 overriding the default Pacientes.
			CliTitulo = leerEtiquetasTiposCliente("CliTitulo", titulosPlural);
			// Uses the per-position singular defaults, so an absent entry at position 1 yields
			// Trabajador, while CliTitulo yields Trabajadores.
			CliTitulo2 = leerEtiquetasTiposCliente("CliTitulo2", titulosSingular);
			// From here on, one default text is shared by every position; only the file can make
			// the positions differ.
			CliAmpliada = leerEtiquetasTiposCliente("CliAmpliada", "Ampliada");
			CliPestaña1 = leerEtiquetasTiposCliente("CliPestaña1", "Pestaña 1");
			CliPestaña2 = leerEtiquetasTiposCliente("CliPestaña2", "Pestaña 2");
			// The identity-document labels also vary per client type, so one type can rename
			// CliNie without affecting the others.
			CliNie = leerEtiquetasTiposCliente("CliNie", "NIE");
			CliPasaporte = leerEtiquetasTiposCliente("CliPasaporte", "Pasaporte");
			CliTarjetaresidencia = leerEtiquetasTiposCliente("CliTarjetaresidencia", "Tarjeta de residencia");
			CliCampo21 = leerEtiquetasTiposCliente("CliCampo21", "Campo 21");
			CliCampo22 = leerEtiquetasTiposCliente("CliCampo22", "Campo 22");
			CliCampo23 = leerEtiquetasTiposCliente("CliCampo23", "Campo 23");
			CliCampo24 = leerEtiquetasTiposCliente("CliCampo24", "Campo 24");
			CliOrigen = leerEtiquetasTiposCliente("CliOrigen", "Origen");
			CliZona = leerEtiquetasTiposCliente("CliZona", "Zona");
			CliEmpresa = leerEtiquetasTiposCliente("CliEmpresa", "Empresa");
			CliDepartamento = leerEtiquetasTiposCliente("CliDepartamento", "Departamento");
			CliCargo = leerEtiquetasTiposCliente("CliCargo", "Cargo");
			Clinumempleados = leerEtiquetasTiposCliente("Clinumempleados", "Nº empleados");
			CliSector = leerEtiquetasTiposCliente("CliSector", "Sector");
			CliFechanacimiento = leerEtiquetasTiposCliente("CliFechanacimiento", "Fecha nacimiento");
			CliFechapermiso = leerEtiquetasTiposCliente("CliFechapermiso", "Fecha permiso");
			// CliCampoFecha9 to 13 come before CliCampoFecha1 to 8 below. Every call names its own
			// key, so the order of these lines does not link labels to one another.
			CliCampoFecha9 = leerEtiquetasTiposCliente("CliCampoFecha9", "Fecha 9");
			CliCampoFecha10 = leerEtiquetasTiposCliente("CliCampoFecha10", "Fecha 10");
			CliCampoFecha11 = leerEtiquetasTiposCliente("CliCampoFecha11", "Fecha 11");
			CliCampoFecha12 = leerEtiquetasTiposCliente("CliCampoFecha12", "Fecha 12");
			// The key is written CliCampofecha13, with a lowercase f unlike CliCampoFecha9 to 12,
			// and is passed exactly as written.
			CliCampofecha13 = leerEtiquetasTiposCliente("CliCampofecha13", "Fecha 13");
			CliNotas = leerEtiquetasTiposCliente("CliNotas", "Notas");
			CliNotas1 = leerEtiquetasTiposCliente("CliNotas1", "Notas 1");
			CliNotas2 = leerEtiquetasTiposCliente("CliNotas2", "Notas 2");
			CliNotas3 = leerEtiquetasTiposCliente("CliNotas3", "Notas 3");
			CliNotas4 = leerEtiquetasTiposCliente("CliNotas4", "Notas 4");
			CliNotas5 = leerEtiquetasTiposCliente("CliNotas5", "Notas 5");
			CliEstado2 = leerEtiquetasTiposCliente("CliEstado2", "Estado 2");
			CliEstado3 = leerEtiquetasTiposCliente("CliEstado3", "Estado 3");
			CliEstado4 = leerEtiquetasTiposCliente("CliEstado4", "Estado 4");
			// The basic identity fields also go through the per-type arrays, so a client type can
			// rename CliNombre or CliNif on its own.
			CliNombre = leerEtiquetasTiposCliente("CliNombre", "Nombre");
			CliTelefono = leerEtiquetasTiposCliente("CliTelefono", "Teléfono");
			CliTelefono2 = leerEtiquetasTiposCliente("CliTelefono2", "Teléfono 2");
			CliTelefono3 = leerEtiquetasTiposCliente("CliTelefono3", "Teléfono 3");
			CliFax = leerEtiquetasTiposCliente("CliFax", "Fax");
			CliNif = leerEtiquetasTiposCliente("CliNif", "NIF");
			CliCampo1 = leerEtiquetasTiposCliente("CliCampo1", "Campo 1");
			CliCampo2 = leerEtiquetasTiposCliente("CliCampo2", "Campo 2");
			CliCampo3 = leerEtiquetasTiposCliente("CliCampo3", "Campo 3");
			CliCampo4 = leerEtiquetasTiposCliente("CliCampo4", "Campo 4");
			CliCampo5 = leerEtiquetasTiposCliente("CliCampo5", "Campo 5");
			CliCampo6 = leerEtiquetasTiposCliente("CliCampo6", "Campo 6");
			CliCampo7 = leerEtiquetasTiposCliente("CliCampo7", "Campo 7");
			CliCampo8 = leerEtiquetasTiposCliente("CliCampo8", "Campo 8");
			CliCampo9 = leerEtiquetasTiposCliente("CliCampo9", "Campo 9");
			CliCampo10 = leerEtiquetasTiposCliente("CliCampo10", "Campo 10");
			CliCampo11 = leerEtiquetasTiposCliente("CliCampo11", "Campo 11");
			CliCampo12 = leerEtiquetasTiposCliente("CliCampo12", "Campo 12");
			CliCampo13 = leerEtiquetasTiposCliente("CliCampo13", "Campo 13");
			CliCampo14 = leerEtiquetasTiposCliente("CliCampo14", "Campo 14");
			CliCampo15 = leerEtiquetasTiposCliente("CliCampo15", "Campo 15");
			CliCampo16 = leerEtiquetasTiposCliente("CliCampo16", "Campo 16");
			CliCampo17 = leerEtiquetasTiposCliente("CliCampo17", "Campo 17");
			CliCampo18 = leerEtiquetasTiposCliente("CliCampo18", "Campo 18");
			CliCampo19 = leerEtiquetasTiposCliente("CliCampo19", "Campo 19");
			CliCampo20 = leerEtiquetasTiposCliente("CliCampo20", "Campo 20");
			CliCampoFecha1 = leerEtiquetasTiposCliente("CliCampoFecha1", "Fecha 1");
			CliCampoFecha2 = leerEtiquetasTiposCliente("CliCampoFecha2", "Fecha 2");
			CliCampoFecha3 = leerEtiquetasTiposCliente("CliCampoFecha3", "Fecha 3");
			CliCampoFecha4 = leerEtiquetasTiposCliente("CliCampoFecha4", "Fecha 4");
			CliCampoFecha5 = leerEtiquetasTiposCliente("CliCampoFecha5", "Fecha 5");
			CliCampoFecha6 = leerEtiquetasTiposCliente("CliCampoFecha6", "Fecha 6");
			CliCampoFecha7 = leerEtiquetasTiposCliente("CliCampoFecha7", "Fecha 7");
			CliCampoFecha8 = leerEtiquetasTiposCliente("CliCampoFecha8", "Fecha 8");
			// The Cliperso and Clipersofecha defaults overlap with other labels: Clipersofecha2
			// and CliCampoFecha2 both default to Fecha 2, so the two fields look the same until
			// the file renames one of them.
			Cliperso83 = leerEtiquetasTiposCliente("Cliperso83", "Perso 83");
			Cliperso84 = leerEtiquetasTiposCliente("Cliperso84", "Perso 84");
			Cliperso85 = leerEtiquetasTiposCliente("Cliperso85", "Perso 85");
			Cliperso86 = leerEtiquetasTiposCliente("Cliperso86", "Perso 86");
			Cliperso87 = leerEtiquetasTiposCliente("Cliperso87", "Perso 87");
			Cliperso88 = leerEtiquetasTiposCliente("Cliperso88", "Perso 88");
			Clipersofecha2 = leerEtiquetasTiposCliente("Clipersofecha2", "Fecha 2");
			Clipersofecha3 = leerEtiquetasTiposCliente("Clipersofecha3", "Fecha 3");
			Clipersofecha4 = leerEtiquetasTiposCliente("Clipersofecha4", "Fecha 4");
			Clipersofecha5 = leerEtiquetasTiposCliente("Clipersofecha5", "Fecha 5");
			Clipersofecha9 = leerEtiquetasTiposCliente("Clipersofecha9", "Fecha 9");
			Clipersofecha7 = leerEtiquetasTiposCliente("Clipersofecha7", "Fecha 7");
			Clipersofecha6 = leerEtiquetasTiposCliente("Clipersofecha6", "Fecha 6");
			// Cliperso79 down to Cliperso74 are read in descending order, as Clipersofecha9 is
			// above; each property still receives its own key.
			Cliperso79 = leerEtiquetasTiposCliente("Cliperso79", "Perso 79");
			Cliperso78 = leerEtiquetasTiposCliente("Cliperso78", "Perso 78");
			Cliperso77 = leerEtiquetasTiposCliente("Cliperso77", "Perso 77");
			Cliperso76 = leerEtiquetasTiposCliente("Cliperso76", "Perso 76");
			Cliperso75 = leerEtiquetasTiposCliente("Cliperso75", "Perso 75");
			Cliperso74 = leerEtiquetasTiposCliente("Cliperso74", "Perso 74");
			Clipersofecha8 = leerEtiquetasTiposCliente("Clipersofecha8", "Fecha 8");

			// Custom-file labels. Each property becomes an 11-element array read from the CodPerso
			// section, with the position appended to the key. Example: ClipersX_PERSO5 at position
			// 2 reads ClipersX_PERSO52.
			ClipersX_PERSO1 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO1", "Perso 1");
			ClipersX_PERSO2 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO2", "Perso 2");
			ClipersX_PERSO3 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO3", "Perso 3");
			ClipersX_PERSO4 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO4", "Perso 4");
			ClipersX_PERSO5 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO5", "Perso 5");
			ClipersX_PERSO6 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO6", "Perso 6");
			ClipersX_PERSO7 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO7", "Perso 7");
			ClipersX_PERSO8 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO8", "Perso 8");
			ClipersX_PERSO9 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO9", "Perso 9");
			ClipersX_PERSO10 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO10", "Perso 10");
			ClipersX_PERSO11 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO11", "Perso 11");
			ClipersX_PERSO12 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO12", "Perso 12");
			ClipersX_PERSO13 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO13", "Perso 13");
			ClipersX_PERSO14 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO14", "Perso 14");
			ClipersX_PERSO15 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO15", "Perso 15");
			ClipersX_PERSO16 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO16", "Perso 16");
			ClipersX_PERSO17 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO17", "Perso 17");
			ClipersX_PERSO18 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO18", "Perso 18");
			ClipersX_PERSO19 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO19", "Perso 19");
			ClipersX_PERSO20 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSO20", "Perso 20");
			// The date labels of the custom files follow the same suffix rule, with defaults Fecha
			// 1 to Fecha 3 at every position.
			ClipersX_PERSOFECHA1 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSOFECHA1", "Fecha 1");
			ClipersX_PERSOFECHA2 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSOFECHA2", "Fecha 2");
			ClipersX_PERSOFECHA3 = leerEtiquetasFicherosPersonalizados("ClipersX_PERSOFECHA3", "Fecha 3");
			// Example: TituloFormPerX is looked up as TituloFormPerX0 through TituloFormPerX10,
			// all in CodPerso. A missing entry at one position falls back to Fichero personalizado
			// for that position only.
			TituloFormPerX = leerEtiquetasFicherosPersonalizados("TituloFormPerX", "Fichero personalizado");
			Perso1FormPerX = leerEtiquetasFicherosPersonalizados("Perso1FormPerX", "Perso 1");
			Perso2FormPerX = leerEtiquetasFicherosPersonalizados("Perso2FormPerX", "Perso 2");
			Perso3FormPerX = leerEtiquetasFicherosPersonalizados("Perso3FormPerX", "Perso 3");
			Perso4FormPerX = leerEtiquetasFicherosPersonalizados("Perso4FormPerX", "Perso 4");
			Perso5FormPerX = leerEtiquetasFicherosPersonalizados("Perso5FormPerX", "Perso 5");
			Perso6FormPerX = leerEtiquetasFicherosPersonalizados("Perso6FormPerX", "Perso 6");
			Perso7FormPerX = leerEtiquetasFicherosPersonalizados("Perso7FormPerX", "Perso 7");
			Perso8FormPerX = leerEtiquetasFicherosPersonalizados("Perso8FormPerX", "Perso 8");
			Perso9FormPerX = leerEtiquetasFicherosPersonalizados("Perso9FormPerX", "Perso 9");
			Perso10FormPerX = leerEtiquetasFicherosPersonalizados("Perso10FormPerX", "Perso 10");
			Perso11FormPerX = leerEtiquetasFicherosPersonalizados("Perso11FormPerX", "Perso 11");
			Perso12FormPerX = leerEtiquetasFicherosPersonalizados("Perso12FormPerX", "Perso 12");
			Perso13FormPerX = leerEtiquetasFicherosPersonalizados("Perso13FormPerX", "Perso 13");
			Perso14FormPerX = leerEtiquetasFicherosPersonalizados("Perso14FormPerX", "Perso 14");
			Perso15FormPerX = leerEtiquetasFicherosPersonalizados("Perso15FormPerX", "Perso 15");
			Perso18FormPerX = leerEtiquetasFicherosPersonalizados("Perso18FormPerX", "Perso 18");
			Perso19FormPerX = leerEtiquetasFicherosPersonalizados("Perso19FormPerX", "Perso 19");
			Perso20FormPerX = leerEtiquetasFicherosPersonalizados("Perso20FormPerX", "Perso 20");
			Perso21FormPerX = leerEtiquetasFicherosPersonalizados("Perso21FormPerX", "Perso 21");
			NotasFormPerX = leerEtiquetasFicherosPersonalizados("NotasFormPerX", "Notas");
			// TituloFormExpPersoX and TituloFormCliPersoX share the default Datos personalizados
			// and are read per position like the rest of this block.
			TituloFormExpPersoX = leerEtiquetasFicherosPersonalizados("TituloFormExpPersoX", "Datos personalizados");
			TituloFormCliPersoX = leerEtiquetasFicherosPersonalizados("TituloFormCliPersoX", "Datos personalizados");

			// Back to single values. FormCliPers holds one label per key with no client-type or
			// position variants, so each line is one call to parsearFichero.
			CliPersTitulo = leerEtiqueta("FormCliPers", "CliPersTitulo", "Datos personalizados");
			CliPer1 = leerEtiqueta("FormCliPers", "CliPer1", "Perso 1");
			CliPer2 = leerEtiqueta("FormCliPers", "CliPer2", "Perso 2");
			CliPer3 = leerEtiqueta("FormCliPers", "CliPer3", "Perso 3");
			CliPer4 = leerEtiqueta("FormCliPers", "CliPer4", "Perso 4");
			CliPer5 = leerEtiqueta("FormCliPers", "CliPer5", "Perso 5");
			CliPer6 = leerEtiqueta("FormCliPers", "CliPer6", "Perso 6");
			CliPer7 = leerEtiqueta("FormCliPers", "CliPer7", "Perso 7");
			CliPer8 = leerEtiqueta("FormCliPers", "CliPer8", "Perso 8");
			CliPer9 = leerEtiqueta("FormCliPers", "CliPer9", "Perso 9");
			CliPer10 = leerEtiqueta("FormCliPers", "CliPer10", "Perso 10");
			CliPer11 = leerEtiqueta("FormCliPers", "CliPer11", "Perso 11");
			CliPer12 = leerEtiqueta("FormCliPers", "CliPer12", "Perso 12");
			CliPer13 = leerEtiqueta("FormCliPers", "CliPer13", "Perso 13");
			CliPer14 = leerEtiqueta("FormCliPers", "CliPer14", "Perso 14");
			CliPer15 = leerEtiqueta("FormCliPers", "CliPer15", "Perso 15");
			CliPer16 = leerEtiqueta("FormCliPers", "CliPer16", "Perso 16");
			CliPer17 = leerEtiqueta("FormCliPers", "CliPer17", "Perso 17");
			CliPer18 = leerEtiqueta("FormCliPers", "CliPer18", "Perso 18");
			CliPer19 = leerEtiqueta("FormCliPers", "CliPer19", "Perso 19");
			CliPer20 = leerEtiqueta("FormCliPers", "CliPer20", "Perso 20");
			CliPer21 = leerEtiqueta("FormCliPers", "CliPer21", "Perso 21");
			CliPer22 = leerEtiqueta("FormCliPers", "CliPer22", "Perso 22");
			CliPer23 = leerEtiqueta("FormCliPers", "CliPer23", "Perso 23");
			CliPer24 = leerEtiqueta("FormCliPers", "CliPer24", "Perso 24");
			CliPer25 = leerEtiqueta("FormCliPers", "CliPer25", "Perso 25");
			// The date, logical and number labels of FormCliPers are read the same way. Only
			// CliPerNum6 to CliPerNum10 are read, under exactly these names.
			CliPerFecha1 = leerEtiqueta("FormCliPers", "CliPerFecha1", "Fecha 1");
			CliPerFecha2 = leerEtiqueta("FormCliPers", "CliPerFecha2", "Fecha 2");
			CliPerFecha3 = leerEtiqueta("FormCliPers", "CliPerFecha3", "Fecha 3");
			CliPerFecha4 = leerEtiqueta("FormCliPers", "CliPerFecha4", "Fecha 4");
			CliPerFecha5 = leerEtiqueta("FormCliPers", "CliPerFecha5", "Fecha 5");
			CliPerFecha6 = leerEtiqueta("FormCliPers", "CliPerFecha6", "Fecha 6");
			CliPersologic7 = leerEtiqueta("FormCliPers", "CliPersologic7", "Lógico 7");
			CliPerNum6 = leerEtiqueta("FormCliPers", "CliPerNum6", "Número 6");
			CliPerNum7 = leerEtiqueta("FormCliPers", "CliPerNum7", "Número 7");
			CliPerNum8 = leerEtiqueta("FormCliPers", "CliPerNum8", "Número 8");
			CliPerNum9 = leerEtiqueta("FormCliPers", "CliPerNum9", "Número 9");
			CliPerNum10 = leerEtiqueta("FormCliPers", "CliPerNum10", "Número 10");
			Clidosis = leerEtiqueta("FormCliPers", "Clidosis", "Dosis");
			Clidonde = leerEtiqueta("FormCliPers", "Clidonde", "Dónde");

			// Case-file form labels, all from FormExpPral. ExpTitulo and ExpTitulo2 default to the
			// plural and singular forms.
			ExpTitulo = leerEtiqueta("FormExpPral", "ExpTitulo", "Expedientes");
			ExpTitulo2 = leerEtiqueta("FormExpPral", "ExpTitulo2", "Expediente");
			ExpEstado = leerEtiqueta("FormExpPral", "ExpEstado", "Estado");
			ExpActual = leerEtiqueta("FormExpPral", "ExpActual", "Situación actual");
			ExpAmpliada = leerEtiqueta("FormExpPral", "ExpAmpliada", "Ampliada");
			// Expcampo21 to 34 use a lowercase c, while ExpCampo1 to 20 below use an uppercase C.
			// Keys are passed exactly as written.
			Expcampo21 = leerEtiqueta("FormExpPral", "Expcampo21", "Campo 21");
			Expcampo22 = leerEtiqueta("FormExpPral", "Expcampo22", "Campo 22");
			Expcampo23 = leerEtiqueta("FormExpPral", "Expcampo23", "Campo 23");
			Expcampo24 = leerEtiqueta("FormExpPral", "Expcampo24", "Campo 24");
			Expcampo25 = leerEtiqueta("FormExpPral", "Expcampo25", "Campo 25");
			Expcampo26 = leerEtiqueta("FormExpPral", "Expcampo26", "Campo 26");
			Expcampo27 = leerEtiqueta("FormExpPral", "Expcampo27", "Campo 27");
			Expcampo28 = leerEtiqueta("FormExpPral", "Expcampo28", "Campo 28");
			Expcampo29 = leerEtiqueta("FormExpPral", "Expcampo29", "Campo 29");
			Expcampo30 = leerEtiqueta("FormExpPral", "Expcampo30", "Campo 30");
			Expcampo31 = leerEtiqueta("FormExpPral", "Expcampo31", "Campo 31");
			Expcampo32 = leerEtiqueta("FormExpPral", "Expcampo32", "Campo 32");
			Expcampo33 = leerEtiqueta("FormExpPral", "Expcampo33", "Campo 33");
			Expcampo34 = leerEtiqueta("FormExpPral", "Expcampo34", "Campo 34");
			Expcampofecha13 = leerEtiqueta("FormExpPral", "Expcampofecha13", "Fecha 13");
			Expcampofecha14 = leerEtiqueta("FormExpPral", "Expcampofecha14", "Fecha 14");
			Expcampofecha15 = leerEtiqueta("FormExpPral", "Expcampofecha15", "Fecha 15");
			Expcampofecha16 = leerEtiqueta("FormExpPral", "Expcampofecha16", "Fecha 16");
			Expcampofecha17 = leerEtiqueta("FormExpPral", "Expcampofecha17", "Fecha 17");
			Expcampofecha18 = leerEtiqueta("FormExpPral", "Expcampofecha18", "Fecha 18");
			Expcampofecha19 = leerEtiqueta("FormExpPral", "Expcampofecha19", "Fecha 19");
			ExpNotas = leerEtiqueta("FormExpPral", "ExpNotas", "Notas");
			ExpNotas1 = leerEtiqueta("FormExpPral", "ExpNotas1", "Notas 1");
			ExpNotas2 = leerEtiqueta("FormExpPral", "ExpNotas2", "Notas 2");
			ExpNotas3 = leerEtiqueta("FormExpPral", "ExpNotas3", "Notas 3");
			ExpNotas4 = leerEtiqueta("FormExpPral", "ExpNotas4", "Notas 4");
			ExpNotas5 = leerEtiqueta("FormExpPral", "ExpNotas5", "Notas 5");
			ExpPestaña1 = leerEtiqueta("FormExpPral", "ExpPestaña1", "Pestaña 1");
			ExpPestaña2 = leerEtiqueta("FormExpPral", "ExpPestaña2", "Pestaña 2");
			ExpPestaña3 = leerEtiqueta("FormExpPral", "ExpPestaña3", "Pestaña 3");
			ExpPestaña4 = leerEtiqueta("FormExpPral", "ExpPestaña4", "Pestaña 4");
			ExpPestaña5 = leerEtiqueta("FormExpPral", "ExpPestaña5", "Pestaña 5");
			ExpPestaña6 = leerEtiqueta("FormExpPral", "ExpPestaña6", "Pestaña 6");
			ExpPestaña7 = leerEtiqueta("FormExpPral", "ExpPestaña7", "Pestaña 7");
			// ExpIntervinientes defaults to empty text, as do tareasIntervinientes,
			// SegPlanIndividual and the Label entries below, unlike the descriptive defaults
			// around them.
			ExpIntervinientes = leerEtiqueta("FormExpPral", "ExpIntervinientes", "");
			ExpCampo1 = leerEtiqueta("FormExpPral", "ExpCampo1", "Campo 1");
			ExpCampo2 = leerEtiqueta("FormExpPral", "ExpCampo2", "Campo 2");
			ExpCampo3 = leerEtiqueta("FormExpPral", "ExpCampo3", "Campo 3");
			ExpCampo4 = leerEtiqueta("FormExpPral", "ExpCampo4", "Campo 4");
			ExpCampo5 = leerEtiqueta("FormExpPral", "ExpCampo5", "Campo 5");
			ExpCampo6 = leerEtiqueta("FormExpPral", "ExpCampo6", "Campo 6");
			ExpCampo7 = leerEtiqueta("FormExpPral", "ExpCampo7", "Campo 7");
			ExpCampo8 = leerEtiqueta("FormExpPral", "ExpCampo8", "Campo 8");
			ExpCampo9 = leerEtiqueta("FormExpPral", "ExpCampo9", "Campo 9");
			ExpCampo10 = leerEtiqueta("FormExpPral", "ExpCampo10", "Campo 10");
			ExpCampo11 = leerEtiqueta("FormExpPral", "ExpCampo11", "Campo 11");
			ExpCampo12 = leerEtiqueta("FormExpPral", "ExpCampo12", "Campo 12");
			ExpCampo13 = leerEtiqueta("FormExpPral", "ExpCampo13", "Campo 13");
			ExpCampo14 = leerEtiqueta("FormExpPral", "ExpCampo14", "Campo 14");
			ExpCampo15 = leerEtiqueta("FormExpPral", "ExpCampo15", "Campo 15");
			ExpCampo16 = leerEtiqueta("FormExpPral", "ExpCampo16", "Campo 16");
			ExpCampo17 = leerEtiqueta("FormExpPral", "ExpCampo17", "Campo 17");
			ExpCampo18 = leerEtiqueta("FormExpPral", "ExpCampo18", "Campo 18");
			ExpCampo19 = leerEtiqueta("FormExpPral", "ExpCampo19", "Campo 19");
			ExpCampo20 = leerEtiqueta("FormExpPral", "ExpCampo20", "Campo 20");
			ExpCampoFecha1 = leerEtiqueta("FormExpPral", "ExpCampoFecha1", "Fecha 1");
			ExpCampoFecha2 = leerEtiqueta("FormExpPral", "ExpCampoFecha2", "Fecha 2");
			ExpCampoFecha3 = leerEtiqueta("FormExpPral", "ExpCampoFecha3", "Fecha 3");
			ExpCampoFecha4 = leerEtiqueta("FormExpPral", "ExpCampoFecha4", "Fecha 4");
			ExpCampoFecha5 = leerEtiqueta("FormExpPral", "ExpCampoFecha5", "Fecha 5");
			ExpCampoFecha6 = leerEtiqueta("FormExpPral", "ExpCampoFecha6", "Fecha 6");
			ExpCampoFecha7 = leerEtiqueta("FormExpPral", "ExpCampoFecha7", "Fecha 7");
			ExpCampoFecha8 = leerEtiqueta("FormExpPral", "ExpCampoFecha8", "Fecha 8");
			// Address and date labels for the case file, each a single value from the same
			// section.
			ExpPestañaEmp = leerEtiqueta("FormExpPral", "ExpPestañaEmp", "Empresa");
			ExpDir = leerEtiqueta("FormExpPral", "ExpDir", "Dirección");
			ExpPob = leerEtiqueta("FormExpPral", "ExpPob", "Población");
			ExpMun = leerEtiqueta("FormExpPral", "ExpMun", "Municipio");
			ExpCp = leerEtiqueta("FormExpPral", "ExpCp", "C.P.");
			ExpProv = leerEtiqueta("FormExpPral", "ExpProv", "Provincia");
			ExpPais = leerEtiqueta("FormExpPral", "ExpPais", "País");
			Expfencargo = leerEtiqueta("FormExpPral", "Expfencargo", "Fecha encargo");
			Expfvisado = leerEtiqueta("FormExpPral", "Expfvisado", "Fecha visado");
			Expflicencia = leerEtiqueta("FormExpPral", "Expflicencia", "Fecha licencia");
			Expfcomienzo = leerEtiqueta("FormExpPral", "Expfcomienzo", "Fecha comienzo");
			Expffinal = leerEtiqueta("FormExpPral", "Expffinal", "Fecha final");
			Expfcierre = leerEtiqueta("FormExpPral", "Expfcierre", "Fecha cierre");
			ExpcostefinArq = leerEtiqueta("FormExpPral", "ExpcostefinArq", "Coste final");
			// Label135, Label146 and Label140 are read under these exact names with empty
			// defaults.
			Label135 = leerEtiqueta("FormExpPral", "Label135", "");
			Label146 = leerEtiqueta("FormExpPral", "Label146", "");
			Label140 = leerEtiqueta("FormExpPral", "Label140", "");
			ExpInf = leerEtiqueta("FormExpPral", "ExpInf", "Información");
			// Expcampotipo1 to 7 and Expcampofechatipo1 to 3 share their default texts with
			// ExpCampo1 to 7 and ExpCampoFecha1 to 3, so the pairs look alike until the file
			// renames one of them.
			Expcampotipo1 = leerEtiqueta("FormExpPral", "Expcampotipo1", "Campo 1");
			Expcampotipo2 = leerEtiqueta("FormExpPral", "Expcampotipo2", "Campo 2");
			Expcampotipo3 = leerEtiqueta("FormExpPral", "Expcampotipo3", "Campo 3");
			Expcampotipo4 = leerEtiqueta("FormExpPral", "Expcampotipo4", "Campo 4");
			Expcampotipo5 = leerEtiqueta("FormExpPral", "Expcampotipo5", "Campo 5");
			Expcampotipo6 = leerEtiqueta("FormExpPral", "Expcampotipo6", "Campo 6");
			Expcampotipo7 = leerEtiqueta("FormExpPral", "Expcampotipo7", "Campo 7");
			Expcampofechatipo1 = leerEtiqueta("FormExpPral", "Expcampofechatipo1", "Fecha 1");
			Expcampofechatipo2 = leerEtiqueta("FormExpPral", "Expcampofechatipo2", "Fecha 2");
			Expcampofechatipo3 = leerEtiqueta("FormExpPral", "Expcampofechatipo3", "Fecha 3");
			ExpRefCli = leerEtiqueta("FormExpPral", "ExpRefCli", "Ref. Cliente");
			ExpNumExp = leerEtiqueta("FormExpPral", "ExpNumExp", "Nº Expediente");
			ExpRefProp = leerEtiqueta("FormExpPral", "ExpRefProp", "Ref. Propia");
			ExpDescripcionExp = leerEtiqueta("FormExpPral", "ExpDescripcionExp", "Descripción");
			ExpCuantiaPral = leerEtiqueta("FormExpPral", "ExpCuantiaPral", "Cuantía principal");
			ExpInter = leerEtiqueta("FormExpPral", "ExpInter", "Intereses");
			ExpCostas = leerEtiqueta("FormExpPral", "ExpCostas", "Costas");
			ExpCuantiaTotal = leerEtiqueta("FormExpPral", "ExpCuantiaTotal", "Cuantía total");

			// Each SegNotas property becomes a two-element array with one default for both
			// positions. A file that renames SegNotas only for expedientes leaves position 1 at
			// Notas; the client position never copies the expediente text.
			SegNotas = leerEtiquetasSeguimientos("SegNotas", "Notas");
			SegNotas1 = leerEtiquetasSeguimientos("SegNotas1", "Notas 1");
			SegNotas2 = leerEtiquetasSeguimientos("SegNotas2", "Notas 2");
			SegNotas3 = leerEtiquetasSeguimientos("SegNotas3", "Notas 3");
			SegNotas4 = leerEtiquetasSeguimientos("SegNotas4", "Notas 4");
			SegNotas5 = leerEtiquetasSeguimientos("SegNotas5", "Notas 5");

			// The remaining seguimiento labels are single values read only from FormSegExp, named
			// here as a literal rather than through the EtiquetasCloud.Secciones constant used
			// above.
			SegPanel1 = leerEtiqueta("FormSegExp", "SegPanel1", "Panel 1");
			SegPanel2 = leerEtiqueta("FormSegExp", "SegPanel2", "Panel 2");
			SegPanel3 = leerEtiqueta("FormSegExp", "SegPanel3", "Panel 3");
			SegCampofecha1 = leerEtiqueta("FormSegExp", "SegCampofecha1", "Fecha 1");
			SegCampofecha2 = leerEtiqueta("FormSegExp", "SegCampofecha2", "Fecha 2");
			SegCampofecha3 = leerEtiqueta("FormSegExp", "SegCampofecha3", "Fecha 3");
			SegCampofecha4 = leerEtiqueta("FormSegExp", "SegCampofecha4", "Fecha 4");
			SegCampofecha5 = leerEtiqueta("FormSegExp", "SegCampofecha5", "Fecha 5");
			SegCampofecha6 = leerEtiqueta("FormSegExp", "SegCampofecha6", "Fecha 6");
			SegCampofecha7 = leerEtiqueta("FormSegExp", "SegCampofecha7", "Fecha 7");
			SegCampofecha8 = leerEtiqueta("FormSegExp", "SegCampofecha8", "Fecha 8");
			SegCampofecha9 = leerEtiqueta("FormSegExp", "SegCampofecha9", "Fecha 9");
			SegCampofecha10 = leerEtiqueta("FormSegExp", "SegCampofecha10", "Fecha 10");
			SegCampofecha11 = leerEtiqueta("FormSegExp", "SegCampofecha11", "Fecha 11");
			SegCampofecha12 = leerEtiqueta("FormSegExp", "SegCampofecha12", "Fecha 12");
			SegCampofecha13 = leerEtiqueta("FormSegExp", "SegCampofecha13", "Fecha 13");
			SegCampofecha14 = leerEtiqueta("FormSegExp", "SegCampofecha14", "Fecha 14");
			SegCampofecha15 = leerEtiqueta("FormSegExp", "SegCampofecha15", "Fecha 15");
			SegCampofecha16 = leerEtiqueta("FormSegExp", "SegCampofecha16", "Fecha 16");
			SegCampofecha17 = leerEtiqueta("FormSegExp", "SegCampofecha17", "Fecha 17");
			SegCampofecha18 = leerEtiqueta("FormSegExp", "SegCampofecha18", "Fecha 18");
			SegCampo1 = leerEtiqueta("FormSegExp", "SegCampo1", "Campo 1");
			SegCampo2 = leerEtiqueta("FormSegExp", "SegCampo2", "Campo 2");
			SegCampo3 = leerEtiqueta("FormSegExp", "SegCampo3", "Campo 3");
			SegCampo4 = leerEtiqueta("FormSegExp", "SegCampo4", "Campo 4");
			SegCampo5 = leerEtiqueta("FormSegExp", "SegCampo5", "Campo 5");
			SegCampo6 = leerEtiqueta("FormSegExp", "SegCampo6", "Campo 6");
			SegCampo7 = leerEtiqueta("FormSegExp", "SegCampo7", "Campo 7");
			SegCampo8 = leerEtiqueta("FormSegExp", "SegCampo8", "Campo 8");
			SegCampo9 = leerEtiqueta("FormSegExp", "SegCampo9", "Campo 9");
			SegCampo10 = leerEtiqueta("FormSegExp", "SegCampo10", "Campo 10");
			SegCampo11 = leerEtiqueta("FormSegExp", "SegCampo11", "Campo 11");
			SegCampo12 = leerEtiqueta("FormSegExp", "SegCampo12", "Campo 12");
			SegCampo13 = leerEtiqueta("FormSegExp", "SegCampo13", "Campo 13");
			SegCampo14 = leerEtiqueta("FormSegExp", "SegCampo14", "Campo 14");
			SegCampo15 = leerEtiqueta("FormSegExp", "SegCampo15", "Campo 15");
			SegCampo16 = leerEtiqueta("FormSegExp", "SegCampo16", "Campo 16");
			SegCampo17 = leerEtiqueta("FormSegExp", "SegCampo17", "Campo 17");
			SegCampo18 = leerEtiqueta("FormSegExp", "SegCampo18", "Campo 18");
			SegCampo19 = leerEtiqueta("FormSegExp", "SegCampo19", "Campo 19");
			SegCampo20 = leerEtiqueta("FormSegExp", "SegCampo20", "Campo 20");
			SegCampo21 = leerEtiqueta("FormSegExp", "SegCampo21", "Campo 21");
			SegCampo22 = leerEtiqueta("FormSegExp", "SegCampo22", "Campo 22");
			SegCampo23 = leerEtiqueta("FormSegExp", "SegCampo23", "Campo 23");
			SegCampo24 = leerEtiqueta("FormSegExp", "SegCampo24", "Campo 24");
			SegCampo25 = leerEtiqueta("FormSegExp", "SegCampo25", "Campo 25");
			SegCampo26 = leerEtiqueta("FormSegExp", "SegCampo26", "Campo 26");
			SegCampo27 = leerEtiqueta("FormSegExp", "SegCampo27", "Campo 27");
			// Segestado comes first without a number, then Segestado2 to Segestado12.
			Segestado = leerEtiqueta("FormSegExp", "Segestado", "Estado");
			Segestado2 = leerEtiqueta("FormSegExp", "Segestado2", "Estado 2");
			Segestado3 = leerEtiqueta("FormSegExp", "Segestado3", "Estado 3");
			Segestado4 = leerEtiqueta("FormSegExp", "Segestado4", "Estado 4");
			Segestado5 = leerEtiqueta("FormSegExp", "Segestado5", "Estado 5");
			Segestado6 = leerEtiqueta("FormSegExp", "Segestado6", "Estado 6");
			Segestado7 = leerEtiqueta("FormSegExp", "Segestado7", "Estado 7");
			Segestado8 = leerEtiqueta("FormSegExp", "Segestado8", "Estado 8");
			Segestado9 = leerEtiqueta("FormSegExp", "Segestado9", "Estado 9");
			Segestado10 = leerEtiqueta("FormSegExp", "Segestado10", "Estado 10");
			Segestado11 = leerEtiqueta("FormSegExp", "Segestado11", "Estado 11");
			Segestado12 = leerEtiqueta("FormSegExp", "Segestado12", "Estado 12");
			SegPlanIndividual = leerEtiqueta("FormSegExp", "SegPlanIndividual", "");
			// Cost and result labels of the seguimiento form; Segfcosteporbeneficio defaults to %
			// Beneficio.
			Segpreciocoste = leerEtiqueta("FormSegExp", "Segpreciocoste", "Precio coste");
			Segfcostemateriales = leerEtiqueta("FormSegExp", "Segfcostemateriales", "Coste materiales");
			Segfcosteamortizacion = leerEtiqueta("FormSegExp", "Segfcosteamortizacion", "Coste amortización");
			Segfcosteterceros = leerEtiqueta("FormSegExp", "Segfcosteterceros", "Coste terceros");
			Segfcosteotros = leerEtiqueta("FormSegExp", "Segfcosteotros", "Otros costes");
			// Only Segfcampolibre6 to 10 are read here.
			Segfcampolibre6 = leerEtiqueta("FormSegExp", "Segfcampolibre6", "Campo libre 6");
			Segfcampolibre7 = leerEtiqueta("FormSegExp", "Segfcampolibre7", "Campo libre 7");
			Segfcampolibre8 = leerEtiqueta("FormSegExp", "Segfcampolibre8", "Campo libre 8");
			Segfcampolibre9 = leerEtiqueta("FormSegExp", "Segfcampolibre9", "Campo libre 9");
			Segfcampolibre10 = leerEtiqueta("FormSegExp", "Segfcampolibre10", "Campo libre 10");
			Segfcostetotalprecio = leerEtiqueta("FormSegExp", "Segfcostetotalprecio", "Total precio");
			Segfcostetotalcoste = leerEtiqueta("FormSegExp", "Segfcostetotalcoste", "Total coste");
			Segfcostetotalbeneficio = leerEtiqueta("FormSegExp", "Segfcostetotalbeneficio", "Total beneficio");
			Segfcosteporbeneficio = leerEtiqueta("FormSegExp", "Segfcosteporbeneficio", "% Beneficio");
			Segaplicarcoste = leerEtiqueta("FormSegExp", "Segaplicarcoste", "Aplicar coste");

			// Vencimientos labels: two dates and four fields, each one key in FormVencimientos.
			VenCampoFecha1 = leerEtiqueta("FormVencimientos", "VenCampoFecha1", "Fecha 1");
			VenCampoFecha2 = leerEtiqueta("FormVencimientos", "VenCampoFecha2", "Fecha 2");
			VenCampo1 = leerEtiqueta("FormVencimientos", "VenCampo1", "Campo 1");
			VenCampo2 = leerEtiqueta("FormVencimientos", "VenCampo2", "Campo 2");
			VenCampo3 = leerEtiqueta("FormVencimientos", "VenCampo3", "Campo 3");
			VenCampo4 = leerEtiqueta("FormVencimientos", "VenCampo4", "Campo 4");

			// Obligaciones labels; ObliTipo and ObliCodigo complete the section.
			ObliCampo1 = leerEtiqueta("FormObligaciones", "ObliCampo1", "Campo 1");
			ObliCampo2 = leerEtiqueta("FormObligaciones", "ObliCampo2", "Campo 2");
			ObliCampo3 = leerEtiqueta("FormObligaciones", "ObliCampo3", "Campo 3");
			ObliCampo4 = leerEtiqueta("FormObligaciones", "ObliCampo4", "Campo 4");
			ObliCampo5 = leerEtiqueta("FormObligaciones", "ObliCampo5", "Campo 5");
			ObliCampo6 = leerEtiqueta("FormObligaciones", "ObliCampo6", "Campo 6");
			ObliTipo = leerEtiqueta("FormObligaciones", "ObliTipo", "Tipo");
			ObliCodigo = leerEtiqueta("FormObligaciones", "ObliCodigo", "Código");

			// Oportunidades labels: numbers, fields, notes and dates, one key per property.
			oporCampoNum1 = leerEtiqueta("FormOportunidades", "oporCampoNum1", "Número 1");
			oporCampoNum2 = leerEtiqueta("FormOportunidades", "oporCampoNum2", "Número 2");
			oporCampoNum3 = leerEtiqueta("FormOportunidades", "oporCampoNum3", "Número 3");
			oporCampoNum4 = leerEtiqueta("FormOportunidades", "oporCampoNum4", "Número 4");
			oporCampoNum5 = leerEtiqueta("FormOportunidades", "oporCampoNum5", "Número 5");
			oporCampo1 = leerEtiqueta("FormOportunidades", "oporCampo1", "Campo 1");
			oporCampo2 = leerEtiqueta("FormOportunidades", "oporCampo2", "Campo 2");
			oporCampo3 = leerEtiqueta("FormOportunidades", "oporCampo3", "Campo 3");
			oporCampo4 = leerEtiqueta("FormOportunidades", "oporCampo4", "Campo 4");
			oporCampo5 = leerEtiqueta("FormOportunidades", "oporCampo5", "Campo 5");
			oporCampo6 = leerEtiqueta("FormOportunidades", "oporCampo6", "Campo 6");
			oporCampo7 = leerEtiqueta("FormOportunidades", "oporCampo7", "Campo 7");
			oporCampo8 = leerEtiqueta("FormOportunidades", "oporCampo8", "Campo 8");
			oporCampo9 = leerEtiqueta("FormOportunidades", "oporCampo9", "Campo 9");
			oporCampo10 = leerEtiqueta("FormOportunidades", "oporCampo10", "Campo 10");
			oporCampo11 = leerEtiqueta("FormOportunidades", "oporCampo11", "Campo 11");
			oporCampo12 = leerEtiqueta("FormOportunidades", "oporCampo12", "Campo 12");
			oporCampo13 = leerEtiqueta("FormOportunidades", "oporCampo13", "Campo 13");
			oporCampo14 = leerEtiqueta("FormOportunidades", "oporCampo14", "Campo 14");
			oporCampo15 = leerEtiqueta("FormOportunidades", "oporCampo15", "Campo 15");
			oporCampo16 = leerEtiqueta("FormOportunidades", "oporCampo16", "Campo 16");
			oporCampo17 = leerEtiqueta("FormOportunidades", "oporCampo17", "Campo 17");
			oporCampo18 = leerEtiqueta("FormOportunidades", "oporCampo18", "Campo 18");
			oporCampo19 = leerEtiqueta("FormOportunidades", "oporCampo19", "Campo 19");
			oporCampo20 = leerEtiqueta("FormOportunidades", "oporCampo20", "Campo 20");
			oporCampo21 = leerEtiqueta("FormOportunidades", "oporCampo21", "Campo 21");
			oporNotas = leerEtiqueta("FormOportunidades", "oporNotas", "Notas");
			oporNotas1 = leerEtiqueta("FormOportunidades", "oporNotas1", "Notas 1");
			oporNotas2 = leerEtiqueta("FormOportunidades", "oporNotas2", "Notas 2");
			oporNotas3 = leerEtiqueta("FormOportunidades", "oporNotas3", "Notas 3");
			oporNotas4 = leerEtiqueta("FormOportunidades", "oporNotas4", "Notas 4");
			oporNotas5 = leerEtiqueta("FormOportunidades", "oporNotas5", "Notas 5");
			oporCampoFecha1 = leerEtiqueta("FormOportunidades", "oporCampoFecha1", "Fecha 1");
			oporCampoFecha2 = leerEtiqueta("FormOportunidades", "oporCampoFecha2", "Fecha 2");
			oporCampoFecha3 = leerEtiqueta("FormOportunidades", "oporCampoFecha3", "Fecha 3");
			oporCampoFecha4 = leerEtiqueta("FormOportunidades", "oporCampoFecha4", "Fecha 4");
			oporCampoFecha5 = leerEtiqueta("FormOportunidades", "oporCampoFecha5", "Fecha 5");
			oporCampoFecha6 = leerEtiqueta("FormOportunidades", "oporCampoFecha6", "Fecha 6");
			oporCampoFecha7 = leerEtiqueta("FormOportunidades", "oporCampoFecha7", "Fecha 7");
			oporCampoFecha8 = leerEtiqueta("FormOportunidades", "oporCampoFecha8", "Fecha 8");
			// Tipologia1 to 3 are read from FormOportunidades, the same section as the oportunidad
			// fields.
			Tipologia1 = leerEtiqueta("FormOportunidades", "Tipologia1", "Tipología 1");
			Tipologia2 = leerEtiqueta("FormOportunidades", "Tipologia2", "Tipología 2");
			Tipologia3 = leerEtiqueta("FormOportunidades", "Tipologia3", "Tipología 3");

			// Tareas, recobros and pedidos each read Notas plus Notas 1 to 5 from their own
			// section. Because the defaults repeat, unconfigured forms show the same note labels.
			tareasNotas = leerEtiqueta("FormTareas", "tareasNotas", "Notas");
			tareasNotas1 = leerEtiqueta("FormTareas", "tareasNotas1", "Notas 1");
			tareasNotas2 = leerEtiqueta("FormTareas", "tareasNotas2", "Notas 2");
			tareasNotas3 = leerEtiqueta("FormTareas", "tareasNotas3", "Notas 3");
			tareasNotas4 = leerEtiqueta("FormTareas", "tareasNotas4", "Notas 4");
			tareasNotas5 = leerEtiqueta("FormTareas", "tareasNotas5", "Notas 5");
			tareasIntervinientes = leerEtiqueta("FormTareas", "tareasIntervinientes", "");
			TareaSg = leerEtiqueta("FormTareas", "TareaSg", "Tarea");

			recobrosNotas = leerEtiqueta("FormRecobros", "recobrosNotas", "Notas");
			recobrosNotas1 = leerEtiqueta("FormRecobros", "recobrosNotas1", "Notas 1");
			recobrosNotas2 = leerEtiqueta("FormRecobros", "recobrosNotas2", "Notas 2");
			recobrosNotas3 = leerEtiqueta("FormRecobros", "recobrosNotas3", "Notas 3");
			recobrosNotas4 = leerEtiqueta("FormRecobros", "recobrosNotas4", "Notas 4");
			recobrosNotas5 = leerEtiqueta("FormRecobros", "recobrosNotas5", "Notas 5");

			pedidosNotas = leerEtiqueta("FormPedidos", "pedidosNotas", "Notas");
			pedidosNotas1 = leerEtiqueta("FormPedidos", "pedidosNotas1", "Notas 1");
			pedidosNotas2 = leerEtiqueta("FormPedidos", "pedidosNotas2", "Notas 2");
			pedidosNotas3 = leerEtiqueta("FormPedidos", "pedidosNotas3", "Notas 3");
			pedidosNotas4 = leerEtiqueta("FormPedidos", "pedidosNotas4", "Notas 4");
			pedidosNotas5 = leerEtiqueta("FormPedidos", "pedidosNotas5", "Notas 5");

			// Free-field labels 1 to 5 of the proforma form.
			campolibreproforma1 = leerEtiqueta("FormProformas", "campolibreproforma1", "Campo libre 1");
			campolibreproforma2 = leerEtiqueta("FormProformas", "campolibreproforma2", "Campo libre 2");
			campolibreproforma3 = leerEtiqueta("FormProformas", "campolibreproforma3", "Campo libre 3");
			campolibreproforma4 = leerEtiqueta("FormProformas", "campolibreproforma4", "Campo libre 4");
			campolibreproforma5 = leerEtiqueta("FormProformas", "campolibreproforma5", "Campo libre 5");

			CueCampo1 = leerEtiqueta("FormCuentas", "CueCampo1", "Campo 1");
			CueCampo2 = leerEtiqueta("FormCuentas", "CueCampo2", "Campo 2");
			CueCampo3 = leerEtiqueta("FormCuentas", "CueCampo3", "Campo 3");
			CueCampo4 = leerEtiqueta("FormCuentas", "CueCampo4", "Campo 4");
			CueCampo5 = leerEtiqueta("FormCuentas", "CueCampo5", "Campo 5");
			CueCampoFecha1 = leerEtiqueta("FormCuentas", "CueCampoFecha1", "Fecha 1");
			CueCampoFecha2 = leerEtiqueta("FormCuentas", "CueCampoFecha2", "Fecha 2");
			CueCampoFecha3 = leerEtiqueta("FormCuentas", "CueCampoFecha3", "Fecha 3");
			// CuePrevi comes first without a number, then CuePrevi1 to CuePrevi3.
			CuePrevi = leerEtiqueta("FormCuentas", "CuePrevi", "Previsión");
			CuePrevi1 = leerEtiqueta("FormCuentas", "CuePrevi1", "Previsión 1");
			CuePrevi2 = leerEtiqueta("FormCuentas", "CuePrevi2", "Previsión 2");
			CuePrevi3 = leerEtiqueta("FormCuentas", "CuePrevi3", "Previsión 3");

			// Titulos holds the singular and plural names of related records and some form titles.
			// The plural key is spelled OrganismosTituloPlural while the others use the singular
			// root, as in ContrarioTituloPlural; each is passed as written.
			ContrarioTituloPlural = leerEtiqueta("Titulos", "ContrarioTituloPlural", "Contrarios");
			ContrarioTituloSingular = leerEtiqueta("Titulos", "ContrarioTituloSingular", "Contrario");
			AbogadoTituloPlural = leerEtiqueta("Titulos", "AbogadoTituloPlural", "Abogados");
			AbogadoTituloSingular = leerEtiqueta("Titulos", "AbogadoTituloSingular", "Abogado");
			ProcuradorTituloPlural = leerEtiqueta("Titulos", "ProcuradorTituloPlural", "Procuradores");
			ProcuradorTituloSingular = leerEtiqueta("Titulos", "ProcuradorTituloSingular", "Procurador");
			JuzgadoTituloPlural = leerEtiqueta("Titulos", "JuzgadoTituloPlural", "Juzgados");
			JuzgadoTituloSingular = leerEtiqueta("Titulos", "JuzgadoTituloSingular", "Juzgado");
			OrganismosTituloPlural = leerEtiqueta("Titulos", "OrganismosTituloPlural", "Organismos");
			OrganismoTituloSingular = leerEtiqueta("Titulos", "OrganismoTituloSingular", "Organismo");
			// TituloFormPer1 is a single value here, separate from the per-position TituloFormPerX
			// array read from CodPerso.
			TituloFormPer1 = leerEtiqueta("Titulos", "TituloFormPer1", "Fichero personalizado");
			TituloFormColPral = leerEtiqueta("Titulos", "TituloFormColPral", "Colaboradores");
			TituloFormTipAsu = leerEtiqueta("Titulos", "TituloFormTipAsu", "Tipos de asunto");
			TituloFormProced = leerEtiqueta("Titulos", "TituloFormProced", "Procedimientos");

			// TituloFormCorConPral is read from FormCorConPral, not from Titulos like the other
			// title keys, together with the contact field labels.
			TituloFormCorConPral = leerEtiqueta("FormCorConPral", "TituloFormCorConPral", "Corresponsales");
			FormCorConPral_Titulo2 = leerEtiqueta("FormCorConPral", "FormCorConPral_Titulo2", "Corresponsal");
			FormCorConPral_ContactNombre = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactNombre", "Nombre");
			FormCorConPral_ContactNif = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactNif", "NIF");
			FormCorConPral_ContactDir = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactDir", "Dirección");
			FormCorConPral_ContactPob = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactPob", "Población");
			FormCorConPral_ContactCueProv = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactCueProv", "Cuenta proveedor");
			FormCorConPral_ContactCP = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactCP", "C.P.");
			FormCorConPral_ContactProv = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactProv", "Provincia");
			FormCorConPral_ContactNaciona = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactNaciona", "Nacionalidad");
			FormCorConPral_ContactTel1 = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactTel1", "Teléfono");
			FormCorConPral_ContactTel2 = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactTel2", "Teléfono 2");
			FormCorConPral_ContactTel3 = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactTel3", "Teléfono 3");
			FormCorConPral_ContactCorreo = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactCorreo", "Correo");
			FormCorConPral_ContactFax = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactFax", "Fax");
			FormCorConPral_ContactTelMovil = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactTelMovil", "Móvil");
			FormCorConPral_ContactWeb = leerEtiqueta("FormCorConPral", "FormCorConPral_ContactWeb", "Web");
			// FormCorConPral_ContacNotas and FormCorConPral_ContacPerso1 spell Contac without the
			// t of the keys above; the keys are passed exactly as written.
			FormCorConPral_ContacNotas = leerEtiqueta("FormCorConPral", "FormCorConPral_ContacNotas", "Notas");
			FormCorConPral_ContacPerso1 = leerEtiqueta("FormCorConPral", "FormCorConPral_ContacPerso1", "Perso 1");

			BancosNotas = leerEtiqueta("FormBancos", "BancosNotas", "Notas");

			// FacNotas runs to 6, one more than the other notes groups.
			FacNotas = leerEtiqueta("FormFacturas", "FacNotas", "Notas");
			FacNotas1 = leerEtiqueta("FormFacturas", "FacNotas1", "Notas 1");
			FacNotas2 = leerEtiqueta("FormFacturas", "FacNotas2", "Notas 2");
			FacNotas3 = leerEtiqueta("FormFacturas", "FacNotas3", "Notas 3");
			FacNotas4 = leerEtiqueta("FormFacturas", "FacNotas4", "Notas 4");
			FacNotas5 = leerEtiqueta("FormFacturas", "FacNotas5", "Notas 5");
			FacNotas6 = leerEtiqueta("FormFacturas", "FacNotas6", "Notas 6");

			// Plural, singular and description labels of the expediente-type form.
			TipExpTitulo = leerEtiqueta("FormTipExp", "TipExpTitulo", "Tipos de expediente");
			TipExpTitulo2 = leerEtiqueta("FormTipExp", "TipExpTitulo2", "Tipo de expediente");
			TipExpDescripcion = leerEtiqueta("FormTipExp", "TipExpDescripcion", "Descripción");

			// FormCliPral supplies the last four values. CliUsuario and CliNombreComercial feed
			// EtiquetasInstancia.cliUsuario and clinombrecomercial, which read them on every
			// access.
			clie_subcli = leerEtiqueta("FormCliPral", "clie_subcli", "Subcliente");
			PeopleSoft = leerEtiqueta("FormCliPral", "PeopleSoft", "PeopleSoft");
			CliUsuario = leerEtiqueta("FormCliPral", "CliUsuario", "Usuario");
			CliNombreComercial = leerEtiqueta("FormCliPral", "CliNombreComercial", "Nombre comercial");

			// Runs after every read. vaciarFicheroMemoria is called only when contenidoFichero
			// holds something, and every lookup above has finished before the call.
			if (contenidoFichero != null)
				vaciarFicheroMemoria();
		}

		/// <summary>
		/// Every label lookup funnels through here: one default and one key, each wrapped in a
		/// single-element list, with the section wrapped in brackets. Example: ("FormExpPral",
		/// "ExpTitulo", "Expedientes") asks parsearFichero for key "ExpTitulo=" under
		/// "[FormExpPral]" and returns element 0 of the result.
		/// </summary>
		private static String leerEtiqueta(String seccion, String nombre, String defecto)
		{
			// Appending "=" means the key "ExpTitulo=" is not a prefix of a line such as
			// "ExpTitulo2=...", so similarly named keys stay apart.
			return parsearFichero(new List<String> { defecto }, new List<String> { nombre + "=" }, "[" + seccion + "]")[0];
		}

		/// <summary>
		/// Numeric variant of leerEtiqueta; within cargarTodo only codigoVersion uses it.
		/// </summary>
		private static int leerEtiquetaNumerica(String seccion, String nombre, int defecto)
		{
			int valor;
			// The null default means an absent entry reaches int.TryParse as null, which fails and
			// yields defecto. Example: "codigoVersion=37" gives 37; "3.5" or an empty value gives
			// 0. int.TryParse accepts leading and trailing spaces.
			return int.TryParse(leerEtiqueta(seccion, nombre, null), out valor) ? valor : defecto;
		}

		/// <summary>
		/// Same key in every client-type section with one shared default; the companion overload
		/// below takes a default per position.
		/// </summary>
		private static String[] leerEtiquetasTiposCliente(String nombre, String defecto)
		{
			// A new array per label, so the positions of different labels never share storage.
			String[] etiquetas = new String[NUM_TIPOS_CLIENTE];
			// Fourteen sequential calls to leerEtiqueta, one per section, all with the same key
			// name.
			for (int i = 0; i < NUM_TIPOS_CLIENTE; i++)
				etiquetas[i] = leerEtiqueta(obtenerSeccion(i), nombre, defecto);
			return etiquetas;
		}

		private static String[] leerEtiquetasTiposCliente(String nombre, String[] defectos)
		{
			// Overload with one default per position; CliTitulo and CliTitulo2 use it with
			// titulosPlural and titulosSingular.
			String[] etiquetas = new String[NUM_TIPOS_CLIENTE];
			for (int i = 0; i < NUM_TIPOS_CLIENTE; i++)
				etiquetas[i] = leerEtiqueta(obtenerSeccion(i), nombre, defectos[i]);
			return etiquetas;
		}

		/// <summary>
		/// Posición 0: seguimientos de expediente (FormSegExp); posición 1: seguimientos de cliente (FormSegCli).
		/// </summary>
		private static String[] leerEtiquetasSeguimientos(String nombre, String defecto)
		{
			// Both reads use the same key and default; the two sections come from
			// EtiquetasCloud.Secciones constants rather than literals.
			return new String[] { leerEtiqueta(EtiquetasCloud.Secciones.FormSegExp, nombre, defecto), leerEtiqueta(EtiquetasCloud.Secciones.FormSegCli, nombre, defecto) };
		}

		private static String[] leerEtiquetasFicherosPersonalizados(String nombre, String defecto)
		{
			// Eleven positions, numbered 0 to 10.
			String[] etiquetas = new String[NUM_FICHEROS_PERSONALIZADOS];
			for (int i = 0; i < NUM_FICHEROS_PERSONALIZADOS; i++)
				etiquetas[i] = leerEtiqueta(EtiquetasCloud.Secciones.CodPerso, nombre + i, defecto);
			return etiquetas;
		}
	}
}
