-- advAboUsu: the LexNET subjects (courts, professionals, professional bodies) by their dn; the recipients are read from here.
CREATE TABLE [dbo].[LexnetSujetos] (
    [dn] nvarchar(255) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [tipoSujeto] smallint NULL,
    [esDestino] smallint NULL,
    [apellido1] nvarchar(255) NULL,
    [apellido2] nvarchar(255) NULL,
    [email] nvarchar(255) NULL,
    [codigoColegiado] nvarchar(255) NULL,
    [nif] nvarchar(255) NULL,
    [codigo] nvarchar(255) NULL,
    [subtipo] nvarchar(255) NULL,
    [partidoJudicial] nvarchar(255) NULL,
    [numeroOrgano] nvarchar(255) NULL,
    [dnColectivo] nvarchar(255) NULL,
    [activo] smallint NULL,
    [codigoConsejo] nvarchar(255) NULL,
    [comunidad] nvarchar(255) NULL,
    [provincia] nvarchar(255) NULL,
    CONSTRAINT [PK_LexnetSujetos] PRIMARY KEY CLUSTERED ([dn] ASC)
)
GO
