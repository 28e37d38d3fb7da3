/*
 * Builds the tab panels of the case-file editing form on demand and exposes the shortcuts the rest
 * of the form uses to reach its context, configuration and current case file. Each panel property
 * creates its panel on first read, adds it to its tab page, applies fixed layout values and
 * panel-specific defaults, and then returns the same cached instance on every later read. Tabs
 * whose property is never read never get a panel. The context shortcuts read through `contexto`
 * each time, while the case file itself is looked up once and cached. Its type record is resolved
 * from it on every read.
 */
using System.Drawing;
using System.Windows.Forms;
using System;

using Comun.Auxiliar;
using Comun.Clientes;
using Comun.Clientes.Auxiliar;
using Comun.Correo;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using Comun.Expedientes.Pestañas;
using Comun.Oportunidades.Pestañas;
using static Comun.Auxiliar.Disenho;
using Comun.Adjuntos;
using DevExpress.XtraEditors.Controls;
using Comun.Pestañas.Talleres;
using Modelo.Clases;
using Comun.Pestañas;
using Comun.Bancos;
using DevExpress.XtraGrid.Columns;
using PlantillasPDF;
using Modelo.Servicios.ServicioContactos;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioOportunidades;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Comun.FormacionBonificada.Pestañas;
using Comun.FormacionBonificada;
using Comun.FormacionBonificada.Formularios;
using Microsoft.Graph;
using LumiSoft.Net.Mail;
using DevExpress.XtraEditors.ViewInfo;
using Comun.Clientes.Formularios;

namespace Comun.Expedientes
{
  using static Modelo.Factorias.Servicios;
  public partial class frmEditarExpediente : MNMultipleForm, ICambioValorNotificable, IActuNotificable
  {
    #region Pestañas + privates + properties ... 
    /// <summary>
    /// Creates the organisms panel on first access and places it on `pgOrganismos`. The backing
    /// field doubles as the "already built" flag, so this block runs only while that field is null.
    /// </summary>
    private pnlPestañaOrganismos pnlPestañaOrganismos
    {
      get 
      {
        if (_pnlPestañaOrganismos == null)
        {
          // The panel is added to the page before it is configured. With `Dock` set to `Fill`, the
          // page's layout decides the final bounds, so the `Location` and `Size` below only matter
          // until that layout runs.
          _pnlPestañaOrganismos = new pnlPestañaOrganismos();
          this.pgOrganismos.Controls.Add(_pnlPestañaOrganismos);
          _pnlPestañaOrganismos.Dock = DockStyle.Fill;
          _pnlPestañaOrganismos.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaOrganismos.Name = "pnlPestañaOrganismos";
          _pnlPestañaOrganismos.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaOrganismos.TabIndex = 0;
        }
        return _pnlPestañaOrganismos;
      }
    }

    /// <summary>
    /// First of two `pnlPestañaOtrosDatos` panels, each hosted on its own page (`pgPestaña1` here,
    /// `pgPestaña2` for the second). Both receive identical defaults apart from `Name`.
    /// </summary>
    private pnlPestañaOtrosDatos pnlPestaña1
    {
      get
      {
        if (_pnlPestaña1 == null)
        {
          _pnlPestaña1 = new pnlPestañaOtrosDatos();
          this.pgPestaña1.Controls.Add(_pnlPestaña1);
          // Every entity reference starts null, so a freshly built panel holds no record until the
          // form assigns these members.
          _pnlPestaña1.articulo = null;
          _pnlPestaña1.asegurado = null;
          _pnlPestaña1.cliente = null;
          _pnlPestaña1.configuracion = null;
          _pnlPestaña1.contacto = null;
          _pnlPestaña1.contrario = null;
          _pnlPestaña1.Dock = DockStyle.Fill;
          _pnlPestaña1.expediente = null;
          _pnlPestaña1.factRecibida = null;
          _pnlPestaña1.Location = new System.Drawing.Point(0, 0);
          _pnlPestaña1.Name = "pnlPestaña1";
          _pnlPestaña1.noMostrarNada = false;
          _pnlPestaña1.Padding = new System.Windows.Forms.Padding(3);
          _pnlPestaña1.Size = new System.Drawing.Size(958, 223);
          _pnlPestaña1.TabIndex = 0;
          _pnlPestaña1.Tag = "";
          _pnlPestaña1.tipoexpediente = null;
        }
        return _pnlPestaña1;
      }
    }

