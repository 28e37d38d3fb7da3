-- advAboUsu: the experts (peritos) of the company's files, linked to cases through expperitos; codigo is numbered by the code (MAX + 1).
CREATE TABLE [dbo].[peritos] (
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
    [sincronizar] smallint NULL,
    [tipoperito] nvarchar(255) NULL,
    [estado] nvarchar(255) NULL,
    CONSTRAINT [PK_peritos] PRIMARY KEY CLUSTERED ([codigo] ASC)
)
GO
