/*
 * Prepares and launches an email with attachments for an expediente, an action on it, or a client.
 * The constructor captures the context. ObtenerRutas turns selected attachment rows into file
 * paths, URLs or mail references. EnviarCorreo hands these to EnviarDatos with the recipient
 * address that DevuelveCorreo resolves from the expediente's client or from the given client.
 * DevuelveCorreo also rewrites esExpediente and icodcliDestinatario, so its result shapes later
 * calls.
 */
using DevExpress.XtraReports.Native.Text;
using Modelo;
using Modelo.DocSign.Entidades;
using Modelo.Entidades;
using Comun.Auxiliar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun
{
	using static Modelo.Factorias.Servicios;
	public class EnviarAdjuntosCorreo
	{
		public bool SeleccionarAdjuntosActuacion { get; set; } = true;

		private string instancia;
		private int numEmpresa;
		private int inumexp;
		private int iyear;
		private int icodcliDestinatario;
		private expedien expediente;
		private bool esExpediente;
		private bool esActuacion;
		private DateTime? fechaseg;
		private int lineaseg;
		private int cargarVentanaDeAdjuntosEnElLoad;
		private Operador operador;
		private string asunto;
		private configDocSign.tipoElementoFirmado tipoAccept;
		public string Asunto { get => asunto; set => asunto = value; }
		public EnviarAdjuntosCorreo(string instancia, int numEmpresa, int inumexp, int iyear, Operador operador,
			int codcli,
			bool esExpediente, bool esActuacion = false,
			DateTime? fechaseg = null, int lineaseg = -1, int cargarVentanaDeAdjuntosEnElLoad = -1, string asunto = "",
			configDocSign.tipoElementoFirmado tipoAccept = configDocSign.tipoElementoFirmado.pdf,
			int codOpor = -1)
		{
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.inumexp = inumexp;
			this.iyear = iyear;
			this.icodcliDestinatario = codcli;
			this.esExpediente = esExpediente;
			this.operador = operador;
			this.esActuacion = esActuacion;
			this.fechaseg = fechaseg;
			this.lineaseg = lineaseg;
			this.cargarVentanaDeAdjuntosEnElLoad = cargarVentanaDeAdjuntosEnElLoad;
			this.asunto = asunto;
			this.tipoAccept = tipoAccept;
			_codOpor = codOpor;
		}

		/// <param name="rutas">[Ruta de los adjuntos seleccionados, Id del adjunto en PJ]</param>
		public void EnviarCorreo(List<string> rutas, string rutaPlantilla = "", int idPlantilla = -1, bool comprobarRutas = true)
		{
			// With route checking on, a null or empty list only shows a notice and returns; the
			// text differs for actions.
			if (comprobarRutas && (rutas == null || rutas.Count == 0)) {
                string mensaje = "Seleccione un documento";
                if (esActuacion)
					mensaje = "La selección realizada no tiene documentos";

				if (MessageBox.Show(mensaje, "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
					return; //No seleccionó ningún documento imprimible	
			}
			// Selecting action attachments passes the literal 2 in the position that the
			// parameterless overload fills with cargarVentanaDeAdjuntosEnElLoad, and does not pass
			// tipoAccept.
			if (esActuacion && SeleccionarAdjuntosActuacion)
				EnviarDatos.EnviarCorreo(numEmpresa, operador, (esExpediente ? inumexp : icodcliDestinatario), iyear, DevuelveCorreo(), asunto,
					rutas, _codOpor, fechaseg, lineaseg, 2, rutaPlantilla, idPlantilla: idPlantilla);
			else
				EnviarDatos.EnviarCorreo(numEmpresa, operador, (esExpediente ? inumexp : icodcliDestinatario), iyear, DevuelveCorreo(), asunto, rutas, _codOpor, fechaseg, lineaseg,
					rutaPlantilla: rutaPlantilla, tipoElementosFirmados: tipoAccept, idPlantilla: idPlantilla);
		}

		/// <summary>
		/// The identifier argument is evaluated before DevuelveCorreo runs, so changes it makes to
		/// esExpediente or icodcliDestinatario only affect later sends.
		/// </summary>
		public void EnviarCorreo() => EnviarDatos.EnviarCorreo(numEmpresa, operador, (esExpediente ? inumexp : icodcliDestinatario), iyear, DevuelveCorreo(), asunto,
			null, _codOpor, fechaseg, lineaseg, cargarVentanaDeAdjuntosEnElLoad);
		public string DevuelveCorreo()
		{
			string mail = "";
			// A negative expediente number permanently switches this instance to client mode,
			// because the field itself is overwritten.
			if (inumexp < 0) {
				esExpediente = false;
			}
			// Si es el caso de envío por correo mientras que se está tramitando la actuación
			// Recupera el expediente directamente por número y cliente, y no usando los datos que da la actuación seleccionada
			//  => Esto lo he realizado porque en los casos que se guarda la actuación para poder generar la carta
			// se guardan en la BBDD MotivoDev el resultado de la actuación
			// y el valor de inumexp e iyear se salva y del expedien es null
			if (esExpediente || (esActuacion && inumexp > 0 && iyear > 0)) {
				// Whenever the lookup finds an expediente with a client code, that client replaces
				// the one given to the constructor.
				expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
				if (expediente != null && expediente.codcliente.HasValue)
					icodcliDestinatario = expediente.codcliente.Value;
			}
			// No positive client code means no lookup and an empty address; a client without email
			// also yields an empty string.
			if (icodcliDestinatario > 0) {
				var cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcliDestinatario, true);
				mail = (cliente != null && !string.IsNullOrEmpty(cliente.email)) ? cliente.email : mail;
			}
			return mail;
		}

		public List<string> ObtenerRutas(System.Windows.Forms.DataGridViewSelectedRowCollection collection)
		{
			List<DataRow> rowSelecteds = new List<DataRow>();

			foreach (DataGridViewRow fila in collection) {
				// Requires the grid to be bound through DataRowViews; any other bound item makes
				// the cast throw.
				DataRowView drv = (DataRowView)fila.DataBoundItem;
				rowSelecteds.Add(drv.Row);
			}
			return ObtenerRutas(rowSelecteds);
		}
		public List<string> ObtenerRutas(DataTable collection)
		{
			List<DataRow> rowSelecteds = new List<DataRow>();
			foreach (DataRow fila in collection.Rows) {
				rowSelecteds.Add(fila);
			}
			return ObtenerRutas(rowSelecteds);
		}

		private List<string> ObtenerRutas(List<DataRow> filasSeleccionadas)
		{
			List<string> listaRutas = new List<string>();

			foreach (DataRow fila in filasSeleccionadas) {
				// Mail rows become "mail:" plus the attachment id instead of a file path.
				if (esCorreo(fila)) {
					listaRutas.Add("mail:" + fila[ID_ADJUNTO_ORIGEN].ToString());
				} else
					listaRutas.Add(obtenerRuta(fila));
			}

			return listaRutas;
		}

		private string obtenerRuta(DataRow row, out Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio tipo)
		{
			string origen = GetPropiedad(row, ORIGEN);

			tipo = ServicioAdjuntos.obtenerTipoCarpeta(origen);

			string nombreArchivo;
			// The file name comes from titulo for OneDriveDocs; otherwise from the first column
			// present among nombrecarta, ruta, imagen and nombre.
			if (tipo == Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.OneDriveDocs)
				nombreArchivo = GetPropiedad(row, TITULO);
			else if (row.Table.Columns.Contains("nombrecarta")) //Si existe el campo de la carta aquí entramos
				nombreArchivo = row["nombrecarta"].ToString();
			else if (row.Table.Columns.Contains("ruta"))
				nombreArchivo = row["ruta"].ToString();
			else if (row.Table.Columns.Contains("imagen"))
				nombreArchivo = row["imagen"].ToString();
			else
				nombreArchivo = row["nombre"].ToString();

			// When called directly for a mail row, the prefix is "Mail:"; rows coming through
			// ObtenerRutas have already been handled with the lower-case form.
			if (esCorreo(row))
				return "Mail:" + row[ID_ADJUNTO_ORIGEN].ToString();

			//Es un adjunto mirando en el apartado adjuntos
			if (esLinkURL(row))
				return row["nombrecarta"].ToString();

			// Link rows have already returned nombrecarta as the URL; every other row is joined to
			// the base directory for its instance, company, origin and route type.
			Modelo.Entidades.propiedadesAdjun.ETipoRuta tipoRuta = Modelo.Entidades.propiedadesAdjun.tipoRutaFromDataRow(row);
			string directorioBase = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, origen, tipoRuta);
			return System.IO.Path.Combine(directorioBase, nombreArchivo);
		}

		private string obtenerRuta(DataRow row)
		{
			Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio tipo;
			return obtenerRuta(row, out tipo);
		}

		private bool esCorreo(DataRow row)
		{
			return GetPropiedad(row, ORIGEN) == "Correo";
		}

		private int _codOpor;
		private const string ORIGEN = "origen";
		private const string ID_ADJUNTO_ORIGEN = "idAdjunto";
		private const string TITULO = "titulo";

		public bool esLinkURL(DataRow fila)
		{
			// Null-safe: a missing origen gives false instead of an exception.
			return GetPropiedad(fila, ORIGEN)?.Contains("Link") == true;
		}

		private string GetPropiedad(DataRow fila, string nombre_propiedad)
		{
			// Returns null for a null row or a DBNull value, and an empty string when reading
			// fails, for example when the column does not exist.
			try {
				if (fila == null || fila[nombre_propiedad] == DBNull.Value)
					return null;

				return fila[nombre_propiedad].ToString();
			} catch { return string.Empty; }
		}
	}
}