    /// <summary>
    /// Same setup as `pnlPestaña1`, but on `pgPestaña2` and with its own `Name`. Because the two
    /// properties are independent, building one tab never builds the other.
    /// </summary>
    private pnlPestañaOtrosDatos pnlPestaña2
    {
      get
      {
        if (_pnlPestaña2 == null)
        {
          _pnlPestaña2 = new pnlPestañaOtrosDatos();
          this.pgPestaña2.Controls.Add(_pnlPestaña2);
          _pnlPestaña2.articulo = null;
          _pnlPestaña2.asegurado = null;
          _pnlPestaña2.cliente = null;
          _pnlPestaña2.configuracion = null;
          _pnlPestaña2.contacto = null;
          _pnlPestaña2.contrario = null;
          _pnlPestaña2.Dock = DockStyle.Fill;
          _pnlPestaña2.expediente = null;
          _pnlPestaña2.factRecibida = null;
          _pnlPestaña2.Location = new System.Drawing.Point(0, 0);
          _pnlPestaña2.Name = "pnlPestaña2";
          _pnlPestaña2.noMostrarNada = false;
          _pnlPestaña2.Padding = new System.Windows.Forms.Padding(3);
          _pnlPestaña2.Size = new System.Drawing.Size(958, 223);
          _pnlPestaña2.TabIndex = 0;
          _pnlPestaña2.Tag = "";
          _pnlPestaña2.tipoexpediente = null;
        }
        return _pnlPestaña2;
      }
    }

    /// <summary>
    /// Insurance-companies panel on `pgCompaniasSeguros`. It is the only panel in this file given
    /// an explicit background colour.
    /// </summary>
    private pnlSegurosLesionad pnlCompaniasSeguros
    {
      get
      {
        if (_pnlCompaniasSeguros == null)
        {
          _pnlCompaniasSeguros = new pnlSegurosLesionad();
          this.pgCompaniasSeguros.Controls.Add(_pnlCompaniasSeguros);
          // Fixed background colour with equal red, green and blue components. The casts through
          // `byte` and back to `int` leave the values unchanged.
          _pnlCompaniasSeguros.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
          _pnlCompaniasSeguros.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlCompaniasSeguros.Location = new System.Drawing.Point(0, 0);
          _pnlCompaniasSeguros.Name = "pnlCompaniasSeguros";
          _pnlCompaniasSeguros.Size = new System.Drawing.Size(958, 223);
          _pnlCompaniasSeguros.TabIndex = 0;
        }
        return _pnlCompaniasSeguros;
      }
    }

    /// <summary>
    /// Five properties in this file build a `pnlPestañaClientes`: related patients, students,
    /// volunteers, funders and pets. Each gets its own instance on its own page and starts with
    /// `icodprincipal` at -1.
    /// </summary>
    private pnlPestañaClientes pnlPacientesRelacionados
    {
      get
      {
        if (_pnlPacientesRelacionados == null)
        {
          // Uses the fully qualified type name. The other four client panels use the short
          // `pnlPestañaClientes`, which must resolve to the same type for them to share this
          // setup.
          _pnlPacientesRelacionados = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
          this.pgPacientesRelacionados.Controls.Add(_pnlPacientesRelacionados);
          _pnlPacientesRelacionados.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPacientesRelacionados.icodprincipal = -1;
          _pnlPacientesRelacionados.Location = new System.Drawing.Point(0, 0);
          _pnlPacientesRelacionados.Name = "pnlPacientesRelacionados";
          _pnlPacientesRelacionados.Size = new System.Drawing.Size(958, 223);
          _pnlPacientesRelacionados.TabIndex = 0;
        }
        return _pnlPacientesRelacionados;
      }
    }

