-- advAboUsu: the lawyers (icodabogado = abogados.icodabo) linked to each client or third party (icodcli); id is the identity.
CREATE TABLE [dbo].[cliabogados] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NOT NULL,
    [icodabogado] int NOT NULL,
    [numreferencia] nvarchar(255) NULL,
    [estado1] nvarchar(255) NULL,
    [estado2] nvarchar(255) NULL,
    [estado3] nvarchar(255) NULL,
    CONSTRAINT [PK_cliabogados] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
