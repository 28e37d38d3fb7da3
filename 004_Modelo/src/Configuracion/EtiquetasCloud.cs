/*
 * Keeps the per-instance label texts for follow-up notes, the client-type forms and the case
 * detail form, and moves them between code defaults and a stored labels table. Inicializar first
 * copies every value from Configuracion.EtiquetasIni. Then, only when multiple companies or the
 * cloud client-server mode is configured, it overrides each value with the row for its section and
 * label name, fetched through ServicioEtiquetasIni and resolved by EvaluarValorEtiqueta.
 * GuardarEtiquetasSeccion goes the other way: it turns the current values of one section into
 * etiquetasini records and hands them to the service. Array properties hold one slot per form, so
 * loading and saving must agree on the slot for each section. Inicializar has to run before
 * saving, because the arrays stay null until it assigns them.
 */
using Lucene.Net.Util;
using Modelo;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Configuracion
{
	/// <summary>
	/// Each instance keeps its own label values. Only the section names are static, so two
	/// instances initialised for different instancia strings share nothing but what
	/// Configuracion.EtiquetasIni holds.
	/// </summary>
	public class EtiquetasCloud
	{
		/// <summary>
		/// Section names are used three ways: as the case labels in GuardarEtiquetasSeccion, as the
		/// seccion value written with each saved record, and as the seccion value matched by the
		/// row filter when loading. They are const so the switch can use them as case labels.
		/// Changing a value renames the section in stored data, and rows saved under the old name
		/// are no longer found on load.
		/// </summary>
		public static class Secciones
		{
			/// <summary>
			/// The two follow-up note sections share the SegNotas arrays. FormSegExp uses slot 0
			/// and FormSegCli uses slot 1, both when loading and when saving.
			/// </summary>
			public const string FormSegExp = "FormSegExp";
			public const string FormSegCli = "FormSegCli";
			/// <summary>
			/// FormCliPral and the other client forms each own one slot in the five Cli arrays. The
			/// slot numbers are written out in both Inicializar and GuardarEtiquetasSeccion and do
			/// not follow the order of these constants.
			/// </summary>
			public const string FormCliPral = "FormCliPral";
			public const string FormTrabajadores = "FormTrabajadores";
			public const string FormCliPoten = "FormCliPoten";
			public const string FormOtros = "FormOtros";
			public const string FormAlumnos = "FormAlumnos";
			public const string FormMascotasTutores = "FormMascotasTutores";
			public const string FormPacientes = "FormPacientes";
			public const string FormFinanciadores = "FormFinanciadores";
			public const string FormTerceraEdad = "FormTerceraEdad";
			public const string FormVoluntarios = "FormVoluntarios";
			/// <summary>
			/// FormExpPral covers every scalar Exp property. CodPerso, below it, covers only
			/// Public_Web.
			/// </summary>
			public const string FormExpPral = "FormExpPral";
			public const string CodPerso = "CodPerso";
		}

		/// <summary>
		/// Loads every label for the given instancia. Defaults are always applied first, so when
		/// neither configuration flag is set the object simply mirrors Configuracion.EtiquetasIni.
		/// Otherwise one DataTable is fetched and each label is looked up in it. Calling this again
		/// replaces the arrays with fresh clones and resets the scalar values, which discards any
		/// property edits made since the previous call.
		/// </summary>
		public void Inicializar(string instancia)
		{
			// The array properties receive copies of the arrays held by EtiquetasIni, so the
			// indexed writes below leave the local defaults that later calls read as fallback
			// values unchanged.
			SegNotas = (string[])Configuracion.EtiquetasIni.SegNotas.Clone();
			SegNotas1 = (string[])Configuracion.EtiquetasIni.SegNotas1.Clone();
			SegNotas2 = (string[])Configuracion.EtiquetasIni.SegNotas2.Clone();
			SegNotas3 = (string[])Configuracion.EtiquetasIni.SegNotas3.Clone();
			SegNotas4 = (string[])Configuracion.EtiquetasIni.SegNotas4.Clone();
			SegNotas5 = (string[])Configuracion.EtiquetasIni.SegNotas5.Clone();
			// The Cli arrays are read and written at slots up to 12 further down. The default
			// arrays they are cloned from therefore need at least 13 elements, or those indexed
			// accesses throw IndexOutOfRangeException once the stored labels are consulted.
			CliAmpliada = (string[])Configuracion.EtiquetasIni.CliAmpliada.Clone();
			CliPestaña1 = (string[])Configuracion.EtiquetasIni.CliPestaña1.Clone();
			CliPestaña2 = (string[])Configuracion.EtiquetasIni.CliPestaña2.Clone();
			CliTitulo = (string[])Configuracion.EtiquetasIni.CliTitulo.Clone();
			CliTitulo2 = (string[])Configuracion.EtiquetasIni.CliTitulo2.Clone();
			// Strings are immutable, so the scalar labels can be assigned directly without the
			// cloning the arrays need. A later assignment to one of these properties never changes
			// the EtiquetasIni value used as a fallback.
			ExpAmpliada = Configuracion.EtiquetasIni.ExpAmpliada;
			ExpPestaña1 = Configuracion.EtiquetasIni.ExpPestaña1;
			ExpPestaña2 = Configuracion.EtiquetasIni.ExpPestaña2;
			ExpCampo1 = Configuracion.EtiquetasIni.ExpCampo1;
			ExpCampo2 = Configuracion.EtiquetasIni.ExpCampo2;
			ExpCampo3 = Configuracion.EtiquetasIni.ExpCampo3;
			ExpCampo4 = Configuracion.EtiquetasIni.ExpCampo4;
			ExpCampo5 = Configuracion.EtiquetasIni.ExpCampo5;
			ExpCampo6 = Configuracion.EtiquetasIni.ExpCampo6;
			ExpCampo7 = Configuracion.EtiquetasIni.ExpCampo7;
			ExpCampo8 = Configuracion.EtiquetasIni.ExpCampo8;
			ExpCampo9 = Configuracion.EtiquetasIni.ExpCampo9;
			ExpCampo10 = Configuracion.EtiquetasIni.ExpCampo10;
			ExpCampo11 = Configuracion.EtiquetasIni.ExpCampo11;
			ExpCampo12 = Configuracion.EtiquetasIni.ExpCampo12;
			ExpCampo13 = Configuracion.EtiquetasIni.ExpCampo13;
			ExpCampo14 = Configuracion.EtiquetasIni.ExpCampo14;
			ExpCampo15 = Configuracion.EtiquetasIni.ExpCampo15;
			ExpCampo16 = Configuracion.EtiquetasIni.ExpCampo16;
			ExpCampo17 = Configuracion.EtiquetasIni.ExpCampo17;
			ExpCampo18 = Configuracion.EtiquetasIni.ExpCampo18;
			ExpCampo19 = Configuracion.EtiquetasIni.ExpCampo19;
			ExpCampo20 = Configuracion.EtiquetasIni.ExpCampo20;
			// From ExpCampo21 upward, the source members on EtiquetasIni are spelled Expcampo21
			// and so on. The property here and the label name looked up in the table keep the
			// ExpCampo spelling.
			ExpCampo21 = Configuracion.EtiquetasIni.Expcampo21;
			ExpCampo22 = Configuracion.EtiquetasIni.Expcampo22;
			ExpCampo23 = Configuracion.EtiquetasIni.Expcampo23;
			ExpCampo24 = Configuracion.EtiquetasIni.Expcampo24;
			ExpCampo25 = Configuracion.EtiquetasIni.Expcampo25;
			ExpCampo26 = Configuracion.EtiquetasIni.Expcampo26;
			ExpCampo27 = Configuracion.EtiquetasIni.Expcampo27;
			ExpCampo28 = Configuracion.EtiquetasIni.Expcampo28;
			ExpCampo29 = Configuracion.EtiquetasIni.Expcampo29;
			ExpCampo30 = Configuracion.EtiquetasIni.Expcampo30;
			ExpCampo31 = Configuracion.EtiquetasIni.Expcampo31;
			ExpCampo32 = Configuracion.EtiquetasIni.Expcampo32;
			ExpCampo33 = Configuracion.EtiquetasIni.Expcampo33;
			ExpCampo34 = Configuracion.EtiquetasIni.Expcampo34;
			// Date fields are numbered 1 to 8 and then 13 to 19, and that numbering is the same
			// for loading and saving. Adding a number means adding the property, this default
			// copy, the lookup in the conditional block and the entry in the FormExpPral save
			// list.
			ExpCampoFecha1 = Configuracion.EtiquetasIni.ExpCampoFecha1;
			ExpCampoFecha2 = Configuracion.EtiquetasIni.ExpCampoFecha2;
			ExpCampoFecha3 = Configuracion.EtiquetasIni.ExpCampoFecha3;
			ExpCampoFecha4 = Configuracion.EtiquetasIni.ExpCampoFecha4;
			ExpCampoFecha5 = Configuracion.EtiquetasIni.ExpCampoFecha5;
			ExpCampoFecha6 = Configuracion.EtiquetasIni.ExpCampoFecha6;
			ExpCampoFecha7 = Configuracion.EtiquetasIni.ExpCampoFecha7;
			ExpCampoFecha8 = Configuracion.EtiquetasIni.ExpCampoFecha8;
			ExpCampoFecha13 = Configuracion.EtiquetasIni.Expcampofecha13;
			ExpCampoFecha14 = Configuracion.EtiquetasIni.Expcampofecha14;
			ExpCampoFecha15 = Configuracion.EtiquetasIni.Expcampofecha15;
			ExpCampoFecha16 = Configuracion.EtiquetasIni.Expcampofecha16;
			ExpCampoFecha17 = Configuracion.EtiquetasIni.Expcampofecha17;
			ExpCampoFecha18 = Configuracion.EtiquetasIni.Expcampofecha18;
			ExpCampoFecha19 = Configuracion.EtiquetasIni.Expcampofecha19;
			ExpCampoFecha19 = Configuracion.EtiquetasIni.Expcampofecha19;
			ExpCampoFecha19 = Configuracion.EtiquetasIni.Expcampofecha19;
			ExpCampoFecha19 = Configuracion.EtiquetasIni.Expcampofecha19;
			ExpPestaña1 = Configuracion.EtiquetasIni.ExpPestaña1;
			ExpPestaña2 = Configuracion.EtiquetasIni.ExpPestaña2;
			// ExpEtiPanelTitulo takes its default from EtiquetasIni.ExpInf, so the default source
			// and this property have different names. The stored label name is ExpEtiPanelTitulo.
			ExpEtiPanelTitulo = Configuracion.EtiquetasIni.ExpInf;
			Expcampotipo1 = Configuracion.EtiquetasIni.Expcampotipo1;
			Expcampotipo2 = Configuracion.EtiquetasIni.Expcampotipo2;
			Expcampotipo3 = Configuracion.EtiquetasIni.Expcampotipo3;
			Expcampotipo4 = Configuracion.EtiquetasIni.Expcampotipo4;
			Expcampotipo5 = Configuracion.EtiquetasIni.Expcampotipo5;
			Expcampotipo6 = Configuracion.EtiquetasIni.Expcampotipo6;
			Expcampotipo7 = Configuracion.EtiquetasIni.Expcampotipo7;
			Expcampofechatipo1 = Configuracion.EtiquetasIni.Expcampofechatipo1;
			Expcampofechatipo2 = Configuracion.EtiquetasIni.Expcampofechatipo2;
			Expcampofechatipo3 = Configuracion.EtiquetasIni.Expcampofechatipo3;
			// Public_Web is the single value belonging to the CodPerso section.
			Public_Web = Configuracion.EtiquetasIni.Public_Web;

			// Stored labels are consulted only in multi-company or cloud client-server mode.
			// Without either flag no query is made, and the defaults copied above are the final
			// values.
			if (ObtenerConfiguracion.multipleEmpresa || ObtenerConfiguracion.CloudClienteServidor)
			{
				// One query returns the rows for the instance. Every lookup below filters this
				// same table in memory rather than querying again, so the cost is one round trip
				// however many labels there are.
				DataTable dt = ServicioEtiquetasIni.ObtenerListadoEtiquetas(instancia, "");

				// section and indice are reused by every block below, and each block sets both
				// before its calls. A block copied without updating indice would silently write
				// another form's slot.
				string section = "";
				int indice = -1;

				section = Secciones.FormSegExp;
				indice = 0;
				// Each lookup passes the EtiquetasIni value at the same slot as its fallback, not
				// the current array value. Example: a row FormSegExp/SegNotas with valor Notas
				// makes SegNotas[0] equal Notas. With no such row, or with an empty valor,
				// SegNotas[0] stays EtiquetasIni.SegNotas[0].
				SegNotas[indice] = EvaluarValorEtiqueta(dt, section, "SegNotas", Configuracion.EtiquetasIni.SegNotas[indice]);
				SegNotas1[indice] = EvaluarValorEtiqueta(dt, section, "SegNotas1", Configuracion.EtiquetasIni.SegNotas1[indice]);
				SegNotas2[indice] = EvaluarValorEtiqueta(dt, section, "SegNotas2", Configuracion.EtiquetasIni.SegNotas2[indice]);
				SegNotas3[indice] = EvaluarValorEtiqueta(dt, section, "SegNotas3", Configuracion.EtiquetasIni.SegNotas3[indice]);
				SegNotas4[indice] = EvaluarValorEtiqueta(dt, section, "SegNotas4", Configuracion.EtiquetasIni.SegNotas4[indice]);
				SegNotas5[indice] = EvaluarValorEtiqueta(dt, section, "SegNotas5", Configuracion.EtiquetasIni.SegNotas5[indice]);

				section = Secciones.FormSegCli;
				indice = 1;
				// The same six label names are read again under FormSegCli and written to slot 1.
				// The same names therefore exist twice in storage and are told apart only by
				// section.
				SegNotas[indice] = EvaluarValorEtiqueta(dt, section, "SegNotas", Configuracion.EtiquetasIni.SegNotas[indice]);
				SegNotas1[indice] = EvaluarValorEtiqueta(dt, section, "SegNotas1", Configuracion.EtiquetasIni.SegNotas1[indice]);
				SegNotas2[indice] = EvaluarValorEtiqueta(dt, section, "SegNotas2", Configuracion.EtiquetasIni.SegNotas2[indice]);
				SegNotas3[indice] = EvaluarValorEtiqueta(dt, section, "SegNotas3", Configuracion.EtiquetasIni.SegNotas3[indice]);
				SegNotas4[indice] = EvaluarValorEtiqueta(dt, section, "SegNotas4", Configuracion.EtiquetasIni.SegNotas4[indice]);
				SegNotas5[indice] = EvaluarValorEtiqueta(dt, section, "SegNotas5", Configuracion.EtiquetasIni.SegNotas5[indice]);

				// Seccion: FormCliPral 
				section = Secciones.FormCliPral;
				// Slot 0 of the Cli arrays belongs to FormCliPral.
				indice = 0;
				CliAmpliada[indice] = EvaluarValorEtiqueta(dt, section, "CliAmpliada", Configuracion.EtiquetasIni.CliAmpliada[indice]);
				CliPestaña1[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña1", Configuracion.EtiquetasIni.CliPestaña1[indice]);
				CliPestaña2[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña2", Configuracion.EtiquetasIni.CliPestaña2[indice]);
				CliTitulo[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo", Configuracion.EtiquetasIni.CliTitulo[indice]);
				CliTitulo2[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo2", Configuracion.EtiquetasIni.CliTitulo2[indice]);

				// Seccion: FormTrabajadores
				section = Secciones.FormTrabajadores;
				// FormTrabajadores uses slot 1, matching its case in GuardarEtiquetasSeccion.
				indice = 1;
				CliAmpliada[indice] = EvaluarValorEtiqueta(dt, section, "CliAmpliada", Configuracion.EtiquetasIni.CliAmpliada[indice]);
				CliPestaña1[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña1", Configuracion.EtiquetasIni.CliPestaña1[indice]);
				CliPestaña2[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña2", Configuracion.EtiquetasIni.CliPestaña2[indice]);
				CliTitulo[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo", Configuracion.EtiquetasIni.CliTitulo[indice]);
				CliTitulo2[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo2", Configuracion.EtiquetasIni.CliTitulo2[indice]);

				// Seccion: FormAlumnos
				section = Secciones.FormAlumnos;
				// The blocks are not in slot order: FormAlumnos writes slot 5 before FormOtros
				// writes 3 and FormCliPoten writes 2. The order does not matter, because each
				// block touches a distinct slot and reads only the default arrays.
				indice = 5;
				CliAmpliada[indice] = EvaluarValorEtiqueta(dt, section, "CliAmpliada", Configuracion.EtiquetasIni.CliAmpliada[indice]);
				CliPestaña1[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña1", Configuracion.EtiquetasIni.CliPestaña1[indice]);
				CliPestaña2[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña2", Configuracion.EtiquetasIni.CliPestaña2[indice]);
				CliTitulo[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo", Configuracion.EtiquetasIni.CliTitulo[indice]);
				CliTitulo2[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo2", Configuracion.EtiquetasIni.CliTitulo2[indice]);

				section = Secciones.FormOtros;
				// FormOtros maps to slot 3, here and in GuardarEtiquetasSeccion.
				indice = 3;
				CliAmpliada[indice] = EvaluarValorEtiqueta(dt, section, "CliAmpliada", Configuracion.EtiquetasIni.CliAmpliada[indice]);
				CliPestaña1[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña1", Configuracion.EtiquetasIni.CliPestaña1[indice]);
				CliPestaña2[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña2", Configuracion.EtiquetasIni.CliPestaña2[indice]);
				CliTitulo[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo", Configuracion.EtiquetasIni.CliTitulo[indice]);
				CliTitulo2[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo2", Configuracion.EtiquetasIni.CliTitulo2[indice]);

				// Seccion: FormCliPoten
				section = Secciones.FormCliPoten;
				// FormCliPoten maps to slot 2.
				indice = 2;
				CliAmpliada[indice] = EvaluarValorEtiqueta(dt, section, "CliAmpliada", Configuracion.EtiquetasIni.CliAmpliada[indice]);
				CliPestaña1[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña1", Configuracion.EtiquetasIni.CliPestaña1[indice]);
				CliPestaña2[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña2", Configuracion.EtiquetasIni.CliPestaña2[indice]);
				CliTitulo[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo", Configuracion.EtiquetasIni.CliTitulo[indice]);
				CliTitulo2[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo2", Configuracion.EtiquetasIni.CliTitulo2[indice]);

				// Seccion: FormMascotasTutores 
				section = Secciones.FormMascotasTutores;
				// FormMascotasTutores maps to slot 7. No section in this class writes slots 6, 8
				// or 9, so they keep the cloned defaults and are never saved from here.
				indice = 7;
				CliAmpliada[indice] = EvaluarValorEtiqueta(dt, section, "CliAmpliada", Configuracion.EtiquetasIni.CliAmpliada[indice]);
				CliPestaña1[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña1", Configuracion.EtiquetasIni.CliPestaña1[indice]);
				CliPestaña2[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña2", Configuracion.EtiquetasIni.CliPestaña2[indice]);
				CliTitulo[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo", Configuracion.EtiquetasIni.CliTitulo[indice]);
				CliTitulo2[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo2", Configuracion.EtiquetasIni.CliTitulo2[indice]);

				// Seccion: FormPacientes 
				section = Secciones.FormPacientes;
				// FormPacientes maps to slot 4.
				indice = 4;
				CliAmpliada[indice] = EvaluarValorEtiqueta(dt, section, "CliAmpliada", Configuracion.EtiquetasIni.CliAmpliada[indice]);
				CliPestaña1[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña1", Configuracion.EtiquetasIni.CliPestaña1[indice]);
				CliPestaña2[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña2", Configuracion.EtiquetasIni.CliPestaña2[indice]);
				CliTitulo[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo", Configuracion.EtiquetasIni.CliTitulo[indice]);
				CliTitulo2[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo2", Configuracion.EtiquetasIni.CliTitulo2[indice]);

				// Seccion: FormVoluntarios
				section = Secciones.FormVoluntarios;
				// FormVoluntarios maps to slot 10.
				indice = 10;
				CliAmpliada[indice] = EvaluarValorEtiqueta(dt, section, "CliAmpliada", Configuracion.EtiquetasIni.CliAmpliada[indice]);
				CliPestaña1[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña1", Configuracion.EtiquetasIni.CliPestaña1[indice]);
				CliPestaña2[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña2", Configuracion.EtiquetasIni.CliPestaña2[indice]);
				CliTitulo[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo", Configuracion.EtiquetasIni.CliTitulo[indice]);
				CliTitulo2[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo2", Configuracion.EtiquetasIni.CliTitulo2[indice]);

				// Seccion: FormFinanciadores 
				section = Secciones.FormFinanciadores;
				// FormFinanciadores maps to slot 11.
				indice = 11;
				CliAmpliada[indice] = EvaluarValorEtiqueta(dt, section, "CliAmpliada", Configuracion.EtiquetasIni.CliAmpliada[indice]);
				CliPestaña1[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña1", Configuracion.EtiquetasIni.CliPestaña1[indice]);
				CliPestaña2[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña2", Configuracion.EtiquetasIni.CliPestaña2[indice]);
				CliTitulo[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo", Configuracion.EtiquetasIni.CliTitulo[indice]);
				CliTitulo2[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo2", Configuracion.EtiquetasIni.CliTitulo2[indice]);

				// Seccion: FormTerceraEdad
				section = Secciones.FormTerceraEdad;
				// FormTerceraEdad uses slot 12, the highest index in the class, which sets the
				// minimum length of every Cli array.
				indice = 12;
				CliAmpliada[indice] = EvaluarValorEtiqueta(dt, section, "CliAmpliada", Configuracion.EtiquetasIni.CliAmpliada[indice]);
				CliPestaña1[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña1", Configuracion.EtiquetasIni.CliPestaña1[indice]);
				CliPestaña2[indice] = EvaluarValorEtiqueta(dt, section, "CliPestaña2", Configuracion.EtiquetasIni.CliPestaña2[indice]);
				CliTitulo[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo", Configuracion.EtiquetasIni.CliTitulo[indice]);
				CliTitulo2[indice] = EvaluarValorEtiqueta(dt, section, "CliTitulo2", Configuracion.EtiquetasIni.CliTitulo2[indice]);


				// The FormExpPral block fills scalar properties, so no index is involved. Each
				// label name equals its property name. The fallbacks are the same EtiquetasIni
				// values copied unconditionally at the top of the method, so a missing row leaves
				// each property unchanged.
				section = Secciones.FormExpPral;
				ExpAmpliada = EvaluarValorEtiqueta(dt, section, "ExpAmpliada", Configuracion.EtiquetasIni.ExpAmpliada);
				ExpPestaña1 = EvaluarValorEtiqueta(dt, section, "ExpPestaña1", Configuracion.EtiquetasIni.ExpPestaña1);
				ExpPestaña2 = EvaluarValorEtiqueta(dt, section, "ExpPestaña2", Configuracion.EtiquetasIni.ExpPestaña2);
				ExpCampo1 = EvaluarValorEtiqueta(dt, section, "ExpCampo1", Configuracion.EtiquetasIni.ExpCampo1);
				ExpCampo2 = EvaluarValorEtiqueta(dt, section, "ExpCampo2", Configuracion.EtiquetasIni.ExpCampo2);
				ExpCampo3 = EvaluarValorEtiqueta(dt, section, "ExpCampo3", Configuracion.EtiquetasIni.ExpCampo3);
				ExpCampo4 = EvaluarValorEtiqueta(dt, section, "ExpCampo4", Configuracion.EtiquetasIni.ExpCampo4);
				ExpCampo5 = EvaluarValorEtiqueta(dt, section, "ExpCampo5", Configuracion.EtiquetasIni.ExpCampo5);
				ExpCampo6 = EvaluarValorEtiqueta(dt, section, "ExpCampo6", Configuracion.EtiquetasIni.ExpCampo6);
				ExpCampo7 = EvaluarValorEtiqueta(dt, section, "ExpCampo7", Configuracion.EtiquetasIni.ExpCampo7);
				ExpCampo8 = EvaluarValorEtiqueta(dt, section, "ExpCampo8", Configuracion.EtiquetasIni.ExpCampo8);
				ExpCampo9 = EvaluarValorEtiqueta(dt, section, "ExpCampo9", Configuracion.EtiquetasIni.ExpCampo9);
				ExpCampo10 = EvaluarValorEtiqueta(dt, section, "ExpCampo10", Configuracion.EtiquetasIni.ExpCampo10);
				ExpCampo11 = EvaluarValorEtiqueta(dt, section, "ExpCampo11", Configuracion.EtiquetasIni.ExpCampo11);
				ExpCampo12 = EvaluarValorEtiqueta(dt, section, "ExpCampo12", Configuracion.EtiquetasIni.ExpCampo12);
				ExpCampo13 = EvaluarValorEtiqueta(dt, section, "ExpCampo13", Configuracion.EtiquetasIni.ExpCampo13);
				ExpCampo14 = EvaluarValorEtiqueta(dt, section, "ExpCampo14", Configuracion.EtiquetasIni.ExpCampo14);
				ExpCampo15 = EvaluarValorEtiqueta(dt, section, "ExpCampo15", Configuracion.EtiquetasIni.ExpCampo15);
				ExpCampo16 = EvaluarValorEtiqueta(dt, section, "ExpCampo16", Configuracion.EtiquetasIni.ExpCampo16);
				ExpCampo17 = EvaluarValorEtiqueta(dt, section, "ExpCampo17", Configuracion.EtiquetasIni.ExpCampo17);
				ExpCampo18 = EvaluarValorEtiqueta(dt, section, "ExpCampo18", Configuracion.EtiquetasIni.ExpCampo18);
				ExpCampo19 = EvaluarValorEtiqueta(dt, section, "ExpCampo19", Configuracion.EtiquetasIni.ExpCampo19);
				ExpCampo20 = EvaluarValorEtiqueta(dt, section, "ExpCampo20", Configuracion.EtiquetasIni.ExpCampo20);
				ExpCampo21 = EvaluarValorEtiqueta(dt, section, "ExpCampo21", Configuracion.EtiquetasIni.Expcampo21);
				ExpCampo22 = EvaluarValorEtiqueta(dt, section, "ExpCampo22", Configuracion.EtiquetasIni.Expcampo22);
				ExpCampo23 = EvaluarValorEtiqueta(dt, section, "ExpCampo23", Configuracion.EtiquetasIni.Expcampo23);
				ExpCampo24 = EvaluarValorEtiqueta(dt, section, "ExpCampo24", Configuracion.EtiquetasIni.Expcampo24);
				ExpCampo25 = EvaluarValorEtiqueta(dt, section, "ExpCampo25", Configuracion.EtiquetasIni.Expcampo25);
				ExpCampo26 = EvaluarValorEtiqueta(dt, section, "ExpCampo26", Configuracion.EtiquetasIni.Expcampo26);
				ExpCampo27 = EvaluarValorEtiqueta(dt, section, "ExpCampo27", Configuracion.EtiquetasIni.Expcampo27);
				ExpCampo28 = EvaluarValorEtiqueta(dt, section, "ExpCampo28", Configuracion.EtiquetasIni.Expcampo28);
				ExpCampo29 = EvaluarValorEtiqueta(dt, section, "ExpCampo29", Configuracion.EtiquetasIni.Expcampo29);
				ExpCampo30 = EvaluarValorEtiqueta(dt, section, "ExpCampo30", Configuracion.EtiquetasIni.Expcampo30);
				ExpCampo31 = EvaluarValorEtiqueta(dt, section, "ExpCampo31", Configuracion.EtiquetasIni.Expcampo31);
				ExpCampo32 = EvaluarValorEtiqueta(dt, section, "ExpCampo32", Configuracion.EtiquetasIni.Expcampo32);
				ExpCampo33 = EvaluarValorEtiqueta(dt, section, "ExpCampo33", Configuracion.EtiquetasIni.Expcampo33);
				ExpCampo34 = EvaluarValorEtiqueta(dt, section, "ExpCampo34", Configuracion.EtiquetasIni.Expcampo34);
				ExpCampoFecha1 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha1", Configuracion.EtiquetasIni.ExpCampoFecha1);
				ExpCampoFecha2 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha2", Configuracion.EtiquetasIni.ExpCampoFecha2);
				ExpCampoFecha3 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha3", Configuracion.EtiquetasIni.ExpCampoFecha3);
				ExpCampoFecha4 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha4", Configuracion.EtiquetasIni.ExpCampoFecha4);
				ExpCampoFecha5 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha5", Configuracion.EtiquetasIni.ExpCampoFecha5);
				ExpCampoFecha6 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha6", Configuracion.EtiquetasIni.ExpCampoFecha6);
				ExpCampoFecha7 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha7", Configuracion.EtiquetasIni.ExpCampoFecha7);
				ExpCampoFecha8 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha8", Configuracion.EtiquetasIni.ExpCampoFecha8);
				ExpCampoFecha13 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha13", Configuracion.EtiquetasIni.Expcampofecha13);
				ExpCampoFecha14 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha14", Configuracion.EtiquetasIni.Expcampofecha14);
				ExpCampoFecha15 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha15", Configuracion.EtiquetasIni.Expcampofecha15);
				ExpCampoFecha16 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha16", Configuracion.EtiquetasIni.Expcampofecha16);
				ExpCampoFecha17 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha17", Configuracion.EtiquetasIni.Expcampofecha17);
				ExpCampoFecha18 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha18", Configuracion.EtiquetasIni.Expcampofecha18);
				ExpCampoFecha19 = EvaluarValorEtiqueta(dt, section, "ExpCampoFecha19", Configuracion.EtiquetasIni.Expcampofecha19);
				// The fallback is EtiquetasIni.ExpInf, the value already assigned to
				// ExpEtiPanelTitulo by the unconditional copy.
				ExpEtiPanelTitulo = EvaluarValorEtiqueta(dt, section, "ExpEtiPanelTitulo", Configuracion.EtiquetasIni.ExpInf);
				Expcampotipo1 = EvaluarValorEtiqueta(dt, section, "Expcampotipo1", Configuracion.EtiquetasIni.Expcampotipo1);
				Expcampotipo2 = EvaluarValorEtiqueta(dt, section, "Expcampotipo2", Configuracion.EtiquetasIni.Expcampotipo2);
				Expcampotipo3 = EvaluarValorEtiqueta(dt, section, "Expcampotipo3", Configuracion.EtiquetasIni.Expcampotipo3);
				Expcampotipo4 = EvaluarValorEtiqueta(dt, section, "Expcampotipo4", Configuracion.EtiquetasIni.Expcampotipo4);
				Expcampotipo5 = EvaluarValorEtiqueta(dt, section, "Expcampotipo5", Configuracion.EtiquetasIni.Expcampotipo5);
				Expcampotipo6 = EvaluarValorEtiqueta(dt, section, "Expcampotipo6", Configuracion.EtiquetasIni.Expcampotipo6);
				Expcampotipo7 = EvaluarValorEtiqueta(dt, section, "Expcampotipo7", Configuracion.EtiquetasIni.Expcampotipo7);
				Expcampofechatipo1 = EvaluarValorEtiqueta(dt, section, "Expcampofechatipo1", Configuracion.EtiquetasIni.Expcampofechatipo1);
				Expcampofechatipo2 = EvaluarValorEtiqueta(dt, section, "Expcampofechatipo2", Configuracion.EtiquetasIni.Expcampofechatipo2);
				Expcampofechatipo3 = EvaluarValorEtiqueta(dt, section, "Expcampofechatipo3", Configuracion.EtiquetasIni.Expcampofechatipo3);

				// CodPerso is looked up on its own, and its one label feeds Public_Web.
				section = Secciones.CodPerso;
				Public_Web = EvaluarValorEtiqueta(dt, section, "Public_Web", Configuracion.EtiquetasIni.Public_Web);
			}
		} 
		/// <summary>
		/// Saves the labels of one section for instancia. It collects the current property values
		/// into etiquetasini records and passes the whole list to
		/// ServicioEtiquetasIni.actualizarListaEtiquetasini in a single call. Only the named
		/// section is sent. A seccion that matches no case leaves the list empty, and the service
		/// is still called with it.
		/// </summary>
		public void GuardarEtiquetasSeccion(string instancia, string seccion)
		{
			// Every record carries the seccion argument as its section name. That equals the
			// matching Secciones constant, because the switch compares by string value.
			List<etiquetasini> coleccion = new List<etiquetasini>();
			// indice selects the array slot for each client form. It must equal the slot
			// Inicializar used for that section, or a save would store one form's value under
			// another form's section.
			var indice = 0;
			switch (seccion)
			{
				// The SegNotas arrays are read at slot 0 here. They must already be set by
				// Inicializar, or reading them throws NullReferenceException.
				case Secciones.FormSegExp:
					indice = 0;
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "SegNotas", valor = SegNotas[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "SegNotas1", valor = SegNotas1[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "SegNotas2", valor = SegNotas2[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "SegNotas3", valor = SegNotas3[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "SegNotas4", valor = SegNotas4[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "SegNotas5", valor = SegNotas5[indice] });
					break;

				// FormSegCli reads slot 1 of the same six arrays.
				case Secciones.FormSegCli:
					indice = 1;
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "SegNotas", valor = SegNotas[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "SegNotas1", valor = SegNotas1[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "SegNotas2", valor = SegNotas2[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "SegNotas3", valor = SegNotas3[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "SegNotas4", valor = SegNotas4[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "SegNotas5", valor = SegNotas5[indice] });

					break;

				// Each client-form case writes the five Cli labels from the slot Inicializar loads
				// them into. The pairs are 0 CliPral, 1 Trabajadores, 2 CliPoten, 3 Otros, 4
				// Pacientes, 5 Alumnos, 7 MascotasTutores, 10 Voluntarios, 11 Financiadores and 12
				// TerceraEdad.
				case Secciones.FormCliPral:
					indice = 0;

					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliAmpliada", valor = CliAmpliada[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña1", valor = CliPestaña1[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña2", valor = CliPestaña2[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo", valor = CliTitulo[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo2", valor = CliTitulo2[indice] });

					break;


				// Slot 1 is for workers, as in the loading block.
				case Secciones.FormTrabajadores:
					indice = 1;
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliAmpliada", valor = CliAmpliada[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña1", valor = CliPestaña1[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña2", valor = CliPestaña2[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo", valor = CliTitulo[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo2", valor = CliTitulo2[indice] });

					break;
				// Slot 2 is for FormCliPoten, although that case comes after slot 1 here while the
				// loading block reads it later.
				case Secciones.FormCliPoten:
					indice = 2;
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliAmpliada", valor = CliAmpliada[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña1", valor = CliPestaña1[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña2", valor = CliPestaña2[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo", valor = CliTitulo[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo2", valor = CliTitulo2[indice] });
					break;


				// Slot 3, as loaded for FormOtros.
				case Secciones.FormOtros:
					indice = 3;
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliAmpliada", valor = CliAmpliada[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña1", valor = CliPestaña1[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña2", valor = CliPestaña2[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo", valor = CliTitulo[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo2", valor = CliTitulo2[indice] });

					break;


				// Slot 4, as loaded for FormPacientes.
				case Secciones.FormPacientes:
					indice = 4;
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliAmpliada", valor = CliAmpliada[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña1", valor = CliPestaña1[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña2", valor = CliPestaña2[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo", valor = CliTitulo[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo2", valor = CliTitulo2[indice] });
					break;

				// Slot 5, as loaded for FormAlumnos.
				case Secciones.FormAlumnos:
					indice = 5;
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliAmpliada", valor = CliAmpliada[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña1", valor = CliPestaña1[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña2", valor = CliPestaña2[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo", valor = CliTitulo[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo2", valor = CliTitulo2[indice] });
					break;


				// Slot 7, as loaded for FormMascotasTutores.
				case Secciones.FormMascotasTutores:
					indice = 7;
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliAmpliada", valor = CliAmpliada[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña1", valor = CliPestaña1[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña2", valor = CliPestaña2[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo", valor = CliTitulo[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo2", valor = CliTitulo2[indice] });
					break;


				// Slot 10, as loaded for FormVoluntarios.
				case Secciones.FormVoluntarios:
					indice = 10;
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliAmpliada", valor = CliAmpliada[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña1", valor = CliPestaña1[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña2", valor = CliPestaña2[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo", valor = CliTitulo[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo2", valor = CliTitulo2[indice] });
					break;

				case Secciones.FormFinanciadores:
					indice = 11;
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "cliampliada", valor = CliAmpliada[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "clipestaña1", valor = CliPestaña1[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "clipestaña2", valor = CliPestaña2[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo", valor = CliTitulo[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo2", valor = CliTitulo2[indice] });
					break;

				// Slot 12, the last client slot, as loaded for FormTerceraEdad.
				case Secciones.FormTerceraEdad:
					indice = 12;
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliAmpliada", valor = CliAmpliada[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña1", valor = CliPestaña1[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliPestaña2", valor = CliPestaña2[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo", valor = CliTitulo[indice] });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "CliTitulo2", valor = CliTitulo2[indice] });
					break;

				// FormExpPral sends every scalar Exp property in one list, including values that
				// were not edited since Inicializar. A caller may change just one field and still
				// send the whole section.
				case Secciones.FormExpPral:

					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpAmpliada", valor = ExpAmpliada });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpPestaña1", valor = ExpPestaña1 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpPestaña2", valor = ExpPestaña2 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo1", valor = ExpCampo1 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo2", valor = ExpCampo2 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo3", valor = ExpCampo3 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo4", valor = ExpCampo4 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo5", valor = ExpCampo5 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo6", valor = ExpCampo6 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo7", valor = ExpCampo7 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo8", valor = ExpCampo8 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo9", valor = ExpCampo9 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo10", valor = ExpCampo10 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo11", valor = ExpCampo11 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo12", valor = ExpCampo12 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo13", valor = ExpCampo13 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo14", valor = ExpCampo14 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo15", valor = ExpCampo15 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo16", valor = ExpCampo16 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo17", valor = ExpCampo17 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo18", valor = ExpCampo18 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo19", valor = ExpCampo19 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo20", valor = ExpCampo20 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo21", valor = ExpCampo21 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo22", valor = ExpCampo22 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo23", valor = ExpCampo23 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo24", valor = ExpCampo24 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo25", valor = ExpCampo25 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo26", valor = ExpCampo26 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo27", valor = ExpCampo27 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo28", valor = ExpCampo28 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo29", valor = ExpCampo29 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo30", valor = ExpCampo30 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo31", valor = ExpCampo31 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo32", valor = ExpCampo32 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo33", valor = ExpCampo33 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampo34", valor = ExpCampo34 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha1", valor = ExpCampoFecha1 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha2", valor = ExpCampoFecha2 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha3", valor = ExpCampoFecha3 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha4", valor = ExpCampoFecha4 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha5", valor = ExpCampoFecha5 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha6", valor = ExpCampoFecha6 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha7", valor = ExpCampoFecha7 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha8", valor = ExpCampoFecha8 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha13", valor = ExpCampoFecha13 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha14", valor = ExpCampoFecha14 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha15", valor = ExpCampoFecha15 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha16", valor = ExpCampoFecha16 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha17", valor = ExpCampoFecha17 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha18", valor = ExpCampoFecha18 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampoFecha19", valor = ExpCampoFecha19 });
					// ExpEtiPanelTitulo is saved under its own name, which is the label
					// Inicializar looks up, even though its default comes from ExpInf.
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpEtiPanelTitulo", valor = ExpEtiPanelTitulo });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampotipo1", valor = Expcampotipo1 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampotipo2", valor = Expcampotipo2 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampotipo3", valor = Expcampotipo3 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampotipo4", valor = Expcampotipo4 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampotipo5", valor = Expcampotipo5 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampotipo6", valor = Expcampotipo6 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "ExpCampotipo7", valor = Expcampotipo7 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "Expcampofechatipo1", valor = Expcampofechatipo1 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "Expcampofechatipo2", valor = Expcampofechatipo2 });
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "Expcampofechatipo3", valor = Expcampofechatipo3 });

					break;

				// CodPerso saves a single record holding Public_Web.
				case Secciones.CodPerso:
					coleccion.Add(new etiquetasini { seccion = seccion, etiqueta = "Public_Web", valor = Public_Web });

					break;
			}

			// The service receives the instancia and the list built above. When the section
			// matched no case, the list is empty.
			ServicioEtiquetasIni.actualizarListaEtiquetasini(instancia, coleccion);
		}

		#region

		// Expediente Pral
		// Segnotas:  0 = Expediente, 1 = Cliente
		public string[] SegNotas { get; set; }
		/// <summary>
		/// SegNotas1 through SegNotas5 use the same slot layout as SegNotas. This class reads and
		/// writes only slots 0 and 1.
		/// </summary>
		public string[] SegNotas1 { get; set; }
		public string[] SegNotas2 { get; set; }
		public string[] SegNotas3 { get; set; }
		public string[] SegNotas4 { get; set; }
		public string[] SegNotas5 { get; set; }
		// Cliente pral 
		public string[] CliAmpliada { get; set; }
		/// <summary>
		/// Each Cli array holds one slot per client form. Inicializar replaces the array reference
		/// with a fresh clone on each run, so a reference kept by a caller from an earlier run no
		/// longer reflects this object's values.
		/// </summary>
		public string[] CliPestaña1 { get; set; }
		public string[] CliPestaña2 { get; set; }
		public string[] CliTitulo { get; set; }
		public string[] CliTitulo2 { get; set; }

		// Expediente Datos extra
		// Seccion: ExpedientePral 
		public string ExpAmpliada { get; set; }
		/// <summary>
		/// The Exp properties are plain strings that Inicializar sets as a whole. A caller edits
		/// them and then calls GuardarEtiquetasSeccion with FormExpPral to store them.
		/// </summary>
		public string ExpPestaña1 { get; set; }
		public string ExpPestaña2 { get; set; }
		public string ExpCampo1 { get; set; }
		public string ExpCampo2 { get; set; }
		public string ExpCampo3 { get; set; }
		public string ExpCampo4 { get; set; }
		public string ExpCampo5 { get; set; }
		public string ExpCampo6 { get; set; }
		public string ExpCampo7 { get; set; }
		public string ExpCampo8 { get; set; }
		public string ExpCampo9 { get; set; }
		public string ExpCampo10 { get; set; }
		public string ExpCampo11 { get; set; }
		public string ExpCampo12 { get; set; }
		public string ExpCampo13 { get; set; }
		public string ExpCampo14 { get; set; }
		public string ExpCampo15 { get; set; }
		public string ExpCampo16 { get; set; }
		public string ExpCampo17 { get; set; }
		public string ExpCampo18 { get; set; }
		public string ExpCampo19 { get; set; }
		public string ExpCampo20 { get; set; }
		public string ExpCampo21 { get; set; }
		public string ExpCampo22 { get; set; }
		public string ExpCampo23 { get; set; }
		public string ExpCampo24 { get; set; }
		public string ExpCampo25 { get; set; }
		public string ExpCampo26 { get; set; }
		public string ExpCampo27 { get; set; }
		public string ExpCampo28 { get; set; }
		public string ExpCampo29 { get; set; }
		public string ExpCampo30 { get; set; }
		public string ExpCampo31 { get; set; }
		public string ExpCampo32 { get; set; }
		public string ExpCampo33 { get; set; }
		public string ExpCampo34 { get; set; }
		/// <summary>
		/// Date field properties exist for 1 to 8 and 13 to 19, matching the numbers loaded and
		/// saved.
		/// </summary>
		public string ExpCampoFecha1 { get; set; }
		public string ExpCampoFecha2 { get; set; }
		public string ExpCampoFecha3 { get; set; }
		public string ExpCampoFecha4 { get; set; }
		public string ExpCampoFecha5 { get; set; }
		public string ExpCampoFecha6 { get; set; }
		public string ExpCampoFecha7 { get; set; }
		public string ExpCampoFecha8 { get; set; }
		public string ExpCampoFecha13 { get; set; }
		public string ExpCampoFecha14 { get; set; }
		public string ExpCampoFecha15 { get; set; }
		public string ExpCampoFecha16 { get; set; }
		public string ExpCampoFecha17 { get; set; }
		public string ExpCampoFecha18 { get; set; }
		public string ExpCampoFecha19 { get; set; }
		/// <summary>
		/// Loaded under the label ExpEtiPanelTitulo, with EtiquetasIni.ExpInf as its default.
		/// </summary>
		public string ExpEtiPanelTitulo { get; set; }
		/// <summary>
		/// The tipo properties are loaded and saved with the FormExpPral section, like the other
		/// Exp values.
		/// </summary>
		public string Expcampotipo1 { get; set; }
		public string Expcampotipo2 { get; set; }
		public string Expcampotipo3 { get; set; }
		public string Expcampotipo4 { get; set; }
		public string Expcampotipo5 { get; set; }
		public string Expcampotipo6 { get; set; }
		public string Expcampotipo7 { get; set; }
		public string Expcampofechatipo1 { get; set; }
		public string Expcampofechatipo2 { get; set; }
		public string Expcampofechatipo3 { get; set; }
		/// <summary>
		/// Public_Web alone forms the CodPerso section.
		/// </summary>
		public string Public_Web { get; set; }

		#endregion Propiedades..

		/// <summary>
		/// Returns the value stored for section and label, or pordefecto when there is none. It
		/// sets RowFilter on the table's DefaultView, so each call replaces the filter left by the
		/// previous one, and its own filter stays in place afterwards. When several rows match, the
		/// first row in the view wins. prevalecePorDefecto decides whether an empty stored value
		/// counts as missing; every call in this class uses the default, true.
		/// </summary>
		private string EvaluarValorEtiqueta(DataTable dv, string section, string label, string pordefecto, bool prevalecePorDefecto = true)
		{
			// The filter is built by placing section and label between single quotes. The columns
			// seccion and etiqueta must exist. Because this step sits outside the try, a table
			// lacking them makes the call throw instead of returning the default.
			dv.DefaultView.RowFilter = string.Format("seccion='{0}' AND etiqueta = '{1}'", section, label);

			// Count reflects the filter just set. Zero matching rows goes to the else branch and
			// returns pordefecto.
			if (dv.DefaultView.Count > 0)
			{
				try
				{
					// A DBNull valor becomes an empty string through ToString, so a null stored
					// value behaves like an empty one. A table without a valor column throws here,
					// and the catch handles it.
					string valor = dv.DefaultView[0]["valor"].ToString();

					// Example: with prevalecePorDefecto true, a row holding an empty string yields
					// pordefecto. With false, the empty string is returned instead, so a stored
					// blank would clear the label.
					if (string.IsNullOrEmpty(valor) && prevalecePorDefecto)
						return pordefecto;

					return valor;
				}
				catch (Exception)
				{
					// Any failure while reading the matched row returns the default. This lets the
					// lookups in Inicializar continue past a bad row.
					return pordefecto;
				}
			}
			else
				return pordefecto;
		}
	}
}