    /// <summary>
    /// Students panel on `pgAlumnos`. It has the same defaults as the other client panels; only the
    /// host page and `Name` differ.
    /// </summary>
    private pnlPestañaClientes pnlPestañaAlumnos
    {
      get
      {
        if (_pnlPestañaAlumnos == null)
        {
          _pnlPestañaAlumnos = new pnlPestañaClientes();
          this.pgAlumnos.Controls.Add(_pnlPestañaAlumnos);
          _pnlPestañaAlumnos.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaAlumnos.icodprincipal = -1;
          _pnlPestañaAlumnos.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaAlumnos.Name = "pnlPestañaAlumnos";
          _pnlPestañaAlumnos.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaAlumnos.TabIndex = 0;
        }
        return _pnlPestañaAlumnos;
      }
    }

    /// <summary>
    /// Seizures panel on `pgEmbargos`. Along with the layout values it gets the deletion settings
    /// that the recoveries panel also sets.
    /// </summary>
    private pnlPestañaEmbargos pnlPestañaEmbargos
    {
      get
      {
        if (_pnlPestañaEmbargos == null)
        {
          _pnlPestañaEmbargos = new pnlPestañaEmbargos();
          this.pgEmbargos.Controls.Add(_pnlPestañaEmbargos);
          _pnlPestañaEmbargos.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaEmbargos.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaEmbargos.Name = "pnlPestañaEmbargos";
          _pnlPestañaEmbargos.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaEmbargos.TabIndex = 0;
          // `MsgBoxBajaConCheck` and `elementoEliminar` are set together here and in
          // `pnlPestanaRecobros`. Each panel gets its own `elementoEliminar` text ("Bien" here,
          // "Recobro" there).
          _pnlPestañaEmbargos.MsgBoxBajaConCheck = true;
          _pnlPestañaEmbargos.elementoEliminar = "Bien";
        }
        return _pnlPestañaEmbargos;
      }
    }

    /// <summary>
    /// First of the `pnlPestañaPersoX` panels. All of them share `Dock`, `EstiloBotonesGrid` set to
    /// `SoloTexto` and the same starting size, and each is hosted on a different page.
    /// </summary>
    private pnlPestañaPersoX pnlPestañaPersoX1
    {
      get
      {
        if (_pnlPestañaPersoX1 == null)
        {
          _pnlPestañaPersoX1 = new pnlPestañaPersoX();
          this.pgPerso1.Controls.Add(_pnlPestañaPersoX1);
          _pnlPestañaPersoX1.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaPersoX1.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
          _pnlPestañaPersoX1.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaPersoX1.Name = "pnlPestañaPersoX1";
          _pnlPestañaPersoX1.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaPersoX1.TabIndex = 0;
        }
        return _pnlPestañaPersoX1;
      }
    }

    /// <summary>
    /// Banks panel on `pgBancos`. It uses the same text-only grid button style as the `PersoX`
    /// panels, plus a uniform padding of 3.
    /// </summary>
    private pnlPestañaBancos pnlPestañaBancos
    {
      get
      {
        if (_pnlPestañaBancos == null)
        {
          _pnlPestañaBancos = new pnlPestañaBancos();
          this.pgBancos.Controls.Add(_pnlPestañaBancos);
          _pnlPestañaBancos.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaBancos.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
          _pnlPestañaBancos.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaBancos.Name = "pnlPestañaBancos";
          _pnlPestañaBancos.Padding = new System.Windows.Forms.Padding(3);
          _pnlPestañaBancos.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaBancos.TabIndex = 0;
        }
        return _pnlPestañaBancos;
      }
    }

    /// <summary>
    /// Volunteers panel on `pgVoluntarios`. It is a separate `pnlPestañaClientes` instance, so its
    /// `icodprincipal` and data are independent of the other client panels.
    /// </summary>
    private pnlPestañaClientes pnlPestañaVoluntarios
    {
      get
      {
        if (_pnlPestañaVoluntarios == null)
        {
          _pnlPestañaVoluntarios = new pnlPestañaClientes();
          this.pgVoluntarios.Controls.Add(_pnlPestañaVoluntarios);
          _pnlPestañaVoluntarios.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaVoluntarios.icodprincipal = -1;
          _pnlPestañaVoluntarios.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaVoluntarios.Name = "pnlPestañaVoluntarios";
          _pnlPestañaVoluntarios.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaVoluntarios.TabIndex = 0;
        }
        return _pnlPestañaVoluntarios;
      }
    }

