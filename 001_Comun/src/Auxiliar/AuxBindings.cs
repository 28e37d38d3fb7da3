/*
 * Walks a control tree and binds each tagged editor to a property of one data object, using the
 * control's Tag text as the data member name. Panels and the pages of standard and DevExpress tab
 * controls are descended into recursively and never bound themselves. Any other control is bound
 * only when its Tag is non-empty and its type is a recognised editor.
 */
using Comun.Seleccion;
using Controles;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System.Windows.Forms;

namespace Comun.Auxiliar
{
	public static class AuxBindings
	{
		public static void añadirBindings(Control control, object objeto)
		{
			// Type checks stop at the first match, so a Panel-derived control is recursed into
			// even when it has a Tag.
			foreach (Control ctrl in control.Controls) {
				if (ctrl is Panel) {
					añadirBindings(ctrl, objeto);
				} else if (ctrl is TabControl) {
					foreach (TabPage pagina in ((TabControl)ctrl).TabPages) {
						añadirBindings(pagina, objeto);
					}
				} else if (ctrl is XtraTabControl) {
					foreach (XtraTabPage pagina in ((XtraTabControl)ctrl).TabPages) {
						añadirBindings(pagina, objeto);
					}
				} else if (ctrl.Tag != null && !string.IsNullOrEmpty(ctrl.Tag.ToString())) {
					// Checked before TextBox because it is handled as a TextBox subclass;
					// reversing the order would bind its Text instead of DecimalValueNullable.
					if (ctrl is NumericTextBox) {
						var btxt = (TextBox)ctrl;
						// Clearing first lets the walk be repeated with a new object without
						// WinForms rejecting a second binding on the same property.
						btxt.DataBindings.Clear();

						var binding = new Binding("DecimalValueNullable", objeto, ctrl.Tag.ToString());
						binding.DataSourceNullValue = null;
						binding.NullValue = null;

						binding.FormattingEnabled = true;
						btxt.DataBindings.Add(binding);
					} else if (ctrl is TextBox) {
						var btxt = (TextBox)ctrl;
						btxt.DataBindings.Clear();
						btxt.DataBindings.Add("Text", objeto, ctrl.Tag.ToString());
					} else if (ctrl is ComboBox) {
						var btxt = (ComboBox)ctrl;
						btxt.DataBindings.Clear();
						btxt.DataBindings.Add("Text", objeto, ctrl.Tag.ToString());
					} else if (ctrl is DateEdit) {
						var control2 = (DateEdit)ctrl;
						control2.DataBindings.Clear();

						var binding = new Binding("EditValue", objeto, ctrl.Tag.ToString());
						binding.DataSourceNullValue = null;
						binding.NullValue = null;

						binding.FormattingEnabled = true;
						control2.DataBindings.Add(binding);
					} else if (ctrl is RichTextBox) {
						var control2 = (RichTextBox)ctrl;
						control2.DataBindings.Clear();
						control2.DataBindings.Add("Rtf", objeto, ctrl.Tag.ToString());
					} else if (ctrl is ctrlSeleccionUsuarios) {
						var control2 = (ctrlSeleccionUsuarios)ctrl;
						control2.DataBindings.Clear();

						// Formatting is on and the source is updated on every property change; a
						// DBNull in the source shows as 0 in the control.
						control2.DataBindings.Add("Usuario", objeto, ctrl.Tag.ToString(), true, DataSourceUpdateMode.OnPropertyChanged, 0);
					} else if (ctrl is ctrlSeleccionCuentaContable) {
						var control2 = (ctrlSeleccionCuentaContable)ctrl;
						control2.DataBindings.Clear();

						control2.DataBindings.Add("Cuenta", objeto, ctrl.Tag.ToString(), true, DataSourceUpdateMode.OnPropertyChanged, null);
					}
				}
			}
		}
	}
}
