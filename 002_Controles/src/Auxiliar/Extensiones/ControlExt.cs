/*
 * Extension helpers for Windows Forms control trees. They move focus to the first editable text
 * field by tab order, renumber tab indices by screen position and find the innermost focused
 * control. They also lock editing recursively and remove and dispose controls. The recursive
 * methods walk each Controls collection depth-first, and MNCampo is handled through its own
 * SoloLectura flag instead of Enabled.
 */
using System.Linq;

namespace Controles.Auxiliar.Extensiones
{
    public static class ControlExt
    {
        /// <summary>
        /// Returns true as soon as one control receives focus. A TextBox or MNCampo that fails its
        /// checks returns false without looking at its children. Any other control recurses only
        /// into its visible children.
        /// </summary>
        public static bool PosicionarCursorEnPrimerControlEditable(this System.Windows.Forms.Control control)
        {
            //Busca desde la posición por TabIndex. Si el elemento tiene hijos, busca en ellos también.
            //Solo considera elementos que sean editables (TextBox, MNCampo donde no sea solo lectura) y visibles

            if (control is System.Windows.Forms.TextBox)
            {
                System.Windows.Forms.TextBox txtbox = (System.Windows.Forms.TextBox)control;
                if (txtbox.Enabled && txtbox.Visible && !txtbox.ReadOnly && txtbox.TabStop)
                {
                    control.Focus();
                    return true;
                }
            }
            else if (control is MNCampo)
            {
                MNCampo mncampo = (MNCampo)control;
                // An MNCampo only qualifies when its Tipo is Texto, so other field types are
                // passed over even if editable.
                if (mncampo.Tipo == Modelo.Configuracion.Visualizacion.TipoCampo.Texto
                    && mncampo.Enabled && mncampo.Visible && !mncampo.SoloLectura && mncampo.TabStop)
                {
                    control.Focus();
                    return true;
                }
            }
            else
            {
                // OrderBy is a stable sort, so children sharing a TabIndex keep their order in the
                // Controls collection.
                foreach (System.Windows.Forms.Control c in control.Controls.Cast<System.Windows.Forms.Control>().OrderBy(c => c.TabIndex))
                {
                    if(c.Visible)
                        if (PosicionarCursorEnPrimerControlEditable(c)) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Works on direct children only and is not an extension method. The key Y*10000+X sorts by
        /// row, then by column: a child at (20,5) gets 50020 and one at (3,6) gets 60003, so the
        /// first comes earlier. Numbering starts at 1, and skipped read-only, disabled or hidden
        /// children keep their old TabIndex.
        /// </summary>
        public static void ReordenarIndicesTabulacion(System.Windows.Forms.Control control)
        {
            var hijos = control.Controls.OfType<System.Windows.Forms.Control>();

            //Si no hay hijos no hacer nada
            if (hijos.Any())
            {
                var hijosOrdenados = hijos.OrderBy(hijo => hijo.Location.Y * 10000 + hijo.Location.X);
                int indiceTab = 1;

                foreach (System.Windows.Forms.Control hijo in hijosOrdenados)
                {
                    //Saltearse los textbox marcados como Readonly
                    if (hijo is System.Windows.Forms.TextBox && ((System.Windows.Forms.TextBox)hijo).ReadOnly == true)
                        continue;

                    //Saltearse los campos editables marcados como Readonly
                    if (hijo is MNCampo && ((MNCampo)hijo).SoloLectura == true)
                        continue;

                    if (hijo.Enabled && hijo.Visible)
                    {
                        hijo.TabIndex = indiceTab;
                        indiceTab++;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the ActiveControl chain through nested containers. If a container has no active
        /// control, the loop ends with null and null is returned.
        /// </summary>
        public static System.Windows.Forms.Control FindFocusedControl(this System.Windows.Forms.Control control)
        {
            System.Windows.Forms.IContainerControl container = control as System.Windows.Forms.IContainerControl;

            //Cuando un control es contenedor (por ejemplo, un form) gestiona el control que tiene el foco dentro de sí mismo (ActiveControl)
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as System.Windows.Forms.IContainerControl;
            }
            return control;
        }

        /// <summary>
        /// Hidden controls are skipped unless forzar is set, and forzar is passed on to every
        /// child. An MNCampo becomes read-only and leaves the tab order without recursion into it,
        /// and a Label is left untouched.
        /// </summary>
        public static void BloquearEdicion(this System.Windows.Forms.Control control, bool forzar = false)
        {
            if (control.Visible || forzar)
            {
                if (control is MNCampo)
                {
                    var mn = control as MNCampo;
                    mn.SoloLectura = true;
                    mn.TabStop = false;
                }
                else if (control is System.Windows.Forms.Label)
                {
                    return;
                }
                else
                {
                    // Panels and tab controls stay enabled and only their children are locked. The
                    // chained assignment clears TabStop and Enabled together.
                    if (!(control is System.Windows.Forms.Panel || control is Controles.IxraLix.MNTabControl || control is DevExpress.XtraTab.XtraTabPage))
                        control.Enabled = control.TabStop = false;

                    foreach (System.Windows.Forms.Control c in control.Controls)
                        BloquearEdicion(c, forzar);
                }
            }
        }

        /// <summary>
        /// Null entries are skipped. Each control is hidden, detached from its parent and disposed,
        /// and a full garbage collection runs after the loop.
        /// </summary>
        public static void EliminarControles(params System.Windows.Forms.Control[] controles)
        {
            foreach (System.Windows.Forms.Control c in controles)
                if (c != null)
                {
                    c.Visible = false;
                    c.Parent.Controls.Remove(c);
                    c.Dispose();
                }
            System.GC.Collect();
        }
    }
}
