/*
 * A user control that lets the user pick a row colour from a context menu and publishes the choice
 * as a filter clause. Setting NombreFiltroColor shows the control and fills the menu with that
 * table's colour values. Choosing an item or middle-clicking sets FiltroColor, which builds a
 * clause on CampoFiltroColor and updates the picture and tooltip. LanzarEventoFiltroCambiado then
 * copies the clause into FiltroSeleccionado and raises FiltroCambiado. NombreFiltroColor must be
 * set before FiltroColor, because while it is blank every FiltroColor assignment stores null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Controles.IxraLix;
using System.Drawing.Drawing2D;
using Modelo.Entidades;

namespace Comun
{
	public partial class pnlFiltroColor : MNUserControl
	{
		#region Atributos
		/// <summary>
		/// Caches circle images for chosen colours, keyed by the combovalores instance from the
		/// menu item, so reselecting the same item reuses its image.
		/// </summary>
		private Dictionary<combovalores, Image> ImagenesLista = new Dictionary<combovalores, Image>();
		private string _nombreFiltroColor;
		[Browsable( true )]
		[DefaultValue( "backcolor" )]
		public string CampoFiltroColor { get; set; } = "backcolor";
		/// <summary>
		/// Holds the built clause, not the raw value that was assigned.
		/// </summary>
		private string _filtroColor;
		#endregion

		public pnlFiltroColor()
		{
			InitializeComponent();
		}

		#region Eventos
		public class FiltroColorEventArgs : EventArgs
		{
			public FiltroColorEventArgs( string NuevoFiltro )
			{
				this.NuevoFiltro = NuevoFiltro;
			}
			public string NuevoFiltro { get; set; }
		}
		public delegate void FiltroColorCambiadoHandler( object sender, FiltroColorEventArgs args );
		public event FiltroColorCambiadoHandler FiltroCambiado; 
		#endregion

		#region Propiedades
		/// <summary>
		/// Para guardar el filtro elegido a posteriori. Una especie de BookmarFiltrol
		/// </summary>
		[DefaultValue( null )]
		public string FiltroSeleccionado { get; private set; }
		/// <summary>
		/// Id instancia.
		/// </summary>
		public string Instancia { get; set; }

		/// <summary>
		/// Tabla de la que se sacarán los colores en el combo de filtro de color. También para la propiedad Tabla del pnlfiltros y poder generar el código automáticamente
		/// </summary>
		[Browsable( true )]
		[DefaultValue( null )]
		public string NombreFiltroColor
		{
			get { return _nombreFiltroColor; }
			set
			{
				_nombreFiltroColor = value;
				// The control stays visible only when a name is set; a blank name hides it and
				// leaves the menu as it was.
				Visible = !string.IsNullOrWhiteSpace( _nombreFiltroColor ); //Si no tiene valor, escondemos este control de usuario
				if( !string.IsNullOrWhiteSpace( _nombreFiltroColor ) )
				{
					pctFiltroColor.Image = Properties.Resources.filtrocolor_todos;
					toolTip1.SetToolTip( pctFiltroColor, @"Filtrar por color" );
					cargarDatosFiltroColor( _nombreFiltroColor, FiltroColor, AppContext.AppContext.instancia );
				}
			}
		}

		/// <summary>
		/// Filtro de las filas seleccionado en el control
		/// </summary>
		[Browsable( false )]
		[DefaultValue( null )]
		public string FiltroColor
		{
			get { return _filtroColor; }
			set
			{
				if( string.IsNullOrWhiteSpace( NombreFiltroColor ) || string.IsNullOrWhiteSpace( value ) )
				{
					_filtroColor = null;
				}
				else
				{
					// A numeric value filters on that exact colour: "255" with the default field
					// gives "backcolor = 255". Any other non-blank text, such as "Sin Color",
					// gives the fixed IN/IS NULL clause.
					int colorInt = 0;
					if( int.TryParse( value, out colorInt ) )
						_filtroColor = string.Format( "{0} = {1}", CampoFiltroColor, colorInt );
					else
						_filtroColor = string.Format( "({0} IN (16777215, {1}) OR {2} is null)", CampoFiltroColor, 536870912, CampoFiltroColor );//Clausula estandar debida a que algunos productos, no tenía color asignado por defecto y se les ponía a nulo.
				}
			}
		}
		#endregion

		#region Métodos privados
		private void cargarDatosFiltroColor( string tabla, string consulta, string instancia )
		{
			this.mnuFiltroColor.Items.Clear();
			this.mnuFiltroColor.ShowImageMargin = true;
			// Rows are sorted by campo converted to an integer, so a non-numeric campo makes
			// Convert.ToInt32 throw here.
			var datos = ( Modelo.Factorias.Servicios.ServicioComun.obtenerCombovalores( instancia, tabla ) ).OrderBy( x => Convert.ToInt32( x.campo ) );
			if( datos.Count() > 0 )
			{
				foreach( combovalores registro in datos )
				{
					if( registro.valor != "Ninguno" )
					{
						añadirOpcionFiltroColor( registro.valor, registro, Modelo.Conversores.Imagenes.CrearImagenCirculo( Modelo.Conversores.Colores.DelphiIntColorToColor( Convert.ToInt32( registro.color ), true, true ), true, null ) );
					}
				}
				// These entries carry string tags instead of combovalores, which is how the click
				// handler tells them apart.
				añadirOpcionFiltroColor( "Sin Color", "Sin Color", null );
				añadirOpcionFiltroColor( "Todos", "Todos", null );
			}
		}

		private void añadirOpcionFiltroColor( string nombre, object tag, Image imagen )
		{
			ToolStripMenuItem itemMenu = new ToolStripMenuItem();
			itemMenu.Text = nombre;
			itemMenu.Tag = tag;
			itemMenu.Image = imagen;
			itemMenu.Click += mnuFiltroColorItem_Click;
			this.mnuFiltroColor.Items.Add( itemMenu );
		}
		#endregion

		#region Eventos UI
		private void pctFiltroColor_MouseDown( object sender, MouseEventArgs e )
		{
			// Middle click clears the filter directly, without opening the menu, and still raises
			// FiltroCambiado.
			if( e.Button == MouseButtons.Middle )
			{
				this.FiltroColor = null;
				LanzarEventoFiltroCambiado();
				pctFiltroColor.Image = Properties.Resources.filtrocolor_todos;
				toolTip1.SetToolTip( pctFiltroColor, @"Filtrar por color" );
			}
			else
			{
				this.mnuFiltroColor.Tag = 1;
				// Any other button opens the menu just below the control's bottom edge.
				this.mnuFiltroColor.Show( this, new Point( 0, this.Height ) );
			}
		}

		private void mnuFiltroColorItem_Click( object sender, EventArgs e )
		{
			var mnuFiltrocolorItem = sender as ToolStripMenuItem;
			if( mnuFiltrocolorItem != null )
			{
				var tag = mnuFiltrocolorItem.Tag as combovalores;
				if( mnuFiltrocolorItem.Tag as string == @"Sin Color" )
				{
					this.FiltroColor = @"Sin Color";
					pctFiltroColor.Image = Properties.Resources.filtrocolor_sincolor;
					toolTip1.SetToolTip( pctFiltroColor, @"Filtrando sin color" );
				}
				else if( tag == null || tag.color == null || mnuFiltrocolorItem.Tag as string == @"Todos" )
				{
					this.FiltroColor = null;
					pctFiltroColor.Image = Properties.Resources.filtrocolor_todos;
					toolTip1.SetToolTip( pctFiltroColor, @"Filtrar por color" );
				}
				else
				{
					this.FiltroColor = tag.color;
					if( !ImagenesLista.ContainsKey( tag ) )
						ImagenesLista.Add( tag, Modelo.Conversores.Imagenes.CrearImagenCirculo( Modelo.Conversores.Colores.DelphiIntColorToColor( Convert.ToInt32( tag.color ), true, true ), true, null ) );
					pctFiltroColor.Image = ImagenesLista[tag];
					toolTip1.SetToolTip( pctFiltroColor, string.Format( @"Filtrando por color {0}", tag.valor ) );
				}
				// Raised for every branch, including the one that clears the filter.
				LanzarEventoFiltroCambiado();
			}
		}
		#endregion
		#region Eventos Disparados
		public void LanzarEventoFiltroCambiado()
		{
			// Recalculated first so the event argument carries the clause just stored in
			// FiltroColor.
			RecalcularFiltro();
			if( FiltroCambiado != null )
				FiltroCambiado( this, new FiltroColorEventArgs( FiltroSeleccionado ) );
		}

		public void RecalcularFiltro()
		{
			// With a blank NombreFiltroColor, FiltroSeleccionado keeps its earlier value instead
			// of being cleared.
			if( !string.IsNullOrWhiteSpace( NombreFiltroColor ) )
			{
				FiltroSeleccionado = FiltroColor;
			}
		}
		#endregion
	}
}
