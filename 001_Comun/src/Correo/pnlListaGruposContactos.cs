/*
 * Lists the mail addresses in one contact group and lets the user add members, either picked from
 * existing records or created as a new contact, and remove the selected one. Inicializar must run
 * first: it stores the context and group id that every other member reads, builds the columns once
 * and loads the table. Each change goes through ServicioGruposContactos and then reloads the whole
 * table. After additions, the newest entry is reselected through _idContacto.
 */
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Entidades;
using static Modelo.Servicios.ServicioCorreo.ServicioDiremail;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Comun.Contactos;
using Comun.Auxiliar;
using Comun.Properties;
using Comun.Correo.Seleccion;

namespace Comun.Correo
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlListaGruposContactos : UserControl
    {
        /// <summary>
        /// Guards CrearRejilla so the columns are added only once, even if Inicializar is called
        /// again.
        /// </summary>
        bool _rejillaInicializada = false;
        ContextoUsu contexto;
        int _idGrupo;
        DataTable _tabla;
        /// <summary>
        /// Id of the last group entry created by an import or a new contact. CargarTabla(true)
        /// reselects that row after reloading.
        /// </summary>
        int _idContacto;

        /// <summary>
        /// The cast throws InvalidCastException when the context given to Inicializar is not a
        /// ContextoCom.
        /// </summary>
        string _instancia { get { return ((ContextoCom)contexto).instancia; } }
        int _numEmpresa { get { return contexto.numEmpresa; } }
        Operador _operador { get { return contexto.operador; } }
        config Configuracion { get { return contexto.configuracion; } }
        [Browsable(false)]
        public object ElementoSeleccionado
        {
            get
            {
                // Gives -1 both when no row is selected and when the key column is not yet set,
                // before CrearRejilla runs. Otherwise it gives the selected row's value in that
                // column ("id").
                if (grid.SelectedRows.Count == 0 || string.IsNullOrEmpty(grid.NombreColumnaPrincipal))
                    return -1;

                return ((DataRowView) grid.SelectedRows[0].DataBoundItem).Row[grid.NombreColumnaPrincipal];
            }
        }

        public pnlListaGruposContactos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The new-contact button shows only when bverficconta is 1 and the operator's ContactPer
        /// is not 0. With no operator, ContactPer reads as null, so the button stays visible.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, int idGrupo)
        {
            this.contexto = contexto;
            _idGrupo = idGrupo;

            //comprobar maestro de contactos
            btnAltas.Visible = (Configuracion.bverficconta == (int?)1) && 
                               !(_operador?.ContactPer == (int?)0);
            // CrearRejilla sets NombreColumnaPrincipal, which ElementoSeleccionado and the
            // reselection in CargarTabla depend on, so it runs before the table is loaded.
            CrearRejilla();
            CargarTabla();
        }

        void CargarTabla(bool mantenerFilaSeleccionada = false)
        {
            _tabla = ServicioGruposContactos.ObtenerMailsGrupoContacto(_instancia, _idGrupo);
            grid.DataSource = _tabla;

            // Reselects only when asked to and when an entry has been created since setup, because
            // _idContacto starts at 0.
            if (mantenerFilaSeleccionada && _idContacto > 0)
                grid.SeleccionarFila(grid.NombreColumnaPrincipal, _idContacto);
        }

        void CrearRejilla()
        {
            if (_rejillaInicializada)
                return;

            List<IColumnaGrid> columnas = new List<IColumnaGrid> {
                new ColumnaGridTexto("",                      "id",             10, false),
                new ColumnaGridTexto("Nombre",                "nombreContacto", 100),
                new ColumnaGridTexto("Correo Electrónico",    "email",          125)
            };


            grid.añadirColumnas(columnas);
            grid.NombreColumnaPrincipal = "id";
            grid.AutoAdjustColumnsWidthToGridWidth = true;

            _rejillaInicializada = true;
        }

        void ImportarContacto()
        {
            frmSeleccionarContacto frmSelCon = new frmSeleccionarContacto(contexto)
            {
                MostrarCamposExtras = false,
                SoloTablasDiremail = true
            };

            if (frmSelCon.ShowDialog() == DialogResult.OK)
            {
                // When Item3 is TablaClientes, Item2 is the client code and Item1 the line. For
                // any other type, Item1 is the diremail id. Only the last created id is kept in
                // _idContacto.
                foreach (Tuple<int, int, TipoCorreo, string> e in frmSelCon.ListadoSeleccionados)
                {
                    GruposContactosMails gruposcontactosmails = new GruposContactosMails()
                                                                {
                                                                        IdGrupo = _idGrupo
                                                                };
                    if (e.Item3 == TipoCorreo.TablaClientes)
                    {
                        gruposcontactosmails.ICodCli = e.Item2;
                        gruposcontactosmails.LineaCli = e.Item1;
                    }
                    else
                    {
                        gruposcontactosmails.IdDiremail = e.Item1;
                    }
                    gruposcontactosmails.NombreContacto = e.Item4;
                    gruposcontactosmails.NumEmpresa = _numEmpresa;
                    gruposcontactosmails.Id = ServicioGruposContactos.CrearGruposcontactosmails(_instancia, gruposcontactosmails);
                    _idContacto = gruposcontactosmails.Id;
                }
            }

            // Runs even when the dialog is cancelled, reselecting whichever entry was last
            // created.
            CargarTabla(true);
        }

        void AltasContactos()
        {
            frmEditarContacto formEdicion = new frmEditarContacto(contexto);
            if (formEdicion.ShowDialog() == DialogResult.OK)
            {
                contacto con = formEdicion.Contacto;
                // One group entry is created for each address returned for the new contact, all
                // under the contact's name. If none come back, nothing is added, but the table
                // still reloads.
                List<diremail> diremails = ServicioDiremail.ObtenerListadoDiremailPrincipal(
                    _instancia, _numEmpresa, (int) TipoCorreo.TablaContactoGeneral, con.codcontacto);
                foreach (diremail diremail in diremails)
                {
                    GruposContactosMails gruposcontactosmails = new GruposContactosMails()
                                                                {
                                                                        IdGrupo = _idGrupo,
                                                                        NumEmpresa = _numEmpresa,
                                                                        IdDiremail = diremail.id,
                                                                        NombreContacto = con.nombre
                                                                };
                    gruposcontactosmails.Id = ServicioGruposContactos.CrearGruposcontactosmails(_instancia, gruposcontactosmails);
                    _idContacto = gruposcontactosmails.Id;
                }
            }
            CargarTabla(true);
        }

        void Bajas()
        {
            // Goes on only when the selected key is an int other than -1. An empty selection or an
            // unset key column does nothing.
            if (!(ElementoSeleccionado is int) || (int)ElementoSeleccionado == -1)
                return;

            int id = (int)ElementoSeleccionado;

            if (MessageBoxHelper.ShowQuestion("¿Desea eliminar el destinatario seleccionado?") == DialogResult.Yes)
            {
                ServicioGruposContactos.EliminarGruposcontactosmails(_instancia, id);
                CargarTabla();
            }
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            ImportarContacto();
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            AltasContactos();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Bajas();
        }
    }
}
