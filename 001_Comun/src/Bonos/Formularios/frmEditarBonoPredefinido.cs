/*
 * Opens a predefined bono for editing. When no positive id is given, it first stores a new draft
 * record, so the panels and tabs work against a real id from the start. The constructor builds the
 * controls, removes the tabs that the configuration hides, and initializes the general-data panel.
 * On Load, the bono is copied into the general panel and the six notes panels, and the two panels'
 * events are linked only if the authorized-actuations tab is still shown. Guardar copies the
 * panels back and saves; Cancelar deletes the draft only when this form created it.
 */
#region

using Comun.Bonos.Paneles;
using Comun.Pestañas;
using Controles.IxraLix;
using DevExpress.XtraTab;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

#endregion

namespace Comun.Bonos.Formularios
{
	using static Modelo.Factorias.Servicios;
	public partial class frmEditarBonoPredefinido : LorreVik
	{
		#region constructores

		/// <summary>
		/// A null, zero or negative id means a new bono. For example, null or 0 creates a draft and
		/// sets NuevaAlta, while 5 loads bono 5 from the service.
		/// </summary>
		public frmEditarBonoPredefinido(ContextoUsu contexto, int? idbonoPredef = null)
		{
			this.contexto = contexto;

			if ((idbonoPredef.HasValue) && (idbonoPredef > 0))
			{
				this.idbonoPredef = idbonoPredef;
				this.bonoPredef = ServicioBonos.obtenerBonoPredefinido(instancia, numEmpresa, this.idbonoPredef.Value);
			}
			else
			{
				NuevaAlta = true;

				this.bonoPredef = new bonopredef();
				this.bonoPredef.TipoBono = 0;
				this.bonoPredef.Estado = Modelo.Servicios.ServicioBonos.ServicioBonos.EstadoBono.Borrador.ToString();

				// The record is saved before any control exists so that idbonoPredef always has a
				// value. The panel initialization below and actualizarUnidades read it with
				// .Value.
				this.bonoPredef.id = ServicioBonos.crearBonoPredefinido(instancia, numEmpresa, this.bonoPredef);
				this.idbonoPredef = this.bonoPredef.id;
			}

			// InitializeComponent must run before cargarConfiguracion, because the tab pages it
			// removes are created there.
			InitializeComponent();
			cargarConfiguracion();

			pnlDatosGeneralesBonosPredef.Inicializar(instancia, numEmpresa, this.idbonoPredef.Value, NuevaAlta, configuracion);
		}

		#endregion

		#region metodos

		private void CargarDatos()
		{
			pnlDatosGeneralesBonosPredef.CargarDatos(bonoPredef);
			CargarDatosNotas();
		}

		private void CargarDatosNotas()
		{
			pnlPestañaNotas1.CargarDatos(bonoPredef.notas, false, false);
			pnlPestañaNotas2.CargarDatos(bonoPredef.notas2, false, false);
			pnlPestañaNotas3.CargarDatos(bonoPredef.notas3, false, false);
			pnlPestañaNotas4.CargarDatos(bonoPredef.notas4, false, false);
			pnlPestañaNotas5.CargarDatos(bonoPredef.notas5, false, false);
            pnlPestañaNotas6.CargarDatos(bonoPredef.notas6, false, false);
        }