    /// <summary>
    /// Funders panel on `pgFinanciadores`. It has the same defaults as the other client panels.
    /// </summary>
    private pnlPestañaClientes pnlPestañaFinanciadores
    {
      get
      {
        if (_pnlPestañaFinanciadores == null)
        {
          _pnlPestañaFinanciadores = new pnlPestañaClientes();
          this.pgFinanciadores.Controls.Add(_pnlPestañaFinanciadores);
          _pnlPestañaFinanciadores.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaFinanciadores.icodprincipal = -1;
          _pnlPestañaFinanciadores.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaFinanciadores.Name = "pnlPestañaFinanciadores";
          _pnlPestañaFinanciadores.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaFinanciadores.TabIndex = 0;
        }
        return _pnlPestañaFinanciadores;
      }
    }

    /// <summary>
    /// Pets panel on `pgMascotas`. It has the same defaults as the other client panels.
    /// </summary>
    private pnlPestañaClientes pnlPestañaMascotas
    {
      get
      {
        if (_pnlPestañaMascotas == null)
        {
          _pnlPestañaMascotas = new pnlPestañaClientes();
          this.pgMascotas.Controls.Add(_pnlPestañaMascotas);
          _pnlPestañaMascotas.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaMascotas.icodprincipal = -1;
          _pnlPestañaMascotas.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaMascotas.Name = "pnlPestañaMascotas";
          _pnlPestañaMascotas.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaMascotas.TabIndex = 0;
        }
        return _pnlPestañaMascotas;
      }
    }

    /// <summary>
    /// Four `PersoX` panels go on the free-file pages: 8 on `pgFicheroLibre1`, 9 on
    /// `pgFicheroLibre2`, 10 on `pgFicheroLibre3` and 7 on `pgFicheroLibre`.
    /// </summary>
    private pnlPestañaPersoX pnlPestañaPersoX8
    {
      get
      {
        if (_pnlPestañaPersoX8 == null)
        {
          _pnlPestañaPersoX8 = new pnlPestañaPersoX();
          this.pgFicheroLibre1.Controls.Add(_pnlPestañaPersoX8);
          _pnlPestañaPersoX8.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaPersoX8.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
          _pnlPestañaPersoX8.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaPersoX8.Name = "pnlPestañaPersoX8";
          _pnlPestañaPersoX8.Size = new System.Drawing.Size(958, 223);
          // `TabIndex` is relative to the parent page. Each of these pages holds one panel, so the
          // differing values 0, 1, 2 and 3 do not order these panels against each other.
          _pnlPestañaPersoX8.TabIndex = 0;
        }
        return _pnlPestañaPersoX8;
      }
    }

    /// <summary>
    /// Second free-file panel. Apart from host page, `Name` and `TabIndex`, its setup is identical
    /// to `pnlPestañaPersoX8`.
    /// </summary>
    private pnlPestañaPersoX pnlPestañaPersoX9
    {
      get
      {
        if (_pnlPestañaPersoX9 == null)
        {
          _pnlPestañaPersoX9 = new pnlPestañaPersoX();
          this.pgFicheroLibre2.Controls.Add(_pnlPestañaPersoX9);
          _pnlPestañaPersoX9.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaPersoX9.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
          _pnlPestañaPersoX9.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaPersoX9.Name = "pnlPestañaPersoX9";
          _pnlPestañaPersoX9.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaPersoX9.TabIndex = 1;
        }
        return _pnlPestañaPersoX9;
      }
    }

