/*
 * Hosts an MdiClient inside an ordinary panel and, on first access to MdiForm, creates a Form
 * flagged as an MDI container. It then uses reflection to overwrite that form's private
 * "ctlClient" field with the panel's own MdiClient instance.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Controles
{
    public class MdiClientPanel : System.Windows.Forms.Panel
    {
        private System.Windows.Forms.Form mdiForm;
        private System.Windows.Forms.MdiClient ctlClient  = new System.Windows.Forms.MdiClient();
        private System.ComponentModel.IContainer components = null;

        public MdiClientPanel()
        {          
            this.Controls.Add(ctlClient);
        }

        public System.Windows.Forms.Form MdiForm
        {
            get {
                // The form is created only on the first read, and every later read returns that
                // same instance.
                if (mdiForm == null)
                {
                    mdiForm = new Form();
                    mdiForm.IsMdiContainer = true;
                    // The lookup is by field name, so the field must exist on Form at run time;
                    // otherwise f is null and the SetValue call fails.
                    System.Reflection.FieldInfo f = typeof(System.Windows.Forms.Form).GetField("ctlClient", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    f.SetValue(mdiForm,ctlClient);
                }
                return mdiForm;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