		private void GuardarDatos()
		{
			pnlDatosGeneralesBonosPredef.GuardarDatos(bonoPredef);

			// The description is checked only after the general panel has written it into
			// bonoPredef. If it is empty, nothing is saved and DialogResult is left unset, so the
			// form stays open.
			if (string.IsNullOrEmpty(bonoPredef.Descripcion))
			{
				MessageBox.Show("La descripción no puede quedar vacía",
					"WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				GuardarDatosNotas();
				ServicioBonos.actualizarBonoPredefinido(instancia, numEmpresa, bonoPredef);

				if (configuracion.bverbonospestactuauto)
				{
					// Session recalculation runs only for TipoBono 0 bonos that have authorized
					// units, and only when the actuations tab is enabled.
					if ((bonoPredef.TipoBono == 0) &&
						(ServicioBonos.tieneUnidadesBonosAutorizados(instancia, numEmpresa, bonoPredef.id)))
					{
						ServicioBonos.actualizarSesionesBonosPredefinidos(instancia, numEmpresa, bonoPredef.id);
					}
				}
				
				// Setting DialogResult is what closes the form when it is shown modally. The
				// Guardar button has no DialogResult of its own.
				DialogResult = DialogResult.OK;
            }
        }

        private void cancelar()
        {
            // An existing bono is left untouched. The button's DialogResult of Cancel closes the
            // form either way.
            if (esNuevoBono())
                ServicioBonos.eliminarBonoPredefinido(instancia, numEmpresa, bonoPredef.id);
        }

        private void GuardarDatosNotas()
        {
            bonoPredef.notas = pnlPestañaNotas1.getTextoNotas();
            bonoPredef.notas2 = pnlPestañaNotas2.getTextoNotas();
            bonoPredef.notas3 = pnlPestañaNotas3.getTextoNotas();
            bonoPredef.notas4 = pnlPestañaNotas4.getTextoNotas();
            bonoPredef.notas5 = pnlPestañaNotas5.getTextoNotas();
            bonoPredef.notas6 = pnlPestañaNotas6.getTextoNotas();
        }

		private bool esNuevoBono()
		{
			return NuevaAlta;
		}

		public int obtenerIdBonoAlta()
		{
			return bonoPredef.id;
		}

		/// <summary>
		/// The actuations panel is initialized again and reloaded every time its tab is selected.
		/// The callback refreshes units after changes made in that panel.
		/// </summary>
		private void cargarTabs(TabPageChangedEventArgs e)
		{
			if (e.Page == tabActuAutorizadas)
			{
				pnlActuAutorizadasBonoPredef.inicializar(contexto,
					bonoPredef, (sender, earg) =>
					{
						actualizarUnidades();
					});

				pnlActuAutorizadasBonoPredef.cargarDatos(false);
			}
		}

		private void cargarConfiguracion()
		{
			// Either flag being false hides the actuations tab.
			if (!configuracion.bverbonospestactuauto)
				tabPrincipal.TabPages.Remove(tabActuAutorizadas);

			if (!configuracion.bveractuautobonofinal)
				tabPrincipal.TabPages.Remove(tabActuAutorizadas);

			// configuracion control visualización de notas
			if (!configuracion.bverbonosnotas1)
				tabPrincipal.TabPages.Remove(tabNotas1);
			if (!configuracion.bverbonosnotas2)
				tabPrincipal.TabPages.Remove(tabNotas2);
			if (!configuracion.bverbonosnotas3)
				tabPrincipal.TabPages.Remove(tabNotas3);
			if (!configuracion.bverbonosnotas4)
				tabPrincipal.TabPages.Remove(tabNotas4);
			if (!configuracion.bverbonosnotas5)
				tabPrincipal.TabPages.Remove(tabNotas5);
			if (!configuracion.bverbonosnotas6)
				tabPrincipal.TabPages.Remove(tabNotas6);
		}

		private void actualizarUnidades()
		{
			// The bono is reread from storage, but only unidades is copied over. Other unsaved
			// edits already in bonoPredef are kept.
			var bonotmp = ServicioBonos.obtenerBonoPredefinido(instancia, numEmpresa, idbonoPredef.Value);

			bonoPredef.unidades = bonotmp.unidades;
			pnlDatosGeneralesBonosPredef.cargarDatosUnidad(bonoPredef);
		}

		private void ConfigurarEventos()
		{
			// The panel events are linked only when the actuations tab survived
			// cargarConfiguracion.
			if (!tabPrincipal.TabPages.Contains(tabActuAutorizadas))
				return;

			pnlActuAutorizadasBonoPredef.recalcularSesiones += recalcularDatosSesiones;

			pnlDatosGeneralesBonosPredef.visualizarSesiones += visualizarColumnaSesiones;
		}

		public void recalcularDatosSesiones(object sender, int nuevaSesion)
		{
			pnlDatosGeneralesBonosPredef.recalcularSesiones(nuevaSesion);
		}

		private void visualizarColumnaSesiones(object sender, int indexTipoBono)
		{
			// Tipo index 0 shows the units column; any other index hides it.
			pnlActuAutorizadasBonoPredef.visualizarColumnaUnidades(indexTipoBono == 0);
		}

		#endregion

		#region propiedades

		[SuppressMessage("ReSharper", "IdentifierTypo")]
		private string instancia
		{
			get => ((ContextoCom)contexto).instancia;
		}

		[SuppressMessage("ReSharper", "IdentifierTypo")]
		private int numEmpresa
		{
			get => contexto.numEmpresa;
		}

		[SuppressMessage("ReSharper", "UnusedMember.Local")]
		private Operador operador
		{
			get => contexto.operador;
		}

		private config configuracion
		{
			get => contexto.configuracion;
		}
		#endregion

		#region datos miembro

		private ContextoUsu contexto;
		private int? idbonoPredef;
		private bonopredef bonoPredef;
		/// <summary>
		/// NuevaAlta is true only when the constructor created a draft.
		/// </summary>
		private bool NuevaAlta = false;

		#endregion

		#region eventos controles

		private void frmEditarBonoPredefinido_Load(object sender, EventArgs e)
		{
			// The data is loaded before the events are linked, so loading does not trigger the
			// cross-panel handlers.
			CargarDatos();
			ConfigurarEventos();
		}

		private void btnGuardar_Click(object sender, EventArgs e)
		{
			GuardarDatos();
		}

		private void tabPrincipal_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			cargarTabs(e);
		}

		private void btnCancelar_Click(object sender, EventArgs e)
		{
			cancelar();
		}
        #endregion eventos controles
    }
}
