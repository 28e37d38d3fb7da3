-- advAboCom: the settings shared by every company of the installation, one row (read whole with SELECT *).
CREATE TABLE [dbo].[configgenerales] (
    [id] int IDENTITY(1,1) NOT NULL,
    [tipoRutaDefecto] smallint NULL,
    [bautomaticahis] smallint NULL,
    [bautomaticacuen] smallint NULL,
    [bverrecordatorios] smallint NULL,
    [bbloquearAcceso] bit NULL,
    [bcontraseñasSeguras] bit NULL,
    [validarDirectorioActivo] bit NULL,
    [simmoneda] nvarchar(255) NULL,
    [bverparampestconta] smallint NULL,
    [bvermenulibregistro] smallint NULL,
    [recordatoriosiCodOpe] int NULL,
    [recordatoriosiLinea] int NULL,
    [bvercontrolAsistencia] smallint NULL,
    [periodoAutoGuardarActu] int NULL,
    [bvertextotpv] nvarchar(255) NULL,
    [bvermodeloticket] int NULL,
    [bopcionespiaporempresa] smallint NULL,
    [logoEmpresa] nvarchar(255) NULL,
    [onedrivedata] varbinary(max) NULL,
    [telefonoCentralita] nvarchar(255) NULL,
    [claveCentralita] nvarchar(255) NULL,
    [secretCentralita] nvarchar(255) NULL,
    [bAdjunOneDrive] bit NULL,
    [nombreModuloOporSingular] nvarchar(255) NULL,
    [nombreModuloOporPlural] nvarchar(255) NULL,
    [nombreModuloOporFem] bit NULL,
    [rutaRecetaMedica] nvarchar(255) NULL,
    CONSTRAINT [PK_configgenerales] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
INSERT INTO [configgenerales] ([tipoRutaDefecto]) VALUES (0)
GO
