/*
 * Reads and writes customer rows kept in two SQL Server tables: clientes, and clientesext, which
 * holds extra columns for the same icodcli. Every SQL statement runs on the connection from
 * ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa) through
 * FactoriaConexionSqlServer, with values passed as named Parametro objects. The column-list
 * constants and the two crearParametros builders must agree name by name, because the INSERT and
 * UPDATE texts refer to @names that only those builders supply. Results come back either as a
 * DataTable or as clientes entities built by getEntityFromDataRow, which copies only the columns a
 * query returned. Create writes clientes alone; in this class, clientesext rows are inserted only
 * by crearClientesext, copiarClientesExt and the fallback branch of setBackColorCliente.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ClientesDao
{
    public partial class ClientesDaoEntityFramework
    {
        private const string CAMPOS_CLIENTES = "icodcli, " +
            "snombrecli, snifcli, snombreclicomercial, sdomiciliocli, spoblacioncli, sprovinciacli, scodpostalcli, stelefonocli, " +
            "sfaxcli, smovilcli, email, pagweb, telefono2, telefono3, cuentabanco, cuencont, " +
            "notas, notas2, notas3, notas4, notas5, notas6, TotSalPrevias, TotEntPrevias, " +
            "TotSalPrevias1, TotEntPrevias1, TotSalPrevias2, TotEntPrevias2, TotSalPrevias3, TotEntPrevias3, Nacionalidad, tipofichero, " +
            "icodtipfichero, estadoCli, fechaalta, fechaBaja, origen, zona, cargo, departamento, " +
            "numempleados, nie, pasaporte, tarjetaresidencia, campo21, campo22, campo23, campo24, " +
            "campofecha9, fechanacimiento, fechapermiso, campofecha10, campofecha11, campofecha12, campofecha13, empresa, " +
            "sector, cliotro, clipoten, clitrabajador, CodSubUSu, codigo, ctaiva, ctairpf, " +
            "ctaventas, ctabancocaja, ctaimpagado, iva, irpf, CtaProvSupl, notario, sociedad, " +
            "fechaconsti, numproto, objetosocial, capital, acciones, valoracc, formaorgadm, fechaorgadm, " +
            "fechacaducidad, sochoja, soctomo, socfolio, socarchivo, socregistro, socinscripcion, diario, " +
            "asiento, socienotas, librosoficiales, hacienda, segsoc, inem, regimenfiscal, contingenciafiscal, " +
            "riesgofiscal, quiebra, BicSwift, IBAN, naturjuridica, edad, meses, bnocrearactuhorario, " +
            "nmandato, fmandato, idIntranetArbolNivelFicha, ctacobrocli, perso1, perso2, perso99, campo1, " +
            "campo2, campo3, campo4, campo7, campo8, campo9, campo10, campo6, " +
            "campo5, perso88, perso85, perso86, perso87, perso83, perso84, campofecha1, " +
            "campofecha2, campofecha3, campofecha4, persofecha2, persofecha3, persofecha4, persofecha5, campo19, " +
            "campo20, perso74, perso75, perso76, perso77, perso78, perso79, campo11, " +
            "campo12, campo13, campo14, campo15, campo16, campo17, campo18, campofecha5, " +
            "campofecha6, campofecha7, campofecha8, persofecha6, persofecha7, persofecha8, persofecha9, inivelprivacidad, " +
            "sNombrePais, totprovisiones, totsuplidos, ftotalsuplidos, ftotalsuplidosext, ftotalprovisiones, ftotalprovisionesext, ftotalbaseimp, " +
            "ftotalbaseimpext, ftotaldcto, ftotaldctoext, ftotaliva, ftotalivaext, ftotalirpf, ftotalirpfext, ftotalcobro, " +
            "ftotalcobroext, ftotaleuro, ftotaleuroext, fsaldofinal, fsaldofinalext, ftotaldevolucion, ftotaldevolucionext, totprevias, " +
            "totprevias1, totprevias2, totprevias3, dfecdesdeplantrabajo, tipobd, idtarifaodonto, balerta, textoalerta, " +
            "formapago, numrecibos, fechainirecibo, fecharestorecibo, conceptorecibo, DctoDefecto, usarplazosfechafija, idiafechaprevcobro, " +
            "idplazos, idcentros, centroPredef, starjetasocio, sexo, idcama, idsofa, numcolegiado, " +
            "especialidad, porcomision, PersoLogic1, PersoLogic2, PersoLogic3, PersoLogic4, PersoLogic5, PersoLogic6, " +
            "iddiascobro, SerieDefecto, DctoOdonto, DctoDefectoCobro, DctoPP, DctoRappels, irecnosms, irecnomail, " +
            "usuario_cloud_auto ";

        /// <summary>
        /// Placeholders for the INSERT, matched to CAMPOS_CLIENTES by position and to
        /// crearParametrosClientes by name. To add a clientes column, edit CAMPOS_CLIENTES,
        /// VALORES_CLIENTES, ACTUALIZAR_CLIENTES, crearParametrosClientes and getEntityFromDataRow
        /// together. If only some of them change, the statements fail or the new value is never
        /// saved or read back.
        /// </summary>
        private const string VALORES_CLIENTES = "@icodcli, " +
            "@snombrecli, @snifcli, @snombreclicomercial, @sdomiciliocli, @spoblacioncli, @sprovinciacli, @scodpostalcli, @stelefonocli, " +
            "@sfaxcli, @smovilcli, @email, @pagweb, @telefono2, @telefono3, @cuentabanco, @cuencont, " +
            "@notas, @notas2, @notas3, @notas4, @notas5, @notas6, @TotSalPrevias, @TotEntPrevias, " +
            "@TotSalPrevias1, @TotEntPrevias1, @TotSalPrevias2, @TotEntPrevias2, @TotSalPrevias3, @TotEntPrevias3, @Nacionalidad, @tipofichero, " +
            "@icodtipfichero, @estadoCli, @fechaalta, @fechaBaja, @origen, @zona, @cargo, @departamento, " +
            "@numempleados, @nie, @pasaporte, @tarjetaresidencia, @campo21, @campo22, @campo23, @campo24, " +
            "@campofecha9, @fechanacimiento, @fechapermiso, @campofecha10, @campofecha11, @campofecha12, @campofecha13, @empresa, " +
            "@sector, @cliotro, @clipoten, @clitrabajador, @CodSubUSu, @codigo, @ctaiva, @ctairpf, " +
            "@ctaventas, @ctabancocaja, @ctaimpagado, @iva, @irpf, @CtaProvSupl, @notario, @sociedad, " +
            "@fechaconsti, @numproto, @objetosocial, @capital, @acciones, @valoracc, @formaorgadm, @fechaorgadm, " +
            "@fechacaducidad, @sochoja, @soctomo, @socfolio, @socarchivo, @socregistro, @socinscripcion, @diario, " +
            "@asiento, @socienotas, @librosoficiales, @hacienda, @segsoc, @inem, @regimenfiscal, @contingenciafiscal, " +
            "@riesgofiscal, @quiebra, @BicSwift, @IBAN, @naturjuridica, @edad, @meses, @bnocrearactuhorario, " +
            "@nmandato, @fmandato, @idIntranetArbolNivelFicha, @ctacobrocli, @perso1, @perso2, @perso99, @campo1, " +
            "@campo2, @campo3, @campo4, @campo7, @campo8, @campo9, @campo10, @campo6, " +
            "@campo5, @perso88, @perso85, @perso86, @perso87, @perso83, @perso84, @campofecha1, " +
            "@campofecha2, @campofecha3, @campofecha4, @persofecha2, @persofecha3, @persofecha4, @persofecha5, @campo19, " +
            "@campo20, @perso74, @perso75, @perso76, @perso77, @perso78, @perso79, @campo11, " +
            "@campo12, @campo13, @campo14, @campo15, @campo16, @campo17, @campo18, @campofecha5, " +
            "@campofecha6, @campofecha7, @campofecha8, @persofecha6, @persofecha7, @persofecha8, @persofecha9, @inivelprivacidad, " +
            "@sNombrePais, @totprovisiones, @totsuplidos, @ftotalsuplidos, @ftotalsuplidosext, @ftotalprovisiones, @ftotalprovisionesext, @ftotalbaseimp, " +
            "@ftotalbaseimpext, @ftotaldcto, @ftotaldctoext, @ftotaliva, @ftotalivaext, @ftotalirpf, @ftotalirpfext, @ftotalcobro, " +
            "@ftotalcobroext, @ftotaleuro, @ftotaleuroext, @fsaldofinal, @fsaldofinalext, @ftotaldevolucion, @ftotaldevolucionext, @totprevias, " +
            "@totprevias1, @totprevias2, @totprevias3, @dfecdesdeplantrabajo, @tipobd, @idtarifaodonto, @balerta, @textoalerta, " +
            "@formapago, @numrecibos, @fechainirecibo, @fecharestorecibo, @conceptorecibo, @DctoDefecto, @usarplazosfechafija, @idiafechaprevcobro, " +
            "@idplazos, @idcentros, @centroPredef, @starjetasocio, @sexo, @idcama, @idsofa, @numcolegiado, " +
            "@especialidad, @porcomision, @PersoLogic1, @PersoLogic2, @PersoLogic3, @PersoLogic4, @PersoLogic5, @PersoLogic6, " +
            "@iddiascobro, @SerieDefecto, @DctoOdonto, @DctoDefectoCobro, @DctoPP, @DctoRappels, @irecnosms, @irecnomail, " +
            "@usuario_cloud_auto ";

        /// <summary>
        /// SET clause for Update. Each assignment names its own parameter, so the order of the
        /// pairs does not matter here. icodcli is left out because Update uses it as the WHERE key,
        /// bound from the same parameter list the INSERT uses.
        /// </summary>
        private const string ACTUALIZAR_CLIENTES = 
            "snombrecli = @snombrecli, snifcli = @snifcli, snombreclicomercial = @snombreclicomercial, sdomiciliocli = @sdomiciliocli, spoblacioncli = @spoblacioncli, " +
            "sprovinciacli = @sprovinciacli, scodpostalcli = @scodpostalcli, stelefonocli = @stelefonocli, sfaxcli = @sfaxcli, smovilcli = @smovilcli, " +
            "email = @email, pagweb = @pagweb, telefono2 = @telefono2, telefono3 = @telefono3, cuentabanco = @cuentabanco, " +
            "cuencont = @cuencont, notas = @notas, notas2 = @notas2, notas3 = @notas3, notas4 = @notas4, " +
            "notas5 = @notas5, notas6 = @notas6, TotSalPrevias = @TotSalPrevias, TotEntPrevias = @TotEntPrevias, TotSalPrevias1 = @TotSalPrevias1, " +
            "TotEntPrevias1 = @TotEntPrevias1, TotSalPrevias2 = @TotSalPrevias2, TotEntPrevias2 = @TotEntPrevias2, TotSalPrevias3 = @TotSalPrevias3, TotEntPrevias3 = @TotEntPrevias3, " +
            "Nacionalidad = @Nacionalidad, tipofichero = @tipofichero, icodtipfichero = @icodtipfichero, estadoCli = @estadoCli, fechaalta = @fechaalta, " +
            "fechaBaja = @fechaBaja, origen = @origen, zona = @zona, cargo = @cargo, departamento = @departamento, " +
            "numempleados = @numempleados, nie = @nie, pasaporte = @pasaporte, tarjetaresidencia = @tarjetaresidencia, campo21 = @campo21, " +
            "campo22 = @campo22, campo23 = @campo23, campo24 = @campo24, campofecha9 = @campofecha9, fechanacimiento = @fechanacimiento, " +
            "fechapermiso = @fechapermiso, campofecha10 = @campofecha10, campofecha11 = @campofecha11, campofecha12 = @campofecha12, campofecha13 = @campofecha13, " +
            "empresa = @empresa, sector = @sector, cliotro = @cliotro, clipoten = @clipoten, clitrabajador = @clitrabajador, " +
            "CodSubUSu = @CodSubUSu, codigo = @codigo, ctaiva = @ctaiva, ctairpf = @ctairpf, ctaventas = @ctaventas, " +
            "ctabancocaja = @ctabancocaja, ctaimpagado = @ctaimpagado, iva = @iva, irpf = @irpf, CtaProvSupl = @CtaProvSupl, " +
            "notario = @notario, sociedad = @sociedad, fechaconsti = @fechaconsti, numproto = @numproto, objetosocial = @objetosocial, " +
            "capital = @capital, acciones = @acciones, valoracc = @valoracc, formaorgadm = @formaorgadm, fechaorgadm = @fechaorgadm, " +
            "fechacaducidad = @fechacaducidad, sochoja = @sochoja, soctomo = @soctomo, socfolio = @socfolio, socarchivo = @socarchivo, " +
            "socregistro = @socregistro, socinscripcion = @socinscripcion, diario = @diario, asiento = @asiento, socienotas = @socienotas, " +
            "librosoficiales = @librosoficiales, hacienda = @hacienda, segsoc = @segsoc, inem = @inem, regimenfiscal = @regimenfiscal, " +
            "contingenciafiscal = @contingenciafiscal, riesgofiscal = @riesgofiscal, quiebra = @quiebra, BicSwift = @BicSwift, IBAN = @IBAN, " +
            "naturjuridica = @naturjuridica, edad = @edad, meses = @meses, bnocrearactuhorario = @bnocrearactuhorario, nmandato = @nmandato, " +
            "fmandato = @fmandato, idIntranetArbolNivelFicha = @idIntranetArbolNivelFicha, ctacobrocli = @ctacobrocli, perso1 = @perso1, perso2 = @perso2, " +
            "perso99 = @perso99, campo1 = @campo1, campo2 = @campo2, campo3 = @campo3, campo4 = @campo4, " +
            "campo7 = @campo7, campo8 = @campo8, campo9 = @campo9, campo10 = @campo10, campo6 = @campo6, " +
            "campo5 = @campo5, perso88 = @perso88, perso85 = @perso85, perso86 = @perso86, perso87 = @perso87, " +
            "perso83 = @perso83, perso84 = @perso84, campofecha1 = @campofecha1, campofecha2 = @campofecha2, campofecha3 = @campofecha3, " +
            "campofecha4 = @campofecha4, persofecha2 = @persofecha2, persofecha3 = @persofecha3, persofecha4 = @persofecha4, persofecha5 = @persofecha5, " +
            "campo19 = @campo19, campo20 = @campo20, perso74 = @perso74, perso75 = @perso75, perso76 = @perso76, " +
            "perso77 = @perso77, perso78 = @perso78, perso79 = @perso79, campo11 = @campo11, campo12 = @campo12, " +
            "campo13 = @campo13, campo14 = @campo14, campo15 = @campo15, campo16 = @campo16, campo17 = @campo17, " +
            "campo18 = @campo18, campofecha5 = @campofecha5, campofecha6 = @campofecha6, campofecha7 = @campofecha7, campofecha8 = @campofecha8, " +
            "persofecha6 = @persofecha6, persofecha7 = @persofecha7, persofecha8 = @persofecha8, persofecha9 = @persofecha9, inivelprivacidad = @inivelprivacidad, " +
            "sNombrePais = @sNombrePais, totprovisiones = @totprovisiones, totsuplidos = @totsuplidos, ftotalsuplidos = @ftotalsuplidos, ftotalsuplidosext = @ftotalsuplidosext, " +
            "ftotalprovisiones = @ftotalprovisiones, ftotalprovisionesext = @ftotalprovisionesext, ftotalbaseimp = @ftotalbaseimp, ftotalbaseimpext = @ftotalbaseimpext, ftotaldcto = @ftotaldcto, " +
            "ftotaldctoext = @ftotaldctoext, ftotaliva = @ftotaliva, ftotalivaext = @ftotalivaext, ftotalirpf = @ftotalirpf, ftotalirpfext = @ftotalirpfext, " +
            "ftotalcobro = @ftotalcobro, ftotalcobroext = @ftotalcobroext, ftotaleuro = @ftotaleuro, ftotaleuroext = @ftotaleuroext, fsaldofinal = @fsaldofinal, " +
            "fsaldofinalext = @fsaldofinalext, ftotaldevolucion = @ftotaldevolucion, ftotaldevolucionext = @ftotaldevolucionext, totprevias = @totprevias, totprevias1 = @totprevias1, " +
            "totprevias2 = @totprevias2, totprevias3 = @totprevias3, dfecdesdeplantrabajo = @dfecdesdeplantrabajo, tipobd = @tipobd, idtarifaodonto = @idtarifaodonto, " +
            "balerta = @balerta, textoalerta = @textoalerta, formapago = @formapago, numrecibos = @numrecibos, fechainirecibo = @fechainirecibo, " +
            "fecharestorecibo = @fecharestorecibo, conceptorecibo = @conceptorecibo, DctoDefecto = @DctoDefecto, usarplazosfechafija = @usarplazosfechafija, idiafechaprevcobro = @idiafechaprevcobro, " +
            "idplazos = @idplazos, idcentros = @idcentros, centroPredef = @centroPredef, starjetasocio = @starjetasocio, sexo = @sexo, " +
            "idcama = @idcama, idsofa = @idsofa, numcolegiado = @numcolegiado, especialidad = @especialidad, porcomision = @porcomision, " +
            "PersoLogic1 = @PersoLogic1, PersoLogic2 = @PersoLogic2, PersoLogic3 = @PersoLogic3, PersoLogic4 = @PersoLogic4, PersoLogic5 = @PersoLogic5, " +
            "PersoLogic6 = @PersoLogic6, iddiascobro = @iddiascobro, SerieDefecto = @SerieDefecto, DctoOdonto = @DctoOdonto, DctoDefectoCobro = @DctoDefectoCobro, " +
            "DctoPP = @DctoPP, DctoRappels = @DctoRappels, irecnosms = @irecnosms, irecnomail = @irecnomail, usuario_cloud_auto = @usuario_cloud_auto ";

        /// <summary>
        /// clientesext columns other than icodcli, which crearClientesext adds in front.
        /// copiarClientesExt removes the exact substring "numero, " from this text, so numero must
        /// stay written with a comma and a space after it, and no other column here may end in
        /// "numero".
        /// </summary>
        private const string CAMPOS_CLIENTESEXT = 
            "tipoalerta, codtercero, codcliente, recargabonos, backcolor, codmutua, codcontacto, numero, " +
            "idtipofichero, CNAE, fechaCapSocial, fechacaducidadNET, dpto, presidente, secretario, clasejunta, " +
            "niss, ctacotizacion, discapacidad, victimaterrorismo, victimaviolencia, nivelestudios, categoriaprofesional, grupocotizacion ";

        private const string VALORES_CLIENTESEXT = 
            "@tipoalerta, @codtercero, @codcliente, @recargabonos, @backcolor, @codmutua, @codcontacto, @numero, " +
            "@idtipofichero, @CNAE, @fechaCapSocial, @fechacaducidadNET, @dpto, @presidente, @secretario, @clasejunta, " +
            "@niss, @ctacotizacion, @discapacidad, @victimaterrorismo, @victimaviolencia, @nivelestudios, @categoriaprofesional, @grupocotizacion ";

        /// <summary>
        /// SET clause for actualizarClientesext. It leaves out icodcli, which is the WHERE key, so
        /// an update never moves an extension row to another client.
        /// </summary>
        private const string ACTUALIZAR_CLIENTESEXT = 
            "tipoalerta = @tipoalerta, codtercero = @codtercero, codcliente = @codcliente, recargabonos = @recargabonos, backcolor = @backcolor, " +
            "codmutua = @codmutua, codcontacto = @codcontacto, numero = @numero, idtipofichero = @idtipofichero, CNAE = @CNAE, " +
            "fechaCapSocial = @fechaCapSocial, fechacaducidadNET = @fechacaducidadNET, dpto = @dpto, presidente = @presidente, secretario = @secretario, " +
            "clasejunta = @clasejunta, niss = @niss, ctacotizacion = @ctacotizacion, discapacidad = @discapacidad, victimaterrorismo = @victimaterrorismo, " +
            "victimaviolencia = @victimaviolencia, nivelestudios = @nivelestudios, categoriaprofesional = @categoriaprofesional, grupocotizacion = @grupocotizacion ";

        /// <summary>
        /// The extension columns qualified with the CE alias, appended after C.* in the joined
        /// selects. Because CE.icodcli is not listed, the result has a single icodcli column, the
        /// one from clientes. That is the column getEntityFromDataRow reads as the key.
        /// </summary>
        private const string SELECT_CLIENTESEXT = 
            "CE.tipoalerta, CE.codtercero, CE.codcliente, CE.recargabonos, CE.backcolor, CE.codmutua, CE.codcontacto, CE.numero, " +
            "CE.idtipofichero, CE.CNAE, CE.fechaCapSocial, CE.fechacaducidadNET, CE.dpto, CE.presidente, CE.secretario, CE.clasejunta, " +
            "CE.niss, CE.ctacotizacion, CE.discapacidad, CE.victimaterrorismo, CE.victimaviolencia, CE.nivelestudios, CE.categoriaprofesional, CE.grupocotizacion ";

        /// <summary>
        /// Builds one typed parameter per column in CAMPOS_CLIENTES, named without the @ that the
        /// SQL text uses. Create and Update both send this full list, so an Update writes every
        /// listed column with the entity's current values, not only the fields a caller changed.
        /// Load the entity first, with Find, when only some fields should change.
        /// </summary>
        private List<Parametro> crearParametrosClientes(clientes cliente)
        {
            // A new list per call, so a parameter set is never shared between two statements.
            List<Parametro> parametros = new List<Parametro>();
            // icodcli is the inserted key in Create and the WHERE key in Update. Both read it from
            // here.
            parametros.Add(new Parametro(DbType.Int32, "icodcli", cliente.icodcli));
            parametros.Add(new Parametro(DbType.String, "snombrecli", cliente.snombrecli));
            parametros.Add(new Parametro(DbType.String, "snifcli", cliente.snifcli));
            parametros.Add(new Parametro(DbType.String, "snombreclicomercial", cliente.snombreclicomercial));
            parametros.Add(new Parametro(DbType.String, "sdomiciliocli", cliente.sdomiciliocli));
            parametros.Add(new Parametro(DbType.String, "spoblacioncli", cliente.spoblacioncli));
            parametros.Add(new Parametro(DbType.String, "sprovinciacli", cliente.sprovinciacli));
            parametros.Add(new Parametro(DbType.String, "scodpostalcli", cliente.scodpostalcli));
            parametros.Add(new Parametro(DbType.String, "stelefonocli", cliente.stelefonocli));
            parametros.Add(new Parametro(DbType.String, "sfaxcli", cliente.sfaxcli));
            parametros.Add(new Parametro(DbType.String, "smovilcli", cliente.smovilcli));
            parametros.Add(new Parametro(DbType.String, "email", cliente.email));
            parametros.Add(new Parametro(DbType.String, "pagweb", cliente.pagweb));
            parametros.Add(new Parametro(DbType.String, "telefono2", cliente.telefono2));
            parametros.Add(new Parametro(DbType.String, "telefono3", cliente.telefono3));
            parametros.Add(new Parametro(DbType.String, "cuentabanco", cliente.cuentabanco));
            parametros.Add(new Parametro(DbType.String, "cuencont", cliente.cuencont));
            parametros.Add(new Parametro(DbType.String, "notas", cliente.notas));
            parametros.Add(new Parametro(DbType.String, "notas2", cliente.notas2));
            parametros.Add(new Parametro(DbType.String, "notas3", cliente.notas3));
            parametros.Add(new Parametro(DbType.String, "notas4", cliente.notas4));
            parametros.Add(new Parametro(DbType.String, "notas5", cliente.notas5));
            parametros.Add(new Parametro(DbType.String, "notas6", cliente.notas6));
            // Money totals go as Decimal. getEntityFromDataRow reads the same columns back with
            // getNullableDecimal, so the two stay symmetric.
            parametros.Add(new Parametro(DbType.Decimal, "TotSalPrevias", cliente.TotSalPrevias));
            parametros.Add(new Parametro(DbType.Decimal, "TotEntPrevias", cliente.TotEntPrevias));
            parametros.Add(new Parametro(DbType.Decimal, "TotSalPrevias1", cliente.TotSalPrevias1));
            parametros.Add(new Parametro(DbType.Decimal, "TotEntPrevias1", cliente.TotEntPrevias1));
            parametros.Add(new Parametro(DbType.Decimal, "TotSalPrevias2", cliente.TotSalPrevias2));
            parametros.Add(new Parametro(DbType.Decimal, "TotEntPrevias2", cliente.TotEntPrevias2));
            parametros.Add(new Parametro(DbType.Decimal, "TotSalPrevias3", cliente.TotSalPrevias3));
            parametros.Add(new Parametro(DbType.Decimal, "TotEntPrevias3", cliente.TotEntPrevias3));
            parametros.Add(new Parametro(DbType.String, "Nacionalidad", cliente.Nacionalidad));
            parametros.Add(new Parametro(DbType.String, "tipofichero", cliente.tipofichero));
            // Integer codes go as Int32 and are read back with getNullableInt.
            parametros.Add(new Parametro(DbType.Int32, "icodtipfichero", cliente.icodtipfichero));
            parametros.Add(new Parametro(DbType.String, "estadoCli", cliente.estadoCli));
            // Dates go as DateTime and are read back with getNullableDateTime.
            parametros.Add(new Parametro(DbType.DateTime, "fechaalta", cliente.fechaalta));
            parametros.Add(new Parametro(DbType.DateTime, "fechaBaja", cliente.fechaBaja));
            parametros.Add(new Parametro(DbType.String, "origen", cliente.origen));
            parametros.Add(new Parametro(DbType.String, "zona", cliente.zona));
            parametros.Add(new Parametro(DbType.String, "cargo", cliente.cargo));
            parametros.Add(new Parametro(DbType.String, "departamento", cliente.departamento));
            parametros.Add(new Parametro(DbType.Int32, "numempleados", cliente.numempleados));
            parametros.Add(new Parametro(DbType.String, "nie", cliente.nie));
            parametros.Add(new Parametro(DbType.String, "pasaporte", cliente.pasaporte));
            parametros.Add(new Parametro(DbType.String, "tarjetaresidencia", cliente.tarjetaresidencia));
            parametros.Add(new Parametro(DbType.String, "campo21", cliente.campo21));
            parametros.Add(new Parametro(DbType.String, "campo22", cliente.campo22));
            parametros.Add(new Parametro(DbType.String, "campo23", cliente.campo23));
            parametros.Add(new Parametro(DbType.String, "campo24", cliente.campo24));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha9", cliente.campofecha9));
            parametros.Add(new Parametro(DbType.DateTime, "fechanacimiento", cliente.fechanacimiento));
            parametros.Add(new Parametro(DbType.DateTime, "fechapermiso", cliente.fechapermiso));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha10", cliente.campofecha10));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha11", cliente.campofecha11));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha12", cliente.campofecha12));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha13", cliente.campofecha13));
            parametros.Add(new Parametro(DbType.String, "empresa", cliente.empresa));
            parametros.Add(new Parametro(DbType.String, "sector", cliente.sector));
            // These flag-like columns go as Int16 and are read back with getNullableShort. The
            // types must match on both sides so that a load followed by an Update keeps values
            // unchanged.
            parametros.Add(new Parametro(DbType.Int16, "cliotro", cliente.cliotro));
            parametros.Add(new Parametro(DbType.Int16, "clipoten", cliente.clipoten));
            parametros.Add(new Parametro(DbType.Int16, "clitrabajador", cliente.clitrabajador));
            parametros.Add(new Parametro(DbType.Int32, "CodSubUSu", cliente.CodSubUSu));
            parametros.Add(new Parametro(DbType.String, "codigo", cliente.codigo));
            parametros.Add(new Parametro(DbType.String, "ctaiva", cliente.ctaiva));
            parametros.Add(new Parametro(DbType.String, "ctairpf", cliente.ctairpf));
            parametros.Add(new Parametro(DbType.String, "ctaventas", cliente.ctaventas));
            parametros.Add(new Parametro(DbType.String, "ctabancocaja", cliente.ctabancocaja));
            parametros.Add(new Parametro(DbType.String, "ctaimpagado", cliente.ctaimpagado));
            parametros.Add(new Parametro(DbType.Decimal, "iva", cliente.iva));
            parametros.Add(new Parametro(DbType.Decimal, "irpf", cliente.irpf));
            parametros.Add(new Parametro(DbType.String, "CtaProvSupl", cliente.CtaProvSupl));
            parametros.Add(new Parametro(DbType.String, "notario", cliente.notario));
            parametros.Add(new Parametro(DbType.String, "sociedad", cliente.sociedad));
            parametros.Add(new Parametro(DbType.DateTime, "fechaconsti", cliente.fechaconsti));
            parametros.Add(new Parametro(DbType.String, "numproto", cliente.numproto));
            parametros.Add(new Parametro(DbType.String, "objetosocial", cliente.objetosocial));
            // capital, acciones and valoracc are the only Double fields in clientes. They are read
            // back with getNullableDouble.
            parametros.Add(new Parametro(DbType.Double, "capital", cliente.capital));
            parametros.Add(new Parametro(DbType.Double, "acciones", cliente.acciones));
            parametros.Add(new Parametro(DbType.Double, "valoracc", cliente.valoracc));
            parametros.Add(new Parametro(DbType.String, "formaorgadm", cliente.formaorgadm));
            parametros.Add(new Parametro(DbType.DateTime, "fechaorgadm", cliente.fechaorgadm));
            // fechacaducidad goes as String and is read back with getNullableString, unlike
            // fechacaducidadNET in clientesext, which is bound as DateTime.
            parametros.Add(new Parametro(DbType.String, "fechacaducidad", cliente.fechacaducidad));
            parametros.Add(new Parametro(DbType.String, "sochoja", cliente.sochoja));
            parametros.Add(new Parametro(DbType.String, "soctomo", cliente.soctomo));
            parametros.Add(new Parametro(DbType.String, "socfolio", cliente.socfolio));
            parametros.Add(new Parametro(DbType.String, "socarchivo", cliente.socarchivo));
            parametros.Add(new Parametro(DbType.String, "socregistro", cliente.socregistro));
            parametros.Add(new Parametro(DbType.String, "socinscripcion", cliente.socinscripcion));
            parametros.Add(new Parametro(DbType.String, "diario", cliente.diario));
            parametros.Add(new Parametro(DbType.String, "asiento", cliente.asiento));
            parametros.Add(new Parametro(DbType.String, "socienotas", cliente.socienotas));
            parametros.Add(new Parametro(DbType.String, "librosoficiales", cliente.librosoficiales));
            parametros.Add(new Parametro(DbType.String, "hacienda", cliente.hacienda));
            parametros.Add(new Parametro(DbType.String, "segsoc", cliente.segsoc));
            parametros.Add(new Parametro(DbType.String, "inem", cliente.inem));
            parametros.Add(new Parametro(DbType.String, "regimenfiscal", cliente.regimenfiscal));
            parametros.Add(new Parametro(DbType.String, "contingenciafiscal", cliente.contingenciafiscal));
            parametros.Add(new Parametro(DbType.String, "riesgofiscal", cliente.riesgofiscal));
            parametros.Add(new Parametro(DbType.String, "quiebra", cliente.quiebra));
            parametros.Add(new Parametro(DbType.String, "BicSwift", cliente.BicSwift));
            parametros.Add(new Parametro(DbType.String, "IBAN", cliente.IBAN));
            parametros.Add(new Parametro(DbType.String, "naturjuridica", cliente.naturjuridica));
            parametros.Add(new Parametro(DbType.Int32, "edad", cliente.edad));
            parametros.Add(new Parametro(DbType.Int32, "meses", cliente.meses));
            parametros.Add(new Parametro(DbType.Int16, "bnocrearactuhorario", cliente.bnocrearactuhorario));
            parametros.Add(new Parametro(DbType.String, "nmandato", cliente.nmandato));
            parametros.Add(new Parametro(DbType.DateTime, "fmandato", cliente.fmandato));
            parametros.Add(new Parametro(DbType.Int32, "idIntranetArbolNivelFicha", cliente.idIntranetArbolNivelFicha));
            parametros.Add(new Parametro(DbType.String, "ctacobrocli", cliente.ctacobrocli));
            parametros.Add(new Parametro(DbType.String, "perso1", cliente.perso1));
            parametros.Add(new Parametro(DbType.String, "perso2", cliente.perso2));
            parametros.Add(new Parametro(DbType.String, "perso99", cliente.perso99));
            parametros.Add(new Parametro(DbType.String, "campo1", cliente.campo1));
            parametros.Add(new Parametro(DbType.String, "campo2", cliente.campo2));
            parametros.Add(new Parametro(DbType.String, "campo3", cliente.campo3));
            parametros.Add(new Parametro(DbType.String, "campo4", cliente.campo4));
            parametros.Add(new Parametro(DbType.String, "campo7", cliente.campo7));
            parametros.Add(new Parametro(DbType.String, "campo8", cliente.campo8));
            parametros.Add(new Parametro(DbType.String, "campo9", cliente.campo9));
            parametros.Add(new Parametro(DbType.String, "campo10", cliente.campo10));
            parametros.Add(new Parametro(DbType.String, "campo6", cliente.campo6));
            parametros.Add(new Parametro(DbType.String, "campo5", cliente.campo5));
            parametros.Add(new Parametro(DbType.String, "perso88", cliente.perso88));
            parametros.Add(new Parametro(DbType.String, "perso85", cliente.perso85));
            parametros.Add(new Parametro(DbType.String, "perso86", cliente.perso86));
            parametros.Add(new Parametro(DbType.String, "perso87", cliente.perso87));
            parametros.Add(new Parametro(DbType.String, "perso83", cliente.perso83));
            parametros.Add(new Parametro(DbType.String, "perso84", cliente.perso84));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha1", cliente.campofecha1));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha2", cliente.campofecha2));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha3", cliente.campofecha3));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha4", cliente.campofecha4));
            parametros.Add(new Parametro(DbType.DateTime, "persofecha2", cliente.persofecha2));
            parametros.Add(new Parametro(DbType.DateTime, "persofecha3", cliente.persofecha3));
            parametros.Add(new Parametro(DbType.DateTime, "persofecha4", cliente.persofecha4));
            parametros.Add(new Parametro(DbType.DateTime, "persofecha5", cliente.persofecha5));
            parametros.Add(new Parametro(DbType.String, "campo19", cliente.campo19));
            parametros.Add(new Parametro(DbType.String, "campo20", cliente.campo20));
            parametros.Add(new Parametro(DbType.String, "perso74", cliente.perso74));
            parametros.Add(new Parametro(DbType.String, "perso75", cliente.perso75));
            parametros.Add(new Parametro(DbType.String, "perso76", cliente.perso76));
            parametros.Add(new Parametro(DbType.String, "perso77", cliente.perso77));
            parametros.Add(new Parametro(DbType.String, "perso78", cliente.perso78));
            parametros.Add(new Parametro(DbType.String, "perso79", cliente.perso79));
            parametros.Add(new Parametro(DbType.String, "campo11", cliente.campo11));
            parametros.Add(new Parametro(DbType.String, "campo12", cliente.campo12));
            parametros.Add(new Parametro(DbType.String, "campo13", cliente.campo13));
            parametros.Add(new Parametro(DbType.String, "campo14", cliente.campo14));
            parametros.Add(new Parametro(DbType.String, "campo15", cliente.campo15));
            parametros.Add(new Parametro(DbType.String, "campo16", cliente.campo16));
            parametros.Add(new Parametro(DbType.String, "campo17", cliente.campo17));
            parametros.Add(new Parametro(DbType.String, "campo18", cliente.campo18));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha5", cliente.campofecha5));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha6", cliente.campofecha6));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha7", cliente.campofecha7));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha8", cliente.campofecha8));
            parametros.Add(new Parametro(DbType.DateTime, "persofecha6", cliente.persofecha6));
            parametros.Add(new Parametro(DbType.DateTime, "persofecha7", cliente.persofecha7));
            parametros.Add(new Parametro(DbType.DateTime, "persofecha8", cliente.persofecha8));
            parametros.Add(new Parametro(DbType.DateTime, "persofecha9", cliente.persofecha9));
            parametros.Add(new Parametro(DbType.Int32, "inivelprivacidad", cliente.inivelprivacidad));
            parametros.Add(new Parametro(DbType.String, "sNombrePais", cliente.sNombrePais));
            parametros.Add(new Parametro(DbType.Decimal, "totprovisiones", cliente.totprovisiones));
            parametros.Add(new Parametro(DbType.Decimal, "totsuplidos", cliente.totsuplidos));
            parametros.Add(new Parametro(DbType.Decimal, "ftotalsuplidos", cliente.ftotalsuplidos));
            parametros.Add(new Parametro(DbType.Decimal, "ftotalsuplidosext", cliente.ftotalsuplidosext));
            parametros.Add(new Parametro(DbType.Decimal, "ftotalprovisiones", cliente.ftotalprovisiones));
            parametros.Add(new Parametro(DbType.Decimal, "ftotalprovisionesext", cliente.ftotalprovisionesext));
            parametros.Add(new Parametro(DbType.Decimal, "ftotalbaseimp", cliente.ftotalbaseimp));
            parametros.Add(new Parametro(DbType.Decimal, "ftotalbaseimpext", cliente.ftotalbaseimpext));
            parametros.Add(new Parametro(DbType.Decimal, "ftotaldcto", cliente.ftotaldcto));
            parametros.Add(new Parametro(DbType.Decimal, "ftotaldctoext", cliente.ftotaldctoext));
            parametros.Add(new Parametro(DbType.Decimal, "ftotaliva", cliente.ftotaliva));
            parametros.Add(new Parametro(DbType.Decimal, "ftotalivaext", cliente.ftotalivaext));
            parametros.Add(new Parametro(DbType.Decimal, "ftotalirpf", cliente.ftotalirpf));
            parametros.Add(new Parametro(DbType.Decimal, "ftotalirpfext", cliente.ftotalirpfext));
            parametros.Add(new Parametro(DbType.Decimal, "ftotalcobro", cliente.ftotalcobro));
            parametros.Add(new Parametro(DbType.Decimal, "ftotalcobroext", cliente.ftotalcobroext));
            parametros.Add(new Parametro(DbType.Decimal, "ftotaleuro", cliente.ftotaleuro));
            parametros.Add(new Parametro(DbType.Decimal, "ftotaleuroext", cliente.ftotaleuroext));
            parametros.Add(new Parametro(DbType.Decimal, "fsaldofinal", cliente.fsaldofinal));
            parametros.Add(new Parametro(DbType.Decimal, "fsaldofinalext", cliente.fsaldofinalext));
            parametros.Add(new Parametro(DbType.Decimal, "ftotaldevolucion", cliente.ftotaldevolucion));
            parametros.Add(new Parametro(DbType.Decimal, "ftotaldevolucionext", cliente.ftotaldevolucionext));
            parametros.Add(new Parametro(DbType.Decimal, "totprevias", cliente.totprevias));
            parametros.Add(new Parametro(DbType.Decimal, "totprevias1", cliente.totprevias1));
            parametros.Add(new Parametro(DbType.Decimal, "totprevias2", cliente.totprevias2));
            parametros.Add(new Parametro(DbType.Decimal, "totprevias3", cliente.totprevias3));
            parametros.Add(new Parametro(DbType.DateTime, "dfecdesdeplantrabajo", cliente.dfecdesdeplantrabajo));
            // tipobd is bound as Int32. Several lookups below filter clients on its value, so the
            // value written here decides which of them find the row.
            parametros.Add(new Parametro(DbType.Int32, "tipobd", cliente.tipobd));
            parametros.Add(new Parametro(DbType.Int32, "idtarifaodonto", cliente.idtarifaodonto));
            parametros.Add(new Parametro(DbType.Int16, "balerta", cliente.balerta));
            parametros.Add(new Parametro(DbType.String, "textoalerta", cliente.textoalerta));
            parametros.Add(new Parametro(DbType.String, "formapago", cliente.formapago));
            parametros.Add(new Parametro(DbType.Int32, "numrecibos", cliente.numrecibos));
            parametros.Add(new Parametro(DbType.DateTime, "fechainirecibo", cliente.fechainirecibo));
            parametros.Add(new Parametro(DbType.DateTime, "fecharestorecibo", cliente.fecharestorecibo));
            parametros.Add(new Parametro(DbType.String, "conceptorecibo", cliente.conceptorecibo));
            parametros.Add(new Parametro(DbType.Decimal, "DctoDefecto", cliente.DctoDefecto));
            parametros.Add(new Parametro(DbType.Int16, "usarplazosfechafija", cliente.usarplazosfechafija));
            parametros.Add(new Parametro(DbType.Int32, "idiafechaprevcobro", cliente.idiafechaprevcobro));
            parametros.Add(new Parametro(DbType.Int32, "idplazos", cliente.idplazos));
            parametros.Add(new Parametro(DbType.Int32, "idcentros", cliente.idcentros));
            parametros.Add(new Parametro(DbType.String, "centroPredef", cliente.centroPredef));
            parametros.Add(new Parametro(DbType.String, "starjetasocio", cliente.starjetasocio));
            parametros.Add(new Parametro(DbType.String, "sexo", cliente.sexo));
            parametros.Add(new Parametro(DbType.Int32, "idcama", cliente.idcama));
            parametros.Add(new Parametro(DbType.Int32, "idsofa", cliente.idsofa));
            parametros.Add(new Parametro(DbType.String, "numcolegiado", cliente.numcolegiado));
            parametros.Add(new Parametro(DbType.String, "especialidad", cliente.especialidad));
            parametros.Add(new Parametro(DbType.Decimal, "porcomision", cliente.porcomision));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic1", cliente.PersoLogic1));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic2", cliente.PersoLogic2));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic3", cliente.PersoLogic3));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic4", cliente.PersoLogic4));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic5", cliente.PersoLogic5));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic6", cliente.PersoLogic6));
            parametros.Add(new Parametro(DbType.Int32, "iddiascobro", cliente.iddiascobro));
            parametros.Add(new Parametro(DbType.String, "SerieDefecto", cliente.SerieDefecto));
            parametros.Add(new Parametro(DbType.Decimal, "DctoOdonto", cliente.DctoOdonto));
            parametros.Add(new Parametro(DbType.Decimal, "DctoDefectoCobro", cliente.DctoDefectoCobro));
            parametros.Add(new Parametro(DbType.Decimal, "DctoPP", cliente.DctoPP));
            parametros.Add(new Parametro(DbType.Decimal, "DctoRappels", cliente.DctoRappels));
            parametros.Add(new Parametro(DbType.Int16, "irecnosms", cliente.irecnosms));
            parametros.Add(new Parametro(DbType.Int16, "irecnomail", cliente.irecnomail));
            // The only Boolean parameter. On read, getEntityFromDataRow turns a null value in this
            // column into true.
            parametros.Add(new Parametro(DbType.Boolean, "usuario_cloud_auto", cliente.usuario_cloud_auto));

            // Parameter order does not matter, because every value is matched by name.
            return parametros;
        }

        /// <summary>
        /// Parameters for the clientesext INSERT and UPDATE: icodcli as the key, then one parameter
        /// per name in CAMPOS_CLIENTESEXT. The values come from the same clientes entity, so a
        /// client loaded through Find carries the extension fields back to these writes.
        /// </summary>
        private List<Parametro> crearParametrosClientesext(clientes cliente)
        {
            List<Parametro> parametros = new List<Parametro>();
            // Both crearClientesext (inserted key) and actualizarClientesext (WHERE key) bind
            // @icodcli from here.
            parametros.Add(new Parametro(DbType.Int32, "icodcli", cliente.icodcli));
            // tipoalerta is Int16 on both write and read, like the flag columns of clientes.
            parametros.Add(new Parametro(DbType.Int16, "tipoalerta", cliente.tipoalerta));
            parametros.Add(new Parametro(DbType.Int32, "codtercero", cliente.codtercero));
            parametros.Add(new Parametro(DbType.Int32, "codcliente", cliente.codcliente));
            parametros.Add(new Parametro(DbType.Int32, "recargabonos", cliente.recargabonos));
            parametros.Add(new Parametro(DbType.Int32, "backcolor", cliente.backcolor));
            parametros.Add(new Parametro(DbType.Int32, "codmutua", cliente.codmutua));
            parametros.Add(new Parametro(DbType.Int32, "codcontacto", cliente.codcontacto));
            // numero is bound here for the plain insert and update. copiarClientesExt binds it
            // separately so that the copy gets a new value.
            parametros.Add(new Parametro(DbType.Int32, "numero", cliente.numero));
            parametros.Add(new Parametro(DbType.Int32, "idtipofichero", cliente.idtipofichero));
            // CNAE goes as text.
            parametros.Add(new Parametro(DbType.String, "CNAE", cliente.CNAE));
            // Both extension dates go as DateTime.
            parametros.Add(new Parametro(DbType.DateTime, "fechaCapSocial", cliente.fechaCapSocial));
            parametros.Add(new Parametro(DbType.DateTime, "fechacaducidadNET", cliente.fechacaducidadNET));
            parametros.Add(new Parametro(DbType.String, "dpto", cliente.dpto));
            parametros.Add(new Parametro(DbType.String, "presidente", cliente.presidente));
            parametros.Add(new Parametro(DbType.String, "secretario", cliente.secretario));
            parametros.Add(new Parametro(DbType.String, "clasejunta", cliente.clasejunta));
            parametros.Add(new Parametro(DbType.String, "niss", cliente.niss));
            parametros.Add(new Parametro(DbType.String, "ctacotizacion", cliente.ctacotizacion));
            parametros.Add(new Parametro(DbType.String, "discapacidad", cliente.discapacidad));
            parametros.Add(new Parametro(DbType.String, "victimaterrorismo", cliente.victimaterrorismo));
            parametros.Add(new Parametro(DbType.String, "victimaviolencia", cliente.victimaviolencia));
            parametros.Add(new Parametro(DbType.String, "nivelestudios", cliente.nivelestudios));
            parametros.Add(new Parametro(DbType.String, "categoriaprofesional", cliente.categoriaprofesional));
            parametros.Add(new Parametro(DbType.String, "grupocotizacion", cliente.grupocotizacion));

            // The list covers icodcli plus every name in CAMPOS_CLIENTESEXT.
            return parametros;
        }

        /// <summary>
        /// Maps one DataRow onto a new clientes entity. Each optional field is copied only when the
        /// row's table has that column, so the same mapper works for SELECT C.* alone, for C.*
        /// joined with CE, or for a narrow projection. Fields whose column is absent keep the
        /// entity's defaults. icodcli, and tipobd when present, are converted directly instead of
        /// through the nullable helpers.
        /// </summary>
        public clientes getEntityFromDataRow(DataRow fila)
        {
            // A fresh entity per row, so nothing carries over from one mapped row to the next.
            clientes cliente = new clientes();
            // icodcli is required. The name indexer throws ArgumentException when the column is
            // missing, and Convert.ToInt32 throws InvalidCastException on DBNull.
            cliente.icodcli = Convert.ToInt32(fila["icodcli"]);
            // Worked case: a row from buscarIcodclisPorTeléfono has only icodcli, snombrecli and
            // tipobd, so only those three fields are set and every other check below is skipped.
            if (fila.Table.Columns.Contains("snombrecli")) cliente.snombrecli = FactoriaConexionSqlServer.getNullableString(fila["snombrecli"]);
            if (fila.Table.Columns.Contains("snifcli")) cliente.snifcli = FactoriaConexionSqlServer.getNullableString(fila["snifcli"]);
            if (fila.Table.Columns.Contains("snombreclicomercial")) cliente.snombreclicomercial = FactoriaConexionSqlServer.getNullableString(fila["snombreclicomercial"]);
            if (fila.Table.Columns.Contains("sdomiciliocli")) cliente.sdomiciliocli = FactoriaConexionSqlServer.getNullableString(fila["sdomiciliocli"]);
            if (fila.Table.Columns.Contains("spoblacioncli")) cliente.spoblacioncli = FactoriaConexionSqlServer.getNullableString(fila["spoblacioncli"]);
            if (fila.Table.Columns.Contains("sprovinciacli")) cliente.sprovinciacli = FactoriaConexionSqlServer.getNullableString(fila["sprovinciacli"]);
            if (fila.Table.Columns.Contains("scodpostalcli")) cliente.scodpostalcli = FactoriaConexionSqlServer.getNullableString(fila["scodpostalcli"]);
            if (fila.Table.Columns.Contains("stelefonocli")) cliente.stelefonocli = FactoriaConexionSqlServer.getNullableString(fila["stelefonocli"]);
            if (fila.Table.Columns.Contains("sfaxcli")) cliente.sfaxcli = FactoriaConexionSqlServer.getNullableString(fila["sfaxcli"]);
            if (fila.Table.Columns.Contains("smovilcli")) cliente.smovilcli = FactoriaConexionSqlServer.getNullableString(fila["smovilcli"]);
            if (fila.Table.Columns.Contains("email")) cliente.email = FactoriaConexionSqlServer.getNullableString(fila["email"]);
            if (fila.Table.Columns.Contains("pagweb")) cliente.pagweb = FactoriaConexionSqlServer.getNullableString(fila["pagweb"]);
            if (fila.Table.Columns.Contains("telefono2")) cliente.telefono2 = FactoriaConexionSqlServer.getNullableString(fila["telefono2"]);
            if (fila.Table.Columns.Contains("telefono3")) cliente.telefono3 = FactoriaConexionSqlServer.getNullableString(fila["telefono3"]);
            if (fila.Table.Columns.Contains("cuentabanco")) cliente.cuentabanco = FactoriaConexionSqlServer.getNullableString(fila["cuentabanco"]);
            if (fila.Table.Columns.Contains("cuencont")) cliente.cuencont = FactoriaConexionSqlServer.getNullableString(fila["cuencont"]);
            if (fila.Table.Columns.Contains("notas")) cliente.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            if (fila.Table.Columns.Contains("notas2")) cliente.notas2 = FactoriaConexionSqlServer.getNullableString(fila["notas2"]);
            if (fila.Table.Columns.Contains("notas3")) cliente.notas3 = FactoriaConexionSqlServer.getNullableString(fila["notas3"]);
            if (fila.Table.Columns.Contains("notas4")) cliente.notas4 = FactoriaConexionSqlServer.getNullableString(fila["notas4"]);
            if (fila.Table.Columns.Contains("notas5")) cliente.notas5 = FactoriaConexionSqlServer.getNullableString(fila["notas5"]);
            if (fila.Table.Columns.Contains("notas6")) cliente.notas6 = FactoriaConexionSqlServer.getNullableString(fila["notas6"]);
            // Decimal totals go through getNullableDecimal, the read side of the Decimal
            // parameters in crearParametrosClientes.
            if (fila.Table.Columns.Contains("TotSalPrevias")) cliente.TotSalPrevias = FactoriaConexionSqlServer.getNullableDecimal(fila["TotSalPrevias"]);
            if (fila.Table.Columns.Contains("TotEntPrevias")) cliente.TotEntPrevias = FactoriaConexionSqlServer.getNullableDecimal(fila["TotEntPrevias"]);
            if (fila.Table.Columns.Contains("TotSalPrevias1")) cliente.TotSalPrevias1 = FactoriaConexionSqlServer.getNullableDecimal(fila["TotSalPrevias1"]);
            if (fila.Table.Columns.Contains("TotEntPrevias1")) cliente.TotEntPrevias1 = FactoriaConexionSqlServer.getNullableDecimal(fila["TotEntPrevias1"]);
            if (fila.Table.Columns.Contains("TotSalPrevias2")) cliente.TotSalPrevias2 = FactoriaConexionSqlServer.getNullableDecimal(fila["TotSalPrevias2"]);
            if (fila.Table.Columns.Contains("TotEntPrevias2")) cliente.TotEntPrevias2 = FactoriaConexionSqlServer.getNullableDecimal(fila["TotEntPrevias2"]);
            if (fila.Table.Columns.Contains("TotSalPrevias3")) cliente.TotSalPrevias3 = FactoriaConexionSqlServer.getNullableDecimal(fila["TotSalPrevias3"]);
            if (fila.Table.Columns.Contains("TotEntPrevias3")) cliente.TotEntPrevias3 = FactoriaConexionSqlServer.getNullableDecimal(fila["TotEntPrevias3"]);
            if (fila.Table.Columns.Contains("Nacionalidad")) cliente.Nacionalidad = FactoriaConexionSqlServer.getNullableString(fila["Nacionalidad"]);
            if (fila.Table.Columns.Contains("tipofichero")) cliente.tipofichero = FactoriaConexionSqlServer.getNullableString(fila["tipofichero"]);
            // Integer codes go through getNullableInt.
            if (fila.Table.Columns.Contains("icodtipfichero")) cliente.icodtipfichero = FactoriaConexionSqlServer.getNullableInt(fila["icodtipfichero"]);
            if (fila.Table.Columns.Contains("estadoCli")) cliente.estadoCli = FactoriaConexionSqlServer.getNullableString(fila["estadoCli"]);
            // Date columns go through getNullableDateTime.
            if (fila.Table.Columns.Contains("fechaalta")) cliente.fechaalta = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaalta"]);
            if (fila.Table.Columns.Contains("fechaBaja")) cliente.fechaBaja = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaBaja"]);
            if (fila.Table.Columns.Contains("origen")) cliente.origen = FactoriaConexionSqlServer.getNullableString(fila["origen"]);
            if (fila.Table.Columns.Contains("zona")) cliente.zona = FactoriaConexionSqlServer.getNullableString(fila["zona"]);
            if (fila.Table.Columns.Contains("cargo")) cliente.cargo = FactoriaConexionSqlServer.getNullableString(fila["cargo"]);
            if (fila.Table.Columns.Contains("departamento")) cliente.departamento = FactoriaConexionSqlServer.getNullableString(fila["departamento"]);
            if (fila.Table.Columns.Contains("numempleados")) cliente.numempleados = FactoriaConexionSqlServer.getNullableInt(fila["numempleados"]);
            if (fila.Table.Columns.Contains("nie")) cliente.nie = FactoriaConexionSqlServer.getNullableString(fila["nie"]);
            if (fila.Table.Columns.Contains("pasaporte")) cliente.pasaporte = FactoriaConexionSqlServer.getNullableString(fila["pasaporte"]);
            if (fila.Table.Columns.Contains("tarjetaresidencia")) cliente.tarjetaresidencia = FactoriaConexionSqlServer.getNullableString(fila["tarjetaresidencia"]);
            if (fila.Table.Columns.Contains("campo21")) cliente.campo21 = FactoriaConexionSqlServer.getNullableString(fila["campo21"]);
            if (fila.Table.Columns.Contains("campo22")) cliente.campo22 = FactoriaConexionSqlServer.getNullableString(fila["campo22"]);
            if (fila.Table.Columns.Contains("campo23")) cliente.campo23 = FactoriaConexionSqlServer.getNullableString(fila["campo23"]);
            if (fila.Table.Columns.Contains("campo24")) cliente.campo24 = FactoriaConexionSqlServer.getNullableString(fila["campo24"]);
            if (fila.Table.Columns.Contains("campofecha9")) cliente.campofecha9 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha9"]);
            if (fila.Table.Columns.Contains("fechanacimiento")) cliente.fechanacimiento = FactoriaConexionSqlServer.getNullableDateTime(fila["fechanacimiento"]);
            if (fila.Table.Columns.Contains("fechapermiso")) cliente.fechapermiso = FactoriaConexionSqlServer.getNullableDateTime(fila["fechapermiso"]);
            if (fila.Table.Columns.Contains("campofecha10")) cliente.campofecha10 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha10"]);
            if (fila.Table.Columns.Contains("campofecha11")) cliente.campofecha11 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha11"]);
            if (fila.Table.Columns.Contains("campofecha12")) cliente.campofecha12 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha12"]);
            if (fila.Table.Columns.Contains("campofecha13")) cliente.campofecha13 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha13"]);
            if (fila.Table.Columns.Contains("empresa")) cliente.empresa = FactoriaConexionSqlServer.getNullableString(fila["empresa"]);
            if (fila.Table.Columns.Contains("sector")) cliente.sector = FactoriaConexionSqlServer.getNullableString(fila["sector"]);
            // Columns written as Int16 come back through getNullableShort.
            if (fila.Table.Columns.Contains("cliotro")) cliente.cliotro = FactoriaConexionSqlServer.getNullableShort(fila["cliotro"]);
            if (fila.Table.Columns.Contains("clipoten")) cliente.clipoten = FactoriaConexionSqlServer.getNullableShort(fila["clipoten"]);
            if (fila.Table.Columns.Contains("clitrabajador")) cliente.clitrabajador = FactoriaConexionSqlServer.getNullableShort(fila["clitrabajador"]);
            if (fila.Table.Columns.Contains("CodSubUSu")) cliente.CodSubUSu = FactoriaConexionSqlServer.getNullableInt(fila["CodSubUSu"]);
            if (fila.Table.Columns.Contains("codigo")) cliente.codigo = FactoriaConexionSqlServer.getNullableString(fila["codigo"]);
            if (fila.Table.Columns.Contains("ctaiva")) cliente.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
            if (fila.Table.Columns.Contains("ctairpf")) cliente.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
            if (fila.Table.Columns.Contains("ctaventas")) cliente.ctaventas = FactoriaConexionSqlServer.getNullableString(fila["ctaventas"]);
            if (fila.Table.Columns.Contains("ctabancocaja")) cliente.ctabancocaja = FactoriaConexionSqlServer.getNullableString(fila["ctabancocaja"]);
            if (fila.Table.Columns.Contains("ctaimpagado")) cliente.ctaimpagado = FactoriaConexionSqlServer.getNullableString(fila["ctaimpagado"]);
            if (fila.Table.Columns.Contains("iva")) cliente.iva = FactoriaConexionSqlServer.getNullableDecimal(fila["iva"]);
            if (fila.Table.Columns.Contains("irpf")) cliente.irpf = FactoriaConexionSqlServer.getNullableDecimal(fila["irpf"]);
            if (fila.Table.Columns.Contains("CtaProvSupl")) cliente.CtaProvSupl = FactoriaConexionSqlServer.getNullableString(fila["CtaProvSupl"]);
            if (fila.Table.Columns.Contains("notario")) cliente.notario = FactoriaConexionSqlServer.getNullableString(fila["notario"]);
            if (fila.Table.Columns.Contains("sociedad")) cliente.sociedad = FactoriaConexionSqlServer.getNullableString(fila["sociedad"]);
            if (fila.Table.Columns.Contains("fechaconsti")) cliente.fechaconsti = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaconsti"]);
            if (fila.Table.Columns.Contains("numproto")) cliente.numproto = FactoriaConexionSqlServer.getNullableString(fila["numproto"]);
            if (fila.Table.Columns.Contains("objetosocial")) cliente.objetosocial = FactoriaConexionSqlServer.getNullableString(fila["objetosocial"]);
            // The three Double columns come back through getNullableDouble.
            if (fila.Table.Columns.Contains("capital")) cliente.capital = FactoriaConexionSqlServer.getNullableDouble(fila["capital"]);
            if (fila.Table.Columns.Contains("acciones")) cliente.acciones = FactoriaConexionSqlServer.getNullableDouble(fila["acciones"]);
            if (fila.Table.Columns.Contains("valoracc")) cliente.valoracc = FactoriaConexionSqlServer.getNullableDouble(fila["valoracc"]);
            if (fila.Table.Columns.Contains("formaorgadm")) cliente.formaorgadm = FactoriaConexionSqlServer.getNullableString(fila["formaorgadm"]);
            if (fila.Table.Columns.Contains("fechaorgadm")) cliente.fechaorgadm = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaorgadm"]);
            // fechacaducidad is read as text, matching the String parameter used to write it.
            if (fila.Table.Columns.Contains("fechacaducidad")) cliente.fechacaducidad = FactoriaConexionSqlServer.getNullableString(fila["fechacaducidad"]);
            if (fila.Table.Columns.Contains("sochoja")) cliente.sochoja = FactoriaConexionSqlServer.getNullableString(fila["sochoja"]);
            if (fila.Table.Columns.Contains("soctomo")) cliente.soctomo = FactoriaConexionSqlServer.getNullableString(fila["soctomo"]);
            if (fila.Table.Columns.Contains("socfolio")) cliente.socfolio = FactoriaConexionSqlServer.getNullableString(fila["socfolio"]);
            if (fila.Table.Columns.Contains("socarchivo")) cliente.socarchivo = FactoriaConexionSqlServer.getNullableString(fila["socarchivo"]);
            if (fila.Table.Columns.Contains("socregistro")) cliente.socregistro = FactoriaConexionSqlServer.getNullableString(fila["socregistro"]);
            if (fila.Table.Columns.Contains("socinscripcion")) cliente.socinscripcion = FactoriaConexionSqlServer.getNullableString(fila["socinscripcion"]);
            if (fila.Table.Columns.Contains("diario")) cliente.diario = FactoriaConexionSqlServer.getNullableString(fila["diario"]);
            if (fila.Table.Columns.Contains("asiento")) cliente.asiento = FactoriaConexionSqlServer.getNullableString(fila["asiento"]);
            if (fila.Table.Columns.Contains("socienotas")) cliente.socienotas = FactoriaConexionSqlServer.getNullableString(fila["socienotas"]);
            if (fila.Table.Columns.Contains("librosoficiales")) cliente.librosoficiales = FactoriaConexionSqlServer.getNullableString(fila["librosoficiales"]);
            if (fila.Table.Columns.Contains("hacienda")) cliente.hacienda = FactoriaConexionSqlServer.getNullableString(fila["hacienda"]);
            if (fila.Table.Columns.Contains("segsoc")) cliente.segsoc = FactoriaConexionSqlServer.getNullableString(fila["segsoc"]);
            if (fila.Table.Columns.Contains("inem")) cliente.inem = FactoriaConexionSqlServer.getNullableString(fila["inem"]);
            if (fila.Table.Columns.Contains("regimenfiscal")) cliente.regimenfiscal = FactoriaConexionSqlServer.getNullableString(fila["regimenfiscal"]);
            if (fila.Table.Columns.Contains("contingenciafiscal")) cliente.contingenciafiscal = FactoriaConexionSqlServer.getNullableString(fila["contingenciafiscal"]);
            if (fila.Table.Columns.Contains("riesgofiscal")) cliente.riesgofiscal = FactoriaConexionSqlServer.getNullableString(fila["riesgofiscal"]);
            if (fila.Table.Columns.Contains("quiebra")) cliente.quiebra = FactoriaConexionSqlServer.getNullableString(fila["quiebra"]);
            if (fila.Table.Columns.Contains("BicSwift")) cliente.BicSwift = FactoriaConexionSqlServer.getNullableString(fila["BicSwift"]);
            if (fila.Table.Columns.Contains("IBAN")) cliente.IBAN = FactoriaConexionSqlServer.getNullableString(fila["IBAN"]);
            if (fila.Table.Columns.Contains("naturjuridica")) cliente.naturjuridica = FactoriaConexionSqlServer.getNullableString(fila["naturjuridica"]);
            if (fila.Table.Columns.Contains("edad")) cliente.edad = FactoriaConexionSqlServer.getNullableInt(fila["edad"]);
            if (fila.Table.Columns.Contains("meses")) cliente.meses = FactoriaConexionSqlServer.getNullableInt(fila["meses"]);
            if (fila.Table.Columns.Contains("bnocrearactuhorario")) cliente.bnocrearactuhorario = FactoriaConexionSqlServer.getNullableShort(fila["bnocrearactuhorario"]);
            if (fila.Table.Columns.Contains("nmandato")) cliente.nmandato = FactoriaConexionSqlServer.getNullableString(fila["nmandato"]);
            if (fila.Table.Columns.Contains("fmandato")) cliente.fmandato = FactoriaConexionSqlServer.getNullableDateTime(fila["fmandato"]);
            if (fila.Table.Columns.Contains("idIntranetArbolNivelFicha")) cliente.idIntranetArbolNivelFicha = FactoriaConexionSqlServer.getNullableInt(fila["idIntranetArbolNivelFicha"]);
            if (fila.Table.Columns.Contains("ctacobrocli")) cliente.ctacobrocli = FactoriaConexionSqlServer.getNullableString(fila["ctacobrocli"]);
            if (fila.Table.Columns.Contains("perso1")) cliente.perso1 = FactoriaConexionSqlServer.getNullableString(fila["perso1"]);
            if (fila.Table.Columns.Contains("perso2")) cliente.perso2 = FactoriaConexionSqlServer.getNullableString(fila["perso2"]);
            if (fila.Table.Columns.Contains("perso99")) cliente.perso99 = FactoriaConexionSqlServer.getNullableString(fila["perso99"]);
            if (fila.Table.Columns.Contains("campo1")) cliente.campo1 = FactoriaConexionSqlServer.getNullableString(fila["campo1"]);
            if (fila.Table.Columns.Contains("campo2")) cliente.campo2 = FactoriaConexionSqlServer.getNullableString(fila["campo2"]);
            if (fila.Table.Columns.Contains("campo3")) cliente.campo3 = FactoriaConexionSqlServer.getNullableString(fila["campo3"]);
            if (fila.Table.Columns.Contains("campo4")) cliente.campo4 = FactoriaConexionSqlServer.getNullableString(fila["campo4"]);
            if (fila.Table.Columns.Contains("campo7")) cliente.campo7 = FactoriaConexionSqlServer.getNullableString(fila["campo7"]);
            if (fila.Table.Columns.Contains("campo8")) cliente.campo8 = FactoriaConexionSqlServer.getNullableString(fila["campo8"]);
            if (fila.Table.Columns.Contains("campo9")) cliente.campo9 = FactoriaConexionSqlServer.getNullableString(fila["campo9"]);
            if (fila.Table.Columns.Contains("campo10")) cliente.campo10 = FactoriaConexionSqlServer.getNullableString(fila["campo10"]);
            if (fila.Table.Columns.Contains("campo6")) cliente.campo6 = FactoriaConexionSqlServer.getNullableString(fila["campo6"]);
            if (fila.Table.Columns.Contains("campo5")) cliente.campo5 = FactoriaConexionSqlServer.getNullableString(fila["campo5"]);
            if (fila.Table.Columns.Contains("perso88")) cliente.perso88 = FactoriaConexionSqlServer.getNullableString(fila["perso88"]);
            if (fila.Table.Columns.Contains("perso85")) cliente.perso85 = FactoriaConexionSqlServer.getNullableString(fila["perso85"]);
            if (fila.Table.Columns.Contains("perso86")) cliente.perso86 = FactoriaConexionSqlServer.getNullableString(fila["perso86"]);
            if (fila.Table.Columns.Contains("perso87")) cliente.perso87 = FactoriaConexionSqlServer.getNullableString(fila["perso87"]);
            if (fila.Table.Columns.Contains("perso83")) cliente.perso83 = FactoriaConexionSqlServer.getNullableString(fila["perso83"]);
            if (fila.Table.Columns.Contains("perso84")) cliente.perso84 = FactoriaConexionSqlServer.getNullableString(fila["perso84"]);
            if (fila.Table.Columns.Contains("campofecha1")) cliente.campofecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha1"]);
            if (fila.Table.Columns.Contains("campofecha2")) cliente.campofecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha2"]);
            if (fila.Table.Columns.Contains("campofecha3")) cliente.campofecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha3"]);
            if (fila.Table.Columns.Contains("campofecha4")) cliente.campofecha4 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha4"]);
            if (fila.Table.Columns.Contains("persofecha2")) cliente.persofecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha2"]);
            if (fila.Table.Columns.Contains("persofecha3")) cliente.persofecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha3"]);
            if (fila.Table.Columns.Contains("persofecha4")) cliente.persofecha4 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha4"]);
            if (fila.Table.Columns.Contains("persofecha5")) cliente.persofecha5 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha5"]);
            if (fila.Table.Columns.Contains("campo19")) cliente.campo19 = FactoriaConexionSqlServer.getNullableString(fila["campo19"]);
            if (fila.Table.Columns.Contains("campo20")) cliente.campo20 = FactoriaConexionSqlServer.getNullableString(fila["campo20"]);
            if (fila.Table.Columns.Contains("perso74")) cliente.perso74 = FactoriaConexionSqlServer.getNullableString(fila["perso74"]);
            if (fila.Table.Columns.Contains("perso75")) cliente.perso75 = FactoriaConexionSqlServer.getNullableString(fila["perso75"]);
            if (fila.Table.Columns.Contains("perso76")) cliente.perso76 = FactoriaConexionSqlServer.getNullableString(fila["perso76"]);
            if (fila.Table.Columns.Contains("perso77")) cliente.perso77 = FactoriaConexionSqlServer.getNullableString(fila["perso77"]);
            if (fila.Table.Columns.Contains("perso78")) cliente.perso78 = FactoriaConexionSqlServer.getNullableString(fila["perso78"]);
            if (fila.Table.Columns.Contains("perso79")) cliente.perso79 = FactoriaConexionSqlServer.getNullableString(fila["perso79"]);
            if (fila.Table.Columns.Contains("campo11")) cliente.campo11 = FactoriaConexionSqlServer.getNullableString(fila["campo11"]);
            if (fila.Table.Columns.Contains("campo12")) cliente.campo12 = FactoriaConexionSqlServer.getNullableString(fila["campo12"]);
            if (fila.Table.Columns.Contains("campo13")) cliente.campo13 = FactoriaConexionSqlServer.getNullableString(fila["campo13"]);
            if (fila.Table.Columns.Contains("campo14")) cliente.campo14 = FactoriaConexionSqlServer.getNullableString(fila["campo14"]);
            if (fila.Table.Columns.Contains("campo15")) cliente.campo15 = FactoriaConexionSqlServer.getNullableString(fila["campo15"]);
            if (fila.Table.Columns.Contains("campo16")) cliente.campo16 = FactoriaConexionSqlServer.getNullableString(fila["campo16"]);
            if (fila.Table.Columns.Contains("campo17")) cliente.campo17 = FactoriaConexionSqlServer.getNullableString(fila["campo17"]);
            if (fila.Table.Columns.Contains("campo18")) cliente.campo18 = FactoriaConexionSqlServer.getNullableString(fila["campo18"]);
            if (fila.Table.Columns.Contains("campofecha5")) cliente.campofecha5 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha5"]);
            if (fila.Table.Columns.Contains("campofecha6")) cliente.campofecha6 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha6"]);
            if (fila.Table.Columns.Contains("campofecha7")) cliente.campofecha7 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha7"]);
            if (fila.Table.Columns.Contains("campofecha8")) cliente.campofecha8 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha8"]);
            if (fila.Table.Columns.Contains("persofecha6")) cliente.persofecha6 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha6"]);
            if (fila.Table.Columns.Contains("persofecha7")) cliente.persofecha7 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha7"]);
            if (fila.Table.Columns.Contains("persofecha8")) cliente.persofecha8 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha8"]);
            if (fila.Table.Columns.Contains("persofecha9")) cliente.persofecha9 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha9"]);
            if (fila.Table.Columns.Contains("inivelprivacidad")) cliente.inivelprivacidad = FactoriaConexionSqlServer.getNullableInt(fila["inivelprivacidad"]);
            if (fila.Table.Columns.Contains("sNombrePais")) cliente.sNombrePais = FactoriaConexionSqlServer.getNullableString(fila["sNombrePais"]);
            if (fila.Table.Columns.Contains("totprovisiones")) cliente.totprovisiones = FactoriaConexionSqlServer.getNullableDecimal(fila["totprovisiones"]);
            if (fila.Table.Columns.Contains("totsuplidos")) cliente.totsuplidos = FactoriaConexionSqlServer.getNullableDecimal(fila["totsuplidos"]);
            if (fila.Table.Columns.Contains("ftotalsuplidos")) cliente.ftotalsuplidos = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotalsuplidos"]);
            if (fila.Table.Columns.Contains("ftotalsuplidosext")) cliente.ftotalsuplidosext = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotalsuplidosext"]);
            if (fila.Table.Columns.Contains("ftotalprovisiones")) cliente.ftotalprovisiones = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotalprovisiones"]);
            if (fila.Table.Columns.Contains("ftotalprovisionesext")) cliente.ftotalprovisionesext = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotalprovisionesext"]);
            if (fila.Table.Columns.Contains("ftotalbaseimp")) cliente.ftotalbaseimp = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotalbaseimp"]);
            if (fila.Table.Columns.Contains("ftotalbaseimpext")) cliente.ftotalbaseimpext = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotalbaseimpext"]);
            if (fila.Table.Columns.Contains("ftotaldcto")) cliente.ftotaldcto = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotaldcto"]);
            if (fila.Table.Columns.Contains("ftotaldctoext")) cliente.ftotaldctoext = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotaldctoext"]);
            if (fila.Table.Columns.Contains("ftotaliva")) cliente.ftotaliva = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotaliva"]);
            if (fila.Table.Columns.Contains("ftotalivaext")) cliente.ftotalivaext = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotalivaext"]);
            if (fila.Table.Columns.Contains("ftotalirpf")) cliente.ftotalirpf = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotalirpf"]);
            if (fila.Table.Columns.Contains("ftotalirpfext")) cliente.ftotalirpfext = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotalirpfext"]);
            if (fila.Table.Columns.Contains("ftotalcobro")) cliente.ftotalcobro = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotalcobro"]);
            if (fila.Table.Columns.Contains("ftotalcobroext")) cliente.ftotalcobroext = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotalcobroext"]);
            if (fila.Table.Columns.Contains("ftotaleuro")) cliente.ftotaleuro = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotaleuro"]);
            if (fila.Table.Columns.Contains("ftotaleuroext")) cliente.ftotaleuroext = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotaleuroext"]);
            if (fila.Table.Columns.Contains("fsaldofinal")) cliente.fsaldofinal = FactoriaConexionSqlServer.getNullableDecimal(fila["fsaldofinal"]);
            if (fila.Table.Columns.Contains("fsaldofinalext")) cliente.fsaldofinalext = FactoriaConexionSqlServer.getNullableDecimal(fila["fsaldofinalext"]);
            if (fila.Table.Columns.Contains("ftotaldevolucion")) cliente.ftotaldevolucion = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotaldevolucion"]);
            if (fila.Table.Columns.Contains("ftotaldevolucionext")) cliente.ftotaldevolucionext = FactoriaConexionSqlServer.getNullableDecimal(fila["ftotaldevolucionext"]);
            if (fila.Table.Columns.Contains("totprevias")) cliente.totprevias = FactoriaConexionSqlServer.getNullableDecimal(fila["totprevias"]);
            if (fila.Table.Columns.Contains("totprevias1")) cliente.totprevias1 = FactoriaConexionSqlServer.getNullableDecimal(fila["totprevias1"]);
            if (fila.Table.Columns.Contains("totprevias2")) cliente.totprevias2 = FactoriaConexionSqlServer.getNullableDecimal(fila["totprevias2"]);
            if (fila.Table.Columns.Contains("totprevias3")) cliente.totprevias3 = FactoriaConexionSqlServer.getNullableDecimal(fila["totprevias3"]);
            if (fila.Table.Columns.Contains("dfecdesdeplantrabajo")) cliente.dfecdesdeplantrabajo = FactoriaConexionSqlServer.getNullableDateTime(fila["dfecdesdeplantrabajo"]);
            // Unlike its neighbours, tipobd uses Convert.ToInt32. When the column is present it
            // must hold a value, because a DBNull throws InvalidCastException here instead of
            // leaving the field empty.
            if (fila.Table.Columns.Contains("tipobd")) cliente.tipobd = Convert.ToInt32(fila["tipobd"]);
            if (fila.Table.Columns.Contains("idtarifaodonto")) cliente.idtarifaodonto = FactoriaConexionSqlServer.getNullableInt(fila["idtarifaodonto"]);
            if (fila.Table.Columns.Contains("balerta")) cliente.balerta = FactoriaConexionSqlServer.getNullableShort(fila["balerta"]);
            // tipoalerta belongs to clientesext. In a row from Find it arrives through the LEFT
            // JOIN, so for a client with no extension row this and the other CE columns hold
            // DBNull.
            if (fila.Table.Columns.Contains("tipoalerta")) cliente.tipoalerta = FactoriaConexionSqlServer.getNullableShort(fila["tipoalerta"]);
            if (fila.Table.Columns.Contains("textoalerta")) cliente.textoalerta = FactoriaConexionSqlServer.getNullableString(fila["textoalerta"]);
            if (fila.Table.Columns.Contains("formapago")) cliente.formapago = FactoriaConexionSqlServer.getNullableString(fila["formapago"]);
            if (fila.Table.Columns.Contains("numrecibos")) cliente.numrecibos = FactoriaConexionSqlServer.getNullableInt(fila["numrecibos"]);
            if (fila.Table.Columns.Contains("fechainirecibo")) cliente.fechainirecibo = FactoriaConexionSqlServer.getNullableDateTime(fila["fechainirecibo"]);
            if (fila.Table.Columns.Contains("fecharestorecibo")) cliente.fecharestorecibo = FactoriaConexionSqlServer.getNullableDateTime(fila["fecharestorecibo"]);
            if (fila.Table.Columns.Contains("conceptorecibo")) cliente.conceptorecibo = FactoriaConexionSqlServer.getNullableString(fila["conceptorecibo"]);
            if (fila.Table.Columns.Contains("DctoDefecto")) cliente.DctoDefecto = FactoriaConexionSqlServer.getNullableDecimal(fila["DctoDefecto"]);
            if (fila.Table.Columns.Contains("usarplazosfechafija")) cliente.usarplazosfechafija = FactoriaConexionSqlServer.getNullableShort(fila["usarplazosfechafija"]);
            if (fila.Table.Columns.Contains("idiafechaprevcobro")) cliente.idiafechaprevcobro = FactoriaConexionSqlServer.getNullableInt(fila["idiafechaprevcobro"]);
            if (fila.Table.Columns.Contains("idplazos")) cliente.idplazos = FactoriaConexionSqlServer.getNullableInt(fila["idplazos"]);
            if (fila.Table.Columns.Contains("idcentros")) cliente.idcentros = FactoriaConexionSqlServer.getNullableInt(fila["idcentros"]);
            if (fila.Table.Columns.Contains("centroPredef")) cliente.centroPredef = FactoriaConexionSqlServer.getNullableString(fila["centroPredef"]);
            if (fila.Table.Columns.Contains("starjetasocio")) cliente.starjetasocio = FactoriaConexionSqlServer.getNullableString(fila["starjetasocio"]);
            if (fila.Table.Columns.Contains("sexo")) cliente.sexo = FactoriaConexionSqlServer.getNullableString(fila["sexo"]);
            if (fila.Table.Columns.Contains("idcama")) cliente.idcama = FactoriaConexionSqlServer.getNullableInt(fila["idcama"]);
            if (fila.Table.Columns.Contains("idsofa")) cliente.idsofa = FactoriaConexionSqlServer.getNullableInt(fila["idsofa"]);
            if (fila.Table.Columns.Contains("numcolegiado")) cliente.numcolegiado = FactoriaConexionSqlServer.getNullableString(fila["numcolegiado"]);
            if (fila.Table.Columns.Contains("especialidad")) cliente.especialidad = FactoriaConexionSqlServer.getNullableString(fila["especialidad"]);
            if (fila.Table.Columns.Contains("porcomision")) cliente.porcomision = FactoriaConexionSqlServer.getNullableDecimal(fila["porcomision"]);
            if (fila.Table.Columns.Contains("PersoLogic1")) cliente.PersoLogic1 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic1"]);
            if (fila.Table.Columns.Contains("PersoLogic2")) cliente.PersoLogic2 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic2"]);
            if (fila.Table.Columns.Contains("PersoLogic3")) cliente.PersoLogic3 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic3"]);
            if (fila.Table.Columns.Contains("PersoLogic4")) cliente.PersoLogic4 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic4"]);
            if (fila.Table.Columns.Contains("PersoLogic5")) cliente.PersoLogic5 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic5"]);
            if (fila.Table.Columns.Contains("PersoLogic6")) cliente.PersoLogic6 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic6"]);
            if (fila.Table.Columns.Contains("iddiascobro")) cliente.iddiascobro = FactoriaConexionSqlServer.getNullableInt(fila["iddiascobro"]);
            if (fila.Table.Columns.Contains("SerieDefecto")) cliente.SerieDefecto = FactoriaConexionSqlServer.getNullableString(fila["SerieDefecto"]);
            if (fila.Table.Columns.Contains("DctoOdonto")) cliente.DctoOdonto = FactoriaConexionSqlServer.getNullableDecimal(fila["DctoOdonto"]);
            if (fila.Table.Columns.Contains("DctoDefectoCobro")) cliente.DctoDefectoCobro = FactoriaConexionSqlServer.getNullableDecimal(fila["DctoDefectoCobro"]);
            if (fila.Table.Columns.Contains("DctoPP")) cliente.DctoPP = FactoriaConexionSqlServer.getNullableDecimal(fila["DctoPP"]);
            if (fila.Table.Columns.Contains("DctoRappels")) cliente.DctoRappels = FactoriaConexionSqlServer.getNullableDecimal(fila["DctoRappels"]);
            if (fila.Table.Columns.Contains("irecnosms")) cliente.irecnosms = FactoriaConexionSqlServer.getNullableShort(fila["irecnosms"]);
            if (fila.Table.Columns.Contains("irecnomail")) cliente.irecnomail = FactoriaConexionSqlServer.getNullableShort(fila["irecnomail"]);
            // From here down are the remaining SELECT_CLIENTESEXT columns. They are filled only
            // when the query joined CE or selected those names explicitly.
            if (fila.Table.Columns.Contains("codtercero")) cliente.codtercero = FactoriaConexionSqlServer.getNullableInt(fila["codtercero"]);
            if (fila.Table.Columns.Contains("codcliente")) cliente.codcliente = FactoriaConexionSqlServer.getNullableInt(fila["codcliente"]);
            if (fila.Table.Columns.Contains("recargabonos")) cliente.recargabonos = FactoriaConexionSqlServer.getNullableInt(fila["recargabonos"]);
            if (fila.Table.Columns.Contains("backcolor")) cliente.backcolor = FactoriaConexionSqlServer.getNullableInt(fila["backcolor"]);
            if (fila.Table.Columns.Contains("codmutua")) cliente.codmutua = FactoriaConexionSqlServer.getNullableInt(fila["codmutua"]);
            if (fila.Table.Columns.Contains("codcontacto")) cliente.codcontacto = FactoriaConexionSqlServer.getNullableInt(fila["codcontacto"]);
            if (fila.Table.Columns.Contains("numero")) cliente.numero = FactoriaConexionSqlServer.getNullableInt(fila["numero"]);
            if (fila.Table.Columns.Contains("idtipofichero")) cliente.idtipofichero = FactoriaConexionSqlServer.getNullableInt(fila["idtipofichero"]);
            if (fila.Table.Columns.Contains("CNAE")) cliente.CNAE = FactoriaConexionSqlServer.getNullableString(fila["CNAE"]);
            if (fila.Table.Columns.Contains("fechaCapSocial")) cliente.fechaCapSocial = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaCapSocial"]);
            if (fila.Table.Columns.Contains("fechacaducidadNET")) cliente.fechacaducidadNET = FactoriaConexionSqlServer.getNullableDateTime(fila["fechacaducidadNET"]);
            if (fila.Table.Columns.Contains("dpto")) cliente.dpto = FactoriaConexionSqlServer.getNullableString(fila["dpto"]);
            if (fila.Table.Columns.Contains("presidente")) cliente.presidente = FactoriaConexionSqlServer.getNullableString(fila["presidente"]);
            if (fila.Table.Columns.Contains("secretario")) cliente.secretario = FactoriaConexionSqlServer.getNullableString(fila["secretario"]);
            if (fila.Table.Columns.Contains("clasejunta")) cliente.clasejunta = FactoriaConexionSqlServer.getNullableString(fila["clasejunta"]);
            if (fila.Table.Columns.Contains("niss")) cliente.niss = FactoriaConexionSqlServer.getNullableString(fila["niss"]);
            if (fila.Table.Columns.Contains("ctacotizacion")) cliente.ctacotizacion = FactoriaConexionSqlServer.getNullableString(fila["ctacotizacion"]);
            if (fila.Table.Columns.Contains("discapacidad")) cliente.discapacidad = FactoriaConexionSqlServer.getNullableString(fila["discapacidad"]);
            if (fila.Table.Columns.Contains("victimaterrorismo")) cliente.victimaterrorismo = FactoriaConexionSqlServer.getNullableString(fila["victimaterrorismo"]);
            if (fila.Table.Columns.Contains("victimaviolencia")) cliente.victimaviolencia = FactoriaConexionSqlServer.getNullableString(fila["victimaviolencia"]);
            if (fila.Table.Columns.Contains("nivelestudios")) cliente.nivelestudios = FactoriaConexionSqlServer.getNullableString(fila["nivelestudios"]);
            if (fila.Table.Columns.Contains("categoriaprofesional")) cliente.categoriaprofesional = FactoriaConexionSqlServer.getNullableString(fila["categoriaprofesional"]);
            if (fila.Table.Columns.Contains("grupocotizacion")) cliente.grupocotizacion = FactoriaConexionSqlServer.getNullableString(fila["grupocotizacion"]);
            // getNullableBool yields a nullable bool, and a null becomes true here. When the
            // column is not in the row at all, the assignment is skipped and the property keeps
            // its default.
            if (fila.Table.Columns.Contains("usuario_cloud_auto")) cliente.usuario_cloud_auto = FactoriaConexionSqlServer.getNullableBool(fila["usuario_cloud_auto"]) ?? true;

            // The entity is returned without any link to the DataRow it came from.
            return cliente;
        }

        /// <summary>
        /// Loads one client joined with its extension row and maps it with getEntityFromDataRow.
        /// When no row matches, it throws InstanceNotFoundException if throwIfNotExists is true and
        /// returns null otherwise. The lookup methods further down pass false, so they return null
        /// after their own search.
        /// </summary>
        public clientes Find(string instancia, int numEmpresa, int icodcli, bool throwIfNotExists = true)
        {
            // The LEFT JOIN keeps clients that have no clientesext row; for them the CE columns
            // come back as DBNull rather than the client being dropped.
            string sql = " SELECT C.*, " + SELECT_CLIENTESEXT +
               " FROM [clientes] C LEFT JOIN [clientesext] CE ON CE.icodcli = C.icodcli " +
               " WHERE C.icodcli = @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            // The id is bound as @icodcli, matching the parameter name in the WHERE clause.
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Only the first row is mapped; any further rows are ignored.
            if (dt.Rows.Count > 0)
                return getEntityFromDataRow(dt.Rows[0]);

            // The message is the id followed by the table name, the same form used by Update and
            // Remove.
            if (throwIfNotExists)
                throw new InstanceNotFoundException(icodcli.ToString() + " clientes");

            // Reached only when throwIfNotExists is false and no row matched.
            return null;
        }

        /// <summary>
        /// Inserts one row into clientes and returns the key used. When cliente.icodcli is below 1,
        /// the key is computed from the table's current maximum in a separate read before the
        /// insert; otherwise the caller's id is inserted as given. The computed key is written back
        /// into cliente, so later calls such as crearClientesext see it.
        /// </summary>
        public int Create(string instancia, int numEmpresa, clientes cliente)
        {
            string sql;

            // Zero and negative ids both count as "no key yet".
            if (cliente.icodcli < 1)
            {
                // An aggregate without GROUP BY returns exactly one row, even on an empty table,
                // so Rows[0] below exists.
                sql = "SELECT MAX(icodcli) as 'maxcodigo' FROM clientes ";
                DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);

                // Worked examples: on an empty table MAX gives DBNull, which becomes 0, so the new
                // key is 1. With a maximum of 57 the new key is 58.
                cliente.icodcli = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;
            }

            // Column and value lists come from the two constants, which are matched position by
            // position.
            sql = " INSERT INTO [clientes] (" + CAMPOS_CLIENTES + ") VALUES (" + VALORES_CLIENTES + ") ";

            // The parameters are built only after icodcli has been assigned, so @icodcli carries
            // the new key. Building them before the MAX step would insert the old value.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClientes(cliente));

            // This is the key the row was inserted with, whether the caller supplied it or it was
            // computed.
            return cliente.icodcli;
        }

        /// <summary>
        /// Overwrites every column in ACTUALIZAR_CLIENTES for the row whose key is cliente.icodcli.
        /// clientesext is left untouched; actualizarClientesext handles that table.
        /// </summary>
        public void Update(string instancia, int numEmpresa, clientes cliente)
        {
            // The WHERE key comes from the same parameter list as the SET values.
            string sql = " UPDATE [clientes] SET " + ACTUALIZAR_CLIENTES +
               " WHERE icodcli = @icodcli ";

            // The number returned by the write helper is treated as the count of affected rows.
            int iCount = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClientes(cliente));

            // Zero affected rows means no client with that id, so the method throws instead of
            // returning silently. An Update never inserts a missing row.
            if (iCount == 0)
                throw new InstanceNotFoundException(cliente.icodcli.ToString() + " clientes");
        }

        /// <summary>
        /// Deletes a client's extension row and then the client row, as two separate write calls.
        /// Only the second call decides whether InstanceNotFoundException is thrown.
        /// comprobarSiSePuedeBorrar is the check in this class for expedien, exclipro and cuencli
        /// rows that refer to the client.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int icodcli)
        {
            // One parameter list serves both statements, because each needs only @icodcli.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            // The count from this delete is not checked, since a client may have no extension row.
            string sql = " DELETE [clientesext] WHERE icodcli = @icodcli ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            sql = " DELETE [clientes] WHERE icodcli = @icodcli ";
            // Only the clientes delete counts toward the not-found check.
            int iCount = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // A missing client throws even though the clientesext delete above has already run.
            if (iCount == 0)
                throw new InstanceNotFoundException(icodcli.ToString() + " clientes");
        }

        /// <summary>
        /// Inserts the extension row for cliente.icodcli with every CAMPOS_CLIENTESEXT value.
        /// Create does not do this, so call this method after Create has set the key when an
        /// extension row is wanted.
        /// </summary>
        public void crearClientesext(string instancia, int numEmpresa, clientes cliente)
        {
            // icodcli is put in front of both lists so that positions still line up with the
            // constants.
            string sql = " INSERT INTO [clientesext] (icodcli, " + CAMPOS_CLIENTESEXT + ") VALUES (@icodcli, " + VALORES_CLIENTESEXT + ") ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClientesext(cliente));
        }

        /// <summary>
        /// Updates the extension row and returns the affected-row count instead of throwing. A
        /// result of 0 means the client has no clientesext row yet, and crearClientesext is the
        /// method here that would add one.
        /// </summary>
        public int actualizarClientesext(string instancia, int numEmpresa, clientes cliente)
        {
            string sql = " UPDATE [clientesext] SET " + ACTUALIZAR_CLIENTESEXT +
               " WHERE icodcli = @icodcli ";

            // The count comes straight from the write helper.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClientesext(cliente));
        }

        /// <summary>
        /// Copies the origin client's extension row to icodcliDestino with a new numero, in one
        /// INSERT … SELECT. If the origin has no clientesext row, the SELECT yields nothing and
        /// nothing is inserted, without an error.
        /// </summary>
        public void copiarClientesExt(string instancia, int numEmpresa, int icodcliOrigen, int icodcliDestino, int? numero)
        {
            // Worked case: "…codcontacto, numero, idtipofichero…" becomes "…codcontacto,
            // idtipofichero…", so numero appears only once, in front, where @numero feeds it.
            string campos = CAMPOS_CLIENTESEXT.Replace("numero, ", "");
            // The select list repeats the same campos text after the two parameters, so every
            // target column lines up with its source column.
            string sql = " INSERT INTO [clientesext] (icodcli, numero, " + campos + ") " +
               " SELECT @icodcliDestino, @numero, " + campos + " FROM [clientesext] WHERE icodcli = @icodcliOrigen ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcliOrigen", icodcliOrigen));
            parametros.Add(new Parametro(DbType.Int32, "icodcliDestino", icodcliDestino));
            // numero is int?, so the copy may be given no number at all.
            parametros.Add(new Parametro(DbType.Int32, "numero", numero));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Sets only idtipofichero. There is no insert fallback, so for a client without a
        /// clientesext row this changes nothing and raises no error.
        /// </summary>
        public void actuailzarIdTipoFicheroClientesExt(string instancia, int numEmpresa, int icodcli, int? idtipofichero)
        {
            // The other extension columns keep their values.
            string sql = " UPDATE [clientesext] SET idtipofichero = @idtipofichero WHERE icodcli = @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "idtipofichero", idtipofichero));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Runs the same query as Find but returns the raw DataTable, which may hold zero rows,
        /// instead of an entity or an exception.
        /// </summary>
        public DataTable obtenerCliente(string instancia, int numEmpresa, int icodcli)
        {
            string sql = " SELECT C.*, " + SELECT_CLIENTESEXT +
               " FROM [clientes] C LEFT JOIN [clientesext] CE ON CE.icodcli = C.icodcli " +
               " WHERE C.icodcli = @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns the joined rows for a list of ids, binding each id as its own parameter.
        /// </summary>
        public DataTable obtenerClientes(string instancia, int numEmpresa, List<int> icodclis)
        {
            List<Parametro> parametros = new List<Parametro>();
            List<string> nombres = new List<string>();
            // Worked case: ids [5, 9] give the names @icodcli0 and @icodcli1, with parameters
            // icodcli0 = 5 and icodcli1 = 9.
            for (int i = 0; i < icodclis.Count; i++)
            {
                nombres.Add("@icodcli" + i);
                parametros.Add(new Parametro(DbType.Int32, "icodcli" + i, icodclis[i]));
            }

            // An empty list turns the filter into 1=0, so the query is still valid and returns the
            // columns with no rows. A null list throws at icodclis.Count before any SQL runs.
            string sql = " SELECT C.*, " + SELECT_CLIENTESEXT +
               " FROM [clientes] C LEFT JOIN [clientesext] CE ON CE.icodcli = C.icodcli " +
               " WHERE " + (nombres.Count > 0 ? "C.icodcli IN (" + string.Join(", ", nombres) + ")" : "1=0");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Selects only the named clientes columns for one client. The names are joined into the
        /// SELECT text as given, so they must be valid column expressions. No clientesext join is
        /// made here.
        /// </summary>
        public DataTable obtenerCamposCliente(string instancia, int numEmpresa, int icodcli, IEnumerable<string> campos)
        {
            // Worked case: campos ["email", "IBAN"] gives " SELECT email, IBAN FROM [clientes]
            // WHERE icodcli = @icodcli ".
            string sql = " SELECT " + string.Join(", ", campos) + " FROM [clientes] WHERE icodcli = @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        private void actualizarCampoCliente(string instancia, int numEmpresa, string campo, DbType tipo, object valor, int icodcli)
        {
            // Worked case: campo "zona" gives " UPDATE [clientes] SET zona = @valor WHERE icodcli
            // = @icodcli ".
            string sql = string.Format(" UPDATE [clientes] SET {0} = @valor WHERE icodcli = @icodcli ", campo);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(tipo, "valor", valor));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// The caller picks the column. The value is sent as Int32, and a null valor is passed
        /// through as the parameter value.
        /// </summary>
        public void actualizarCampoClienteNumerico(string instancia, int numEmpresa, string campo, int? valor, int icodcli)
        {
            actualizarCampoCliente(instancia, numEmpresa, campo, DbType.Int32, valor, icodcli);
        }

        /// <summary>
        /// The text variant of the generic writer; the column again comes from the caller.
        /// </summary>
        public void actualizarCampoClienteTexto(string instancia, int numEmpresa, string campo, string valor, int icodcli)
        {
            actualizarCampoCliente(instancia, numEmpresa, campo, DbType.String, valor, icodcli);
        }

        /// <summary>
        /// The id is a long, so it is sent as Int64 into its own fixed column.
        /// </summary>
        public void actualizarClienteConIdPrestashop(string instancia, int numEmpresa, int icodcli, long idPrestashop)
        {
            actualizarCampoCliente(instancia, numEmpresa, "idPrestashop", DbType.Int64, idPrestashop, icodcli);
        }

        /// <summary>
        /// Stores an external code string in a fixed clientes column. buscarPorCodigoClienteSAGE
        /// searches that column and obtenerCodigoClienteSage reads it.
        /// </summary>
        public void actualizarCodigoClienteSAGE(string instancia, int numEmpresa, int icodcli, string codigo)
        {
            actualizarCampoCliente(instancia, numEmpresa, "codigoSage", DbType.String, codigo, icodcli);
        }

        /// <summary>
        /// Writes idUser, the column that buscarClientePorIdUser searches.
        /// </summary>
        public void actualizarIdUser(string instancia, int numEmpresa, int icodcli, int idUser)
        {
            actualizarCampoCliente(instancia, numEmpresa, "idUser", DbType.Int32, idUser, icodcli);
        }

        /// <summary>
        /// The literal is cast to short so that the boxed value is Int16, matching DbType.Int16.
        /// </summary>
        public void NoSincro(string instancia, int numEmpresa, int icodcli)
        {
            actualizarCampoCliente(instancia, numEmpresa, "sincronizar", DbType.Int16, (short)0, icodcli);
        }

        /// <summary>
        /// Takes the value and the key from the entity but writes only that one column, leaving the
        /// rest of the row as stored.
        /// </summary>
        public void NoCrearActuHorario(string instancia, int numEmpresa, clientes cliente)
        {
            actualizarCampoCliente(instancia, numEmpresa, "bnocrearactuhorario", DbType.Int16, cliente.bnocrearactuhorario, cliente.icodcli);
        }

        /// <summary>
        /// Gives a client the CodSubUSu value codsubusu. When icodtrabajador is supplied, it then
        /// clears that same value from every other client except these two ids. Without
        /// icodtrabajador, other rows that already hold the value keep it.
        /// </summary>
        public void actualizarCodSubusuCliente(string instancia, int numEmpresa, int icodcli, int codsubusu, int? icodtrabajador)
        {
            // The first statement always runs, whatever icodtrabajador is.
            string sql = " UPDATE [clientes] SET CodSubUSu = @codsubusu WHERE icodcli = @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // The clearing step runs only when a worker id is supplied.
            if (icodtrabajador.HasValue)
            {
                // Worked case: codsubusu 3, icodcli 10, icodtrabajador 4, with rows 10, 4 and 22
                // holding 3. Row 22 is set to NULL; rows 10 and 4 keep 3.
                sql = " UPDATE [clientes] SET CodSubUSu = NULL WHERE CodSubUSu = @codsubusu AND icodcli <> @icodcli AND icodcli <> @icodtrabajador ";
                // The list is reused, so @codsubusu and @icodcli are still bound and only
                // @icodtrabajador is added.
                parametros.Add(new Parametro(DbType.Int32, "icodtrabajador", icodtrabajador));

                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            }
        }

        /// <summary>
        /// Sets backcolor on the extension row, and creates that row if it does not exist. It tries
        /// an UPDATE first; when no row is affected, it inserts a row holding only icodcli and
        /// backcolor, so every other clientesext column gets whatever the table gives when no value
        /// is supplied.
        /// </summary>
        public void setBackColorCliente(string instancia, int numEmpresa, int icodcli, int? color)
        {
            string sql = " UPDATE [clientesext] SET backcolor = @backcolor WHERE icodcli = @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "backcolor", color));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            // A count of zero is read as "this client has no clientesext row yet".
            if (FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros) == 0)
            {
                // The same two parameters feed the INSERT.
                sql = " INSERT INTO [clientesext] (icodcli, backcolor) VALUES (@icodcli, @backcolor) ";
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            }
        }

        /// <summary>
        /// Reads one named column of one client as a single value. Callers choose the column and
        /// convert the object with the matching nullable helper.
        /// </summary>
        private object obtenerValorCliente(string instancia, int numEmpresa, string campo, int icodcli)
        {
            // The column name goes into the text; only the id is a parameter.
            string sql = string.Format(" SELECT {0} FROM [clientes] WHERE icodcli = @icodcli ", campo);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Reads the external code column that actualizarCodigoClienteSAGE writes and returns it as
        /// a nullable string.
        /// </summary>
        public string obtenerCodigoClienteSage(string instancia, int numEmpresa, int icodcli)
        {
            return FactoriaConexionSqlServer.getNullableString(obtenerValorCliente(instancia, numEmpresa, "codigoSage", icodcli));
        }

        /// <summary>
        /// Reads another external code column as a nullable string through obtenerValorCliente.
        /// </summary>
        public string ObtenerCodigoClienteVixWin(string instancia, int numEmpresa, int icodcli)
        {
            return FactoriaConexionSqlServer.getNullableString(obtenerValorCliente(instancia, numEmpresa, "codigoVixWin", icodcli));
        }

        /// <summary>
        /// The same pattern for a third external code column.
        /// </summary>
        public string ObtenerCodigoClienteSmartDent(string instancia, int numEmpresa, int icodcli)
        {
            return FactoriaConexionSqlServer.getNullableString(obtenerValorCliente(instancia, numEmpresa, "codigoSmartDent", icodcli));
        }

        /// <summary>
        /// Reads inivelprivacidad through getNullableShort.
        /// </summary>
        public short? obtenerNivelPrivacidad(string instancia, int numEmpresa, int icodcli)
        {
            return FactoriaConexionSqlServer.getNullableShort(obtenerValorCliente(instancia, numEmpresa, "inivelprivacidad", icodcli));
        }

        /// <summary>
        /// Two steps: a key lookup on the external code column, then Find with throwIfNotExists
        /// false to load the full entity with its extension columns. The first query has no ORDER
        /// BY, so when several clients share a code, which one is picked is not fixed.
        /// </summary>
        public clientes buscarPorCodigoClienteSAGE(string instancia, int numEmpresa, string codigoCliente)
        {
            string sql = " SELECT icodcli FROM [clientes] WHERE codigoSage = @codigo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "codigo", codigoCliente));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // An empty result returns null directly, without calling Find.
            return dt.Rows.Count > 0 ? Find(instancia, numEmpresa, Convert.ToInt32(dt.Rows[0]["icodcli"]), false) : null;
        }

        /// <summary>
        /// The same two-step lookup as above, keyed on idUser instead.
        /// </summary>
        public clientes buscarClientePorIdUser(string instancia, int numEmpresa, int idUser)
        {
            string sql = " SELECT icodcli FROM [clientes] WHERE idUser = @idUser ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idUser", idUser));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // null when no client has this idUser. The first row is used when several do.
            return dt.Rows.Count > 0 ? Find(instancia, numEmpresa, Convert.ToInt32(dt.Rows[0]["icodcli"]), false) : null;
        }

        /// <summary>
        /// Returns the lowest icodcli among rows with tipobd 1, CodSubUSu 0 and perso99 equal to
        /// "Supervisor". The ORDER BY makes the pick repeatable.
        /// </summary>
        public int BuscarTrabajadorSupervisor(string instancia, int numEmpresa)
        {
            string sql = " SELECT TOP 1 icodcli FROM [clientes] WHERE tipobd = 1 AND CodSubUSu = 0 AND perso99 = @perso99 ORDER BY icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "perso99", "Supervisor"));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // 0 stands for "none found".
            return dt.Rows.Count > 0 ? Convert.ToInt32(dt.Rows[0]["icodcli"]) : 0;
        }

        /// <summary>
        /// Looks for a client row with tipobd 9999 whose perso99 holds icodclicon written as text.
        /// It returns that row's icodcli, or null when there is none.
        /// </summary>
        public int? BuscarClienteFalsoDeContrario(string instancia, int numEmpresa, int icodclicon)
        {
            string sql = " SELECT TOP 1 icodcli FROM [clientes] WHERE tipobd = @tipobd AND perso99 = @perso99 ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "tipobd", 9999));
            // perso99 is a text column, so the number is converted first. 123 becomes "123" and is
            // compared as a string, so a stored "0123" would not match.
            parametros.Add(new Parametro(DbType.String, "perso99", Convert.ToString(icodclicon)));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // The cast to int? lets both branches of the conditional share one type.
            return dt.Rows.Count > 0 ? (int?)Convert.ToInt32(dt.Rows[0]["icodcli"]) : null;
        }

        /// <summary>
        /// Returns each distinct tipobd value that has at least one client with a non-null numero.
        /// The INNER JOIN drops clients that have no clientesext row.
        /// </summary>
        public DataTable clientesConCodigoNumerico(string instancia, int numEmpresa)
        {
            string sql = " SELECT DISTINCT C.tipobd FROM [clientes] C INNER JOIN [clientesext] CE ON CE.icodcli = C.icodcli WHERE CE.numero IS NOT NULL ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        /// <summary>
        /// Lists clients with no numero: either their extension row has a null numero, or they have
        /// no extension row, in which case the LEFT JOIN makes CE.numero null. Rows are ordered by
        /// tipobd, then icodcli.
        /// </summary>
        public DataTable clientesSinCodigoNumerico(string instancia, int numEmpresa)
        {
            string sql = " SELECT C.icodcli, C.tipobd, C.codigo FROM [clientes] C LEFT JOIN [clientesext] CE ON CE.icodcli = C.icodcli WHERE CE.numero IS NULL ORDER BY C.tipobd, C.icodcli ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        /// <summary>
        /// Counts every row in clientes, whatever its tipobd.
        /// </summary>
        public int obtenerNumeroTotalClientes(string instancia, int numEmpresa)
        {
            string sql = " SELECT COUNT(*) FROM [clientes] ";

            // The count helper is given an empty parameter list, because the statement has no
            // placeholders.
            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, new List<Parametro>()));
        }

        /// <summary>
        /// Flattens the phone search below into a list of ids. No match gives an empty list.
        /// </summary>
        public List<int> buscarCodigoClientesPorTelefono(string instancia, int numEmpresa, string telefono)
        {
            // Reuses the DataTable search so the phone rules live in one place.
            DataTable dt = buscarIcodclisPorTeléfono(instancia, numEmpresa, telefono);

            // Each row's icodcli is converted with Convert.ToInt32, in row order.
            return dt.Rows.Cast<DataRow>().Select(fila => Convert.ToInt32(fila["icodcli"])).ToList();
        }

        public DataTable buscarIcodclisPorTeléfono(string instancia, int numEmpresa, string telefono)
        {
            // A client matches when any one of its numbers equals the input; no normalising is
            // applied.
            string sql = " SELECT icodcli, snombrecli, tipobd FROM [clientes] " +
               " WHERE stelefonocli = @telefono OR smovilcli = @telefono OR telefono2 = @telefono OR telefono3 = @telefono ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "telefono", telefono));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Matches clients whose main email or any diremailcli address equals the input. With
        /// incluirTrabajadores false, rows with tipobd 1 are excluded. Under SQL's three-valued
        /// logic, a NULL tipobd also fails the &lt;&gt; 1 test and is excluded.
        /// </summary>
        public DataTable buscarIcodclisPorEmail(string instancia, int numEmpresa, string email, bool incluirTrabajadores)
        {
            string sql = " SELECT icodcli, snombrecli, tipobd FROM [clientes] " +
               " WHERE (email = @email OR icodcli IN (SELECT icodcli FROM [diremailcli] WHERE email = @email)) " +
               (incluirTrabajadores ? "" : " AND tipobd <> 1 ");
            // One @email parameter serves both the column test and the subquery.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "email", email));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Exact match on snifcli; it returns the same three columns as the phone and email
        /// searches.
        /// </summary>
        public DataTable buscarIcodclisPorNIF(string instancia, int numEmpresa, string nif)
        {
            string sql = " SELECT icodcli, snombrecli, tipobd FROM [clientes] WHERE snifcli = @nif ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nif", nif));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns the id together with the two mandate columns for one client, as a DataTable with
        /// zero or one row.
        /// </summary>
        public DataTable buscarIcodclisYNumMandato(string instancia, int numEmpresa, int icodcli)
        {
            string sql = " SELECT icodcli, nmandato, fmandato FROM [clientes] WHERE icodcli = @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Reads expedien rather than clientes: given an expediente number and year, it returns the
        /// codcliente stored on it.
        /// </summary>
        public DataTable buscaricodcliPorInumexp(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sql = " SELECT inumexp, iyear, codcliente FROM [expedien] WHERE inumexp = @inumexp AND iyear = @iyear ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// true only when the client appears in none of expedien (as codcliente), exclipro and
        /// cuencli. Worked case: 2 expedientes, 0 exclipro rows and 1 cuencli row sum to 3, so the
        /// result is false.
        /// </summary>
        public bool comprobarSiSePuedeBorrar(string instancia, int numEmpresa, clientes cliente)
        {
            // The three subquery counts are added in a single SELECT, so one round trip answers
            // the question.
            string sql = " SELECT (SELECT COUNT(*) FROM [expedien] WHERE codcliente = @icodcli) + " +
               " (SELECT COUNT(*) FROM [exclipro] WHERE icodcli = @icodcli) + " +
               " (SELECT COUNT(*) FROM [cuencli] WHERE icodcli = @icodcli) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", cliente.icodcli));

            // Only a sum of exactly zero allows deletion.
            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) == 0;
        }

        /// <summary>
        /// true when at least one client has this estadoCli value.
        /// </summary>
        public bool EstadoEnUso(string instancia, int numEmpresa, string estado)
        {
            string sql = " SELECT COUNT(*) FROM [clientes] WHERE estadoCli = @estado ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "estado", estado));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        public bool tablaTieneFilas(string instancia, int numEmpresa, string tabla, string condiciones, int valor)
        {
            // Both the table name and the condition are inserted into the text as given.
            string sql = string.Format(" SELECT COUNT(*) FROM {0} WHERE {1} ", tabla, condiciones);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "valor", valor));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        /// <summary>
        /// Returns every client whose sfaxcli equals the input, each mapped through
        /// getEntityFromDataRow with its extension columns. No match gives an empty array.
        /// </summary>
        public clientes[] buscarClientesPorFax(string instancia, int numEmpresa, string numFax)
        {
            string sql = " SELECT C.*, " + SELECT_CLIENTESEXT +
               " FROM [clientes] C LEFT JOIN [clientesext] CE ON CE.icodcli = C.icodcli " +
               " WHERE C.sfaxcli = @fax ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "fax", numFax));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // The rows are mapped in result order.
            return dt.Rows.Cast<DataRow>().Select(fila => getEntityFromDataRow(fila)).ToArray();
        }

        /// <summary>
        /// Finds clients whose main email or any diremailcli address is in the list. Each address
        /// is bound as its own parameter, the same naming scheme obtenerClientes uses for ids.
        /// </summary>
        public DataTable obtenerClientesPorMail(string instancia, int numEmpresa, IList<string> mails)
        {
            List<Parametro> parametros = new List<Parametro>();
            List<string> nombres = new List<string>();
            // Worked case: two addresses give @mail0 and @mail1.
            for (int i = 0; i < mails.Count; i++)
            {
                nombres.Add("@mail" + i);
                parametros.Add(new Parametro(DbType.String, "mail" + i, mails[i]));
            }
            // An empty list becomes IN (NULL), which is never true, so the query runs and returns
            // no rows.
            string lista = nombres.Count > 0 ? string.Join(", ", nombres) : "NULL";

            // Each parameter name appears twice in the text but is bound only once. DISTINCT
            // collapses the duplicate rows the join produces when a client has several diremailcli
            // rows.
            string sql = " SELECT DISTINCT C.icodcli, C.snombrecli, C.email, C.tipobd FROM [clientes] C " +
               " LEFT JOIN [diremailcli] D ON D.icodcli = C.icodcli " +
               " WHERE C.email IN (" + lista + ") OR D.email IN (" + lista + ") ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Follows a segexp row to its expediente (matched on inumexp and iyear), takes that
        /// expediente's codcliente, and loads the client with Find(false). It returns null when the
        /// segexp id does not exist, when codcliente is null, or when no such client exists.
        /// </summary>
        public clientes buscarClientePorIDActuacionExpediente(string instancia, int numEmpresa, int idActuacion)
        {
            // The join goes through the expediente's number and year, not a single key.
            string sql = " SELECT E.codcliente FROM [segexp] S INNER JOIN [expedien] E ON E.inumexp = S.inumexp AND E.iyear = S.iyear WHERE S.id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idActuacion));

            // The single value is turned into an int? whose HasValue decides the branch below.
            int? icodcli = FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));

            // Find with false returns null rather than throwing for a dangling codcliente.
            return icodcli.HasValue ? Find(instancia, numEmpresa, icodcli.Value, false) : null;
        }

        /// <summary>
        /// Same as above, but through segcli, which holds icodcli directly.
        /// </summary>
        public clientes buscarClientePorIdActuacionCliente(string instancia, int numEmpresa, int idActuacion)
        {
            string sql = " SELECT icodcli FROM [segcli] WHERE id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idActuacion));

            int? icodcli = FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));

            // null when the segcli row is missing or its icodcli is empty.
            return icodcli.HasValue ? Find(instancia, numEmpresa, icodcli.Value, false) : null;
        }

        /// <summary>
        /// Returns the lowest icodcli with tipobd 1 and the given CodSubUSu, or -1 when there is
        /// none. Note that this differs from the 0 that BuscarTrabajadorSupervisor uses for "none".
        /// </summary>
        public int buscarIcodcliTrabajadorPorSubUsuario(string instancia, int numEmpresa, int subusuario)
        {
            string sql = " SELECT TOP 1 icodcli FROM [clientes] WHERE tipobd = 1 AND CodSubUSu = @codsubusu ORDER BY icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", subusuario));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Callers must test for -1 here, not 0.
            return dt.Rows.Count > 0 ? Convert.ToInt32(dt.Rows[0]["icodcli"]) : -1;
        }

        /// <summary>
        /// A fixed set of C columns plus any extra expressions from the caller, with clientesext
        /// joined in so those extras may name CE columns. Worked case: camposAñadidos ["CE.numero",
        /// "C.zona"] adds ", CE.numero, C.zona" to the list.
        /// </summary>
        public DataTable buscarPorIcodcli(string instancia, int numEmpresa, int icodcli, List<string> camposAñadidos)
        {
            // A null or empty list adds nothing, so the fixed columns stand alone.
            string sql = " SELECT C.icodcli, C.codigo, C.snombrecli, C.snifcli, C.stelefonocli, C.smovilcli, C.email, C.tipobd " +
               (camposAñadidos != null && camposAñadidos.Count > 0 ? ", " + string.Join(", ", camposAñadidos) : "") +
               " FROM [clientes] C LEFT JOIN [clientesext] CE ON CE.icodcli = C.icodcli " +
               " WHERE C.icodcli = @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// A shorter column set with the address fields, and no extension join.
        /// </summary>
        public DataTable buscarPorIcodcliMovil(string instancia, int numEmpresa, int icodcli)
        {
            string sql = " SELECT C.icodcli, C.snombrecli, C.stelefonocli, C.smovilcli, C.email, C.sdomiciliocli, C.spoblacioncli, C.tipobd " +
               " FROM [clientes] C WHERE C.icodcli = @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Filters by tipobd 1 and CodSubUSu with no TOP, so several rows can come back.
        /// </summary>
        public DataTable buscarPorSubUsuarioMovil(string instancia, int numEmpresa, int subUsuario)
        {
            string sql = " SELECT C.icodcli, C.snombrecli, C.stelefonocli, C.smovilcli, C.email, C.sdomiciliocli, C.spoblacioncli, C.tipobd " +
               " FROM [clientes] C WHERE C.tipobd = 1 AND C.CodSubUSu = @codsubusu ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", subUsuario));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Only delegates; it has the same columns and join as buscarPorIcodcli.
        /// </summary>
        public DataTable obtenerGridUnSoloCliente(string instancia, int numEmpresa, int icodcli, List<string> camposAñadidos)
        {
            return buscarPorIcodcli(instancia, numEmpresa, icodcli, camposAñadidos);
        }

        /// <summary>
        /// The address-style column set of buscarPorIcodcliMovil, plus the caller's extra
        /// expressions and the clientesext join.
        /// </summary>
        public DataTable obtenerGridUnSoloClienteMovil(string instancia, int numEmpresa, int icodcli, List<string> camposAñadidos)
        {
            string sql = " SELECT C.icodcli, C.snombrecli, C.stelefonocli, C.smovilcli, C.email, C.sdomiciliocli, C.spoblacioncli, C.tipobd " +
               (camposAñadidos != null && camposAñadidos.Count > 0 ? ", " + string.Join(", ", camposAñadidos) : "") +
               " FROM [clientes] C LEFT JOIN [clientesext] CE ON CE.icodcli = C.icodcli " +
               " WHERE C.icodcli = @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        #region ContadorTiposCliente

        /// <summary>
        /// ContadorTiposCliente rows are grouped by nombreTabla, and each group is listed in
        /// descrip order.
        /// </summary>
        public DataTable obtenerTablaContadorTiposCliente(string instancia, int numEmpresa, string nombreTabla)
        {
            // Only the rows for the given nombreTabla are returned.
            string sql = " SELECT id, descrip, contador FROM [ContadorTiposCliente] WHERE nombreTabla = @nombreTabla ORDER BY descrip ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombreTabla", nombreTabla));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Just the descrip texts, in the same order as the table query.
        /// </summary>
        public List<string> obtenerListaContadorTiposCliente(string instancia, int numEmpresa, string nombreTabla)
        {
            // Adding an empty string converts each cell to text through ToString instead of
            // casting.
            return obtenerTablaContadorTiposCliente(instancia, numEmpresa, nombreTabla).Rows.Cast<DataRow>().Select(fila => fila["descrip"] + "").ToList();
        }

        /// <summary>
        /// Same rows as above, with descrip renamed to tipocliente and the part of contador after
        /// the first '-' added as Numero.
        /// </summary>
        public DataTable obtenerContadoresTiposCliente(string instancia, int numEmpresa, string nombreTabla)
        {
            // Worked case: contador "ABC-0042" has CHARINDEX 4, so SUBSTRING starts at 5 and
            // Numero is "0042". Without a '-', CHARINDEX is 0, the substring starts at 1, and
            // Numero is the whole value.
            string sql = " SELECT id, descrip AS tipocliente, contador, SUBSTRING(contador, CHARINDEX('-', contador) + 1, LEN(contador)) AS Numero FROM [ContadorTiposCliente] WHERE nombreTabla = @nombreTabla ORDER BY descrip ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombreTabla", nombreTabla));

            // This read also passes a list holding the column name "id".
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, new List<string>() { "id" });
        }

        /// <summary>
        /// The id of the row for this nombreTabla and descrip pair, or null when there is none.
        /// </summary>
        public int? obtenertIdContadorTiposCliente(string instancia, int numEmpresa, string nombreTabla, string descrip)
        {
            string sql = " SELECT id FROM [ContadorTiposCliente] WHERE nombreTabla = @nombreTabla AND descrip = @descrip ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombreTabla", nombreTabla));
            parametros.Add(new Parametro(DbType.String, "descrip", descrip));

            // The single value is turned into an int?; a missing row gives null.
            return FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));
        }

        /// <summary>
        /// Adds a row with only nombreTabla and descrip; contador is not supplied here.
        /// </summary>
        public void crearContadorTiposCliente(string instancia, int numEmpresa, string nombreTabla, string descrip)
        {
            string sql = " INSERT INTO [ContadorTiposCliente] (nombreTabla, descrip) VALUES (@nombreTabla, @descrip) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombreTabla", nombreTabla));
            parametros.Add(new Parametro(DbType.String, "descrip", descrip));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Removes every row for this nombreTabla and descrip pair.
        /// </summary>
        public void eliminarContadorTiposCliente(string instancia, int numEmpresa, string nombreTabla, string descrip)
        {
            string sql = " DELETE [ContadorTiposCliente] WHERE nombreTabla = @nombreTabla AND descrip = @descrip ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombreTabla", nombreTabla));
            parametros.Add(new Parametro(DbType.String, "descrip", descrip));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Renames descrip within one nombreTabla, on every row that held the old text.
        /// </summary>
        public void modificarNombreContadoresTiposCliente(string instancia, int numEmpresa, string nombreTabla, string descrip, string descripOld)
        {
            string sql = " UPDATE [ContadorTiposCliente] SET descrip = @descrip WHERE nombreTabla = @nombreTabla AND descrip = @descripOld ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombreTabla", nombreTabla));
            parametros.Add(new Parametro(DbType.String, "descrip", descrip));
            parametros.Add(new Parametro(DbType.String, "descripOld", descripOld));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Sets contador on the row with this id. With SQL Server's default null comparison, a null
        /// id matches no row.
        /// </summary>
        public void actualizarContadoresTiposCliente(string instancia, int numEmpresa, int? id, string contador)
        {
            string sql = " UPDATE [ContadorTiposCliente] SET contador = @contador WHERE id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.String, "contador", contador));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// true when any clientesext row has idtipofichero equal to this id, that is, when some
        /// client still refers to this counter row.
        /// </summary>
        public bool estaContadorTiposClienteAsociado(string instancia, int numEmpresa, int id)
        {
            string sql = " SELECT COUNT(*) FROM [clientesext] WHERE idtipofichero = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        #endregion

    }
}