    /// <summary>
    /// Third free-file panel, on `pgFicheroLibre3`, with `TabIndex` 2.
    /// </summary>
    private pnlPestañaPersoX pnlPestañaPersoX10
    {
      get
      {
        if (_pnlPestañaPersoX10 == null)
        {
          _pnlPestañaPersoX10 = new pnlPestañaPersoX();
          this.pgFicheroLibre3.Controls.Add(_pnlPestañaPersoX10);
          _pnlPestañaPersoX10.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaPersoX10.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
          _pnlPestañaPersoX10.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaPersoX10.Name = "pnlPestañaPersoX10";
          _pnlPestañaPersoX10.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaPersoX10.TabIndex = 2;
        }
        return _pnlPestañaPersoX10;
      }
    }

    /// <summary>
    /// Panel 7 lives on the unnumbered `pgFicheroLibre` page with `TabIndex` 3. Its number in the
    /// name does not follow the page order of 8, 9 and 10.
    /// </summary>
    private pnlPestañaPersoX pnlPestañaPersoX7
    {
      get
      {
        if (_pnlPestañaPersoX7 == null)
        {
          _pnlPestañaPersoX7 = new pnlPestañaPersoX();
          this.pgFicheroLibre.Controls.Add(_pnlPestañaPersoX7);
          _pnlPestañaPersoX7.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaPersoX7.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
          _pnlPestañaPersoX7.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaPersoX7.Name = "pnlPestañaPersoX7";
          _pnlPestañaPersoX7.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaPersoX7.TabIndex = 3;
        }
        return _pnlPestañaPersoX7;
      }
    }

    /// <summary>
    /// Subsidised-training panel on `pgFormacionBonificada`. Like the `OtrosDatos` panels, it
    /// starts with no case file and no case type assigned.
    /// </summary>
    private pnlPestañaFBonificadaExp pnlPestañaFBonificadaExp
    {
      get
      {
        if (_pnlPestañaFBonificadaExp == null)
        {
          _pnlPestañaFBonificadaExp = new pnlPestañaFBonificadaExp();
          this.pgFormacionBonificada.Controls.Add(_pnlPestañaFBonificadaExp);
          _pnlPestañaFBonificadaExp.Dock = System.Windows.Forms.DockStyle.Fill;
          // Left null at creation. The panel holds no case file until the form assigns one after
          // reading this property.
          _pnlPestañaFBonificadaExp.expediente = null;
          _pnlPestañaFBonificadaExp.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaFBonificadaExp.Name = "pnlPestañaFBonificadaExp";
          _pnlPestañaFBonificadaExp.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaFBonificadaExp.TabIndex = 0;
          _pnlPestañaFBonificadaExp.tipoexpediente = null;
        }
        return _pnlPestañaFBonificadaExp;
      }
    }

    /// <summary>
    /// Real-estate general panel on `pgGeneralInmuebles`, with uniform padding of 3.
    /// </summary>
    private pnlPestañaGralInmuebles pnlPestañaGralInmuebles
    {
      get
      {
        if (_pnlPestañaGralInmuebles == null)
        {
          _pnlPestañaGralInmuebles = new pnlPestañaGralInmuebles();
          this.pgGeneralInmuebles.Controls.Add(_pnlPestañaGralInmuebles);
          _pnlPestañaGralInmuebles.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaGralInmuebles.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaGralInmuebles.Name = "pnlPestañaGralInmuebles";
          _pnlPestañaGralInmuebles.Padding = new System.Windows.Forms.Padding(3);
          _pnlPestañaGralInmuebles.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaGralInmuebles.TabIndex = 0;
        }
        return _pnlPestañaGralInmuebles;
      }
    }

    /// <summary>
    /// Workshops panel, referenced by its full namespace on both the property type and the
    /// constructor.
    /// </summary>
    private Comun.Pestañas.Talleres.pnlPestañaTalleres pnlPestañaTalleres
    {
      get
      {
        if (_pnlPestañaTalleres == null)
        {
          _pnlPestañaTalleres = new Comun.Pestañas.Talleres.pnlPestañaTalleres();
          this.pgTalleres.Controls.Add(_pnlPestañaTalleres);
          _pnlPestañaTalleres.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaTalleres.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
          _pnlPestañaTalleres.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaTalleres.Name = "pnlPestañaTalleres";
          // The bottom padding is 0, unlike the uniform padding of 3 used by the other padded
          // panels. The grid therefore reaches the bottom edge of the page.
          _pnlPestañaTalleres.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
          _pnlPestañaTalleres.Size = new System.Drawing.Size(958, 223);
          // `TabIndex` 7 is relative to `pgTalleres` only.
          _pnlPestañaTalleres.TabIndex = 7;
        }
        return _pnlPestañaTalleres;
      }
    }

