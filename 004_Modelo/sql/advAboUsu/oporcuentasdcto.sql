-- advAboUsu: the text documents written for an opportunity's billing concept; id is the identity.
CREATE TABLE [dbo].[oporcuentasdcto] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [fechaoportunidad] datetime NULL,
    [linea] int NULL,
    [fechadcto] datetime NULL,
    [lineadcto] int NULL,
    [titulo] nvarchar(255) NULL,
    [nombrecarta] nvarchar(255) NULL,
    [fechaftp] datetime NULL,
    [fase] nvarchar(255) NULL,
    [tipodocumento] nvarchar(255) NULL,
    [enviar] smallint NULL,
    [subidoftp] smallint NULL,
    CONSTRAINT [PK_oporcuentasdcto] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
