/*
 * Sets the captions of this panel's generic text, combo and date fields to match the tab type, and
 * lets the user rename them. CargarEtiquetas chooses a loader from tipo. Most loaders pair each
 * control with a TuplaEtiqueta that holds a stored field name and a default caption, then pass the
 * map to ponerEtiquetasEtiexcel. That method reads each caption from etiexcel and, for three tab
 * types, adds a "Modificar Etiqueta" menu that saves through GuardarValorEtiqueta. Expedient tabs
 * 1 and 2 read and write captions in the shared AppContext.EtiquetasIni object instead.
 * CargarDatos is the public entry that loads field data for the same tipo.
 */
using Controles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.AppContext;
using Modelo;
using Modelo.Entidades;
using Modelo.Gestor;


namespace Comun.Expedientes.Pestañas
{
	using static Modelo.Factorias.Servicios;
	public partial class pnlPestañaOtrosDatos : UserControl
	{
		/// <summary>
		/// Loads captions for expedient tab 1 or 2 from EtiquetasIni, then adds a rename menu to
		/// every MNCampo in ListaExpedientes. Tab 1 uses ExpCampo9–10 for the two text fields,
		/// ExpCampo1–8 for the combos and ExpCampoFecha1–4 for the dates. Tab 2 moves text and
		/// combo keys up by ten (19–20, 11–18) and date keys up by four (5–8). Any other pid sets
		/// no caption, but the menus are still added.
		/// </summary>
		private void CargarEtiquetasPestaña(int pid)
		{
			if (pid == 1)
			{
				mnCampoTxt1.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo9;
				mnCampoTxt2.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo10;

				mnCampoCombo1.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo1;
				mnCampoCombo2.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo2;
				mnCampoCombo3.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo3;
				mnCampoCombo4.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo4;
				mnCampoCombo5.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo5;
				mnCampoCombo6.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo6;
				mnCampoCombo7.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo7;
				mnCampoCombo8.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo8;

				mnCampoFecha1.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampoFecha1;
				mnCampoFecha2.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampoFecha2;
				mnCampoFecha3.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampoFecha3;
				mnCampoFecha4.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampoFecha4;

			}
			else if (pid == 2)
			{
				mnCampoTxt1.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo19;
				mnCampoTxt2.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo20;

				mnCampoCombo1.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo11;
				mnCampoCombo2.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo12;
				mnCampoCombo3.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo13;
				mnCampoCombo4.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo14;
				mnCampoCombo5.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo15;
				mnCampoCombo6.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo16;
				mnCampoCombo7.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo17;
				mnCampoCombo8.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampo18;

				mnCampoFecha1.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampoFecha5;
				mnCampoFecha2.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampoFecha6;
				mnCampoFecha3.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampoFecha7;
				mnCampoFecha4.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCampoFecha8;

			}

			// Each entry's Key is the control. Its Value supplies the campo and predefinido that
			// are passed to cambiarValor when the caption is changed.
			foreach (var item in ListaExpedientes)
			{
				Control f = item.Key;
				// This is an exact type comparison, so a control whose runtime type derives from
				// MNCampo is skipped rather than given a menu.
				if (f.GetType() == typeof(MNCampo))
				{
					var label = (MNCampo)f;
					// Each foreach iteration has its own item variable, so every handler captures
					// its own label, item and pid.
					label.CrearContextMenuEtiqueta("Modificar Etiqueta", (sender, args) =>
					{
						var form = new frmCambiarLabel(label.Etiqueta);
						if (form.ShowDialog() == DialogResult.OK)
						{
							label.Etiqueta = form.Texto;
							// When the dialog returns OK, all fourteen captions of this tab are
							// first copied back to EtiquetasIni using the same key mapping. Then
							// cambiarValor receives the edited field's name, its default and the
							// new text. If the dialog is cancelled, nothing is written.
							GuardarEtiquetasPestañasExpedientes(pid);
							AppContext.AppContext.EtiquetasIni.cambiarValor(item.Value.campo, item.Value.predefinido, label.Etiqueta);
						}
					}
					);
				}
			}
		}
		/// <summary>
		/// Insured-party captions: the text and combo fields interleave in numbering. Txt1→Campo1,
		/// Combo1→Campo2, Txt2→Campo3, Combo2→Campo4, Txt3→Campo5 and Combo3→Campo6, followed by
		/// three date fields.
		/// </summary>
		private void CargarEtiquetasAsegurados()
		{
			Dictionary<Control, TuplaEtiqueta> listaPredefinidos = new Dictionary<Control, TuplaEtiqueta>();
			listaPredefinidos.Add(this.mnCampoTxt1, new TuplaEtiqueta("Campo1", "Campo 1"));
			listaPredefinidos.Add(this.mnCampoTxt2, new TuplaEtiqueta("Campo3", "Campo 3"));
			listaPredefinidos.Add(this.mnCampoTxt3, new TuplaEtiqueta("Campo5", "Campo 5"));
			listaPredefinidos.Add(this.mnCampoCombo1, new TuplaEtiqueta("Campo2", "Campo 2"));
			listaPredefinidos.Add(this.mnCampoCombo2, new TuplaEtiqueta("Campo4", "Campo 4"));
			listaPredefinidos.Add(this.mnCampoCombo3, new TuplaEtiqueta("Campo6", "Campo 6"));
			listaPredefinidos.Add(this.mnCampoFecha1, new TuplaEtiqueta("Campofecha1", "Fecha 1"));
			listaPredefinidos.Add(this.mnCampoFecha2, new TuplaEtiqueta("Campofecha2", "Fecha 2"));
			listaPredefinidos.Add(this.mnCampoFecha3, new TuplaEtiqueta("Campofecha3", "Fecha 3"));
			ponerEtiquetasEtiexcel(listaPredefinidos);
		}
		/// <summary>
		/// Opposing-party captions: lblcampo1–21 run in order over seven text fields (1–7), seven
		/// combos (8–14) and seven dates (15–21). Each default is "Campo libre" plus the same
		/// number.
		/// </summary>
		private void CargarEtiquetasContrario()
		{
			Dictionary<Control, TuplaEtiqueta> listaPredefinidos = new Dictionary<Control, TuplaEtiqueta>();
			listaPredefinidos.Add(this.mnCampoTxt1, new TuplaEtiqueta("lblcampo1", "Campo libre 1"));
			listaPredefinidos.Add(this.mnCampoTxt2, new TuplaEtiqueta("lblcampo2", "Campo libre 2"));
			listaPredefinidos.Add(this.mnCampoTxt3, new TuplaEtiqueta("lblcampo3", "Campo libre 3"));
			listaPredefinidos.Add(this.mnCampoTxt4, new TuplaEtiqueta("lblcampo4", "Campo libre 4"));
			listaPredefinidos.Add(this.mnCampoTxt5, new TuplaEtiqueta("lblcampo5", "Campo libre 5"));
			listaPredefinidos.Add(this.mnCampoTxt6, new TuplaEtiqueta("lblcampo6", "Campo libre 6"));
			listaPredefinidos.Add(this.mnCampoTxt7, new TuplaEtiqueta("lblcampo7", "Campo libre 7"));
			listaPredefinidos.Add(this.mnCampoCombo1, new TuplaEtiqueta("lblcampo8", "Campo libre 8"));
			listaPredefinidos.Add(this.mnCampoCombo2, new TuplaEtiqueta("lblcampo9", "Campo libre 9"));
			listaPredefinidos.Add(this.mnCampoCombo3, new TuplaEtiqueta("lblcampo10", "Campo libre 10"));
			listaPredefinidos.Add(this.mnCampoCombo4, new TuplaEtiqueta("lblcampo11", "Campo libre 11"));
			listaPredefinidos.Add(this.mnCampoCombo5, new TuplaEtiqueta("lblcampo12", "Campo libre 12"));
			listaPredefinidos.Add(this.mnCampoCombo6, new TuplaEtiqueta("lblcampo13", "Campo libre 13"));
			listaPredefinidos.Add(this.mnCampoCombo7, new TuplaEtiqueta("lblcampo14", "Campo libre 14"));
			listaPredefinidos.Add(this.mnCampoFecha1, new TuplaEtiqueta("lblcampo15", "Campo libre 15"));
			listaPredefinidos.Add(this.mnCampoFecha2, new TuplaEtiqueta("lblcampo16", "Campo libre 16"));
			listaPredefinidos.Add(this.mnCampoFecha3, new TuplaEtiqueta("lblcampo17", "Campo libre 17"));
			listaPredefinidos.Add(this.mnCampoFecha4, new TuplaEtiqueta("lblcampo18", "Campo libre 18"));
			listaPredefinidos.Add(this.mnCampoFecha5, new TuplaEtiqueta("lblcampo19", "Campo libre 19"));
			listaPredefinidos.Add(this.mnCampoFecha6, new TuplaEtiqueta("lblcampo20", "Campo libre 20"));
			listaPredefinidos.Add(this.mnCampoFecha7, new TuplaEtiqueta("lblcampo21", "Campo libre 21"));
			ponerEtiquetasEtiexcel(listaPredefinidos);
		}
		/// <summary>
		/// For each control that is exactly an MNCampo, this method may add a rename menu, then
		/// sets its caption from the etiexcel row whose campo matches the mapped field name. If no
		/// row is found, the default caption is used. Controls of any other runtime type are left
		/// untouched.
		/// </summary>
		private void ponerEtiquetasEtiexcel(Dictionary<Control, TuplaEtiqueta> lista)
		{
			foreach (var control in lista.Keys)
			{
				// The field name is read into a local here so that each menu handler keeps the
				// name of its own control.
				string nombreCampo = lista[control].campo;
				if (control.GetType() == typeof(MNCampo))
				{
					MNCampo campo = (MNCampo)control;
					// Only contact, insured-party and opposing-party tabs get the rename menu.
					// Article and received-invoice tabs still get their captions, but cannot be
					// edited from here.
					if ((tipo == TipoPestaña.Contactos_OtrosDatos || tipo == TipoPestaña.Asegurados) ||
						tipo == TipoPestaña.Contrarios)
					{
						campo.CrearContextMenuEtiqueta("Modificar Etiqueta", (sender, args) =>
						{
							// The table name is chosen when the menu item is clicked, from tipo as
							// it is at that moment. Asegurados maps to "Asegurados", Contrarios to
							// "cliecont" and every other value to "contacto".
							string tabla;
							if (this.tipo == pnlPestañaOtrosDatos.TipoPestaña.Asegurados)
								tabla = "Asegurados";
							else if (this.tipo == pnlPestañaOtrosDatos.TipoPestaña.Contrarios)
								tabla = "cliecont";
							else
								tabla = "contacto";
							var form = new frmCambiarLabel(campo.Etiqueta);
							if (form.ShowDialog() == DialogResult.OK)
							{
								campo.Etiqueta = form.Texto;
								// The change is saved under the stored field name captured above,
								// with a fixed type argument of 2. The visible caption has already
								// been updated, so the control shows the new text even if the save
								// fails.
								GuardarValorEtiqueta(tabla,nombreCampo, form.Texto, 2);
							}
						}
					);
					}

					// Indexing [0] on an empty Select result throws. The bare catch turns that
					// case, or any other exception in the lookup, into the default caption. For
					// example, with no row for "Campo1", the field shows "Campo 1".
					try
					{
						var row = this.etiexcel.Select("campo = '" + nombreCampo + "'")[0];
						campo.Etiqueta = row["etiqueta"].ToString();
					}
					catch
					{
						campo.Etiqueta = lista[control].predefinido;
					}
				}
			}
		}
		/// <summary>
		/// Article "other data" captions map campo1–campo8 onto four text fields and four combos,
		/// and campofecha1–4 onto the date fields. The second string is the caption shown when
		/// etiexcel has no row for that name.
		/// </summary>
		private void CargarEtiquetasArticulo_OtrosDatos()
		{
			Dictionary<Control, TuplaEtiqueta> listaPredefinidos = new Dictionary<Control, TuplaEtiqueta>();
			listaPredefinidos.Add(this.mnCampoTxt1, new TuplaEtiqueta("campo1", "Campo libre 1"));
			listaPredefinidos.Add(this.mnCampoTxt2, new TuplaEtiqueta("campo2", "Campo libre 2"));
			listaPredefinidos.Add(this.mnCampoTxt3, new TuplaEtiqueta("campo3", "Campo libre 3"));
			listaPredefinidos.Add(this.mnCampoTxt4, new TuplaEtiqueta("campo4", "Campo libre 4"));
			listaPredefinidos.Add(this.mnCampoCombo1, new TuplaEtiqueta("campo5", "Campo libre 5"));
			listaPredefinidos.Add(this.mnCampoCombo2, new TuplaEtiqueta("campo6", "Campo libre 7"));
			listaPredefinidos.Add(this.mnCampoCombo3, new TuplaEtiqueta("campo7", "Campo libre 8"));
			listaPredefinidos.Add(this.mnCampoCombo4, new TuplaEtiqueta("campo8", "Campo libre 9"));
			listaPredefinidos.Add(this.mnCampoFecha1, new TuplaEtiqueta("campofecha1", "Campo libre 10"));
			listaPredefinidos.Add(this.mnCampoFecha2, new TuplaEtiqueta("campofecha2", "Campo libre 12"));
			listaPredefinidos.Add(this.mnCampoFecha3, new TuplaEtiqueta("campofecha3", "Campo libre 13"));
			listaPredefinidos.Add(this.mnCampoFecha4, new TuplaEtiqueta("campofecha4", "Campo libre 14"));
			ponerEtiquetasEtiexcel(listaPredefinidos);
		}
		/// <summary>
		/// Article property captions: the text and date fields use Prop1–4 and PropFecha1–4. The
		/// combos map to the named fields unidad, Unidades, talla and color.
		/// </summary>
		private void CargarEtiquetasArticulo_Propiedades()
		{
			Dictionary<Control, TuplaEtiqueta> listaPredefinidos = new Dictionary<Control, TuplaEtiqueta>();
			listaPredefinidos.Add(this.mnCampoTxt1, new TuplaEtiqueta("Prop1", "Propiedad 1"));
			listaPredefinidos.Add(this.mnCampoTxt2, new TuplaEtiqueta("Prop2", "Propiedad 2"));
			listaPredefinidos.Add(this.mnCampoTxt3, new TuplaEtiqueta("Prop3", "Propiedad 3"));
			listaPredefinidos.Add(this.mnCampoTxt4, new TuplaEtiqueta("Prop4", "Propiedad 4"));
			listaPredefinidos.Add(this.mnCampoCombo1, new TuplaEtiqueta("unidad", "Formato"));
			listaPredefinidos.Add(this.mnCampoCombo2, new TuplaEtiqueta("Unidades", "Unidades"));
			listaPredefinidos.Add(this.mnCampoCombo3, new TuplaEtiqueta("talla", "Talla"));
			listaPredefinidos.Add(this.mnCampoCombo4, new TuplaEtiqueta("color", "Color"));
			listaPredefinidos.Add(this.mnCampoFecha1, new TuplaEtiqueta("PropFecha1", "Fecha 1"));
			listaPredefinidos.Add(this.mnCampoFecha2, new TuplaEtiqueta("PropFecha2", "Fecha 2"));
			listaPredefinidos.Add(this.mnCampoFecha3, new TuplaEtiqueta("PropFecha3", "Fecha 3"));
			listaPredefinidos.Add(this.mnCampoFecha4, new TuplaEtiqueta("PropFecha4", "Fecha 4"));
			ponerEtiquetasEtiexcel(listaPredefinidos);
		}
		/// <summary>
		/// Received-invoice captions cover only three combos and three date fields. The text fields
		/// keep whatever caption they already had.
		/// </summary>
		private void CargarEtiquetasFacturas_Recibidas()
		{
			Dictionary<Control, TuplaEtiqueta> listaPredefinidos = new Dictionary<Control, TuplaEtiqueta>();
			listaPredefinidos.Add(this.mnCampoCombo1, new TuplaEtiqueta("Campo1","Campo 1"));
			listaPredefinidos.Add(this.mnCampoCombo2, new TuplaEtiqueta("Campo2", "Campo 2"));
			listaPredefinidos.Add(this.mnCampoCombo3, new TuplaEtiqueta("Campo3", "Campo 3"));
			listaPredefinidos.Add(this.mnCampoFecha1, new TuplaEtiqueta("Campofecha1", "Campo Fecha 1"));
			listaPredefinidos.Add(this.mnCampoFecha2, new TuplaEtiqueta("Campofecha2", "Campo Fecha 2"));
			listaPredefinidos.Add(this.mnCampoFecha3, new TuplaEtiqueta("Campofecha3", "Campo Fecha 3"));
			ponerEtiquetasEtiexcel(listaPredefinidos);
		}
		/// <summary>
		/// Chooses the caption loader from tipo. A TipoPestaña value not listed here gets no
		/// captions set. Pestaña1 and Pestaña2 share one loader, which is told which tab it serves.
		/// </summary>
		private void CargarEtiquetas()
		{
			switch (this.tipo)
			{
				case TipoPestaña.Expediente:
					CargarEtiquetasExpediente();
					break;
				case TipoPestaña.Clientes_1: { CargarEtiquetasTipoFicheroCli_1(this.getTipobd()); break; }
				case TipoPestaña.Clientes_2: { CargarEtiquetasTipoFicheroCli_2(this.getTipobd()); break; }
				case TipoPestaña.Clientes_3: { CargarEtiquetasTipoFicheroCli_3(this.getTipobd()); break; }
				case TipoPestaña.Articulo_OtrosDatos: { CargarEtiquetasArticulo_OtrosDatos(); break; }
				case TipoPestaña.Articulo_Propiedades: { CargarEtiquetasArticulo_Propiedades(); break; }
				case TipoPestaña.Facturas_Recibidas: { CargarEtiquetasFacturas_Recibidas(); break; }
				case TipoPestaña.Contactos_OtrosDatos:
					{ CargarEtiquetasContacto(); break; }
				case TipoPestaña.Pestaña1:
					{ CargarEtiquetasPestaña(1); break; }
				case TipoPestaña.Pestaña2:
					{ CargarEtiquetasPestaña(2); break; }
				case TipoPestaña.Asegurados:
					{ CargarEtiquetasAsegurados(); break; }
				case TipoPestaña.Contrarios:
					{ CargarEtiquetasContrario(); break; }
			}
		}
		/// <summary>
		/// Joins the values of the named field into one ';'-separated string, in the order the
		/// service returns them. For values A, B and C the result is "A;B;C". An empty list gives
		/// "".
		/// </summary>
		private string getStringCliListaValores(string nombreCampo)
		{
			string listavalores = "";

			// The lookup is scoped by the panel's instancia, numEmpresa and icod fields, so they
			// must be set before this is called.
			List<cliListaValores> lista = ServicioCliListaValores.buscarClilistavalores(instancia, numEmpresa, icod, nombreCampo);

			foreach (cliListaValores a in lista)
			{
				if (listavalores != "")
					listavalores += ";";

				listavalores += a.valor;
			}
			return listavalores;
		}
		/// <summary>
		/// Passes the field name and value directly to the service, using the same instancia,
		/// numEmpresa and icod scope as getStringCliListaValores.
		/// </summary>
		private void GuardarCliListaValores(string campo, string valor)
		{
			ServicioCliListaValores.ActualizarClilistavalores(instancia, numEmpresa, icod, campo, valor);

		}
		/// <summary>
		/// Inside this method, the tipo parameter hides the panel's tipo field. The value forwarded
		/// to GuardarEtiquetas is the argument, not the tab type.
		/// </summary>
		private void GuardarValorEtiqueta(string tabla, string campo, string valor, int tipo)
		{
			Etiquetas.GuardarEtiquetas(instancia, numEmpresa, tabla, campo, tipo, valor);
		}
		/// <summary>
		/// Copies the current captions into tipoexpediente and then persists that object. Txt1–7 go
		/// to etiotrodatoscampo21–27, Combo1–7 to 28–34 and Fecha1–7 to etiotrodatosfecha13–19. The
		/// update call must come after every assignment, or only some captions would be saved.
		/// </summary>
		private void GuardarEtiquetasExpedientesPorTipo()
		{
			this.tipoexpediente.etiotrodatoscampo21 = this.mnCampoTxt1.Etiqueta;
			this.tipoexpediente.etiotrodatoscampo22 = this.mnCampoTxt2.Etiqueta;
			this.tipoexpediente.etiotrodatoscampo23 = this.mnCampoTxt3.Etiqueta;
			this.tipoexpediente.etiotrodatoscampo24 = this.mnCampoTxt4.Etiqueta;
			this.tipoexpediente.etiotrodatoscampo25 = this.mnCampoTxt5.Etiqueta;
			this.tipoexpediente.etiotrodatoscampo26 = this.mnCampoTxt6.Etiqueta;
			this.tipoexpediente.etiotrodatoscampo27 = this.mnCampoTxt7.Etiqueta;
			this.tipoexpediente.etiotrodatoscampo28 = this.mnCampoCombo1.Etiqueta;
			this.tipoexpediente.etiotrodatoscampo29 = this.mnCampoCombo2.Etiqueta;
			this.tipoexpediente.etiotrodatoscampo30 = this.mnCampoCombo3.Etiqueta;
			this.tipoexpediente.etiotrodatoscampo31 = this.mnCampoCombo4.Etiqueta;
			this.tipoexpediente.etiotrodatoscampo32 = this.mnCampoCombo5.Etiqueta;
			this.tipoexpediente.etiotrodatoscampo33 = this.mnCampoCombo6.Etiqueta;
			this.tipoexpediente.etiotrodatoscampo34 = this.mnCampoCombo7.Etiqueta;

			this.tipoexpediente.etiotrodatosfecha13 = this.mnCampoFecha1.Etiqueta;
			this.tipoexpediente.etiotrodatosfecha14 = this.mnCampoFecha2.Etiqueta;
			this.tipoexpediente.etiotrodatosfecha15 = this.mnCampoFecha3.Etiqueta;
			this.tipoexpediente.etiotrodatosfecha16 = this.mnCampoFecha4.Etiqueta;
			this.tipoexpediente.etiotrodatosfecha17 = this.mnCampoFecha5.Etiqueta;
			this.tipoexpediente.etiotrodatosfecha18 = this.mnCampoFecha6.Etiqueta;
			this.tipoexpediente.etiotrodatosfecha19 = this.mnCampoFecha7.Etiqueta;

			// Saves the whole tipoexpediente object with the captions assigned above.
			ServicioExpedientes.actualizarTipoexp(instancia, numEmpresa, this.tipoexpediente);
		}
		/// <summary>
		/// Uses the same control-to-number mapping as GuardarEtiquetasExpedientesPorTipo
		/// (campo21–34 and campofecha13–19), but writes to the shared EtiquetasIni object. This
		/// method makes no persistence call of its own.
		/// </summary>
		private void GuardarEtiquetasTodosExpedientes()
		{
			AppContext.AppContext.EtiquetasIni.Expcampo21 = this.mnCampoTxt1.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampo22 = this.mnCampoTxt2.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampo23 = this.mnCampoTxt3.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampo24 = this.mnCampoTxt4.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampo25 = this.mnCampoTxt5.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampo26 = this.mnCampoTxt6.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampo27 = this.mnCampoTxt7.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampo28 = this.mnCampoCombo1.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampo29 = this.mnCampoCombo2.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampo30 = this.mnCampoCombo3.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampo31 = this.mnCampoCombo4.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampo32 = this.mnCampoCombo5.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampo33 = this.mnCampoCombo6.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampo34 = this.mnCampoCombo7.Etiqueta;

			AppContext.AppContext.EtiquetasIni.Expcampofecha13 = this.mnCampoFecha1.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampofecha14 = this.mnCampoFecha2.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampofecha15 = this.mnCampoFecha3.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampofecha16 = this.mnCampoFecha4.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampofecha17 = this.mnCampoFecha5.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampofecha18 = this.mnCampoFecha6.Etiqueta;
			AppContext.AppContext.EtiquetasIni.Expcampofecha19 = this.mnCampoFecha7.Etiqueta;
		}
		/// <summary>
		/// Does the reverse of CargarEtiquetasPestaña for the same pid. The key mapping here must
		/// match that method, or a rename would move captions onto other fields. A pid other than 1
		/// or 2 writes nothing.
		/// </summary>
		private void GuardarEtiquetasPestañasExpedientes(int pid)
		{
			if (pid == 1)
			{
				AppContext.AppContext.EtiquetasIni.ExpCampo1 = this.mnCampoCombo1.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo2 = this.mnCampoCombo2.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo3 = this.mnCampoCombo3.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo4 = this.mnCampoCombo4.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo5 = this.mnCampoCombo5.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo6 = this.mnCampoCombo6.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo7 = this.mnCampoCombo7.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo8 = this.mnCampoCombo8.Etiqueta;

				AppContext.AppContext.EtiquetasIni.ExpCampo9 = this.mnCampoTxt1.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo10 = this.mnCampoTxt2.Etiqueta;

				AppContext.AppContext.EtiquetasIni.ExpCampoFecha1 = this.mnCampoFecha1.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampoFecha2 = this.mnCampoFecha2.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampoFecha3 = this.mnCampoFecha3.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampoFecha4 = this.mnCampoFecha4.Etiqueta;
			}
			else if (pid == 2)
			{
				AppContext.AppContext.EtiquetasIni.ExpCampo11 = this.mnCampoCombo1.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo12 = this.mnCampoCombo2.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo13 = this.mnCampoCombo3.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo14 = this.mnCampoCombo4.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo15 = this.mnCampoCombo5.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo16 = this.mnCampoCombo6.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo17 = this.mnCampoCombo7.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo18 = this.mnCampoCombo8.Etiqueta;

				AppContext.AppContext.EtiquetasIni.ExpCampo19 = this.mnCampoTxt1.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampo20 = this.mnCampoTxt2.Etiqueta;

				AppContext.AppContext.EtiquetasIni.ExpCampoFecha5 = this.mnCampoFecha1.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampoFecha6 = this.mnCampoFecha2.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampoFecha7 = this.mnCampoFecha3.Etiqueta;
				AppContext.AppContext.EtiquetasIni.ExpCampoFecha8 = this.mnCampoFecha4.Etiqueta;
			}

		}
		/// <summary>
		/// Loads field data for the current tipo. Every loader is called with null. Expediente,
		/// Pestaña1 and Pestaña2 share CargarDatosExpediente. A tipo not listed here loads no data,
		/// but eliminarReadOnlyBoxes still runs.
		/// </summary>
		public void CargarDatos()
		{
			// This runs before any data loader, whatever the tipo.
			eliminarReadOnlyBoxes();

			switch (this.tipo)
			{
				case TipoPestaña.Expediente:
				case TipoPestaña.Pestaña1:
				case TipoPestaña.Pestaña2:
					CargarDatosExpediente(null);
					break;
				case TipoPestaña.Clientes_1: { CargarDatosCliente_1(null); break; }
				case TipoPestaña.Clientes_2: { CargarDatosCliente_2(null); break; }
				case TipoPestaña.Clientes_3: { CargarDatosCliente_3(null); break; }
				case TipoPestaña.Articulo_OtrosDatos: { CargarDatosArticulos_OtrosDatos(null); break; }
				case TipoPestaña.Articulo_Propiedades: { CargarDatosArticulos_Propiedades(null); break; }
				case TipoPestaña.Facturas_Recibidas: { CargarDatosFacturas_Recibidas(null); break; }
				case TipoPestaña.Contactos_OtrosDatos: { CargarDatosContacto(null); break; }
				case TipoPestaña.Asegurados: { CargarDatosAsegurado(null); break; }
				case TipoPestaña.Contrarios: { CargarDatosContrario(null); break; }
			}
		}
	}
}
