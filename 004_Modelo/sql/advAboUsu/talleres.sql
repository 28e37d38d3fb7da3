-- advAboUsu: the garages (talleres) file: name, address, contact data and notes; codigo is MAX(codigo) + 1 set by the code.
CREATE TABLE [dbo].[talleres] (
    [codigo] int NOT NULL,
    [nombre] nvarchar(255) NULL,
    [domicilio] nvarchar(255) NULL,
    [poblacion] nvarchar(255) NULL,
    [provincia] nvarchar(255) NULL,
    [codpostal] nvarchar(255) NULL,
    [nif] nvarchar(255) NULL,
    [telefono1] nvarchar(255) NULL,
    [fax] nvarchar(255) NULL,
    [movil] nvarchar(255) NULL,
    [email] nvarchar(255) NULL,
    [pagweb] nvarchar(255) NULL,
    [telefono2] nvarchar(255) NULL,
    [telefono3] nvarchar(255) NULL,
    [nacionalidad] nvarchar(255) NULL,
    [cuentabanco] nvarchar(255) NULL,
    [notas] nvarchar(max) NULL,
    CONSTRAINT [PK_talleres] PRIMARY KEY CLUSTERED ([codigo] ASC)
)
GO
