-- advAboUsu: the public bodies (organismos) of the company's files; codorgan is numbered by the code (MAX + 1).
CREATE TABLE [dbo].[organism] (
    [codorgan] int NOT NULL,
    [nombre] nvarchar(255) NULL,
    [cif] nvarchar(255) NULL,
    [nacionalidad] nvarchar(255) NULL,
    [codpostal] nvarchar(255) NULL,
    [provincia] nvarchar(255) NULL,
    [poblacion] nvarchar(255) NULL,
    [domicilio] nvarchar(255) NULL,
    [email] nvarchar(255) NULL,
    [pagweb] nvarchar(255) NULL,
    [telefono] nvarchar(255) NULL,
    [telefono2] nvarchar(255) NULL,
    [telefono3] nvarchar(255) NULL,
    [fax] nvarchar(255) NULL,
    [estado] nvarchar(255) NULL,
    [notas] nvarchar(max) NULL,
    CONSTRAINT [PK_organism] PRIMARY KEY CLUSTERED ([codorgan] ASC)
)
GO
