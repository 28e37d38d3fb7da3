/*
 * Lists a client's fiscal records in a grid keyed by line plus date, and edits one record at a
 * time in a dialog built by reflection. pnlListaDatoFiscal fixes the flow: Inicializar builds the
 * grid with the key columns first, CargarDatos asks Obtener for the rows, and Altas,
 * ModificarElemento and EliminarElemento call the overridable hooks Nuevo, Buscar, Crear,
 * Actualizar and Borrar. frmModificarDatoFiscal only writes typed values into the entity it was
 * given. Storing the entity is left to the panel, which calls Crear or Actualizar after an OK
 * result and then reloads with the record's key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Controles.Grid;
using Modelo.Contexto;

namespace Comun.Clientes.Pestañas.DatosFiscales
{
    /// <summary>
    /// Campo editable de un registro fiscal: etiqueta y propiedad de la entidad.
    /// </summary>
    public class CampoDatoFiscal
    {
        public string Etiqueta { get; private set; }
        /// <summary>
        /// Must match a public property name of the entity exactly; frmModificarDatoFiscal skips
        /// the field when GetProperty finds nothing.
        /// </summary>
        public string Propiedad { get; private set; }
        public CampoDatoFiscal(string etiqueta, string propiedad)
        {
            Etiqueta = etiqueta;
            Propiedad = propiedad;
        }
    }

    /// <summary>
    /// Lista de registros fiscales de la ficha (IAE, resultados, impuesto de sociedades, IRPF, bases
    /// imponibles, IVA, IVA compensado): rejilla con clave línea + fecha (TieneDosPK) como
    /// pnlAlquileres, y alta/modificación en frmModificarDatoFiscal con los campos de cada tipo.
    /// Cada pestaña es una subclase que da las columnas, los campos y las llamadas a ServicioDatosFiscales.
    /// </summary>
    public class pnlListaDatoFiscal : Comun.Auxiliar.MNElementList
    {
        /// <summary>
        /// Each subclass gets its own type name as Name, and the grid key has two parts: linea as
        /// PK_UNO and fecha as PK_DOS.
        /// </summary>
        public pnlListaDatoFiscal() : base()
        {
            this.Name = GetType().Name;
            PKType = PrimaryKeysEnum.TieneDosPK;
        }

        /// <summary>
        /// Hooks for subclasses. The defaults give an empty title, no extra columns or fields, no
        /// data and no entity, so a bare subclass adds nothing beyond the line and date columns.
        /// </summary>
        protected virtual string Titulo { get { return ""; } }
        /// <summary>
        /// Last part of the key passed to CrearRejilla; by default it is the concrete class name,
        /// so each subclass gets a distinct key under Comun\DatosFiscales.
        /// </summary>
        protected virtual string ClaveRegistro { get { return GetType().Name; } }
        protected virtual List<IColumnaGrid> ColumnasDatos() { return new List<IColumnaGrid>(); }
        protected virtual List<CampoDatoFiscal> CamposEdicion() { return new List<CampoDatoFiscal>(); }
        protected virtual DataTable Obtener() { return null; }
        protected virtual object Nuevo(DateTime fecha) { return null; }
        protected virtual object Buscar(DateTime fecha, int linea) { return null; }
        protected virtual void Crear(object elemento) { }
        protected virtual void Actualizar(DateTime fechaAnterior, object elemento) { }
        protected virtual void Borrar(DateTime fecha, int linea) { }

        /// <summary>
        /// Must run before the panel loads, because it stores the context, instance, company and
        /// client code that the hooks use. The context has to be a ContextoCom, otherwise the cast
        /// throws InvalidCastException.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, int icodcli)
        {
            bco = contexto;
            _instancia = ((ContextoCom)contexto).instancia;
            _numEmpresa = contexto.numEmpresa;
            _codigo = icodcli;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // linea y fecha forman la clave: deben seguir en la lista aunque linea no se vea.
            columnas.Add(new ColumnaGridTexto("", "linea", 5, false));
            // The date is the second key column and is always shown; the subclass columns follow
            // it.
            columnas.Add(new ColumnaGridFecha("Fecha", "fecha"));
            columnas.AddRange(ColumnasDatos());
            CrearRejilla(columnas, @"Comun\DatosFiscales\" + ClaveRegistro, "Fecha", true, DataGridViewAutoSizeColumnsMode.None);
        }

        protected override DataTable CargarDatos()
        {
            return Obtener();
        }

        protected override void Altas()
        {
            // The new entity starts dated today. The dialog edits it in place, and nothing is
            // stored unless the user confirms.
            object elemento = Nuevo(DateTime.Today);
            using (frmModificarDatoFiscal f = new frmModificarDatoFiscal("Nuevo: " + Titulo, elemento, CamposEdicion()))
            {
                if (f.ShowDialog() != DialogResult.OK) return;
                Crear(elemento);
                // Both key parts are read back from the entity after Crear, so PrimaryKeys holds
                // the record as Crear left it before the table is reloaded.
                PrimaryKeys[PK_UNO] = LeerClave<int>(elemento, "linea");
                PrimaryKeys[PK_DOS] = LeerClave<DateTime>(elemento, "fecha");
                CargarTabla(true);
            }
        }

        protected override void EliminarElemento()
        {
            int linea = getElementoGrid<int>("linea", -1);
            DateTime? fecha = getElementoGrid<DateTime?>("fecha", -1);
            // Nothing happens when the current row gives a negative line or no date.
            if (linea < 0 || !fecha.HasValue) return;
            // The key is passed to Borrar in the order the hook expects: date first, then line.
            Borrar(getFecha().Value, getPKUno());
        }

        protected override void ModificarElemento()
        {
            int linea = getElementoGrid<int>("linea", -1);
            DateTime? fecha = getElementoGrid<DateTime?>("fecha", -1);
            if (linea < 0 || !fecha.HasValue) return;
            // The date is taken before the dialog opens because the dialog may change fecha on the
            // entity, and Actualizar needs the old date to find the stored record.
            DateTime fechaAnterior = getFecha().Value;
            object elemento = Buscar(fechaAnterior, getPKUno());
            // A record that Buscar returns as null is skipped without any message.
            if (elemento == null) return;
            using (frmModificarDatoFiscal f = new frmModificarDatoFiscal("Modificar: " + Titulo, elemento, CamposEdicion()))
            {
                if (f.ShowDialog() != DialogResult.OK) return;
                Actualizar(fechaAnterior, elemento);
                // Only the date part of the key is refreshed; PK_UNO keeps the line of the edited
                // row.
                PrimaryKeys[PK_DOS] = LeerClave<DateTime>(elemento, "fecha");
                CargarTabla(true);
            }
        }

        /// <summary>
        /// Reads a key property by name through reflection. The entity must expose it with exactly
        /// type T because the value is unboxed with a cast; for example, an int linea cannot be
        /// read as long.
        /// </summary>
        private static T LeerClave<T>(object elemento, string propiedad)
        {
            return (T)elemento.GetType().GetProperty(propiedad).GetValue(elemento, null);
        }
    }

    /// <summary>
    /// Edición de un registro fiscal: la fecha y los campos indicados de la entidad, por reflexión
    /// (texto, número o fecha según el tipo de la propiedad). Con Aceptar escribe los valores en la
    /// entidad; grabarla es cosa del panel.
    /// </summary>
    public class frmModificarDatoFiscal : Form
    {
        /// <summary>
        /// The entity edited in place; Guardar writes into it only when every field converts.
        /// </summary>
        private readonly object _elemento;
        /// <summary>
        /// Pairs each shown property with its editor in display order; Guardar walks this list.
        /// </summary>
        private readonly List<KeyValuePair<PropertyInfo, Control>> _editores = new List<KeyValuePair<PropertyInfo, Control>>();

        public frmModificarDatoFiscal(string titulo, object elemento, List<CampoDatoFiscal> campos)
        {
            _elemento = elemento;
            Text = titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            // The date field always comes first, ahead of the subclass fields, and is kept only if
            // the entity has a fecha property.
            List<CampoDatoFiscal> todos = new List<CampoDatoFiscal> { new CampoDatoFiscal("Fecha", "fecha") };
            todos.AddRange(campos);
            // Each row takes 32 pixels starting at y = 12. With three shown fields y ends at 108,
            // the buttons sit at 116 and the client height is 156. Properties that do not exist
            // are skipped without leaving a gap.
            int y = 12;
            foreach (CampoDatoFiscal campo in todos)
            {
                PropertyInfo prop = elemento.GetType().GetProperty(campo.Propiedad);
                if (prop == null) continue;
                Controls.Add(new Label { Text = campo.Etiqueta, AutoSize = true, Location = new Point(12, y + 3) });
                Control editor = CrearEditor(prop, prop.GetValue(elemento, null));
                editor.Location = new Point(140, y);
                Controls.Add(editor);
                _editores.Add(new KeyValuePair<PropertyInfo, Control>(prop, editor));
                y += 32;
            }

            Button btnGuardar = new Button { Text = "Guardar", Size = new Size(90, 28), Location = new Point(182, y + 8) };
            // Cancel closes through its DialogResult alone; Guardar sets OK itself only after all
            // values convert.
            Button btnCancelar = new Button { Text = "Cancelar", Size = new Size(90, 28), Location = new Point(278, y + 8), DialogResult = DialogResult.Cancel };
            btnGuardar.Click += (s, e) => Guardar();
            Controls.Add(btnGuardar);
            Controls.Add(btnCancelar);
            AcceptButton = btnGuardar;
            CancelButton = btnCancelar;
            ClientSize = new Size(380, y + 48);
        }

        private static Control CrearEditor(PropertyInfo prop, object valor)
        {
            // int? and int both map to int here; the nullable form only decides whether a blank is
            // allowed.
            Type tipo = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
            if (tipo == typeof(DateTime))
            {
                DateTimePicker dtp = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
                // Una fecha opcional lleva casilla: sin marcar se guarda vacía.
                dtp.ShowCheckBox = prop.PropertyType != typeof(DateTime);
                // An unset DateTime lies below the picker's MinDate, which the picker rejects, so
                // it is not assigned. An optional date then starts unchecked, and a required one
                // keeps the picker's current value.
                if (valor is DateTime && (DateTime)valor > dtp.MinDate)
                    dtp.Value = (DateTime)valor;
                else if (dtp.ShowCheckBox)
                    dtp.Checked = false;
                return dtp;
            }
            // Every other type, numbers included, is edited as plain text.
            TextBox txt = new TextBox { Width = 228 };
            if (valor != null)
                txt.Text = valor is IFormattable ? ((IFormattable)valor).ToString(null, CultureInfo.CurrentCulture) : valor.ToString();
            return txt;
        }

        private void Guardar()
        {
            // Values are collected here first and written to the entity only after every field
            // converts, so a rejected field leaves the entity untouched.
            Dictionary<PropertyInfo, object> valores = new Dictionary<PropertyInfo, object>();
            foreach (KeyValuePair<PropertyInfo, Control> par in _editores)
            {
                PropertyInfo prop = par.Key;
                Type tipo = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                // True for Nullable<T> and for reference types. For example, int? gives tipo int
                // and anulable true, while a plain decimal gives false.
                bool anulable = prop.PropertyType != tipo || !tipo.IsValueType;
                if (par.Value is DateTimePicker)
                {
                    DateTimePicker dtp = (DateTimePicker)par.Value;
                    // An unchecked optional date becomes null; otherwise only the date part is
                    // kept, dropping any time of day.
                    valores[prop] = dtp.ShowCheckBox && !dtp.Checked ? null : (object)dtp.Value.Date;
                    continue;
                }
                string texto = par.Value.Text.Trim();
                if (tipo == typeof(string))
                {
                    // A blank text sets the string property to null.
                    valores[prop] = texto.Length == 0 ? null : texto;
                    continue;
                }
                // A blank value for a non-nullable number is not skipped. It reaches
                // Convert.ChangeType, which throws, and the user gets the invalid-value message.
                if (texto.Length == 0 && anulable)
                {
                    valores[prop] = null;
                    continue;
                }
                try
                {
                    valores[prop] = Convert.ChangeType(texto, tipo, CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                    // The message names the property rather than its label. Focus returns to the
                    // failing editor, and the dialog stays open.
                    MessageBox.Show(string.Format("El valor de \"{0}\" no es válido.", prop.Name), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    par.Value.Focus();
                    return;
                }
            }
            foreach (KeyValuePair<PropertyInfo, object> v in valores)
                v.Key.SetValue(_elemento, v.Value, null);
            // The OK result is what lets the panel go on to Crear or Actualizar.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
