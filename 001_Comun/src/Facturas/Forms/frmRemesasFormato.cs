/*
 * Shows a dialog for one remittance where the user picks a SEPA scheme, the presenter and creditor
 * suffixes, how the collection date is chosen and a financed flag, then builds a SEPA direct-debit
 * document and writes it as XML to a file the user picks. The constructor loads the bank record,
 * attaches the combo handlers and fills the controls, in that order, because the suffix boxes are
 * prefilled from the bank. On Aceptar, GenerarArchivoRemesa validates the suffixes and sets
 * _nombrearchivo, which CrearFicheroSepaXML then reads for the message id. CrearFicheroSepaXML
 * builds the group header and calls GenerarBloquePmtInf for the payment blocks.
 * GenerarBloquePmtInf makes one block per group of non-aggregated lines and one per group of
 * aggregate records, and fills their transactions through GenerarDrctDbtArray or
 * GenerarDrctDbtArrayAgrupadas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo.Servicios.ServicioRemesas;
using Modelo.Entidades;
using System.IO;
using Comun.Auxiliar;
using Modelo.Lexnet.AccesoServicios;
using Modelo.Servicios.ServicioCobros;

namespace Comun.Facturas.Forms
{
    /// <summary>
    /// Modal dialog whose state comes from the second constructor: the bank, the remittance and the
    /// grouping flag are read while the document is built, not only when the dialog opens.
    /// </summary>
    public class frmRemesasFormato : Controles.IxraLix.LorreVik
    {
        #region Variables

        /// <summary>
        /// Bank record loaded from the id given to the constructor; it supplies the default SEPA
        /// suffixes and the creditor-agent BIC of every payment block.
        /// </summary>
        private bancos _banco;
        private string _comentario;
        /// <summary>
        /// Remittance header: its idremesa selects the lines to export, importe becomes the group
        /// control sum, and empresa and IBAN identify the creditor.
        /// </summary>
        private remesas _remesas;
        /// <summary>
        /// When true, the header transaction count treats each group of aggregated lines as one
        /// transaction instead of counting every line.
        /// </summary>
        private bool _remesasAgrupadas;
        /// <summary>
        /// Set by GenerarArchivoRemesa before the document is built; it is both the suggested save
        /// name and the source of the message id.
        /// </summary>
        private string _nombrearchivo;

        #endregion

        #region Controles

        private System.Windows.Forms.Panel panel1;
        private Controles.MNCampo mnCmbFormatoFichero;
        private System.Windows.Forms.Label label1;
        private Controles.MNCampo mnFechaCobroAplazado;
        private Controles.MNCampo mnCmbFechaCobro;
        private Controles.MNCampo mnTxtSepaAcre;
        private Controles.MNCampo mnTxtSepaPres;
        private Controles.MNCampo mnCmbEsqSepa;
        private System.Windows.Forms.Panel panel2;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.MNCampo mnChkFinanciado;
        /// <summary>
        /// Holds designer components so that Dispose can release them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructores y destructores

        /// <summary>
        /// Builds only the layout. The bank is not loaded and the combos are not filled, so a
        /// dialog opened this way has no data to generate from.
        /// </summary>
        public frmRemesasFormato()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The bank lookup must come before CargarCombosYCheckbox, which copies _banco.sepaacr and
        /// _banco.sepapre into the suffix boxes. Handlers are attached before the combos are bound,
        /// so any SelectedValueChanged raised while binding already runs them.
        /// </summary>
        public frmRemesasFormato(int idBanco, string comentario, remesas remesas, bool remesasAgrupadas)
        {
            InitializeComponent();

            Modelo.Servicios.ServicioBancos.ServicioBancos retorno = new Modelo.Servicios.ServicioBancos.ServicioBancos();

            _banco = retorno.buscarBancos(AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, idBanco);

            CargarEventos();

            CargarCombosYCheckbox();

            _comentario = comentario;

            _remesas = remesas;

            _remesasAgrupadas = remesasAgrupadas;
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from a finalizer,
        /// then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Links the two combos to their handlers. Together these keep the financed check box, the
        /// collection-date combo and the date picker enabled or disabled consistently.
        /// </summary>
        private void CargarEventos()
        {
            ((ComboBox)this.mnCmbFormatoFichero.CampoCombo).SelectedValueChanged += new EventHandler(FormatoFicheroChange);
            ((ComboBox)this.mnCmbFechaCobro.CampoCombo).SelectedValueChanged += new EventHandler(FechaCobroChange);
        }

        /// <summary>
        /// Value 0 is XML, the only format listed. It resets financed to unchecked, forces the
        /// collection-date combo back to its first option and enables both. Any other value would
        /// lock both controls at whatever they hold.
        /// </summary>
        private void FormatoFicheroChange(object sender, EventArgs e)
        {
            if (Convert.ToInt32(((ComboBox)this.mnCmbFormatoFichero.CampoCombo).SelectedValue) == 0)
            {
                this.mnChkFinanciado.CampoCheck.Checked = false;
                this.mnChkFinanciado.Enabled = true;
                ((ComboBox)this.mnCmbFechaCobro.CampoCombo).SelectedValue = 0;
                ((ComboBox)this.mnCmbFechaCobro.CampoCombo).Enabled = true;
            }
            else
            {
                this.mnChkFinanciado.Enabled = false;
                ((ComboBox)this.mnCmbFechaCobro.CampoCombo).Enabled = false;
            }
        }

        /// <summary>
        /// The enabled state set here is also data: GenerarArchivoRemesa passes
        /// !mnFechaCobroAplazado.Enabled as the flag that makes each payment block use receipt due
        /// dates instead of the picked date.
        /// </summary>
        private void FechaCobroChange(object sender, EventArgs e)
        {
            if (Convert.ToInt32(((ComboBox)this.mnCmbFechaCobro.CampoCombo).SelectedValue) == 0)
            {
                // Option 0, "Fecha Cobro Aplazado": the user types one collection date that is
                // used for every block.
                this.mnFechaCobroAplazado.Enabled = true;
            }
            else
            {
                // Option 1, "Fecha Vencimiento Recibo": the picker is ignored and each block takes
                // the due date of its lines.
                this.mnFechaCobroAplazado.Enabled = false;
            }
        }

        /// <summary>
        /// Each combo is bound to a Dictionary through a BindingSource with DisplayMember "Key" and
        /// ValueMember "Value", so the user sees the text and SelectedValue returns the int.
        /// </summary>
        private void CargarCombosYCheckbox()
        {
            Dictionary<string, int> lformatosfichero = new Dictionary<string, int>() { { "XML", 0 } };
            ((ComboBox)this.mnCmbFormatoFichero.CampoCombo).ValueMember = "Value";
            ((ComboBox)this.mnCmbFormatoFichero.CampoCombo).DisplayMember = "Key";
            ((ComboBox)this.mnCmbFormatoFichero.CampoCombo).DataSource = new BindingSource(lformatosfichero, null);
            ((ComboBox)this.mnCmbFormatoFichero.CampoCombo).SelectedValue = 0;


            // Values 0, 1 and 2 must stay aligned with the cases of the switch in
            // GenerarArchivoRemesa, which turn them into the codes "19143", "19154" and "19445".
            Dictionary<string, int> lesquemassepa = new Dictionary<string, int>() { { "Básico (core)(Q19-14)", 0 }, { "COR1 (Q19-14)", 1 }, { "B2B (Q19-44)", 2 } };
            ((ComboBox)this.mnCmbEsqSepa.CampoCombo).ValueMember = "Value";
            ((ComboBox)this.mnCmbEsqSepa.CampoCombo).DisplayMember = "Key";
            ((ComboBox)this.mnCmbEsqSepa.CampoCombo).DataSource = new BindingSource(lesquemassepa, null);

            // The order matters: value 0 enables the date picker and value 1 disables it, through
            // FechaCobroChange.
            Dictionary<string, int> lfechascobro = new Dictionary<string, int>() { { "Fecha Cobro Aplazado", 0 }, { "Fecha Vencimiento Recibo", 1 } };
            ((ComboBox)this.mnCmbFechaCobro.CampoCombo).ValueMember = "Value";
            ((ComboBox)this.mnCmbFechaCobro.CampoCombo).DisplayMember = "Key";
            ((ComboBox)this.mnCmbFechaCobro.CampoCombo).DataSource = new BindingSource(lfechascobro, null);

            // Sets the check box caption and look at runtime, because the designer leaves its
            // label empty.
            this.mnChkFinanciado.CampoCheck.Text = "Financiado";
            this.mnChkFinanciado.CampoCheck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mnChkFinanciado.CampoCheck.ForeColor = System.Drawing.Color.Gray;
            this.mnChkFinanciado.CampoCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);

            ((DevExpress.XtraEditors.DateEdit)this.mnFechaCobroAplazado.CampoFecha).DateTime = DateTime.Today;

            // Prefills the suffixes from the bank; the user can edit them before generating.
            this.mnTxtSepaAcre.CampoTexto.Text = _banco.sepaacr;
            this.mnTxtSepaPres.CampoTexto.Text = _banco.sepapre;


        }

        /// <summary>
        /// Closes only when generation reports success. GenerarArchivoRemesa also returns true when
        /// the user cancels the save dialog, so the form then closes without writing a file.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (GenerarArchivoRemesa())
                this.Close();
        }

        /// <summary>
        /// Returns false, and keeps the dialog open, only when the suffix check fails. Otherwise it
        /// builds the XML text, offers to save it and returns true.
        /// </summary>
        private bool GenerarArchivoRemesa()
        {
            if (!ComprobarDatosFormulario())
            {
                MessageBoxHelper.ShowInfo("No se pueden dejar las casillas de los sufijos en blanco.");
                return false;
            }
            else
            {
                Random random = new Random();
                // The name is 32 characters: "PRE" (3), the timestamp (14, with hh giving the
                // 12-hour clock hour), "00" (2), a 7-digit random number from 1000000 to 9999998
                // and a 6-digit one from 100000 to 999998. CrearFicheroSepaXML relies on it having
                // at least 31 characters when financed is checked.
                _nombrearchivo = "PRE" + DateTime.Now.ToString("yyyyMMddhhmmss") + "00" + Convert.ToString(random.Next(1000000, 9999999)) + Convert.ToString(random.Next(100000, 999999));

                string lSepaGenerado = "";

                // All three cases build the same structure and differ only in the code passed on,
                // which CrearFicheroSepaXML and GenerarBloquePmtInf turn into CORE, COR1 or B2B.
                // The last argument is true when the picker is disabled, that is, when receipt due
                // dates were chosen.
                switch (Convert.ToInt32(((ComboBox)this.mnCmbEsqSepa.CampoCombo).SelectedValue))
                {
                    case 0:
                        DocumentSepa lsepaCore = CrearFicheroSepaXML(this.mnTxtSepaPres.CampoTexto.Text,
                            this.mnTxtSepaAcre.CampoTexto.Text, "19143", ((DevExpress.XtraEditors.DateEdit)this.mnFechaCobroAplazado.CampoFecha).DateTime, this.mnChkFinanciado.CampoCheck.Checked, !this.mnFechaCobroAplazado.Enabled);
                        // Serialises the document with "Document" as the root element; the XML
                        // text is produced before the user is asked where to save it.
                        lSepaGenerado = Funciones.generaXML<DocumentSepa>(lsepaCore, "Document", false, false, true);
                        break;

                    case 1:
                        DocumentSepa lsepaCOR1 = CrearFicheroSepaXML(this.mnTxtSepaPres.CampoTexto.Text,
                            this.mnTxtSepaAcre.CampoTexto.Text, "19154", ((DevExpress.XtraEditors.DateEdit)this.mnFechaCobroAplazado.CampoFecha).DateTime, this.mnChkFinanciado.CampoCheck.Checked, !this.mnFechaCobroAplazado.Enabled);
                        lSepaGenerado = Funciones.generaXML<DocumentSepa>(lsepaCOR1, "Document", false, false, true);
                        break;

                    case 2:
                        DocumentSepa lsepaB2B = CrearFicheroSepaXML(this.mnTxtSepaPres.CampoTexto.Text,
                            this.mnTxtSepaAcre.CampoTexto.Text, "19445", ((DevExpress.XtraEditors.DateEdit)this.mnFechaCobroAplazado.CampoFecha).DateTime, this.mnChkFinanciado.CampoCheck.Checked, !this.mnFechaCobroAplazado.Enabled);
                        lSepaGenerado = Funciones.generaXML<DocumentSepa>(lsepaB2B, "Document", false, false, true);
                        break;
                }

                // Suggests the generated name and shows only .XML files; nothing is written unless
                // the user confirms.
                using (SaveFileDialog save = new SaveFileDialog() { FileName = _nombrearchivo, Filter = "Ficheros XML|*.XML" })
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        // StreamWriter with only a path writes UTF-8 and replaces any existing
                        // file of that name.
                        using (StreamWriter sw = new StreamWriter(save.FileName))
                        {
                            sw.Write(lSepaGenerado);
                            sw.Close();
                        }
                    }

                return true;
            }
        }

        /// <summary>
        /// Both suffixes must be non-empty and at least 3 characters long, so "AB" in either box
        /// fails. Nothing else about their content is checked.
        /// </summary>
        private bool ComprobarDatosFormulario()
        {
            if (string.IsNullOrEmpty(mnTxtSepaAcre.CampoTexto.Text) || mnTxtSepaAcre.CampoTexto.Text.Length < 3 || string.IsNullOrEmpty(mnTxtSepaPres.CampoTexto.Text) || mnTxtSepaPres.CampoTexto.Text.Length < 3)
                return false;

            return true;
        }


        /// <summary>
        /// Builds the whole document: the group header comes from the remittance totals and lines,
        /// then the payment blocks come from GenerarBloquePmtInf. It must run after _nombrearchivo
        /// is set.
        /// </summary>
        private DocumentSepa CrearFicheroSepaXML(string sidpresentador, string sidacreedor, string svcCuaderno, DateTime fechaVencAplazado, bool bfinanciado, bool bvtoderecibo)
        {
            string lnombrefichero = _nombrearchivo;

            DocumentSepa lsepa = new DocumentSepa();

            CustomerDirectDebitInitiationV02 lcustdirdebinitv02 = new CustomerDirectDebitInitiationV02();

            GroupHeader39 lgruphead = new GroupHeader39();
            // Financed: "FSDD" plus the first 31 characters of the 32-character name gives exactly
            // 35. Not financed: the name is capped at 35, so the usual 32-character name is kept
            // whole.
            if (bfinanciado)
                lgruphead.MsgId = "FSDD" + lnombrefichero.Substring(0, 31);
            else
            {
                if (lnombrefichero.Length > 35)
                    lgruphead.MsgId = lnombrefichero.Substring(0, 35);
                else
                    lgruphead.MsgId = lnombrefichero;
            }
            DateTime lahora = DateTime.Now;
            // Rebuilds the current time without its fractional seconds, so the creation timestamp
            // is written to whole seconds.
            lgruphead.CreDtTm = new DateTime(lahora.Year, lahora.Month, lahora.Day, lahora.Hour, lahora.Minute, lahora.Second);

            ServicioRemesas lservRemesas = new ServicioRemesas();
            List<linereme> listlineasremesa;
            List<List<linereme>> lagrlineas = new List<List<linereme>>();

            // The same lines are fetched again in GenerarBloquePmtInf. Here they only feed the
            // transaction count.
            listlineasremesa = lservRemesas.buscarLineremesDeRemesa(AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, _remesas.idremesa);

            // These groups are used only by the aggregated count below. The payment blocks are
            // regrouped separately in GenerarBloquePmtInf.
            if (_remesasAgrupadas)
                if (bvtoderecibo)
                    lagrlineas = listlineasremesa.GroupBy(l => new { l.tadeudo, l.fechaven, l.idAgrLineReme }).Select(grp => grp.ToList()).ToList();
                else
                    lagrlineas = listlineasremesa.GroupBy(l => new { l.tadeudo, l.idAgrLineReme }).Select(grp => grp.ToList()).ToList();
            else
                if (bvtoderecibo)
                lagrlineas = listlineasremesa.GroupBy(l => new { l.tadeudo, l.fechaven }).Select(grp => grp.ToList()).ToList();
            else
                lagrlineas = listlineasremesa.GroupBy(l => l.tadeudo).Select(grp => grp.ToList()).ToList();

            // When grouped, the header counts each line outside an aggregate plus one per group of
            // aggregated lines. The groups are keyed by debit type and aggregate id, plus fechaven
            // when receipt due dates are used. Otherwise it counts every line of the remittance.
            if (_remesasAgrupadas)
                lgruphead.NbOfTxs = (listlineasremesa.Count(l => l.idAgrLineReme == null) + lagrlineas.Count(g => g[0].idAgrLineReme != null)).ToString("000000000000000");
            else
                lgruphead.NbOfTxs = listlineasremesa.Count.ToString("000000000000000");
            // The flag makes the serializer emit CtrlSum, which otherwise would be left out.
            lgruphead.CtrlSumSpecified = true;
            // Pads to 16 integer digits and 2 decimals, so 1234.5 becomes "0000000000001234.50".
            // Replace turns a comma decimal separator, as under a Spanish culture, into the period
            // the XML needs.
            lgruphead.CtrlSum = Convert.ToDouble(_remesas.importe).ToString("0000000000000000.00").Replace(",", ".");

            PartyIdentification32 lpartyident = new PartyIdentification32();
            lpartyident.Nm = _remesas.empresa;
            Party6Choice lpartysign = new Party6Choice();
            // EsPersonaFisica returns false for every input, so the initiating party is always
            // described as an organisation whose identifier is the presenter suffix.
            if (!EsPersonaFisica(_remesas.nifempresa))
            {
                OrganisationIdentification4 lorgaident = new OrganisationIdentification4();
                GenericOrganisationIdentification1 lgentORG = new GenericOrganisationIdentification1();
                lgentORG.Id = sidpresentador;
                lgentORG.SchmeNm = new OrganisationIdentificationSchemeName1Choice();
                // Same code-to-scheme mapping as the local instrument in each payment block:
                // "19445" gives B2B, "19154" gives COR1, and anything else gives CORE.
                if (svcCuaderno == "19445")
                    lgentORG.SchmeNm.Item = "B2B";
                else if (svcCuaderno == "19154")
                    lgentORG.SchmeNm.Item = "COR1";
                else
                    lgentORG.SchmeNm.Item = "CORE";
                // The scheme name is sent as a code (Cd) rather than as free text.
                ItemChoiceType ict = ItemChoiceType.Cd;
                ict = ItemChoiceType.Cd;
                lgentORG.SchmeNm.ItemElementName = ict;
                lorgaident.Othr = new GenericOrganisationIdentification1[] { lgentORG };

                lpartysign.Item = lorgaident;
            }
            else
            {
                PersonIdentification5 lpers = new PersonIdentification5();
            }
            lpartyident.Id = lpartysign;

            lgruphead.InitgPty = lpartyident;

            lcustdirdebinitv02.GrpHdr = lgruphead;


            // Both suffixes and the code chosen in the dialog are handed on, so the header and the
            // blocks describe the same scheme.
            PaymentInstructionInformation4[] lpmtinf = GenerarBloquePmtInf(bvtoderecibo, fechaVencAplazado, svcCuaderno, sidacreedor, sidpresentador);

            lcustdirdebinitv02.PmtInf = lpmtinf;

            lsepa.CstmrDrctDbtInitn = lcustdirdebinitv02;

            return lsepa;
        }

        /// <summary>
        /// Runs two passes over one array. First come blocks for lines without an aggregate,
        /// grouped by debit type, then blocks for aggregate records grouped the same way. When
        /// bvtoderecibo is true, the due date is also part of the group key in both passes.
        /// </summary>
        private PaymentInstructionInformation4[] GenerarBloquePmtInf(bool bvtoderecibo, DateTime fechaVencAplazado, string svcCuaderno, string sidacreedor, string sidpresentador)
        {
            ServicioRemesas lservRemesas = new ServicioRemesas();
            List<linereme> listalinRemediv = new List<linereme>();
            // Only lines whose idAgrLineReme is null are individual transactions; lines that
            // belong to an aggregate are paid through their AgrLinereme record in the second pass.
            listalinRemediv = lservRemesas.buscarLineremesDeRemesa(AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, _remesas.idremesa).Where(lr => lr.idAgrLineReme == null).ToList();

            List<Modelo.Entidades.AgrLinereme> listaAgrlinRem = new List<AgrLinereme>();
            listaAgrlinRem = lservRemesas.buscarAgrLineremePorIdRemesa(AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, _remesas.idremesa);

            List<List<linereme>> lagrlinerem = new List<List<linereme>>();

            List<List<AgrLinereme>> lvagrlin = new List<List<AgrLinereme>>();

            int tamarrPmtInf = 0;
            // A null result from either query counts as zero, so the array can be sized even when
            // one of the lists is missing.
            tamarrPmtInf = (listalinRemediv == null ? 0 : listalinRemediv.Count) + (listaAgrlinRem == null ? 0 : listaAgrlinRem.Count);

            PaymentInstructionInformation4[] lPmtInf = new PaymentInstructionInformation4[tamarrPmtInf];

            // The index is shared by both loops, so aggregate blocks are stored after all the
            // individual-line blocks.
            int arrindex = 0;


            if (listalinRemediv != null)
            {
                // Example: three RCUR lines and one FRST line give two blocks. With bvtoderecibo,
                // RCUR lines with two different due dates would give two RCUR blocks.
                if (bvtoderecibo)
                    lagrlinerem = listalinRemediv.GroupBy(l => new { l.tadeudo, l.fechaven }).Select(grp => grp.ToList()).ToList();
                else
                    lagrlinerem = listalinRemediv.GroupBy(l => l.tadeudo).Select(grp => grp.ToList()).ToList();

                foreach (List<Modelo.Entidades.linereme> elem in lagrlinerem)
                {
                    PaymentInstructionInformation4 lpmtinfinf = new PaymentInstructionInformation4();

                    string spmtinfid = "";
                    // The id is the block date as yyyyMMdd, then "id=", the remittance id and the
                    // debit type. For remittance 57 and RCUR it ends in "id=57RCUR".
                    if (bvtoderecibo)
                        spmtinfid = elem[0].fechaven.ToString("yyyyMMdd") + "id=" + _remesas.idremesa.ToString() + elem[0].tadeudo;
                    else
                        spmtinfid = fechaVencAplazado.ToString("yyyyMMdd") + "id=" + _remesas.idremesa.ToString() + elem[0].tadeudo;

                    lpmtinfinf.PmtInfId = spmtinfid;
                    lpmtinfinf.PmtMtd = PaymentMethod2Code.DD;
                    // Counts the lines in this block, padded to 15 digits, so 7 becomes
                    // "000000000000007".
                    lpmtinfinf.NbOfTxs = elem.Count.ToString("000000000000000");
                    lpmtinfinf.CtrlSumSpecified = true;
                    // Sum over nullable amounts skips nulls and returns 0 for an all-null group
                    // rather than null, so .Value does not fail. The result uses the same 16.2
                    // padding as the header.
                    lpmtinfinf.CtrlSum = Convert.ToDouble(elem.Sum(lr => lr.importe).Value).ToString("0000000000000000.00").Replace(",", ".");

                    PaymentTypeInformation20 lPmtTypeInfo = new PaymentTypeInformation20();

                    // Every block declares the SEPA service level, whatever scheme is chosen.
                    ServiceLevel8Choice lservlvlchoice = new ServiceLevel8Choice();
                    lservlvlchoice.ItemElementName = ItemChoiceType4.Cd;
                    lservlvlchoice.Item = "SEPA";
                    lPmtTypeInfo.SvcLvl = lservlvlchoice;

                    LocalInstrument2Choice llclinstchoice = new LocalInstrument2Choice();
                    llclinstchoice.ItemElementName = ItemChoiceType5.Cd;
                    if (svcCuaderno == "19445")
                        llclinstchoice.Item = "B2B";
                    else if (svcCuaderno == "19154")
                        llclinstchoice.Item = "COR1";
                    else
                        llclinstchoice.Item = "CORE";
                    lPmtTypeInfo.LclInstrm = llclinstchoice;

                    // The initial FRST is always overwritten below. Any debit type other than the
                    // four listed is sent as OOFF.
                    SequenceType1Code lseqrecurChoice = SequenceType1Code.FRST;
                    switch (elem[0].tadeudo)
                    {
                        case "OOFF":
                            lseqrecurChoice = SequenceType1Code.OOFF;
                            break;
                        case "RCUR":
                            lseqrecurChoice = SequenceType1Code.RCUR;
                            break;
                        case "FRST":
                            lseqrecurChoice = SequenceType1Code.FRST;
                            break;
                        case "FNAL":
                            lseqrecurChoice = SequenceType1Code.FNAL;
                            break;
                        default:
                            lseqrecurChoice = SequenceType1Code.OOFF;
                            break;
                    }
                    lPmtTypeInfo.SeqTpSpecified = true;
                    lPmtTypeInfo.SeqTp = lseqrecurChoice;

                    lpmtinfinf.PmtTpInf = lPmtTypeInfo;

                    // With receipt due dates, the block takes the due date of its first line; the
                    // grouping key ensures all its lines share it.
                    if (bvtoderecibo)
                        lpmtinfinf.ReqdColltnDt = elem[0].fechaven;
                    else
                        lpmtinfinf.ReqdColltnDt = fechaVencAplazado;
                    // Creditor name and IBAN come from the remittance header and are identical in
                    // every block.
                    PartyIdentification32 lpartyid = new PartyIdentification32();
                    lpartyid.Nm = _remesas.empresa;
                    lpmtinfinf.Cdtr = lpartyid;

                    CashAccount16 ladacuIBAN = new CashAccount16();
                    AccountIdentification4Choice lcachaccch = new AccountIdentification4Choice();
                    lcachaccch.Item = _remesas.IBAN;
                    ladacuIBAN.Id = lcachaccch;

                    lpmtinfinf.CdtrAcct = ladacuIBAN;

                    BranchAndFinancialInstitutionIdentification4 lbanafininsid = new BranchAndFinancialInstitutionIdentification4();
                    FinancialInstitutionIdentification7 lfininstid = new FinancialInstitutionIdentification7();
                    // Spaces are removed and letters upper-cased. With ?., a null BicSwift leaves
                    // the BIC null instead of throwing.
                    lfininstid.BIC = _banco.BicSwift?.Replace(" ", "").ToUpper();
                    lbanafininsid.FinInstnId = lfininstid;

                    lpmtinfinf.CdtrAgt = lbanafininsid;

                    // The DEBT default is replaced at once, so every block is written with SLEV.
                    ChargeBearerType1Code lchgbeareChoice = ChargeBearerType1Code.DEBT;
                    lchgbeareChoice = ChargeBearerType1Code.SLEV;
                    lpmtinfinf.ChrgBrSpecified = true;
                    lpmtinfinf.ChrgBr = lchgbeareChoice;

                    // The creditor scheme id carries the creditor suffix under the proprietary
                    // scheme name "SEPA".
                    PartyIdentification32 lpartyid2 = new PartyIdentification32();
                    Party6Choice lpartysignchoice = new Party6Choice();
                    PersonIdentification5 lpers = new PersonIdentification5();
                    GenericPersonIdentification1 lgentpers = new GenericPersonIdentification1();
                    lgentpers.Id = sidacreedor;
                    PersonIdentificationSchemeName1Choice lpersschemename = new PersonIdentificationSchemeName1Choice();
                    ItemChoiceType1 ictyp = ItemChoiceType1.Cd;
                    ictyp = ItemChoiceType1.Prtry;
                    lpersschemename.ItemElementName = ictyp;
                    lpersschemename.Item = "SEPA";
                    lgentpers.SchmeNm = lpersschemename;
                    lpers.Othr = new GenericPersonIdentification1[] { lgentpers };
                    lpartysignchoice.Item = lpers;
                    lpartyid2.Id = lpartysignchoice;

                    lpmtinfinf.CdtrSchmeId = lpartyid2;

                    // The block is stored before its transactions are attached. Because it is the
                    // same object, the assignment a few lines later is still seen through the
                    // array.
                    lPmtInf[arrindex] = lpmtinfinf;

                    arrindex++;

                    // Each line of the block becomes one transaction, so the array is sized to the
                    // group.
                    DirectDebitTransactionInformation9[] ldrctarr = new DirectDebitTransactionInformation9[elem.Count];
                    GenerarDrctDbtArray(ref ldrctarr, elem.Where(lr => lr.idAgrLineReme == null).ToList());

                    lpmtinfinf.DrctDbtTxInf = ldrctarr;
                }
            }

            // Aggregate records carry their own tadeudo and fechaven, so they are grouped on the
            // same keys as individual lines.
            if (listaAgrlinRem != null)
            {
                if (bvtoderecibo)
                    lvagrlin = listaAgrlinRem.GroupBy(l => new { l.tadeudo, l.fechaven }).Select(grp => grp.ToList()).ToList();
                else
                    lvagrlin = listaAgrlinRem.GroupBy(l => l.tadeudo).Select(grp => grp.ToList()).ToList();

                foreach (List<Modelo.Entidades.AgrLinereme> lAgrLin in lvagrlin)
                {
                    PaymentInstructionInformation4 lpmtinfinf = new PaymentInstructionInformation4();

                    string spmtinfid = "";
                    if (bvtoderecibo)
                        spmtinfid = Convert.ToString(lAgrLin[0].fechaven) + "id=" + _remesas.idremesa.ToString() + lAgrLin[0].tadeudo;
                    else
                        spmtinfid = fechaVencAplazado.ToString("yyyyMMdd") + "id=" + _remesas.idremesa.ToString() + lAgrLin[0].tadeudo;

                    lpmtinfinf.PmtInfId = spmtinfid;
                    lpmtinfinf.PmtMtd = PaymentMethod2Code.DD;
                    // Counts aggregate records, since each aggregate is sent as one transaction
                    // even if it covers several lines.
                    lpmtinfinf.NbOfTxs = lAgrLin.Count.ToString("000000000000000");
                    lpmtinfinf.CtrlSumSpecified = true;

                    // The control sum is not stored on the aggregate. It is rebuilt by querying
                    // the lines of each aggregate, one query per record, and adding their amounts.
                    decimal totlin = 0;
                    foreach (AgrLinereme elem in lAgrLin)
                    {
                        List<linereme> teRetto = lservRemesas.buscarLineremesDeRemesaPorIdAgrLinereme(AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, elem.id);
                        totlin += teRetto.Sum(lr => lr.importe).Value;
                    }

                    // totlin is already a decimal, so it is formatted directly in the 16.2 layout
                    // with the comma replaced.
                    lpmtinfinf.CtrlSum = totlin.ToString("0000000000000000.00").Replace(",", ".");

                    PaymentTypeInformation20 lPmtTypeInfo = new PaymentTypeInformation20();

                    ServiceLevel8Choice lservlvlchoice = new ServiceLevel8Choice();
                    lservlvlchoice.ItemElementName = ItemChoiceType4.Cd;
                    lservlvlchoice.Item = "SEPA";
                    lPmtTypeInfo.SvcLvl = lservlvlchoice;

                    LocalInstrument2Choice llclinstchoice = new LocalInstrument2Choice();
                    llclinstchoice.ItemElementName = ItemChoiceType5.Cd;
                    if (svcCuaderno == "19445")
                        llclinstchoice.Item = "B2B";
                    else if (svcCuaderno == "19154")
                        llclinstchoice.Item = "COR1";
                    else
                        llclinstchoice.Item = "CORE";
                    lPmtTypeInfo.LclInstrm = llclinstchoice;

                    SequenceType1Code lseqrecurChoice = SequenceType1Code.FRST;
                    switch (lAgrLin[0].tadeudo)
                    {
                        case "OOFF":
                            lseqrecurChoice = SequenceType1Code.OOFF;
                            break;
                        case "RCUR":
                            lseqrecurChoice = SequenceType1Code.RCUR;
                            break;
                        case "FRST":
                            lseqrecurChoice = SequenceType1Code.FRST;
                            break;
                        case "FNAL":
                            lseqrecurChoice = SequenceType1Code.FNAL;
                            break;
                        default:
                            lseqrecurChoice = SequenceType1Code.OOFF;
                            break;
                    }
                    lPmtTypeInfo.SeqTpSpecified = true;
                    lPmtTypeInfo.SeqTp = lseqrecurChoice;

                    lpmtinfinf.PmtTpInf = lPmtTypeInfo;

                    if (bvtoderecibo)
                        lpmtinfinf.ReqdColltnDt = Convert.ToDateTime(lAgrLin[0].fechaven);
                    else
                        lpmtinfinf.ReqdColltnDt = fechaVencAplazado;
                    PartyIdentification32 lpartyid = new PartyIdentification32();
                    lpartyid.Nm = _remesas.empresa;
                    lpmtinfinf.Cdtr = lpartyid;

                    CashAccount16 ladacuIBAN = new CashAccount16();
                    AccountIdentification4Choice lcachaccch = new AccountIdentification4Choice();
                    lcachaccch.Item = _remesas.IBAN;
                    ladacuIBAN.Id = lcachaccch;

                    lpmtinfinf.CdtrAcct = ladacuIBAN;

                    BranchAndFinancialInstitutionIdentification4 lbanafininsid = new BranchAndFinancialInstitutionIdentification4();
                    FinancialInstitutionIdentification7 lfininstid = new FinancialInstitutionIdentification7();
                    lfininstid.BIC = _banco.BicSwift?.Replace(" ", "").ToUpper();
                    lbanafininsid.FinInstnId = lfininstid;

                    lpmtinfinf.CdtrAgt = lbanafininsid;

                    ChargeBearerType1Code lchgbeareChoice = ChargeBearerType1Code.DEBT;
                    lchgbeareChoice = ChargeBearerType1Code.SLEV;
                    lpmtinfinf.ChrgBrSpecified = true;
                    lpmtinfinf.ChrgBr = lchgbeareChoice;

                    PartyIdentification32 lpartyid2 = new PartyIdentification32();
                    Party6Choice lpartysignchoice = new Party6Choice();
                    PersonIdentification5 lpers = new PersonIdentification5();
                    GenericPersonIdentification1 lgentpers = new GenericPersonIdentification1();
                    lgentpers.Id = sidacreedor;
                    PersonIdentificationSchemeName1Choice lpersschemename = new PersonIdentificationSchemeName1Choice();
                    ItemChoiceType1 ictyp = ItemChoiceType1.Cd;
                    ictyp = ItemChoiceType1.Prtry;
                    lpersschemename.ItemElementName = ictyp;
                    lpersschemename.Item = "SEPA";
                    lgentpers.SchmeNm = lpersschemename;
                    lpers.Othr = new GenericPersonIdentification1[] { lgentpers };
                    lpartysignchoice.Item = lpers;
                    lpartyid2.Id = lpartysignchoice;

                    lpmtinfinf.CdtrSchmeId = lpartyid2;

                    // The index is advanced only after the transactions are attached, but the
                    // effect is the same as in the first loop: one slot per group.
                    lPmtInf[arrindex] = lpmtinfinf;

                    // One transaction per aggregate record; the amounts and concepts come from
                    // that aggregate's lines.
                    DirectDebitTransactionInformation9[] ldrctarr = new DirectDebitTransactionInformation9[lAgrLin.Count];
                    GenerarDrctDbtArrayAgrupadas(ref ldrctarr, lAgrLin.ToList());

                    lpmtinfinf.DrctDbtTxInf = ldrctarr;

                    arrindex++;
                }
            }

            return lPmtInf;
        }

        /// <summary>
        /// Fills drctDbtArray in order, one transaction per line, so the array must have at least
        /// listaRem.Count slots. It reads the global configuration for how remittance text is
        /// built.
        /// </summary>
        private void GenerarDrctDbtArray(ref DirectDebitTransactionInformation9[] drctDbtArray, List<linereme> listaRem)
        {
            config configuracion = AppContext.AppContext.configuracion;
            int idrct = 0;
            foreach (linereme elem in listaRem)
            {
                DirectDebitTransactionInformation9 lDirDebTransInf = new DirectDebitTransactionInformation9();

                PaymentIdentification1 lpayid = new PaymentIdentification1()
                {
                    EndToEndId = elem.idRecibo.ToString() //"ID RECIBO cliente"
                };
                lDirDebTransInf.PmtId = lpayid;

                ActiveOrHistoricCurrencyAndAmount llCurAm = new ActiveOrHistoricCurrencyAndAmount();
                // Amounts use 9 integer digits and 2 decimals, so 45.5 becomes "000000045.50",
                // always in EUR.
                llCurAm.Value = Convert.ToDouble(elem.importe).ToString("000000000.00").Replace(",", ".");
                llCurAm.Ccy = "EUR";
                lDirDebTransInf.InstdAmt = llCurAm;

                DirectDebitTransaction6 lDrctDebTrans = new DirectDebitTransaction6();
                MandateRelatedInformation6 lMndtRlt = new MandateRelatedInformation6();
                lMndtRlt.MndtId = elem.nmandato;
                lMndtRlt.DtOfSgntrSpecified = true;
                // The mandate signature date is always sent, converted from fmandato.
                lMndtRlt.DtOfSgntr = Convert.ToDateTime(elem.fmandato);
                lDrctDebTrans.MndtRltdInf = lMndtRlt;
                lDirDebTransInf.DrctDbtTx = lDrctDebTrans;

                BranchAndFinancialInstitutionIdentification4 lfinancinstId = new BranchAndFinancialInstitutionIdentification4();
                FinancialInstitutionIdentification7 lfininstid = new FinancialInstitutionIdentification7();
                // Debtor BIC from the line, with spaces removed and letters upper-cased.
                lfininstid.BIC = elem.BicSwift.Replace(" ", "").ToUpper();
                lfinancinstId.FinInstnId = lfininstid;
                lDirDebTransInf.DbtrAgt = lfinancinstId;

                PartyIdentification32 lpartyIdent = new PartyIdentification32();
                lpartyIdent.Nm = elem.nombre;

                PostalAddress6 lpostalAdr = new PostalAddress6();
                // The postal address is fixed to country ES and carries the receipt id as its only
                // address line.
                lpostalAdr.Ctry = "ES";
                lpostalAdr.AdrLine = new string[] { elem.idRecibo.ToString() };

                lpartyIdent.PstlAdr = lpostalAdr;
                lDirDebTransInf.Dbtr = lpartyIdent;

                CashAccount16 lCashAcctDebtor = new CashAccount16();
                AccountIdentification4Choice lached = new AccountIdentification4Choice();
                lached.Item = elem.IBAN;
                lCashAcctDebtor.Id = lached;
                lDirDebTransInf.DbtrAcct = lCashAcctDebtor;

                string sremtinf = "";
                ServicioCobros lservCobros = new ServicioCobros();
                // With bsepaconceplineas set, the text lists the concepts of the
                // collection-forecast lines linked through idprevcobros. When there are none, it
                // falls back to the line's own concept.
                if (configuracion.bsepaconceplineas)
                {
                    List<lineprevcobros> llistlinPrevCobro = lservCobros.obtenerListaLineasPrevisionCobro(AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, Convert.ToInt32(elem.idprevcobros));
                    if (llistlinPrevCobro.Count > 0)
                    {
                        int ic = 1;
                        foreach (lineprevcobros elemlincob in llistlinPrevCobro)
                        {
                            // A separator goes after every concept except the last, so "A", "B"
                            // and "C" give "A, B, C". A null last concept adds nothing.
                            if (ic < llistlinPrevCobro.Count)
                                sremtinf += elemlincob.concepto + ", ";
                            else
                                sremtinf += elemlincob.concepto ?? "";
                            ic++;
                        }
                    }
                    else
                    {
                        sremtinf = elem.concepto;
                    }
                }
                else if (elem.nrecibo != elem.concepto)
                    sremtinf = "Recibo: " + Convert.ToString(elem.nrecibo) + " " + elem.concepto;
                else
                    sremtinf = elem.concepto;

                // When bnumfactcsepa is 1 and the line has an invoice, " Factura:" plus serie and
                // "/" when present, the number, "/" and yearfact is appended. Serie "F" and
                // invoice 12 give " Factura:F/12/" followed by the year.
                if (configuracion.bnumfactcsepa == 1 && elem.factura > 0)
                {
                    string lsserie = !string.IsNullOrEmpty(elem.serie) ? elem.serie + "/" : string.Empty;
                    sremtinf = string.Format("{0} Factura:{1}{2}/{3}", sremtinf, lsserie, Convert.ToString(elem.factura), Convert.ToString(elem.yearfact));
                }

                RemittanceInformation5 lremtinf = new RemittanceInformation5();
                // The unstructured text is cut to 140 characters by Cadenas.truncar.
                lremtinf.Ustrd = new string[] { Modelo.Conversores.Cadenas.truncar(sremtinf, 140) };

                lDirDebTransInf.RmtInf = lremtinf;

                drctDbtArray[idrct] = lDirDebTransInf;

                idrct++;
            }
        }

        /// <summary>
        /// Builds one transaction per aggregate record, which covers several remittance lines. Each
        /// record queries its lines to total the amount and to build the concept text.
        /// </summary>
        private void GenerarDrctDbtArrayAgrupadas(ref DirectDebitTransactionInformation9[] drctDbtArray, List<AgrLinereme> list)
        {
            config configuracion = AppContext.AppContext.configuracion;
            int idrct = 0;
            ServicioRemesas lservRemesas = new ServicioRemesas();
            foreach (AgrLinereme elem in list)
            {
                DirectDebitTransactionInformation9 lDirDebTransInf = new DirectDebitTransactionInformation9();

                PaymentIdentification1 lpayid = new PaymentIdentification1()
                {
                    EndToEndId = elem.nAgr
                };
                lDirDebTransInf.PmtId = lpayid;

                ActiveOrHistoricCurrencyAndAmount llCurAm = new ActiveOrHistoricCurrencyAndAmount();
                List<linereme> listadelineasremesa = lservRemesas.buscarLineremesDeRemesaPorIdAgrLinereme(AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, elem.id);
                // Adds the nullable amounts of the aggregate's lines, with nulls skipped, and
                // formats the total with the same 9.2 layout as single lines.
                llCurAm.Value = Convert.ToDouble(listadelineasremesa.Sum(lr => lr.importe).Value).ToString("000000000.00").Replace(",", ".");
                llCurAm.Ccy = "EUR";
                lDirDebTransInf.InstdAmt = llCurAm;

                DirectDebitTransaction6 lDrctDebTrans = new DirectDebitTransaction6();
                MandateRelatedInformation6 lMndtRlt = new MandateRelatedInformation6();
                lMndtRlt.MndtId = elem.nmandato;
                lMndtRlt.DtOfSgntrSpecified = true;
                lMndtRlt.DtOfSgntr = Convert.ToDateTime(elem.fmandato);
                lDrctDebTrans.MndtRltdInf = lMndtRlt;
                lDirDebTransInf.DrctDbtTx = lDrctDebTrans;

                BranchAndFinancialInstitutionIdentification4 lfinancinstId = new BranchAndFinancialInstitutionIdentification4();
                FinancialInstitutionIdentification7 lfininstid = new FinancialInstitutionIdentification7();
                // Only upper-cased here; no spaces are removed and no postal address is added,
                // unlike the single-line transactions.
                lfininstid.BIC = elem.BicSwift.ToUpper();
                lfinancinstId.FinInstnId = lfininstid;
                lDirDebTransInf.DbtrAgt = lfinancinstId;

                PartyIdentification32 lpartyIdent = new PartyIdentification32();
                lpartyIdent.Nm = elem.nombre;

                lDirDebTransInf.Dbtr = lpartyIdent;

                CashAccount16 lCashAcctDebtor = new CashAccount16();
                AccountIdentification4Choice lached = new AccountIdentification4Choice();
                lached.Item = elem.IBAN;
                lCashAcctDebtor.Id = lached;
                lDirDebTransInf.DbtrAcct = lCashAcctDebtor;

                string sremtinf = "";
                int ico = 1;
                // Each line adds its concept, followed by " Factura:serie/number/year " when
                // invoice numbers are enabled and the line has one. ", " is placed between lines
                // but not after the last.
                foreach (linereme elemrem in listadelineasremesa)
                {
                    if (configuracion.bnumfactcsepa == 1 && elemrem.factura > 0)
                    {
                        if (!string.IsNullOrEmpty(elemrem.serie))
                        {
                            sremtinf += elemrem.concepto + " Factura:" + elemrem.serie + "/" + elemrem.factura + "/" + elemrem.yearfact + " ";
                        }
                        else
                        {
                            sremtinf += elemrem.concepto + " Factura:" + elemrem.factura + "/" + elemrem.yearfact + " ";
                        }
                    }
                    else
                        sremtinf += elemrem.concepto;

                    if (ico < listadelineasremesa.Count)
                    {
                        sremtinf += ", ";
                        ico++;
                    }
                }

                RemittanceInformation5 lremtinf = new RemittanceInformation5();

                // Strings shorter than 140 are kept; longer ones are cut to their first 140
                // characters. A string of exactly 140 takes the Substring branch and stays the
                // same.
                if (sremtinf.Length < 140)
                {
                    lremtinf.Ustrd = new string[] { sremtinf };
                }
                else
                {
                    lremtinf.Ustrd = new string[] { sremtinf.Substring(0, 140) };
                }

                lDirDebTransInf.RmtInf = lremtinf;

                drctDbtArray[idrct] = lDirDebTransInf;

                idrct++;
            }
        }

        /// <summary>
        /// Closes without building or writing anything.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns false for any value, so the header's initiating party is always an organisation.
        /// </summary>
        private bool EsPersonaFisica(string snifcif)
        {
            return false;
        }

        #endregion

        #region Diseñador

        /// <summary>
        /// Places the fields in the upper panel and the two buttons in the lower one, and wires
        /// only the button Click handlers. The combo handlers are attached afterwards by
        /// CargarEventos.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.mnChkFinanciado = new Controles.MNCampo();
            this.mnFechaCobroAplazado = new Controles.MNCampo();
            this.mnCmbFechaCobro = new Controles.MNCampo();
            this.mnTxtSepaAcre = new Controles.MNCampo();
            this.mnTxtSepaPres = new Controles.MNCampo();
            this.mnCmbEsqSepa = new Controles.MNCampo();
            this.mnCmbFormatoFichero = new Controles.MNCampo();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.mnChkFinanciado);
            this.panel1.Controls.Add(this.mnFechaCobroAplazado);
            this.panel1.Controls.Add(this.mnCmbFechaCobro);
            this.panel1.Controls.Add(this.mnTxtSepaAcre);
            this.panel1.Controls.Add(this.mnTxtSepaPres);
            this.panel1.Controls.Add(this.mnCmbEsqSepa);
            this.panel1.Controls.Add(this.mnCmbFormatoFichero);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(9, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(351, 254);
            this.panel1.TabIndex = 0;
            // 
            // mnChkFinanciado
            // 
            this.mnChkFinanciado.AutoHideBorder = false;
            this.mnChkFinanciado.BackColor = System.Drawing.SystemColors.Window;
            this.mnChkFinanciado.CambiarUbicacionEtiqueta = true;
            this.mnChkFinanciado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnChkFinanciado.ColumnasQueOcupa = 0;
            this.mnChkFinanciado.Etiqueta = "";
            this.mnChkFinanciado.FilasQueOcupa = 0;
            this.mnChkFinanciado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnChkFinanciado.Location = new System.Drawing.Point(7, 190);
            this.mnChkFinanciado.MaxLength = 0;
            this.mnChkFinanciado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnChkFinanciado.Name = "mnChkFinanciado";
            this.mnChkFinanciado.Size = new System.Drawing.Size(170, 43);
            this.mnChkFinanciado.SoloLectura = false;
            this.mnChkFinanciado.TabIndex = 7;
            this.mnChkFinanciado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.mnChkFinanciado.Valor = false;
            // 
            // mnFechaCobroAplazado
            // 
            this.mnFechaCobroAplazado.AutoHideBorder = false;
            this.mnFechaCobroAplazado.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaCobroAplazado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaCobroAplazado.ColumnasQueOcupa = 0;
            this.mnFechaCobroAplazado.Etiqueta = "Fecha Cobro Aplazado:";
            this.mnFechaCobroAplazado.FilasQueOcupa = 0;
            this.mnFechaCobroAplazado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnFechaCobroAplazado.Location = new System.Drawing.Point(178, 146);
            this.mnFechaCobroAplazado.MaxLength = 0;
            this.mnFechaCobroAplazado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaCobroAplazado.Name = "mnFechaCobroAplazado";
            this.mnFechaCobroAplazado.Size = new System.Drawing.Size(165, 59);
            this.mnFechaCobroAplazado.SoloLectura = false;
            this.mnFechaCobroAplazado.TabIndex = 6;
            this.mnFechaCobroAplazado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaCobroAplazado.Valor = null;
            // 
            // mnCmbFechaCobro
            // 
            this.mnCmbFechaCobro.AutoHideBorder = false;
            this.mnCmbFechaCobro.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbFechaCobro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCmbFechaCobro.ColumnasQueOcupa = 0;
            this.mnCmbFechaCobro.Etiqueta = "Fecha Cobro:";
            this.mnCmbFechaCobro.FilasQueOcupa = 0;
            this.mnCmbFechaCobro.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnCmbFechaCobro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbFechaCobro.Location = new System.Drawing.Point(7, 144);
            this.mnCmbFechaCobro.MaxLength = 0;
            this.mnCmbFechaCobro.MinimumSize = new System.Drawing.Size(0, 40);
            this.mnCmbFechaCobro.Name = "mnCmbFechaCobro";
            this.mnCmbFechaCobro.Size = new System.Drawing.Size(165, 57);
            this.mnCmbFechaCobro.SoloLectura = false;
            this.mnCmbFechaCobro.TabIndex = 5;
            this.mnCmbFechaCobro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbFechaCobro.Valor = "";
            // 
            // mnTxtSepaAcre
            // 
            this.mnTxtSepaAcre.AutoHideBorder = false;
            this.mnTxtSepaAcre.BackColor = System.Drawing.SystemColors.Window;
            this.mnTxtSepaAcre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTxtSepaAcre.ColumnasQueOcupa = 0;
            this.mnTxtSepaAcre.Etiqueta = "Sepa Acreedor:";
            this.mnTxtSepaAcre.FilasQueOcupa = 0;
            this.mnTxtSepaAcre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTxtSepaAcre.Location = new System.Drawing.Point(178, 87);
            this.mnTxtSepaAcre.MaxLength = 0;
            this.mnTxtSepaAcre.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTxtSepaAcre.Name = "mnTxtSepaAcre";
            this.mnTxtSepaAcre.Size = new System.Drawing.Size(165, 46);
            this.mnTxtSepaAcre.SoloLectura = false;
            this.mnTxtSepaAcre.TabIndex = 4;
            this.mnTxtSepaAcre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTxtSepaAcre.Valor = "";
            // 
            // mnTxtSepaPres
            // 
            this.mnTxtSepaPres.AutoHideBorder = false;
            this.mnTxtSepaPres.BackColor = System.Drawing.SystemColors.Window;
            this.mnTxtSepaPres.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTxtSepaPres.ColumnasQueOcupa = 0;
            this.mnTxtSepaPres.Etiqueta = "Sepa Presentador:";
            this.mnTxtSepaPres.FilasQueOcupa = 0;
            this.mnTxtSepaPres.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTxtSepaPres.Location = new System.Drawing.Point(7, 88);
            this.mnTxtSepaPres.MaxLength = 0;
            this.mnTxtSepaPres.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTxtSepaPres.Name = "mnTxtSepaPres";
            this.mnTxtSepaPres.Size = new System.Drawing.Size(165, 46);
            this.mnTxtSepaPres.SoloLectura = false;
            this.mnTxtSepaPres.TabIndex = 3;
            this.mnTxtSepaPres.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTxtSepaPres.Valor = "";
            // 
            // mnCmbEsqSepa
            // 
            this.mnCmbEsqSepa.AutoHideBorder = false;
            this.mnCmbEsqSepa.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbEsqSepa.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCmbEsqSepa.ColumnasQueOcupa = 0;
            this.mnCmbEsqSepa.Etiqueta = "Esquema sepa";
            this.mnCmbEsqSepa.FilasQueOcupa = 0;
            this.mnCmbEsqSepa.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbEsqSepa.Location = new System.Drawing.Point(176, 35);
            this.mnCmbEsqSepa.MaxLength = 0;
            this.mnCmbEsqSepa.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCmbEsqSepa.Name = "mnCmbEsqSepa";
            this.mnCmbEsqSepa.Size = new System.Drawing.Size(170, 46);
            this.mnCmbEsqSepa.SoloLectura = false;
            this.mnCmbEsqSepa.TabIndex = 2;
            this.mnCmbEsqSepa.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbEsqSepa.Valor = "";
            // 
            // mnCmbFormatoFichero
            // 
            this.mnCmbFormatoFichero.AutoHideBorder = false;
            this.mnCmbFormatoFichero.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbFormatoFichero.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCmbFormatoFichero.ColumnasQueOcupa = 0;
            this.mnCmbFormatoFichero.Etiqueta = "Formato Fichero";
            this.mnCmbFormatoFichero.FilasQueOcupa = 0;
            this.mnCmbFormatoFichero.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbFormatoFichero.Location = new System.Drawing.Point(6, 35);
            this.mnCmbFormatoFichero.MaxLength = 0;
            this.mnCmbFormatoFichero.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCmbFormatoFichero.Name = "mnCmbFormatoFichero";
            this.mnCmbFormatoFichero.Size = new System.Drawing.Size(165, 46);
            this.mnCmbFormatoFichero.SoloLectura = false;
            this.mnCmbFormatoFichero.TabIndex = 1;
            this.mnCmbFormatoFichero.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbFormatoFichero.Valor = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Formato sepa";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAceptar);
            this.panel2.Controls.Add(this.btnCancelar);
            this.panel2.Location = new System.Drawing.Point(9, 263);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(351, 64);
            this.panel2.TabIndex = 1;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(76, 12);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 4;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(179, 12);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmRemesasFormato
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 330);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRemesasFormato";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Seleccionar Formato de Archivo";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
