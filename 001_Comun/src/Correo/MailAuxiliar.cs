/*
 * Builds a quoted-message header for a reply or forward, and rewrites inline image references in a
 * message body so they point at a given path. paramCuerpoHtml carries the header fields into
 * rehacerCuerpoHtml, which emits them either as HTML-encoded markup or as raw plain-text lines.
 * corregirCuerpo works independently on any body string.
 */
using System;
using System.Web;

namespace Comun.Correo {
	public struct paramCuerpoHtml {
		public short? html;
		public string txtDe;
		public string txtFecha;
		public string txtPara;
		public string txtCC;
		public string txtCCO;
		public string asunto;
		public paramCuerpoHtml(short? html, string txtDe, string txtFecha, string txtPara, string txtCC, string txtCCO, string asunto) {
			this.html = html;
			this.txtDe = txtDe;
			this.txtFecha = txtFecha;
			this.txtPara = txtPara;
			this.txtCC = txtCC;
			this.txtCCO = txtCCO;
			this.asunto = asunto;
		}
	}
	public static class MailAuxiliar {
		public static string rehacerCuerpoHtml(paramCuerpoHtml param) {
			string cuerpohtml = "";
			// Only html equal to 1 selects HTML output, where values are HtmlEncoded. Null or any
			// other value gives plain text with raw values. Para and CC lines are omitted when
			// empty.
			if (param.html == 1) {
				cuerpohtml = "<b>De:</b> " + HttpUtility.HtmlEncode(param.txtDe) +
					"<br><b>Enviado el:</b> " + HttpUtility.HtmlEncode(param.txtFecha) + "<br>" +
					(string.IsNullOrEmpty(param.txtPara) ? "" : "<b>Para:</b> " + HttpUtility.HtmlEncode(param.txtPara) + "<br>") +
					(string.IsNullOrEmpty(param.txtCC) ? "" : "<b>CC:</b> " + HttpUtility.HtmlEncode(param.txtCC) + "<br>") +
					"<b>Asunto:</b> " + HttpUtility.HtmlEncode(param.asunto) + "<br><br>";
			} else {
				cuerpohtml = "De: " + param.txtDe + Environment.NewLine +
					   "Enviado el: " + param.txtFecha + Environment.NewLine +
					   (string.IsNullOrEmpty(param.txtPara) ? "" : "Para: " + param.txtPara + Environment.NewLine) +
					   (string.IsNullOrEmpty(param.txtCC) ? "" : "CC:" + param.txtCC + Environment.NewLine) +
					   "Asunto: " + param.asunto + Environment.NewLine + Environment.NewLine;
			}
			return cuerpohtml;
		}
		/// <summary>
		/// Each replacement is skipped when its key is empty. Quoted forms are replaced before bare
		/// "cid:" forms, because a bare replacement wraps the path in its own quotes. Example:
		/// src='cid:logo' with nombre "logo" becomes src="ruta", while an unquoted cid:logo becomes
		/// "ruta".
		/// </summary>
		public static string corregirCuerpo(string cuerpo, string ContentID, string nombre, string ruta) {
			if (!string.IsNullOrEmpty(nombre)) cuerpo = cuerpo.Replace("'cid:" + nombre + "'", "\"" + ruta + "\"");
			if (!string.IsNullOrEmpty(ContentID)) cuerpo = cuerpo.Replace("='cid:" + ContentID + "'", "=\"" + ruta + "\"");
			if (!string.IsNullOrEmpty(ContentID)) cuerpo = cuerpo.Replace("=\"cid:" + ContentID + "\"", "=\"" + ruta + "\"");
			if (!string.IsNullOrEmpty(nombre)) {
				// The second Replace also matches attribute values holding the bare name without
				// the "cid:" prefix.
				cuerpo = cuerpo.Replace("=\"cid:" + nombre + "\"", "=\"" + ruta + "\"")
					.Replace("=\"" + nombre + "\"", "=\"" + ruta + "\"");
			}
			if (!string.IsNullOrEmpty(ContentID)) {
				cuerpo = cuerpo.Replace("=\"" + ContentID + "\"", "=\"" + ruta + "\"")
					.Replace("cid:" + ContentID, "\"" + ruta + "\"");
			}
			if (!string.IsNullOrEmpty(nombre)) cuerpo = cuerpo.Replace("cid:" + nombre, "\"" + ruta + "\"");
			return cuerpo;
		}
	}
}