    /// <summary>
    /// `PersoX` panel hosted on `pgVehiculos`. It differs from the free-file panels only in host
    /// page and `Name`.
    /// </summary>
    private pnlPestañaPersoX pnlPestañaPersoX4
    {
      get
      {
        if (_pnlPestañaPersoX4 == null)
        {
          _pnlPestañaPersoX4 = new pnlPestañaPersoX();
          this.pgVehiculos.Controls.Add(_pnlPestañaPersoX4);
          _pnlPestañaPersoX4.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPestañaPersoX4.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
          _pnlPestañaPersoX4.Location = new System.Drawing.Point(0, 0);
          _pnlPestañaPersoX4.Name = "pnlPestañaPersoX4";
          _pnlPestañaPersoX4.Size = new System.Drawing.Size(958, 223);
          _pnlPestañaPersoX4.TabIndex = 0;
        }
        return _pnlPestañaPersoX4;
      }
    }

    /// <summary>
    /// Two `PersoX` panels, this one and `pnlPromotoras`, are the only panels in this file given a
    /// non-empty `Tag`, and each gets a different value.
    /// </summary>
    private pnlPestañaPersoX pnlInmobiliarias
    {
      get
      {
        if (_pnlInmobiliarias == null)
        {
          _pnlInmobiliarias = new pnlPestañaPersoX();
          this.pgInmobiliarias.Controls.Add(_pnlInmobiliarias);
          _pnlInmobiliarias.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlInmobiliarias.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
          _pnlInmobiliarias.Location = new System.Drawing.Point(0, 0);
          _pnlInmobiliarias.Name = "pnlInmobiliarias";
          _pnlInmobiliarias.Size = new System.Drawing.Size(958, 223);
          _pnlInmobiliarias.TabIndex = 0;
          // The `Tag` value is kept exactly as written. Any change to it alters what the panel
          // instance carries.
          _pnlInmobiliarias.Tag = "52";
        }
        return _pnlInmobiliarias;
      }
    }

    /// <summary>
    /// `PersoX` panel on `pgPromotoras`. It is configured like `pnlInmobiliarias` except for the
    /// host page, `Name` and `Tag`.
    /// </summary>
    private pnlPestañaPersoX pnlPromotoras
    {
      get
      {
        if (_pnlPromotoras == null)
        {
          _pnlPromotoras = new pnlPestañaPersoX();
          this.pgPromotoras.Controls.Add(_pnlPromotoras);
          _pnlPromotoras.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlPromotoras.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
          _pnlPromotoras.Location = new System.Drawing.Point(0, 0);
          _pnlPromotoras.Name = "pnlPromotoras";
          _pnlPromotoras.Size = new System.Drawing.Size(958, 223);
          _pnlPromotoras.TabIndex = 0;
          _pnlPromotoras.Tag = "54";
        }
        return _pnlPromotoras;
      }
    }

    /// <summary>
    /// Mail panel hosted on `tabCorreos`. It starts smaller (784x294) than most panels here,
    /// although docking resizes it to the page anyway.
    /// </summary>
    private pnlPestañaCorreos pnlPestanaCorreos
    {
      get
      {
        if (_pnlPestanaCorreos == null)
        {
          _pnlPestanaCorreos = new pnlPestañaCorreos();
          this.tabCorreos.Controls.Add(_pnlPestanaCorreos);
          _pnlPestanaCorreos.Dock = DockStyle.Fill;
          _pnlPestanaCorreos.Location = new System.Drawing.Point(0, 0);
          // The control `Name` is spelled with ñ while the property is spelled with n. Code that
          // finds the control by `Name` must use this spelling.
          _pnlPestanaCorreos.Name = "pnlPestañaCorreos";
          _pnlPestanaCorreos.Padding = new System.Windows.Forms.Padding(3);
          _pnlPestanaCorreos.Size = new System.Drawing.Size(784, 294);
          _pnlPestanaCorreos.TabIndex = 0;          
        }
        return _pnlPestanaCorreos;
      }
    }

