using Comun.AppContext;
using Comun.Expedientes;
using Comun.Properties;
using Controles;
using DevExpress.Export;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Win32;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.Expedientes.Auxiliar
{
    /// <summary>
    /// Clase útil para gestionar los valores combo-box dependientes de valores en Formularios. Explota el control ComboValoresBBDD agregando todas las funciones necesarias.
    /// </summary>
    public class FormulariosValoresCombo
    {
        /// <summary>
        /// Variable parametrosBBDD accesible para todos los formularios
        /// </summary>
        public Controles.ComboValoresBBDD parametrosBBDD;

        /// <summary>
        /// Devuelve si es estado de curso
        /// </summary>
        public Boolean esEstadoCurso
        {
            get
            {
                // True only when parametrosBBDD is set, its tipo is not null and its campoBusqueda
                // is exactly "estadocurso". The comparison is case-sensitive, and a null
                // parametrosBBDD gives false.
                return parametrosBBDD?.tipo != null && parametrosBBDD?.campoBusqueda == "estadocurso";
            }
        }

        /// <summary>
        /// Devuelve si es necesario implementar Cursos por tipo de expediente en los ficheros
        /// </summary>
        public Boolean CursosPorTipoExp
        {
            get
            {
                // Both conditions are required, so the bEstadoCursoPorTipo setting alone changes
                // nothing for fields other than course states.
                return this.esEstadoCurso && AppContext.AppContext.configuracion.bEstadoCursoPorTipo;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="instancia">Nombre de la instancia a modificar</param>
        public FormulariosValoresCombo(string instancia, int numEmpresa, string nombreArchivo)
        {
            // The dialog factory is passed as a method group bound to this instance, so it reads
            // parametrosBBDD when it is invoked, not while this constructor runs.
            parametrosBBDD = new ComboValoresBBDD(instancia, numEmpresa, nombreArchivo, crearFormularioArchivo);
        }


        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="instancia">Nombre de la instancia a modificar</param>
        /// <param name="tablaBusqueda">Nombre de la tabla donde buscar</param>
        /// <param name="campoBusqueda">Nombre del campo donde nos interesa el valor de los registros</param>
        /// <param name="tieneCheck">Indica si el campo tiene el check mostrar de la tabla propieda</param>
        /// <param name="tipo">Si el campo a buscar es de tipo estado</param>
        public FormulariosValoresCombo(string instancia, string tablaBusqueda, string campoBusqueda, Boolean tieneCheck = false, String tipo = null)
        {
            // Without a company, the factory is crearFormularioComboValores, which opens the
            // dialog with company 0.
            parametrosBBDD = new ComboValoresBBDD(instancia, tablaBusqueda, campoBusqueda, true, crearFormularioComboValores, tieneCheck, tipo);
        }

        /// <summary>
        /// Constructor con empresa
        /// </summary>
        /// <param name="instancia">Nombre de la instancia a modificar</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="tablaBusqueda">Nombre de la tabla donde buscar</param>
        /// <param name="campoBusqueda">Nombre del campo donde nos interesa el valor de los registros</param>
        /// <param name="tieneCheck">Indica si el campo tiene el check mostrar de la tabla propieda</param>
        /// <param name="tipo">Si el campo a buscar es de tipo estado</param>
        public FormulariosValoresCombo(string instancia, int numEmpresa, string tablaBusqueda, string campoBusqueda, Boolean tieneCheck = false, String tipo = null)
        {
            parametrosBBDD = new ComboValoresBBDD(instancia, numEmpresa, tablaBusqueda, campoBusqueda, true, crearFormularioComboValoresEmpresa, tieneCheck, tipo);
        }

        /// <summary>
        /// Constructor con empresa y nombre de columna
        /// </summary>
        public FormulariosValoresCombo(string instancia, int numEmpresa, string tablaBusqueda, string campoBusqueda, string nombreColumna, Boolean tieneCheck = false)
        {
            // This uses the same factory as the company constructor. nombreColumna is passed only
            // to ComboValoresBBDD.
            parametrosBBDD = new ComboValoresBBDD(instancia, numEmpresa, tablaBusqueda, campoBusqueda, true, crearFormularioComboValoresEmpresa, nombreColumna, tieneCheck);
        }
        /// <summary>
        /// Creamos el formulario para el combo de valores con empresa
        /// </summary>
        public Form crearFormularioComboValoresEmpresa()
        {
            frmSeleccionarComboValores dialogoCombo;
            String tipoInterno = "";
            bool soloNiveles = false;
            bool empresaInternoCurso = false;
            // When course states are kept per file type, the dialog receives soloNiveles and
            // empresaInternoCurso as true and tipoInterno as "Tipo Exp.". Otherwise both flags
            // stay false and tipoInterno stays empty.
            if (CursosPorTipoExp)
            {
                soloNiveles = true;
                tipoInterno = "Tipo Exp.";
                empresaInternoCurso = true;
            }
            // When data already exists, no default list is passed (null). Only the other branch
            // hands over lstValoresPorDefecto, so defaults never reach a table that already holds
            // values.
            if(parametrosBBDD.ContieneDatos())
            {
                // Si existe nombreCampo, estamos creando desde un campo Combo
                if (!String.IsNullOrWhiteSpace(parametrosBBDD.nombreCampo))
                {
                    // This branch ignores CursosPorTipoExp. It always passes false and the fixed
                    // label "Tipo", and it adds nombreCampo.
                    dialogoCombo = new frmSeleccionarComboValores(parametrosBBDD.instancia, parametrosBBDD.numEmpresa, parametrosBBDD.tablaBusqueda, parametrosBBDD.campoBusqueda, null, null, false, false, parametrosBBDD.nombreCampo, "", TipoCampo.texto, TipoCampo.texto, false, "", "Nuevo Valor", null, false, false, null, "", "Tipo", false, null, "", true, false, false, false);
                }
                else
                {
                    dialogoCombo = new frmSeleccionarComboValores(parametrosBBDD.instancia, parametrosBBDD.numEmpresa, parametrosBBDD.tablaBusqueda, parametrosBBDD.campoBusqueda, null, null, empresaInternoCurso, false, "", "", TipoCampo.texto, TipoCampo.texto, false, "", "Nuevo Valor", null, false, soloNiveles,null,"",tipoInterno,false,null,"",true,false,false,false);
                }
            }
            else
            {
                dialogoCombo = new frmSeleccionarComboValores(parametrosBBDD.instancia, parametrosBBDD.numEmpresa, parametrosBBDD.tablaBusqueda, parametrosBBDD.campoBusqueda, parametrosBBDD.lstValoresPorDefecto, null, empresaInternoCurso, false, "", "", TipoCampo.texto, TipoCampo.texto, false, "", "Nuevo Valor",null, false, soloNiveles, null, "",tipoInterno,false,null,"",true,false,false,false);
            }
            
            return dialogoCombo;
        }

        /// <summary>
        /// Creamos el formulario para el combo de valores
        /// </summary>
        public Form crearFormularioComboValores()
        {
            frmSeleccionarComboValores dialogoCombo;            
            if (parametrosBBDD.ContieneDatos())
            {
                // Here TieneCheck fills the argument slot that the company variant fills with
                // empresaInternoCurso. The type label is always "Tipo".
                dialogoCombo = new frmSeleccionarComboValores(parametrosBBDD.instancia, 0, parametrosBBDD.tablaBusqueda, parametrosBBDD.campoBusqueda, null,null, parametrosBBDD.TieneCheck,false, "", "", TipoCampo.texto, TipoCampo.texto, false, "", "Nuevo Valor",null, false, false, null, "", "Tipo", false, null, "", true, false, false, false);
            }
            else
            {
                dialogoCombo = new frmSeleccionarComboValores(parametrosBBDD.instancia, 0, parametrosBBDD.tablaBusqueda, parametrosBBDD.campoBusqueda, parametrosBBDD.lstValoresPorDefecto, null, parametrosBBDD.TieneCheck, false, "", "", TipoCampo.texto, TipoCampo.texto, false, "", "Nuevo Valor", null, false, false, null, "", "Tipo", false, null, "", true, false, false, false);
            }
            return dialogoCombo;
        }

        /// <summary>
        /// Creamos el formulario para el combo de valores
        /// </summary>
        public Form crearFormularioArchivo()
        {
            // File-based dialogs take only instancia, numEmpresa and nombreArchivo.
            frmSeleccionarComboValores dialogoCombo = new frmSeleccionarComboValores(parametrosBBDD.instancia, parametrosBBDD.numEmpresa, parametrosBBDD.nombreArchivo);

            return dialogoCombo;
        }

        /// <summary>
        /// Metodo encargado de crear los valores del combo.
        /// </summary>
        /// <param name="listaValores">Lista de strings que incluyen los valores a cargar.</param>
        public void CrearComboValores(List<string> listaValores)
        {
            // A company number of 0 means the values are created without a company, matching the 0
            // that crearFormularioComboValores passes to the dialog.
            if(parametrosBBDD.numEmpresa != 0)
                this.parametrosBBDD.CrearValoresEmpresa(listaValores);
            else
                this.parametrosBBDD.CrearValores(listaValores);
        }
    }
}
