-- advAboUsu: the addresses of a record (icod) of one kind (tipo), at most one of them principal; id is the identity.
CREATE TABLE [dbo].[direcciones] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icod] int NULL,
    [tipo] int NULL,
    [principal] bit NULL,
    [tipovia] nvarchar(255) NULL,
    [nombrevia] nvarchar(255) NULL,
    [numero] nvarchar(255) NULL,
    [bloque] nvarchar(255) NULL,
    [escalera] nvarchar(255) NULL,
    [piso] nvarchar(255) NULL,
    [letra] nvarchar(255) NULL,
    [codigopostal] nvarchar(255) NULL,
    [poblacion] nvarchar(255) NULL,
    [provincia] nvarchar(255) NULL,
    [pais] nvarchar(255) NULL,
    CONSTRAINT [PK_direcciones] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