    /// <summary>
    /// Economic-summary panel from the client-side tab namespace, placed on `tabResumenEconomico`.
    /// </summary>
    private Comun.Clientes.Pestañas.pnlPestañaResumenEconomico pnlResumenEconomico
    {
      get
      {
        if (_pnlResumenEconomico == null)
        {
          _pnlResumenEconomico = new Comun.Clientes.Pestañas.pnlPestañaResumenEconomico();
          tabResumenEconomico.Controls.Add(_pnlResumenEconomico);
          _pnlResumenEconomico.Dock = DockStyle.Fill;
          _pnlResumenEconomico.Location = new System.Drawing.Point(0, 0);
          _pnlResumenEconomico.Name = "pnlResumenEconomico";
          _pnlResumenEconomico.Padding = new System.Windows.Forms.Padding(3);
          // It starts at 967x257, the same size the recoveries panel uses. `TabIndex` 50 only
          // orders focus within `tabResumenEconomico`.
          _pnlResumenEconomico.Size = new System.Drawing.Size(967, 257);
          _pnlResumenEconomico.TabIndex = 50;
        }
        return _pnlResumenEconomico;
      }
    }

    /// <summary>
    /// Opportunities panel used for recoveries on `tabRecobrosOpor`. Its behaviour flags are all
    /// fixed here at creation.
    /// </summary>
    private pnlPestañaOportunidades pnlPestanaRecobros
    {
      get
      {
        if (_pnlPestanaRecobros == null)
        {
          _pnlPestanaRecobros = new pnlPestañaOportunidades();
          tabRecobrosOpor.Controls.Add(_pnlPestanaRecobros);
          _pnlPestanaRecobros.Dock = DockStyle.Fill;
          _pnlPestanaRecobros.Location = new System.Drawing.Point(0, 0);
          _pnlPestanaRecobros.Name = "pnlPestanaRecobros";
          _pnlPestanaRecobros.Size = new System.Drawing.Size(967, 257);
          _pnlPestanaRecobros.TabIndex = 0;
          // The opportunity type is fixed to `Recobros` before the panel is returned, so it is
          // already set by the time any caller reads the property.
          _pnlPestanaRecobros.tipoOportunidad = ServicioOportunidades.TipoOportunidad.Recobros;
          // Of the action buttons, only "add" is enabled. Duplicate, invoice and transfer are
          // hidden, filtering goes through a button, and the history panel is off.
          _pnlPestanaRecobros.MostrarFiltros = pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
          _pnlPestanaRecobros.MostrarBotonAltas = true;
          _pnlPestanaRecobros.MostrarBotonDuplicar = false;
          _pnlPestanaRecobros.MostrarBotonFacturar = false;
          _pnlPestanaRecobros.MostrarBotonTraspasar = false;
          // With `RecargarSiempre` false, reload behaviour is left to the panel's own logic rather
          // than forced on every load.
          _pnlPestanaRecobros.RecargarSiempre = false;
          _pnlPestanaRecobros.MostrarPanelHistorialOportunidad = false;
          _pnlPestanaRecobros.MsgBoxBajaConCheck = true;
          _pnlPestanaRecobros.elementoEliminar = "Recobro";
        }
        return _pnlPestanaRecobros;
      }
    }

    /// <summary>
    /// Other-parties panel on `tabOtrosIntervinientes`.
    /// </summary>
    private pnlPestanaOtrosIntervinientes pnlOtrosIntervinientes
    {
      get
      {
        if (_pnlOtrosIntervinientes == null)
        {
          _pnlOtrosIntervinientes = new pnlPestanaOtrosIntervinientes();
          this.tabOtrosIntervinientes.Controls.Add(_pnlOtrosIntervinientes);
          _pnlOtrosIntervinientes.Dock = System.Windows.Forms.DockStyle.Fill;
          _pnlOtrosIntervinientes.Location = new System.Drawing.Point(0, 0);
          _pnlOtrosIntervinientes.Name = "pnlOtrosIntervinientes";
          _pnlOtrosIntervinientes.Size = new System.Drawing.Size(958, 223);
          _pnlOtrosIntervinientes.TabIndex = 0;
          // The relation type is set to `Expediente`, tying the panel's parties to the case-file
          // relation rather than another owner kind.
          _pnlOtrosIntervinientes.TipoRelacion = Modelo.Servicios.ServicioIntervinientes.ServicioIntervinientes.RelacionInterviniente.Expediente;
        }        
        return _pnlOtrosIntervinientes;
      }
    }

    /// <summary>
    /// Re-reads the instance from the context on every access. The cast to `ContextoCom` throws
    /// `InvalidCastException` if `contexto` is any other runtime type.
    /// </summary>
    private string instancia
    {
      get
      {
        return ((ContextoCom)contexto).instancia;
      }
    }

    /// <summary>
    /// Not cached: each read goes through `contexto`, so a change there shows up on the next read.
    /// </summary>
    private int numEmpresa
    {
      get
      {
        return contexto.numEmpresa;
      }
    }

    /// <summary>
    /// Operator taken from the context on every read, with no local copy.
    /// </summary>
    private Modelo.Entidades.Operador operador
    {
      get
      {
        return this.contexto.operador;
      }
    }

    /// <summary>
    /// Per-company configuration, read through `contexto` each time.
    /// </summary>
    private Modelo.Entidades.config configuracion
    {
      get
      {
        return this.contexto.configuracion;
      }
    }

    /// <summary>
    /// General configuration. Like `instancia`, it needs `contexto` to be a `ContextoCom`.
    /// </summary>
    private Modelo.Entidades.configgenerales configgen
    {
      get
      {
        return ((ContextoCom)contexto).confGeneral;
      }
    }

    /// <summary>
    /// Only this class can set this flag. Other code can read it to see whether the record
    /// configuration was changed while the form was open.
    /// </summary>
    public bool ConfigFichaCambiada { get; private set; }

    /// <summary>
    /// Lazily loaded case file, identified by `instancia`, `numEmpresa`, `inumexp` and `iyear`. The
    /// first read queries `ServicioExpedientes` and stores the result.
    /// </summary>
    private Modelo.Entidades.expedien expediente
    {
      get
      {
        // If the lookup returns null, the field stays null and the next read queries again. A
        // found record is reused and never refreshed by this getter.
        if (_expediente == null)
          _expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);

        return _expediente;
      }
    }

    /// <summary>
    /// Not cached: every read resolves the type through `contexto.TipoExp` from
    /// `expediente.itipoexp`. Reading it loads the case file if that has not happened yet, and it
    /// depends on that lookup returning a record.
    /// </summary>
    private Modelo.Entidades.tipoexp tipoexpediente
    {
      get
      {
        return contexto.TipoExp(expediente.itipoexp);
      }
    }
    #endregion
    /// <summary>
    /// Nullable, so callers can tell "not set" apart from any real value. This part of the form
    /// never assigns it.
    /// </summary>
    public DateTime? FechaSeg { get; set; }
    public int? LineaSeg { get; set; }    
    /// <summary>
    /// Raised through the `ExpedienteGuardadoHandler` delegate. Subscribers are held by this form
    /// instance for as long as they stay attached.
    /// </summary>
    public event ExpedienteGuardadoHandler ExpedienteGuardado;
    /// <summary>
    /// Publicly settable flag that this part of the form does not read.
    /// </summary>
    public bool CreacionEnBloque { get; set; }

    public event TipoExpCambiadoHandler TipoExpCambiado;

    public event CliPrincipalCambiadoHandler CliPrincipalCambiado;

    public event TareaEliminadaHandler TareaEliminada;
  }
}
